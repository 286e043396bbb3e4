/*
 * Moves the owner back and forth along X between startX and startX plus length at a fixed speed,
 * starting from a random point with a random heading, and can tell the draw module which way it
 * faces.
 */
using Microsoft.Xna.Framework;

namespace NinjaGuardian
{
    public class HorizontalMovement : UpdateModule
    {
        private float minX;
        private float maxX;
        private float speed;
        private int direction;
        private bool mirrorSprite;

        public HorizontalMovement(SceneItem owner, float startX, float length, float speed, bool mirrorSprite) : base(owner)
        {
            // Next(2) gives 0 or 1, so the direction is +1 or -1.
            direction = 1 - 2 * Globals.Random.Next(2);
            this.mirrorSprite = mirrorSprite;
            
            if (mirrorSprite)
            {
                owner.DrawModule.ReceiveMessage(new Message(MessageInfo.SetDirection, this, direction));
            }

            minX = startX;
            maxX = startX + length;
            owner.PositionX = startX + (float)Globals.Random.NextDouble() * length;
            this.speed = speed;
        }

        public override void Update(GameTime gameTime)
        {
            // At or beyond either end, the position is clamped back inside and the direction flips
            // before this frame's move; e.g. X 105 with maxX 100 becomes 100 and then moves left.
            if (owner.PositionX >= maxX || owner.PositionX <= minX)
            {
                owner.PositionX = MathHelper.Clamp(owner.PositionX, minX, maxX);
                direction *= -1;
                if (mirrorSprite) owner.DrawModule.ReceiveMessage(new Message(MessageInfo.SetDirection, this, direction));
            }

            owner.PositionX += speed * (float)gameTime.ElapsedGameTime.TotalSeconds * direction;
        }
    }
}
