using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace NinjaGuardian
{
    /// <summary>
    /// Stores the time until the next projectile spawn and spawns them when the timer reaches a certain time.
    /// It sets a random time for the next time to spawn a projectile.
    /// </summary>
    public class BossProjectileSpawn : TimerModule
    {
        /// <summary>
        /// Lower end of time randomliness.
        /// </summary>
        private float minSpawnTime;

        /// <summary>
        /// Scale of time randomliness.
        /// </summary>
        private float spawnTimeRange;

        /// <summary>
        /// The type of projectile that is spawned.
        /// </summary>
        private ProjectileType projectileType;

        /// <summary>
        /// Basic constructor.
        /// </summary>
        /// <param name="owner">Attatched scene item.</param>
        /// <param name="timer">Attatched timer module.</param>
        /// <param name="minSpawnTime">Lower end of time randomliness.</param>
        /// <param name="spawnTimeRange">Scale of time randomliness.</param>
        public BossProjectileSpawn(SceneItem owner, Timer timer, float minSpawnTime, float spawnTimeRange) :
            base(owner, timer)
        {
            this.minSpawnTime = minSpawnTime;
            this.spawnTimeRange = spawnTimeRange;

            projectileType = ProjectileType.FireBall;
        }

        /// <summary>
        /// Spawns one projectile just below the owner and rearms the timer with a fresh random
        /// delay.
        /// </summary>
        public override void Execute()
        {
            //instantiate
            SceneItem fireball = ObjectFactory.CreateProjectile(projectileType);
            Vector2 ownerPosition = owner.AbsoloutePosition;
            // Next(2) returns 0 or 1, so the X offset is +1 or -1. The projectile starts 64 units
            // below the owner.
            fireball.AbsoloutePosition = new Vector2(ownerPosition.X + (1 - 2 * Globals.Random.Next(2)), ownerPosition.Y + 64);

            //reset timer
            timer.Reset(minSpawnTime + spawnTimeRange * (float)Globals.Random.NextDouble());
        }
    }
}
