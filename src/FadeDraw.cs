/*
 * Draws the owner's sprite with a fade driven by time: nothing is drawn until waitTime seconds
 * pass, then alpha ramps over fadeTime seconds, up for a fade-in or down for a fade-out. Both
 * phases are timed inside Draw by adding each frame's elapsed seconds. A fade-out also shrinks the
 * sprite and destroys the owner once it is fully transparent.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace NinjaGuardian
{
    /// <summary>
    /// Fades the sprite according to how long until it will fully disappear.
    /// </summary>
    public class FadeDraw : DrawModule
    {
        private float elapsedTime;
        private float fadeTime;
        private float waitTime;
        private bool doneWaiting;
        private bool fadeIn;

        public FadeDraw(SceneItem owner, Texture2D sprite, float fadeTime, float waitTime, bool fadeIn)
            : base(owner, sprite)
        {
            this.fadeTime = fadeTime;
            this.waitTime = waitTime;
            elapsedTime = 0;
            // A zero wait skips the waiting phase, so the fade starts on the first Draw.
            doneWaiting = waitTime == 0;
            this.fadeIn = fadeIn;
        }

        public override void Draw(GameTime gameTime)
        {
            elapsedTime += (float)gameTime.ElapsedGameTime.TotalSeconds;
            if (doneWaiting)
            {
                if (fadeIn)
                {
                    blendColorAlpha = new Color(Color.White, Math.Min(elapsedTime / fadeTime, 1));
                }
                else
                {
                    blendColorAlpha = new Color(Color.White, Math.Max(1 - (elapsedTime / fadeTime), 0));
                    // Scale follows the same fraction as alpha, shrinking from 0.5 to 0.25; e.g.
                    // fadeTime 2 with 0.5 s elapsed gives alpha 0.75 and scale 0.25 + 0.25 * 0.75
                    // = 0.4375.
                    scale = new Vector2(.25f + .25f*Math.Max(1 - (elapsedTime / fadeTime), 0));
                }
                Globals.SpriteBatch.Draw(sprite, owner.AbsoloutePosition, null, blendColorAlpha,
                MathHelper.ToRadians(owner.AbsolouteRotation), spriteOrigin, scale, SpriteEffects.None, depth);
                if (!fadeIn && blendColorAlpha.A == 0)
                {
                    owner.Destroy(false);
                }
            }
            else
            {
                if (elapsedTime > waitTime)
                {
                    doneWaiting = true;
                    // Restarting the clock makes the fade measure from the end of the wait; the
                    // frame that ends the wait draws nothing.
                    elapsedTime = 0;
                }
            }
        }
    }
}
