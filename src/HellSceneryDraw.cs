/*
 * Draws a background as a strip of tiles that scrolls with the ninja at a parallax rate, giving
 * each tile a frame picked at random from frames laid side by side in one texture. The
 * constructors size the strip from the screen and the level direction and fill a per-tile frame
 * table. Draw turns the ninja's position into a pixel offset within one tile plus a starting slot
 * in that table, so the tiles wrap around as the player moves. Up, Down and Still levels draw two
 * columns, the second mirrored, while Left and Right levels draw one row.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace NinjaGuardian
{
    public class HellSceneryDraw : DrawModule
    {
        int numberOfTiles;
        Vector2 positionToDraw;
        float movementRate;
        int numberOfImages;

        /// <summary>
        /// Frame number, 0 to numberOfImages - 1, for each tile slot, picked once at construction.
        /// </summary>
        int[] image;
        int frameWidth;
        Rectangle frame, frame2;


        public HellSceneryDraw(SceneItem owner, Texture2D sprite, float movementRate, int numberOfImages) : base(owner, sprite)
        {
            positionToDraw = owner.Position;
            Depth = .99f;
            if (Globals.LevelDirection == LevelDirection.Up || 
                Globals.LevelDirection == LevelDirection.Down ||
                Globals.LevelDirection == LevelDirection.Still)
            {
                // Enough tiles to cover the screen plus two spare for the partly visible tiles at
                // the edges while scrolling; e.g. a 720-pixel screen and 100-pixel tiles give 7 +
                // 2 = 9.
                numberOfTiles = Globals.SCREEN_HEIGHT / sprite.Height + 2;
                positionToDraw.X = owner.PositionX;
            }
            else
            {
                // Horizontal strips count by the width of one frame, because the texture holds
                // numberOfImages frames side by side.
                numberOfTiles = Globals.SCREEN_WIDTH / (sprite.Width / numberOfImages) + 2;
                positionToDraw.Y = Globals.HORIZONTAL_LEVEL_TOP_SIDE;
            }
            // Clamped to 0..1, so the background moves at most as many pixels as the ninja; 0
            // keeps it fixed.
            this.movementRate = MathHelper.Clamp(movementRate, 0, 1);
            this.numberOfImages = numberOfImages;
            image = new int[numberOfTiles];
            frameWidth = sprite.Width / numberOfImages;
            frame = new Rectangle(0, 0, frameWidth, sprite.Height);
            frame2 = new Rectangle(0, 0, frameWidth, sprite.Height);
            for (int i = 0; i < numberOfTiles; i++)
            {
                // NextDouble is below 1, so the product truncates to a frame in 0..numberOfImages
                // - 1.
                image[i] = (int)(Globals.Random.NextDouble() * numberOfImages);
            }
        }

        public HellSceneryDraw(SceneItem owner, Texture2D sprite, float movementRate)
            : base(owner, sprite)
        {
            positionToDraw = owner.Position;
            Depth = .99f;
            if (Globals.LevelDirection == LevelDirection.Up ||
                Globals.LevelDirection == LevelDirection.Down ||
                Globals.LevelDirection == LevelDirection.Still)
            {
                numberOfTiles = Globals.SCREEN_HEIGHT / sprite.Height + 2;
                positionToDraw.X = owner.PositionX;
            }
            else
            {
                numberOfTiles = Globals.SCREEN_WIDTH / sprite.Width + 2;
                positionToDraw.Y = Globals.HORIZONTAL_LEVEL_TOP_SIDE;
            }
            this.movementRate = MathHelper.Clamp(movementRate, 0, 1);
            // With one frame, every tile gets frame 0 and frameWidth is the whole texture width.
            this.numberOfImages = 1;
            image = new int[numberOfTiles];
            frameWidth = sprite.Width / numberOfImages;
            frame = new Rectangle(0, 0, frameWidth, sprite.Height);
            frame2 = new Rectangle(0, 0, frameWidth, sprite.Height);

            for (int i = 0; i < numberOfTiles; i++)
            {
                image[i] = (int)(Globals.Random.NextDouble() * numberOfImages);
            }
        }

        public override void Draw(GameTime gameTime)
        {
            if (Globals.LevelDirection == LevelDirection.Up || Globals.LevelDirection == LevelDirection.Down)
            {
                float nPosition;
                // Once the ninja is past the level length, the position is held at -LevelLength,
                // so the background stops scrolling.
                if (-Globals.Ninja.PositionY < Globals.LevelLength)
                {
                    nPosition = Globals.Ninja.PositionY;
                }
                else
                {
                    nPosition = -Globals.LevelLength;
                }

                // Offset within one tile height; e.g. Y = -250, rate 0.5 and 100-pixel tiles give
                // 125 % 100 = 25.
                float start = (-nPosition * movementRate) % (sprite.Height);

                for (int t = -1; t < numberOfTiles-1; t++)
                {
                    // The number of tiles scrolled, shifted by t, picks the table slot; in the
                    // example above, t = -1 gives |-1.25 - 1 + 1| truncated to 1, then taken mod
                    // numberOfTiles.
                    int index = (int)Math.Abs((nPosition * movementRate) / sprite.Height + t + 1) % numberOfTiles;
                    frame.X = (frameWidth * image[index]);
                    // The mirrored second column, drawn 352 pixels to the right, reads four slots
                    // further along the table than the first column.
                    frame2.X = (frameWidth * image[(index + 4) % numberOfTiles]);
                    positionToDraw.Y = start + t * sprite.Height;

                    Globals.SpriteBatch.Draw(sprite, positionToDraw, frame, blendColorAlpha, MathHelper.ToRadians(owner.AbsolouteRotation), spriteOrigin, scale, mirroring, depth);
                    Globals.SpriteBatch.Draw(sprite, positionToDraw + Vector2.UnitX * 352, frame2, blendColorAlpha, MathHelper.ToRadians(owner.AbsolouteRotation), spriteOrigin, scale, SpriteEffects.FlipHorizontally, depth);
                }
            }
            else if (Globals.LevelDirection == LevelDirection.Right ||
                     Globals.LevelDirection == LevelDirection.Left)
            {
                // The absolute value keeps the offset within 0..frameWidth whatever the sign of
                // the ninja's X.
                float start = (Math.Abs(Globals.Ninja.PositionX * movementRate % (frameWidth)));

                // Starting at t = -1 places one tile left of start, filling the gap that the
                // offset opens at the left edge.
                for (int t = -1; t < numberOfTiles; t++)
                {
                    int index = (int)Math.Abs(Globals.Ninja.PositionX * (movementRate) / (frameWidth) + t + 1) % numberOfTiles;
                    frame.X = (frameWidth * image[index]);
                    positionToDraw.X = start + t * frameWidth;

                    Globals.SpriteBatch.Draw(sprite, positionToDraw, frame, blendColorAlpha, MathHelper.ToRadians(owner.AbsolouteRotation), spriteOrigin, scale, mirroring, depth);
                }
            }
            else
            {
                // Still levels do not scroll: tiles stack from Y 0 and use frame and frame2 as
                // last set, which is X 0 from the constructor unless a scrolling branch changed
                // them.
                float start = 0;

                for (int t = 0; t < numberOfTiles; t++)
                {
                    positionToDraw.Y = start + t * sprite.Height;

                    Globals.SpriteBatch.Draw(sprite, positionToDraw, frame, blendColorAlpha, MathHelper.ToRadians(owner.AbsolouteRotation), spriteOrigin, scale, mirroring, depth);
                    Globals.SpriteBatch.Draw(sprite, positionToDraw + Vector2.UnitX * 352, frame2, blendColorAlpha, MathHelper.ToRadians(owner.AbsolouteRotation), spriteOrigin, scale, SpriteEffects.FlipHorizontally, depth);
                }
            }
        }
    }
}
