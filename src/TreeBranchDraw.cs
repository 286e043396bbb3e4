using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace NinjaGuardian
{
    /// <summary>
    /// Draws a tree branch from the side of the "trunk".
    /// </summary>
    public class TreeBranchDraw : DrawModule
    {
        private Rectangle frame;

        private const float TREE_TRUNK_RADIUS = 10.0f;
        private const int NUMBER_OF_BRANCH_FRAMES = 5;

        /// <summary>
        /// Creates a new TreeBranchDraw module.
        /// </summary>
        /// <param name="owner">SceneItem that uses this module.</param>
        /// <param name="sprite">Texture to draw.</param>
        /// <param name="frameNumber">Animation frame of the branch to start with.</param>
        public TreeBranchDraw(SceneItem owner, Texture2D sprite, int frameNumber)
            : base(owner, sprite)
        {
            // The sheet holds five frames side by side, and integer division drops any leftover
            // pixels. For example, a width of 322 gives frames 64 wide.
            int frameWidth = sprite.Width / NUMBER_OF_BRANCH_FRAMES;

            // frameNumber is expected to be in [0, 4]. Higher values select a rectangle past the
            // end of the sheet.
            frame = new Rectangle(frameNumber * frameWidth, 0, frameWidth, sprite.Height);
            owner.PositionY += 16; //move the branch down a bit because we are rotating it from the bottom left corner
            owner.PositionX += 16; //move the branch right a bit as well

            //scale the size of the image so it looks less stretched
            float distance = owner.AbsoloutePosition.X - 200.0f;

            //randomly add distance to tree trunk placement
            if (Math.Abs(distance) > 15.0f)
            {
                // Branches more than 15 pixels from x = 200 are shortened toward it by up to 10
                // pixels. For example, a distance of 100 becomes a value between 90 and 100.
                if (distance > 0)
                {
                    distance -= (float)Globals.Random.NextDouble() * TREE_TRUNK_RADIUS;
                }
                else
                {
                    distance += (float)Globals.Random.NextDouble() * TREE_TRUNK_RADIUS;
                }
            }

            // The width scale makes the frame span exactly |distance| pixels, while the height
            // follows but is clamped to [0.75, 1.5]. For example, a distance of 96 with a 64-pixel
            // frame gives 1.5 for both.
            scale.X = Math.Abs(distance) / frameWidth;
            scale.Y = MathHelper.Clamp(Math.Abs(distance) / frameWidth, 0.75f, 1.5f);

            //if the branch is on the left side, mirror the tile
            //and move it to the correct position
            if (distance < 0.0f)
            {
                mirroring = SpriteEffects.FlipHorizontally;
            }
            else
            {
                // After this shift, the drawn branch spans from the trunk side back out to the
                // position the owner was given.
                owner.PositionX -= distance; //right orientation branches are filled to the right most position
            }

            // This fixed depth replaces whatever depth the base module set.
            depth = 0.61f;
        }

        /// <summary>
        /// Draws the image.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            Globals.SpriteBatch.Draw(sprite, owner.AbsoloutePosition, frame, blendColorAlpha,
                MathHelper.ToRadians(owner.AbsolouteRotation),
                spriteOrigin, scale, mirroring, depth);
        }
    }
}
