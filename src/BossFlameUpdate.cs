/*
 * Animates one short-lived flame. The constructor shifts the owner by 32 and sets a matching
 * sprite origin, so the sprite spins about that point without moving. It also picks a random start
 * angle, spin direction and scale. Each Update spins the flame by a random step and lifts it one
 * unit. A two-phase timer first waits waitTime, then fades the blend alpha toward zero over
 * fadeTime, and finally destroys the owner without running its destroy modules.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace NinjaGuardian
{
    public class BossFlameUpdate : UpdateModule
    {
        bool fading;

        float fadeTime, waitTime, timer;
        int rotationDirection;

        public BossFlameUpdate(SceneItem owner, float fadeTime, float waitTime) : base(owner)
        {
            this.fadeTime = fadeTime;
            this.waitTime = waitTime;
            fading = false;
            timer = 0;

            owner.Position += Vector2.One * 32;
            owner.DrawModule.SpriteOrigin = Vector2.One * 32;
            owner.Rotation = (float)Globals.Random.NextDouble() * 360;
            // Next(2) returns 0 or 1, so this gives 1 - 0 = 1 or 1 - 2 = -1.
            rotationDirection = 1 - 2 * Globals.Random.Next(2);
            // Gives a uniform scale from 0.75 up to just under 1.0.
            owner.DrawModule.Scale = Vector2.One * ((float)Globals.Random.NextDouble() * 0.25f + 0.75f);
        }

        public override void Update(GameTime gameTime)
        {
            timer += (float)gameTime.ElapsedGameTime.TotalSeconds;

            // Adds 0 to 6 degrees per frame, not per second, in the chosen direction.
            owner.Rotation += (float)Globals.Random.NextDouble() * 6 * rotationDirection;
            owner.PositionY -= 1;

            if (!fading)
            {
                if (timer >= waitTime)
                {
                    // Zeroing the timer lets the same counter measure the fade phase.
                    timer = 0;
                    fading = true;
                }
            }
            else
            {
                if (timer >= fadeTime)
                {
                    owner.Destroy(false);
                    return;
                }

                // With fadeTime 2 and timer 0.5, percent is 1 - 0.25 = 0.75.
                float percent = 1 - timer / fadeTime;
                owner.DrawModule.BlendColorAlpha = new Color(Color.White, percent);
            }
        }
    }
}
