/*
 * Keeps spawning platforms or enemies upward ahead of the ninja. Each frame, for the stored
 * PlatformContainer, it places new items above the last spawned one, at random distances and X
 * positions set by the container. It stops once the next spot would be more than BUFFER units
 * above the ninja. Each item is added to the scene root and becomes the container's LastPlatform,
 * the height the next one is measured from.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using System.Collections.ObjectModel;

namespace NinjaGuardian
{
    public class UpPlatformSpawner : UpdateModule
    {
        /// <summary>
        /// How far above the ninja, in world units, spawning runs ahead.
        /// </summary>
        private const float BUFFER = 600.0f;

        private List<PlatformContainer> platforms;
        private float lastHeight;
        private long numPlatforms;

        public UpPlatformSpawner(SceneItem owner)
            : base(owner)
        {
            this.platforms = new List<PlatformContainer>();
            this.numPlatforms = 0;
        }

        public void AddPlatform(PlatformContainer plat)
        {
            // Clears first, so only the most recent container is kept and used.
            this.platforms.Clear();
            this.platforms.Add(plat);
        }

        public override void Update(GameTime gameTime)
        {

            for (int i = 0; i < this.platforms.Count; ++i)
            {
                if (this.platforms[i].LastPlatform != null)
                {
                    this.lastHeight = this.platforms[i].LastPlatform.PositionY;
                }
                else
                {
                    // With nothing spawned yet, spawning is measured from height 0.
                    this.lastHeight = 0.0f;
                }

                // Y decreases upward. Spawning continues while the next spot, lastHeight -
                // NextDistance, lies below ninja Y - 600, e.g. ninja -1000 and last -1300 with
                // distance 200 spawns at -1500, which is still below -1600.
                while (this.lastHeight - this.platforms[i].NextDistance > Globals.Ninja.PositionY - BUFFER) //is in buffer range of ninja
                {
                    //use our features to generate a new one here
                    float xPosition = platforms[i].MinPosition + (float)Globals.Random.NextDouble() * platforms[i].PositionRange;

                    // EnemyChance is compared with a roll in [0, 1), so 0 never spawns an enemy
                    // and 1 always does.
                    if (Globals.Random.NextDouble() < platforms[i].EnemyChance)
                    {
                        //create enemy
                        this.platforms[i].LastPlatform = ObjectFactory.CreateEnemy(new Vector2(xPosition, this.lastHeight - this.platforms[i].NextDistance), platforms[i].Enemy);
                        SceneItem.Root.AddChild(platforms[i].LastPlatform);
                        this.numPlatforms++;
                    }
                    else
                    {
                        //create platform
                        this.platforms[i].LastPlatform = ObjectFactory.CreatePlatform(new Vector2(xPosition, this.lastHeight - this.platforms[i].NextDistance), platforms[i].Platform);
                        SceneItem.Root.AddChild(platforms[i].LastPlatform);
                        this.numPlatforms++;
                    }

                    // The next gap is rolled after each spawn. It has to stay positive so
                    // lastHeight keeps moving up and the loop ends, e.g. a 150 gap from -1500
                    // gives -1650, which is not below -1600, so spawning stops.
                    this.platforms[i].NextDistance = this.platforms[i].MinDistance + (float)Globals.Random.NextDouble() * this.platforms[i].DistanceRange;

                    if (this.platforms[i].LastPlatform != null)
                    {
                        this.lastHeight = this.platforms[i].LastPlatform.PositionY;
                    }
                    else
                    {
                        this.lastHeight = 0.0f;
                    }
                }
            }
        }

        public ReadOnlyCollection<PlatformContainer> Platforms
        {
            get
            {
                return this.platforms.AsReadOnly();
            }
        }
    }
}
