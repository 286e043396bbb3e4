/*
 * Spawns logs from a timer. Each time the timer fires, Execute places a log platform at a random X
 * and Y -32. It then rearms the timer with a random delay from minSpawnTime up to minSpawnTime +
 * spawnTimeRange. The two-argument constructor uses 0.5 and 1 for these.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace NinjaGuardian
{
    public class LogSpawnTimer : TimerModule
    {
        float minSpawnTime;
        float spawnTimeRange;

        public LogSpawnTimer(SceneItem owner, Timer timer) : this(owner, timer, 0.5f, 1) { }

        public LogSpawnTimer(SceneItem owner, Timer timer, float minSpawnTime, float spawnTimeRange) : base(owner, timer)
        {
            this.minSpawnTime = minSpawnTime;
            this.spawnTimeRange = spawnTimeRange;
        }

        public override void Execute()
        {
            int positionX;

            // The upper bound of Next is exclusive, so X runs from 94 to 305.
            positionX = Globals.Random.Next(94, 306);

            SceneItem log = ObjectFactory.CreatePlatform(Vector2.Zero, PlatformType.Log);
            SceneItem.Root.AddChild(log);

            // The position is set after AddChild, so AbsoloutePosition is converted against Root's
            // position.
            log.AbsoloutePosition = new Vector2(positionX , -32);

            //Reset timer module
            timer.Reset(minSpawnTime + (float)Globals.Random.NextDouble() * spawnTimeRange);
        }
    }
}
