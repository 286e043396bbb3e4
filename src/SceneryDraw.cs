/*
 * Draws a column of background tiles cut from a sprite sheet of equal-width frames, with each tile
 * slot given a random frame once. On up or down levels the column scrolls with the ninja's Y,
 * scaled by movementRate and held at the level's end. On other levels it is drawn fixed from the
 * top of the screen.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace NinjaGuardian
{
    public class SceneryDraw : DrawModule
    {
        int numberOfTiles;
        Vector2 positionToDraw;
        float movementRate;
        int numberOfImages;

        int[] image;
        int frameWidth;
        Rectangle frame;


        public SceneryDraw(SceneItem owner, Texture2D sprite, float movementRate, int numberOfImages) : base(owner, sprite)
        {
            positionToDraw = owner.Position;
            Depth = .99f;
            // The two extra tiles cover partial tiles at both edges while scrolling; for example,
            // a 600-pixel screen with 256-pixel tiles gives 2 + 2 = 4.
            numberOfTiles = Globals.SCREEN_HEIGHT / sprite.Height + 2;
            this.movementRate = MathHelper.Clamp(movementRate, 0, 1);
            this.numberOfImages = numberOfImages;
            image = new int[numberOfTiles];
            // Uses integer division: a 300-wide sheet of 3 images gives 100-pixel frames.
            frameWidth = sprite.Width / numberOfImages;
            frame = new Rectangle(0, 0, frameWidth, sprite.Height);
            for (int i = 0; i < numberOfTiles; i++)
            {
                image[i] = (int)(Globals.Random.NextDouble() * numberOfImages);
            }
        }

        public SceneryDraw(SceneItem owner, Texture2D sprite, float movementRate)
            : this(owner, sprite, movementRate, 1)
        {
        }

        public override void Draw(GameTime gameTime)
        {
            if (Globals.LevelDirection == LevelDirection.Up || Globals.LevelDirection == LevelDirection.Down)
            {
                float nPosition;
                // Once Y reaches -LevelLength or below, the scroll holds there.
                if (-Globals.Ninja.PositionY < Globals.LevelLength)
                {
                    nPosition = Globals.Ninja.PositionY;
                }
                else
                {
                    nPosition = -Globals.LevelLength;
                }

                // For example, Y -1000, rate 0.5 and 256-pixel tiles give 500 % 256 = 244, so the
                // tiles land at -12, 244, 500 and 756.
                float start = (-nPosition * movementRate) % (sprite.Height);

                for (int t = -1; t < numberOfTiles-1; t++)
                {
                    // The slot is the scroll in whole tiles plus t, taken as an absolute value
                    // modulo numberOfTiles; in the example that gives slots 1, 0, 0, 1.
                    int index = (int)Math.Abs((nPosition * movementRate) / sprite.Height + t + 1) % numberOfTiles;
                    frame.X = (frameWidth * image[index]);
                    positionToDraw.Y = start + t * sprite.Height;

                    Globals.SpriteBatch.Draw(sprite, positionToDraw, frame, blendColorAlpha, MathHelper.ToRadians(owner.AbsolouteRotation), spriteOrigin, scale, mirroring, depth);
                }
            }
            else
            {
                // The frame is not reselected here, so every tile uses the frame last set.
                float start = 0;

                for (int t = 0; t < numberOfTiles; t++)
                {
                    positionToDraw.Y = start + t * sprite.Height;

                    Globals.SpriteBatch.Draw(sprite, positionToDraw, frame, blendColorAlpha, MathHelper.ToRadians(owner.AbsolouteRotation), spriteOrigin, scale, mirroring, depth);
                }
            }
        }
    }
}
