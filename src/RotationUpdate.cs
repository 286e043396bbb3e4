/*
 * Spins its owner at a fixed rate in degrees per second and keeps the angle wrapped near the 0 to
 * 360 range.
 */
using Microsoft.Xna.Framework;

namespace NinjaGuardian
{
    public class RotationUpdate : UpdateModule
    {
        private float degreesPerSecond;

        public RotationUpdate(SceneItem owner, float degreesPerSecond)
            : base(owner)
        {
            this.degreesPerSecond = degreesPerSecond;
        }

        public override void Update(GameTime gameTime)
        {
            this.owner.Rotation += this.degreesPerSecond * (float)gameTime.ElapsedGameTime.TotalSeconds;

            // Wraps once per frame, e.g. 350 + 20 = 370 becomes 10, and -5 becomes 355. Exactly
            // 360 is left as is, and a step larger than 360 in one frame stays out of range until
            // later frames.
            if (this.owner.Rotation > 360)
            {
                this.owner.Rotation -= 360;
            }
            else if (this.owner.Rotation < 0)
            {
                this.owner.Rotation += 360;
            }
        }
    }
}
