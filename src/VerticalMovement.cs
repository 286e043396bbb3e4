/*
 * Moves its owner up and down between startY and startY + length at speed units per second,
 * starting from a random point and direction.
 */
using Microsoft.Xna.Framework;

namespace NinjaGuardian
{
    public class VerticalMovement : UpdateModule
    {
        private float minY;
        private float maxY;
        private float speed;
        private int direction;

        public VerticalMovement(SceneItem owner, float startY, float length, float speed) : base(owner)
        {
            // Next(2) is 0 or 1, so direction is 1 or -1.
            direction = 1 - 2 * Globals.Random.Next(2);

            minY = startY;
            maxY = startY + length;
            owner.PositionY = startY + (float)Globals.Random.NextDouble() * length;
            this.speed = speed;
        }

        public override void Update(GameTime gameTime)
        {
            // At or past a bound, the owner snaps back and reverses: with bounds 100 and 200, a Y
            // of 203 becomes 200 with direction -1.
            if (owner.PositionY >= maxY || owner.PositionY <= minY)
            {
                owner.PositionY = MathHelper.Clamp(owner.PositionY, minY, maxY);
                direction *= -1;
            }

            // For example, speed 60 at 1/60 s per frame moves 1 unit each frame.
            owner.PositionY += speed * (float)gameTime.ElapsedGameTime.TotalSeconds * direction;
        }
    }
}
