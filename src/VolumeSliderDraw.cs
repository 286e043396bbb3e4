using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace NinjaGuardian
{
    /// <summary>
    /// Draws a volume slider, either music or sfx.
    /// </summary>
    public class VolumeSliderDraw : DrawModule
    {
        private Texture2D slider;
        private int volumeType;
        private Rectangle frame;

        /// <summary>
        /// Value for the type of slider this module is drawing. Set this value to 0 for the
        /// music slider, or 1 for the sound fx slider.
        /// </summary>
        public int VolumeType
        {
            get { return volumeType; }
            // Clamps to 0 or 1: 5 becomes 1 and -3 becomes 0. See VolumeType.
            set { volumeType = Math.Max(Math.Min(1, value), 0); }
        }

        /// <summary>
        /// Creates a new VolumeSliderDraw module.
        /// </summary>
        /// <param name="owner">SceneItem that uses this module.</param>
        /// <param name="sliderBackground">The background of the slider.</param>
        /// <param name="slider">The actual slider handle.</param>
        public VolumeSliderDraw(SceneItem owner, Texture2D sliderBackground, Texture2D slider)
            : base(owner, sliderBackground)
        {
            this.slider = slider;
            volumeType = 0;
            frame = new Rectangle(0, 0, 0, sprite.Height);
        }

        /// <summary>
        /// Actually determines which volume to draw, and draws the background and slider.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            Vector2 sliderPos = owner.AbsoloutePosition;
            // The handle sits 36 px above the background's position.
            sliderPos.Y = sliderPos.Y - 36;

            if (volumeType == 0)
            {
                // The source width is 46 plus 30 per volume step, so a volume of 3 shows the left
                // 136 px of the slider texture.
                frame.Width = 7 + 30 * Globals.Audio.GetMusicVolume() + 39;
            }
            else
            {
                frame.Width = 7 + 30 * Globals.Audio.GetSoundFxVolume() + 39;
            }

            Globals.SpriteBatch.Draw(sprite, owner.AbsoloutePosition, null, blendColorAlpha, 
                MathHelper.ToRadians(owner.AbsolouteRotation), spriteOrigin, scale, mirroring, depth);
            // frame crops the slider from its left edge. Unlike the background, it ignores the
            // owner's rotation, and its depth sits 0.01 below.
            Globals.SpriteBatch.Draw(slider, sliderPos, frame, blendColorAlpha, 0.0f, Vector2.Zero,
                scale, mirroring, depth - 0.01f);

        }
    }
}
