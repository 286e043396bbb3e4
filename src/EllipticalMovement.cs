/*
 * Moves its owner around an ellipse whose angle is kept in degrees, from 0 up to but not including
 * 360. The constructor picks a random direction and start angle and places the owner there at
 * once, and each Update advances the angle by speed times elapsed seconds and recomputes the
 * position. The center can be changed at any time; the owner follows it from the next Update.
 */
using System;
using Microsoft.Xna.Framework;

namespace NinjaGuardian
{
    public class EllipticalMovement : UpdateModule
    {
        float height;
        float width;
        float speed;
        int direction;
        float positionAngle;

        Vector2 center;

        public EllipticalMovement(SceneItem owner, float width, float height, Vector2 center, float speed)
            : base(owner)
        {
            Random rng = new Random();
            // Next(2) returns 0 or 1, so direction is 1 or -1: counterclockwise or clockwise.
            this.direction = 1 - 2*rng.Next(2);
            this.positionAngle = (float)rng.NextDouble() * 360;
            this.width = width;
            this.height = height;
            this.speed = speed;
            this.center = center;
            // width and height act as the ellipse's horizontal and vertical radii. With center
            // (100, 100), width 50, height 30 and angle 90, the owner lands at (100, 130).
            owner.PositionX = center.X + width * (float)Math.Cos(MathHelper.ToRadians(positionAngle));
            owner.PositionY = center.Y + height * (float)Math.Sin(MathHelper.ToRadians(positionAngle));
        }

        public override void Update(GameTime gameTime)
        {
            // speed is in degrees per second; direction flips the sign.
            positionAngle += speed * (float)gameTime.ElapsedGameTime.TotalSeconds * direction;
            // A single wrap keeps the angle in range for ordinary frame steps; the two checks
            // cover both directions.
            if (positionAngle >= 360)
            {
                positionAngle -= 360;
            }
            if (positionAngle < 0)
            {
                positionAngle += 360;
            }
            owner.PositionX = center.X + width * (float)Math.Cos(MathHelper.ToRadians(positionAngle));
            owner.PositionY = center.Y + height * (float)Math.Sin(MathHelper.ToRadians(positionAngle));
        }

        public Vector2 Center
        {
            get { return center; }
            set { center = value; }
        }
        public float CenterX
        {
            get { return center.X; }
            set { center.X = value; }
        }
        public float CenterY
        {
            get { return center.Y; }
            set { center.Y = value; }
        }
    }
}
