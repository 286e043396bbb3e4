/*
 * Timer module that, each time it fires, spawns a rock platform that floats up at a random X above
 * the top of the screen, then rearms its own timer with a random delay so spawning keeps
 * repeating.
 */
using System;
using Microsoft.Xna.Framework;

namespace NinjaGuardian
{
    public class RockSpawnTimer : TimerModule
    {
        private float minSpawnTime;
        private float spawnTimeRange;

        private float xPos;
        private float xPosRange;

        public RockSpawnTimer(SceneItem owner, Timer timer, float minSpawnTime, float spawnTimeRange, float xPos, float xPosRange)
            : base(owner, timer)
        {
            this.minSpawnTime = minSpawnTime;
            this.spawnTimeRange = spawnTimeRange;
            this.xPos = xPos;
            this.xPosRange = xPosRange;
        }
        public override void Execute()
        {
            // X is xPos plus a random fraction of xPosRange; Y = -96 places the rock above the
            // visible area.
            Vector2 position = new Vector2(xPos + (float)Globals.Random.NextDouble() * xPosRange, -96f);
            SceneItem platform = ObjectFactory.CreatePlatform(position, PlatformType.FloatUpRock);
            SceneItem.Root.AddChild(platform);
            // Example: minSpawnTime 2 and spawnTimeRange 3 give a next delay of 2 up to 5 seconds.
            this.timer.Reset(minSpawnTime + (float)Globals.Random.NextDouble() * spawnTimeRange);
        }
    }
}
