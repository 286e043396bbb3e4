/*
 * Watches the ninja's height in endless mode and, once it has dropped far below its peak, fades a
 * full-screen texture in over two seconds. After that it moves the ninja to a fixed height and
 * disables its abilities, once. Nothing is drawn until the fade starts.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace NinjaGuardian
{
    /// <summary>
    /// Draws the ending screen in endless mode.
    /// </summary>
    public class EndlessFade : DrawModule
    {
        private float highestNinjaHeight;
        private bool fade;
        private bool ninjaMoved;
        private Rectangle drawingRect;
        private float elapsedTime;

        /// <summary>
        /// Creates a new EndlessFade module.
        /// </summary>
        /// <param name="owner">SceneItem that uses this module.</param>
        /// <param name="sprite">Texture to draw.</param>
        public EndlessFade(SceneItem owner, Texture2D sprite)
            : base(owner, sprite)
        {
            highestNinjaHeight = 0.0f;
            fade = false;
            ninjaMoved = false;
            drawingRect = new Rectangle(0, 0, Globals.VERTICAL_LEVEL_WIDTH, Globals.SCREEN_HEIGHT);
            elapsedTime = 0.0f;
            depth = 0.199f;
        }
        /// <summary>
        /// Draws the texture of this module.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            if (fade == false)
            {
                // Height is the negated Y, because positions higher up have smaller Y values.
                if (-Globals.Ninja.PositionY > highestNinjaHeight)
                {
                    highestNinjaHeight = -Globals.Ninja.PositionY;
                }
                else
                {
                    // The fade starts only after a drop of more than 3500 below the peak while the
                    // ninja is still above 3000, e.g. peak 7000 and Y -3200 give a drop of 3800 at
                    // height 3200.
                    if (highestNinjaHeight + Globals.Ninja.PositionY > 3500 && -Globals.Ninja.PositionY > 3000)
                    {
                        fade = true;
                    }
                }
            }
            else
            {
                elapsedTime += (float)gameTime.ElapsedGameTime.TotalSeconds;

                // Alpha grows by 0.5 per second and reaches 1 after two seconds.
                float alpha = Math.Min(elapsedTime * 0.5f, 1.0f);
                blendColorAlpha = new Color(blendColorAlpha, alpha);

                Globals.SpriteBatch.Draw(sprite, drawingRect, new Color(blendColorAlpha, alpha));

                if (elapsedTime > 2.0f && ninjaMoved == false)
                {
                    // The ninjaMoved flag limits this reset to a single frame.
                    Globals.Ninja.PositionY = -500;
                    Globals.NinjaAbilitiesEnabled = false;
                    ninjaMoved = true;
                }
            }
        }


    }
}
