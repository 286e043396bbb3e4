/*
 * Spawns a RockLava platform on the root scene item at x -20 and the configured height each time
 * its timer fires, then re-arms the timer with interval plus range scaled by a random fraction.
 */
namespace NinjaGuardian
{
    public class LavaSpawnTimer : TimerModule
    {
        float interval;
        float range;
        float yPos;

        public LavaSpawnTimer(SceneItem owner, Timer timer, float interval, float range, float yPos) : base(owner, timer)
        {
            this.interval = interval;
            this.range = range;
            this.yPos = yPos;
        }

        public override void Execute()
        {
            SceneItem.Root.AddChild(ObjectFactory.CreatePlatform(new Microsoft.Xna.Framework.Vector2(-20.0f, yPos), PlatformType.RockLava));
            timer.Reset(interval + (float)Globals.Random.NextDouble() * range);
        }
    }
}
