/*
 * Draws a sprite that grows and fades over a fixed lifetime, then hides and destroys its owner.
 * Time is counted inside Draw, so the effect only advances on frames where it is drawn.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace NinjaGuardian
{
    public class CloudDieDraw : DrawModule
    {
        private float deathTime;
        private float elapsedTime;

        private float growthRate;

        public CloudDieDraw(SceneItem owner, Texture2D sprite, float deathTime, float growthRate)
            : base(owner, sprite)
        {
            this.deathTime = deathTime;
            this.growthRate = growthRate;
            this.elapsedTime = 0f;
        }
        public override void Draw(GameTime gameTime)
        {
            // Lifetime is the sum of the frame times seen by Draw.
            elapsedTime += (float)gameTime.ElapsedGameTime.TotalSeconds;
            if (elapsedTime > deathTime)
            {
                this.owner.DrawSceneItem = false;
                this.owner.Destroy(false);
            }
            else
            {
                scale.X += growthRate * (float)gameTime.ElapsedGameTime.TotalSeconds;
                scale.Y += growthRate * (float)gameTime.ElapsedGameTime.TotalSeconds;
                // Alpha falls linearly with the fraction of life used: deathTime 2 s and
                // elapsedTime 0.5 s give 255 * 0.25 = 63.75, cut to 63, so A = 192; Math.Max keeps
                // it from going below 0.
                blendColorAlpha.A = (byte)(Math.Max(255 - (int)(255 * (elapsedTime / deathTime)), 0));

                Globals.SpriteBatch.Draw(this.sprite, owner.AbsoloutePosition, null, blendColorAlpha, MathHelper.ToRadians(owner.AbsolouteRotation), spriteOrigin, scale, mirroring, depth);
            }
        }
    }
}
