/*
 * Turns the owner toward a fixed target angle at degreesPerSecond, choosing the shorter way round,
 * and snaps it to the target once the raw angle difference is under 10 degrees. The target is
 * wrapped into the 0 to 360 range once in the constructor.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;

namespace NinjaGuardian
{
    public class RotateToUpdate : UpdateModule
    {
        private const float ROTATION_BUFFER = 10;

        private float degreesPerSecond;
        private float desiredRotation;

        private float direction;

        public RotateToUpdate(SceneItem owner, float desiredRotation, float degreesPerSecond) : base(owner)
        {
            // Wraps by one turn: 370 becomes 10 and -30 becomes 330.
            desiredRotation = desiredRotation > 360 ? desiredRotation - 360 : desiredRotation;
            desiredRotation = desiredRotation < 0 ? desiredRotation + 360 : desiredRotation;

            this.desiredRotation = desiredRotation;

            this.degreesPerSecond = degreesPerSecond;
        }

        public override void Update(GameTime gameTime)
        {
            //Pick a rotation direction, then turn towards the desired rotation until within the buffer.
            if (owner.Rotation != desiredRotation)
            {
                // The modulo gives the forward gap from 0 to 360. With the current angle at 350
                // and the target at 10, the gap is (10 - 350 + 360) % 360 = 20, which is under
                // 180, so the owner turns in the positive direction.
                direction = ((desiredRotation - owner.Rotation + 360) % 360 < 180) ? 1 : -1;

                owner.Rotation += direction * degreesPerSecond * (float)gameTime.ElapsedGameTime.TotalSeconds;
                
                // Each step moves by a fixed amount (1.5 degrees at 90 per second and 60 fps), so
                // snapping within the buffer keeps the owner from stepping back and forth past the
                // target.
                if (Math.Abs(owner.Rotation - desiredRotation) < ROTATION_BUFFER)
                {
                    owner.Rotation = desiredRotation;
                }
            }
        }
    }
}
