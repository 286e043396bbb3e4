/*
 * Fires cannonballs from the owner's position at random intervals. elapsedTime starts at a random
 * fraction of the first interval, so cannons created together do not fire on the same frame. Each
 * shot draws the next interval from minTimeBetweenShots up to minTimeBetweenShots +
 * rangeTimeBetweenShots.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;

namespace NinjaGuardian
{
    internal class CannonUpdate : UpdateModule
    {
        float minTimeBetweenShots, rangeTimeBetweenShots, timeBetweenShots, elapsedTime;

        public CannonUpdate(SceneItem owner, float minTimeBetweenShots, float rangeTimeBetweenShots) : base(owner)
        {
            this.minTimeBetweenShots = minTimeBetweenShots;
            this.rangeTimeBetweenShots = rangeTimeBetweenShots;
            timeBetweenShots = minTimeBetweenShots;
            elapsedTime = (float)Globals.Random.NextDouble() * timeBetweenShots;
        }

        public override void Update(GameTime gameTime)
        {
            elapsedTime += (float)gameTime.ElapsedGameTime.TotalSeconds;   

            if (elapsedTime >= timeBetweenShots)
            {
                // Subtracting keeps the leftover time: with an interval of 2 and elapsed 2.1, the
                // next count starts at 0.1.
                elapsedTime -= timeBetweenShots;
                timeBetweenShots = minTimeBetweenShots + (float)Globals.Random.NextDouble() * rangeTimeBetweenShots;

                // The ball is added to Root, not to the cannon, and takes the cannon's
                // parent-relative Position as its own.
                SceneItem.Root.AddChild(ObjectFactory.CreatePlatform(owner.Position, PlatformType.CannonBall));
            }
        }
    }
}
