/*
 * Moves the owner in a straight line at a fixed speed along a heading in degrees, drawn at random
 * once from a start angle and a range.
 */
using System;
using Microsoft.Xna.Framework;

namespace NinjaGuardian
{
    public class DirectionalMovement : UpdateModule
    {
        private float direction;
        private float speed;

        public DirectionalMovement(SceneItem owner, float minDirectionAngle, float directionAngleRange, float speed) : base(owner)
        {
            SetDirection(minDirectionAngle, directionAngleRange);
            this.speed = speed;
        }

        public override void Update(GameTime gameTime)
        {
            // Speed is in units per second; the cosine and sine of the heading split it into X and
            // Y steps, so a heading of 90 moves only along Y.
            owner.PositionX += speed * (float)gameTime.ElapsedGameTime.TotalSeconds * (float)Math.Cos(MathHelper.ToRadians(direction));
            owner.PositionY += speed * (float)gameTime.ElapsedGameTime.TotalSeconds * (float)Math.Sin(MathHelper.ToRadians(direction));
        }

        public void SetDirection(float minDirectionAngle, float directionAngleRange)
        {
            direction = minDirectionAngle + (float)Globals.Random.NextDouble() * directionAngleRange;
            // A single wrap each way keeps the heading within 0 to 360 when the inputs lie within
            // one turn of that span; e.g. a minimum of 350 plus a draw of 20 gives 370, which
            // wraps to 10.
            direction = (direction > 360) ? direction - 360 : direction;
            direction = (direction < 0) ? direction + 360 : direction;
        }
    }
}
