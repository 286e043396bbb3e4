using System;
using Microsoft.Xna.Framework;

namespace NinjaGuardian
{
    /// <summary>
    /// Spawns objects of a specific type.
    /// </summary>
    public class ProjectileSpawnTimer : TimerModule
    {
        private float minSpawnTime;
        private float spawnTimeRange;
        private ProjectileType projectileType;

        /// <summary>
        /// Create a new projectile timer.
        /// </summary>
        /// <param name="owner">SceneItem that owns the module.</param>
        /// <param name="timer">Timer that holds of count down.</param>
        /// <param name="minSpawnTime">Minimum time to wait between spawning new projectiles.</param>
        /// <param name="spawnTimeRange">Overall wait time range.</param>
        /// <param name="projectileType">Type of projectile to spawn.</param>
        public ProjectileSpawnTimer(SceneItem owner, Timer timer, float minSpawnTime, float spawnTimeRange, ProjectileType projectileType)
            : base(owner, timer)
        {
            this.minSpawnTime = minSpawnTime;
            this.spawnTimeRange = spawnTimeRange;
            this.projectileType = projectileType;
        }

        /// <summary>
        /// Spawns a new projectile and resets the timer.
        /// </summary>
        public override void Execute()
        {
            if (projectileType != ProjectileType.Lava)
            {
                SceneItem projectile = ObjectFactory.CreateProjectile(projectileType);
                // The position is set after creation. Non-lava projectiles appear at a random x in
                // [16, 384), at y -64.
                projectile.AbsoloutePosition = new Vector2(16.0f + (float)Globals.Random.NextDouble() * 368.0f, -64.0f);
            }
            else
            {
                float x;
                // Next(0, 2) returns 0 or 1, so each side is chosen half the time. The resulting x
                // lies in [-140, -20) or [440, 560).
                if (Globals.Random.Next(0, 2) == 1)
                {
                    x = -140.0f + (float)Globals.Random.NextDouble() * 120.0f;
                }
                else
                {
                    x = 440.0f + (float)Globals.Random.NextDouble() * 120.0f;
                }
                // Lava receives its position through the factory call and starts higher, at y
                // -384.
                ObjectFactory.CreateProjectile(projectileType, new Vector2(x, -384.0f));

            }

            // The next delay is uniform in [minSpawnTime, minSpawnTime + spawnTimeRange). For
            // example, 2 and 3 give a delay between 2 and 5 seconds.
            timer.Reset(minSpawnTime + spawnTimeRange * (float)Globals.Random.NextDouble());
        }
    }
}
