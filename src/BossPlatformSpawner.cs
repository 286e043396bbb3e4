/*
 * Periodically drops comet platforms into the scene root. It adds up elapsed seconds. Once they
 * pass a random interval between minSpawnTime and minSpawnTime + spawnTimeRange, it resets the
 * count, draws a new interval and creates a comet at a random side and height.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;

namespace NinjaGuardian
{
    internal class BossPlatformSpawner : UpdateModule
    {
        float minSpawnTime, spawnTimeRange, elapsedSinceLastSpawn, nextSpawnTime;

        public BossPlatformSpawner(SceneItem owner, float minSpawnTime, float spawnTimeRange)
            : base(owner)
        {
            this.minSpawnTime = minSpawnTime;
            this.spawnTimeRange = spawnTimeRange;

            elapsedSinceLastSpawn = 0;
            // The first interval is drawn here, so the first spawn is also randomised.
            nextSpawnTime = minSpawnTime + (float)Globals.Random.NextDouble() * spawnTimeRange;
        }

        public override void Update(GameTime gameTime)
        {
            elapsedSinceLastSpawn += (float)gameTime.ElapsedGameTime.TotalSeconds;

            if (elapsedSinceLastSpawn > nextSpawnTime)
            {
                // Elapsed time is zeroed rather than reduced, so any overshoot past the interval
                // is dropped.
                elapsedSinceLastSpawn = 0;
                nextSpawnTime = minSpawnTime + (float)Globals.Random.NextDouble() * spawnTimeRange;

                Vector2 position;

                // X is either -32 or 432, since Next(2) * 464 is 0 or 464; Y falls between -128
                // and -368.
                position = new Vector2(-32 + Globals.Random.Next(2) * 464, -128 - (float)Globals.Random.NextDouble() * 240);
                SceneItem.Root.AddChild(ObjectFactory.CreatePlatform(position, PlatformType.Comet));
            }
        }
    }
}
