/*
 * Lets the left thumbstick or the D-pad step a volume setting down or up, at most once every
 * quarter second. The owner's draw module must be a VolumeSliderDraw, and its VolumeType decides
 * whether the music or the sound-effect volume changes. The sound-effect volume is kept within 0
 * to 10, and each change plays one of three sounds at random as feedback.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace NinjaGuardian
{
    public class VolumeSliderUpdate : UpdateModule
    {
        /// <summary>
        /// Seconds since the last step. It keeps growing while there is no input, so the first
        /// press after a pause acts at once.
        /// </summary>
        private float elapsedTime;

        public VolumeSliderUpdate(SceneItem owner) : base(owner)
        {
            this.elapsedTime = 0;
        }

        public override void Update(GameTime gameTime)
        {
            this.elapsedTime += (float)gameTime.ElapsedGameTime.TotalSeconds;

            // The stick past halfway takes precedence over the D-pad, and at most one move happens
            // per frame; the left test includes -0.5, while the right test excludes 0.5.
            if (Globals.Input.CurrentThumbPosition(Thumbstick.Left).X <= -0.5)
            {
                this.MoveLeft();
            }
            else if (Globals.Input.CurrentThumbPosition(Thumbstick.Left).X > 0.5f)
            {
                this.MoveRight();
            }
            else if (Globals.Input.CurrentIsDown(Buttons.DPadLeft))
            {
                this.MoveLeft();
            }
            else if (Globals.Input.CurrentIsDown(Buttons.DPadRight))
            {
                this.MoveRight();
            }
        }

        private void MoveLeft()
        {
            // A step needs more than 0.25 seconds since the previous one, so holding a direction
            // gives about four steps per second.
            if (this.elapsedTime > .25)
            {
                this.elapsedTime = 0;

                if (((VolumeSliderDraw)this.owner.DrawModule).VolumeType == VolumeType.Music)
                {
                    // Unlike the sound-effect branch, the music volume is not bounded here.
                    Globals.Audio.SetMusicVolume(Globals.Audio.GetMusicVolume() - 1);
                }
                else
                {
                    if (Globals.Audio.GetSoundFxVolume() > 0)
                    {
                        Globals.Audio.SetSoundFxVolume(Globals.Audio.GetSoundFxVolume() - 1);
                        // A single random draw picks the sound: below 0.33 plays hit, below 0.66
                        // plays jump, and anything else plays attack, so the three are close to
                        // equal in chance.
                        double next = Globals.Random.NextDouble();
                        if (next < 0.33)
                        {
                            Globals.Audio.PlaySoundEffect("snd_hit");
                        }
                        else if (next < 0.66)
                        {
                            Globals.Audio.PlaySoundEffect("snd_jump");
                        }
                        else
                        {
                            Globals.Audio.PlaySoundEffect("snd_attack");
                        }
                    }
                }
            }
        }

        private void MoveRight()
        {
            if (this.elapsedTime > .25)
            {
                this.elapsedTime = 0;

                if (((VolumeSliderDraw)this.owner.DrawModule).VolumeType == VolumeType.Music)
                {
                    Globals.Audio.SetMusicVolume(Globals.Audio.GetMusicVolume() + 1);
                }
                else
                {
                    // The upper bound of 10 pairs with the lower bound of 0 in MoveLeft.
                    if (Globals.Audio.GetSoundFxVolume() < 10)
                    {
                        Globals.Audio.SetSoundFxVolume(Globals.Audio.GetSoundFxVolume() + 1);
                        double next = Globals.Random.NextDouble();
                        if (next < 0.33)
                        {
                            Globals.Audio.PlaySoundEffect("snd_hit");
                        }
                        else if (next < 0.66)
                        {
                            Globals.Audio.PlaySoundEffect("snd_jump");
                        }
                        else
                        {
                            Globals.Audio.PlaySoundEffect("snd_attack");
                        }
                    }
                }
            }
        }
    }
}
