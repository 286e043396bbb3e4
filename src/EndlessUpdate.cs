/*
 * Raises the difficulty of an endless climb in three steps as the ninja gains height. The
 * constructor builds one platform container per step from the room's row of DifficultySettings,
 * using columns 2, 3 and 4 for the three steps. In rooms with projectiles it also builds one
 * projectile timer per step, which is not yet registered. Each Update compares the ninja's height
 * with the threshold for the current global DifficultyLevel. When the ninja crosses it, the next
 * container joins the shared UpPlatformSpawner, the outgoing projectile timer gives way to the
 * next one, and the global level advances, so each step fires once.
 */
using Microsoft.Xna.Framework;

namespace NinjaGuardian
{
    /// <summary>
    /// The current step is kept in Globals.DifficultyLevel rather than in a field, so any other
    /// code that writes that value moves this class to a different step.
    /// </summary>
    public class EndlessUpdate : UpdateModule
    {
        /// <summary>
        /// Spawner shared with the room; Update appends containers to it and reads its first
        /// container, so it must hold at least one container before the first step is reached.
        /// </summary>
        private UpPlatformSpawner pSpawner;
        /// <summary>
        /// Containers for the three later steps, in order; the constructor configures them and
        /// Update hands each to the spawner only when its step is reached.
        /// </summary>
        private PlatformContainer ninjaAssassinPContainer;
        private PlatformContainer ninjaMasterPContainer;
        private PlatformContainer screamingNinjaPContainer;

        /// <summary>
        /// Projectile timer of the opening step, supplied by the caller and destroyed when the
        /// first step is reached.
        /// </summary>
        private Timer ninjaTimer;
        /// <summary>
        /// Timers for the three later steps, built only in rooms Three, Four and Six and registered
        /// one at a time by Update; they stay null in the other rooms.
        /// </summary>
        private Timer ninjaAssassinTimer;
        private Timer ninjaMasterTimer;
        private Timer screamingNinjaTimer;

        /// <summary>
        /// endlessRoom selects the settings row along with the platform, enemy and projectile
        /// kinds.
        /// </summary>
        public EndlessUpdate(SceneItem owner, UpPlatformSpawner pSpawner, Timer ninjaTimer, Room endlessRoom) : base(owner)
        {
            // The containers are created before the switch, so they exist even for a room the
            // switch does not handle.
            ninjaAssassinPContainer = new PlatformContainer();
            ninjaMasterPContainer = new PlatformContainer();
            screamingNinjaPContainer = new PlatformContainer();

            // Resetting this shared global means the first Update compares against the 4000
            // threshold, so building this module restarts the step sequence.
            Globals.DifficultyLevel = DifficultyLevel.Ninja;
            this.pSpawner = pSpawner;
            this.ninjaTimer = ninjaTimer;

            // Every handled room fills the three containers alike, varying only the settings row,
            // enemy, platform, position window and projectile kind; the rows read are 0, 1, 3, 4,
            // 8 and 6 for rooms One to Six.
            switch (endlessRoom)
            {
                case Room.EndlessOne:
                    // Room One uses row 0, with logs and bats. Column 2 belongs to the first step
                    // after Ninja.
                    ninjaAssassinPContainer.DistanceRange = DifficultySettings.PlatformRange[0, 2];
                    ninjaAssassinPContainer.Enemy         = EnemyType.Bat;
                    ninjaAssassinPContainer.EnemyChance   = DifficultySettings.EnemySpawnChance[0, 2];
                    // LastPlatform starts null and is filled in only by Update at the moment the
                    // container is handed to the spawner.
                    ninjaAssassinPContainer.LastPlatform  = null;
                    ninjaAssassinPContainer.MinDistance   = DifficultySettings.MinPlatformDistance[0, 2];
                    // The first gap is MinDistance plus a random share of DistanceRange; e.g. a
                    // minimum of 100, a range of 50 and a draw of 0.4 give 120.
                    ninjaAssassinPContainer.NextDistance  = ninjaAssassinPContainer.MinDistance + (float)Globals.Random.NextDouble() * ninjaAssassinPContainer.DistanceRange;
                    ninjaAssassinPContainer.Platform      = PlatformType.Log;
                    // Only the distances and the enemy chance differ between the steps of this
                    // room; the enemy, platform, MinPosition and PositionRange are the same in all
                    // three containers.
                    ninjaAssassinPContainer.MinPosition   = 64;
                    ninjaAssassinPContainer.PositionRange = 240;

                    // Column 3 feeds the second step, built the same way as the first.
                    ninjaMasterPContainer.DistanceRange = DifficultySettings.PlatformRange[0, 3];
                    ninjaMasterPContainer.Enemy         = EnemyType.Bat;
                    ninjaMasterPContainer.EnemyChance   = DifficultySettings.EnemySpawnChance[0, 3];
                    ninjaMasterPContainer.LastPlatform  = null;
                    ninjaMasterPContainer.MinDistance   = DifficultySettings.MinPlatformDistance[0, 3];
                    ninjaMasterPContainer.NextDistance  = ninjaMasterPContainer.MinDistance + (float)Globals.Random.NextDouble() * ninjaMasterPContainer.DistanceRange;
                    ninjaMasterPContainer.Platform      = PlatformType.Log;
                    ninjaMasterPContainer.MinPosition   = 64;
                    ninjaMasterPContainer.PositionRange = 240;

                    // Column 4 feeds the last step, which is reached after the NinjaMaster
                    // threshold.
                    screamingNinjaPContainer.DistanceRange = DifficultySettings.PlatformRange[0, 4];
                    screamingNinjaPContainer.Enemy         = EnemyType.Bat;
                    screamingNinjaPContainer.EnemyChance   = DifficultySettings.EnemySpawnChance[0, 4];
                    screamingNinjaPContainer.LastPlatform  = null;
                    screamingNinjaPContainer.MinDistance   = DifficultySettings.MinPlatformDistance[0, 4];
                    screamingNinjaPContainer.NextDistance  = screamingNinjaPContainer.MinDistance + (float)Globals.Random.NextDouble() * screamingNinjaPContainer.DistanceRange;
                    screamingNinjaPContainer.Platform      = PlatformType.Log;
                    screamingNinjaPContainer.MinPosition   = 64;
                    screamingNinjaPContainer.PositionRange = 240;

                    // This room has no projectiles, so no step timers are built.
                    ninjaAssassinTimer = null;
                    ninjaMasterTimer   = null;
                    screamingNinjaTimer = null;
                    break;
                case Room.EndlessTwo:
                    // Room Two follows the pattern of room One with row 1, trees and wasps.
                    ninjaAssassinPContainer.DistanceRange = DifficultySettings.PlatformRange[1, 2];
                    ninjaAssassinPContainer.Enemy         = EnemyType.Wasp;
                    ninjaAssassinPContainer.EnemyChance   = DifficultySettings.EnemySpawnChance[1, 2];
                    ninjaAssassinPContainer.LastPlatform  = null;
                    ninjaAssassinPContainer.MinDistance   = DifficultySettings.MinPlatformDistance[1, 2];
                    ninjaAssassinPContainer.NextDistance  = ninjaAssassinPContainer.MinDistance + (float)Globals.Random.NextDouble() * ninjaAssassinPContainer.DistanceRange;
                    ninjaAssassinPContainer.Platform      = PlatformType.Tree;
                    ninjaAssassinPContainer.MinPosition   = 64;
                    ninjaAssassinPContainer.PositionRange = 240;

                    ninjaMasterPContainer.DistanceRange = DifficultySettings.PlatformRange[1, 3];
                    ninjaMasterPContainer.Enemy         = EnemyType.Wasp;
                    ninjaMasterPContainer.EnemyChance   = DifficultySettings.EnemySpawnChance[1, 3];
                    ninjaMasterPContainer.LastPlatform  = null;
                    ninjaMasterPContainer.MinDistance   = DifficultySettings.MinPlatformDistance[1, 3];
                    ninjaMasterPContainer.NextDistance  = ninjaMasterPContainer.MinDistance + (float)Globals.Random.NextDouble() * ninjaMasterPContainer.DistanceRange;
                    ninjaMasterPContainer.Platform      = PlatformType.Tree;
                    ninjaMasterPContainer.MinPosition   = 64;
                    ninjaMasterPContainer.PositionRange = 240;

                    screamingNinjaPContainer.DistanceRange = DifficultySettings.PlatformRange[1, 4];
                    screamingNinjaPContainer.Enemy         = EnemyType.Wasp;
                    screamingNinjaPContainer.EnemyChance   = DifficultySettings.EnemySpawnChance[1, 4];
                    screamingNinjaPContainer.LastPlatform  = null;
                    screamingNinjaPContainer.MinDistance   = DifficultySettings.MinPlatformDistance[1, 4];
                    screamingNinjaPContainer.NextDistance  = screamingNinjaPContainer.MinDistance + (float)Globals.Random.NextDouble() * screamingNinjaPContainer.DistanceRange;
                    screamingNinjaPContainer.Platform      = PlatformType.Tree;
                    screamingNinjaPContainer.MinPosition   = 64;
                    screamingNinjaPContainer.PositionRange = 240;

                    ninjaAssassinTimer = null;
                    ninjaMasterTimer   = null;
                    screamingNinjaTimer = null;
                    break;
                case Room.EndlessThree:
                    // Room Three uses row 3, with archers and bats. NextDistance is set to
                    // MinDistance alone, so the first gap of each step is fixed rather than drawn
                    // at random.
                    ninjaAssassinPContainer.DistanceRange = DifficultySettings.PlatformRange[3, 2];
                    ninjaAssassinPContainer.Enemy         = EnemyType.Bat;
                    ninjaAssassinPContainer.EnemyChance   = DifficultySettings.EnemySpawnChance[3, 2];
                    ninjaAssassinPContainer.LastPlatform  = null;
                    ninjaAssassinPContainer.MinDistance   = DifficultySettings.MinPlatformDistance[3, 2];
                    ninjaAssassinPContainer.NextDistance  = ninjaAssassinPContainer.MinDistance;
                    ninjaAssassinPContainer.Platform      = PlatformType.Archer;
                    // This room uses a MinPosition of 16 with a PositionRange of 0, in place of
                    // the 64 and 240 used for logs and trees.
                    ninjaAssassinPContainer.MinPosition   = 16;
                    ninjaAssassinPContainer.PositionRange = 0;

                    ninjaMasterPContainer.DistanceRange = DifficultySettings.PlatformRange[3, 3];
                    ninjaMasterPContainer.Enemy         = EnemyType.Bat;
                    ninjaMasterPContainer.EnemyChance   = DifficultySettings.EnemySpawnChance[3, 3];
                    ninjaMasterPContainer.LastPlatform  = null;
                    ninjaMasterPContainer.MinDistance   = DifficultySettings.MinPlatformDistance[3, 3];
                    ninjaMasterPContainer.NextDistance  = ninjaMasterPContainer.MinDistance;
                    ninjaMasterPContainer.Platform      = PlatformType.Archer;
                    ninjaMasterPContainer.MinPosition   = 16;
                    ninjaMasterPContainer.PositionRange = 0;

                    screamingNinjaPContainer.DistanceRange = DifficultySettings.PlatformRange[3, 4];
                    screamingNinjaPContainer.Enemy         = EnemyType.Bat;
                    screamingNinjaPContainer.EnemyChance   = DifficultySettings.EnemySpawnChance[3, 4];
                    screamingNinjaPContainer.LastPlatform  = null;
                    screamingNinjaPContainer.MinDistance   = DifficultySettings.MinPlatformDistance[3, 4];
                    screamingNinjaPContainer.NextDistance  = screamingNinjaPContainer.MinDistance;
                    screamingNinjaPContainer.Platform      = PlatformType.Archer;
                    screamingNinjaPContainer.MinPosition   = 16;
                    screamingNinjaPContainer.PositionRange = 0;

                    // Each step gets its own Timer with a ProjectileSpawnTimer for fireballs
                    // attached, bound to SceneItem.Root; the timer is only built here, and Update
                    // registers it with SceneItem.Root.AddTimer when its step begins.
                    ninjaAssassinTimer = new Timer(DifficultySettings.MinProjectileSpawn[3, 2]);
                    // The module receives the timer it is attached to, plus the minimum interval
                    // and the interval range from the same row and column.
                    ProjectileSpawnTimer ninjaAssassinProjSpawn = new ProjectileSpawnTimer(SceneItem.Root, ninjaAssassinTimer, DifficultySettings.MinProjectileSpawn[3, 2], DifficultySettings.ProjectileSpawnRange[3, 2], ProjectileType.FireBall);
                    ninjaAssassinTimer.AttachTimerModule(ninjaAssassinProjSpawn);

                    ninjaMasterTimer = new Timer(DifficultySettings.MinProjectileSpawn[3, 3]);
                    ProjectileSpawnTimer ninjaMasterProjSpawn = new ProjectileSpawnTimer(SceneItem.Root, ninjaMasterTimer, DifficultySettings.MinProjectileSpawn[3, 3], DifficultySettings.ProjectileSpawnRange[3, 3], ProjectileType.FireBall);
                    ninjaMasterTimer.AttachTimerModule(ninjaMasterProjSpawn);

                    screamingNinjaTimer = new Timer(DifficultySettings.MinProjectileSpawn[3, 4]);
                    ProjectileSpawnTimer screamingNinjaProjSpawn = new ProjectileSpawnTimer(SceneItem.Root, screamingNinjaTimer, DifficultySettings.MinProjectileSpawn[3, 4], DifficultySettings.ProjectileSpawnRange[3, 4], ProjectileType.FireBall);
                    screamingNinjaTimer.AttachTimerModule(screamingNinjaProjSpawn);
                    break;
                case Room.EndlessFour:
                    // Room Four uses row 4, with clouds, smog and lightning projectiles; as in
                    // room Three, its first gaps are fixed at MinDistance.
                    ninjaAssassinPContainer.DistanceRange = DifficultySettings.PlatformRange[4, 2];
                    ninjaAssassinPContainer.Enemy         = EnemyType.Smog;
                    ninjaAssassinPContainer.EnemyChance   = DifficultySettings.EnemySpawnChance[4, 2];
                    ninjaAssassinPContainer.LastPlatform  = null;
                    ninjaAssassinPContainer.MinDistance   = DifficultySettings.MinPlatformDistance[4, 2];
                    ninjaAssassinPContainer.NextDistance  = ninjaAssassinPContainer.MinDistance;
                    ninjaAssassinPContainer.Platform      = PlatformType.Cloud;
                    ninjaAssassinPContainer.MinPosition   = 16;
                    ninjaAssassinPContainer.PositionRange = 0;

                    ninjaMasterPContainer.DistanceRange = DifficultySettings.PlatformRange[4, 3];
                    ninjaMasterPContainer.Enemy         = EnemyType.Smog;
                    ninjaMasterPContainer.EnemyChance   = DifficultySettings.EnemySpawnChance[4, 3];
                    ninjaMasterPContainer.LastPlatform  = null;
                    ninjaMasterPContainer.MinDistance   = DifficultySettings.MinPlatformDistance[4, 3];
                    ninjaMasterPContainer.NextDistance  = ninjaMasterPContainer.MinDistance;
                    ninjaMasterPContainer.Platform      = PlatformType.Cloud;
                    ninjaMasterPContainer.MinPosition   = 16;
                    ninjaMasterPContainer.PositionRange = 0;

                    screamingNinjaPContainer.DistanceRange = DifficultySettings.PlatformRange[4, 4];
                    screamingNinjaPContainer.Enemy         = EnemyType.Smog;
                    screamingNinjaPContainer.EnemyChance   = DifficultySettings.EnemySpawnChance[4, 4];
                    screamingNinjaPContainer.LastPlatform  = null;
                    screamingNinjaPContainer.MinDistance   = DifficultySettings.MinPlatformDistance[4, 4];
                    screamingNinjaPContainer.NextDistance  = screamingNinjaPContainer.MinDistance;
                    screamingNinjaPContainer.Platform      = PlatformType.Cloud;
                    screamingNinjaPContainer.MinPosition   = 16;
                    screamingNinjaPContainer.PositionRange = 0;

                    ninjaAssassinTimer = new Timer(DifficultySettings.MinProjectileSpawn[4, 2]);
                    // This assigns the variable declared in the EndlessThree section. All sections
                    // of a switch share one scope in C#, so moving or removing that declaration
                    // would break this line.
                    ninjaAssassinProjSpawn = new ProjectileSpawnTimer(SceneItem.Root, ninjaAssassinTimer, DifficultySettings.MinProjectileSpawn[4, 2], DifficultySettings.ProjectileSpawnRange[4, 2], ProjectileType.Lightning);
                    ninjaAssassinTimer.AttachTimerModule(ninjaAssassinProjSpawn);

                    ninjaMasterTimer = new Timer(DifficultySettings.MinProjectileSpawn[4, 3]);
                    ProjectileSpawnTimer ninjaMasterTimerProjSpawn = new ProjectileSpawnTimer(SceneItem.Root, ninjaMasterTimer, DifficultySettings.MinProjectileSpawn[4, 3], DifficultySettings.ProjectileSpawnRange[4, 3], ProjectileType.Lightning);
                    ninjaMasterTimer.AttachTimerModule(ninjaMasterTimerProjSpawn);

                    screamingNinjaTimer = new Timer(DifficultySettings.MinProjectileSpawn[4, 4]);
                    screamingNinjaProjSpawn = new ProjectileSpawnTimer(SceneItem.Root, screamingNinjaTimer, DifficultySettings.MinProjectileSpawn[4, 4], DifficultySettings.ProjectileSpawnRange[4, 4], ProjectileType.Lightning);
                    screamingNinjaTimer.AttachTimerModule(screamingNinjaProjSpawn);
                    break;
                case Room.EndlessFive:
                    // Room Five reads row 8 of every table, with rocks and demons, fixed first
                    // gaps and no projectile timers; in this room Update raises the demon lord's
                    // difficulty at each step instead.
                    ninjaAssassinPContainer.DistanceRange = DifficultySettings.PlatformRange[8, 2];
                    ninjaAssassinPContainer.Enemy         = EnemyType.Demon;
                    ninjaAssassinPContainer.EnemyChance   = DifficultySettings.EnemySpawnChance[8, 2];
                    ninjaAssassinPContainer.LastPlatform  = null;
                    ninjaAssassinPContainer.MinDistance   = DifficultySettings.MinPlatformDistance[8, 2];
                    ninjaAssassinPContainer.NextDistance  = ninjaAssassinPContainer.MinDistance;
                    ninjaAssassinPContainer.Platform      = PlatformType.Rock;
                    ninjaAssassinPContainer.MinPosition   = 16;
                    ninjaAssassinPContainer.PositionRange = 0;

                    ninjaMasterPContainer.DistanceRange = DifficultySettings.PlatformRange[8, 3];
                    ninjaMasterPContainer.Enemy         = EnemyType.Demon;
                    ninjaMasterPContainer.EnemyChance   = DifficultySettings.EnemySpawnChance[8, 3];
                    ninjaMasterPContainer.LastPlatform  = null;
                    ninjaMasterPContainer.MinDistance   = DifficultySettings.MinPlatformDistance[8, 3];
                    ninjaMasterPContainer.NextDistance  = ninjaMasterPContainer.MinDistance;
                    ninjaMasterPContainer.Platform      = PlatformType.Rock;
                    ninjaMasterPContainer.MinPosition   = 16;
                    ninjaMasterPContainer.PositionRange = 0;

                    screamingNinjaPContainer.DistanceRange = DifficultySettings.PlatformRange[8, 4];
                    screamingNinjaPContainer.Enemy         = EnemyType.Demon;
                    screamingNinjaPContainer.EnemyChance   = DifficultySettings.EnemySpawnChance[8, 4];
                    screamingNinjaPContainer.LastPlatform  = null;
                    screamingNinjaPContainer.MinDistance   = DifficultySettings.MinPlatformDistance[8, 4];
                    screamingNinjaPContainer.NextDistance  = screamingNinjaPContainer.MinDistance;
                    screamingNinjaPContainer.Platform      = PlatformType.Rock;
                    screamingNinjaPContainer.MinPosition   = 16;
                    screamingNinjaPContainer.PositionRange = 0;

                    // The step timers stay null in this room.
                    ninjaAssassinTimer = null;
                    ninjaMasterTimer   = null;
                    screamingNinjaTimer = null;
                    break;
                case Room.EndlessSix:
                    // Room Six uses row 6, with cannons, parrots and random first gaps. Its
                    // position window starts at 32 with a range of 336, the widest of all the
                    // rooms.
                    ninjaAssassinPContainer.DistanceRange = DifficultySettings.PlatformRange[6, 2];
                    ninjaAssassinPContainer.Enemy         = EnemyType.Parrot;
                    ninjaAssassinPContainer.EnemyChance   = DifficultySettings.EnemySpawnChance[6, 2];
                    ninjaAssassinPContainer.LastPlatform  = null;
                    ninjaAssassinPContainer.MinDistance   = DifficultySettings.MinPlatformDistance[6, 2];
                    ninjaAssassinPContainer.NextDistance  = ninjaAssassinPContainer.MinDistance + (float)Globals.Random.NextDouble() * ninjaAssassinPContainer.DistanceRange;
                    ninjaAssassinPContainer.Platform      = PlatformType.Cannon;
                    ninjaAssassinPContainer.MinPosition   = 32;
                    ninjaAssassinPContainer.PositionRange = 336;

                    ninjaMasterPContainer.DistanceRange = DifficultySettings.PlatformRange[6, 3];
                    ninjaMasterPContainer.Enemy         = EnemyType.Parrot;
                    ninjaMasterPContainer.EnemyChance   = DifficultySettings.EnemySpawnChance[6, 3];
                    ninjaMasterPContainer.LastPlatform  = null;
                    ninjaMasterPContainer.MinDistance   = DifficultySettings.MinPlatformDistance[6, 3];
                    ninjaMasterPContainer.NextDistance  = ninjaMasterPContainer.MinDistance + (float)Globals.Random.NextDouble() * ninjaMasterPContainer.DistanceRange;
                    ninjaMasterPContainer.Platform      = PlatformType.Cannon;
                    ninjaMasterPContainer.MinPosition   = 32;
                    ninjaMasterPContainer.PositionRange = 336;

                    screamingNinjaPContainer.DistanceRange = DifficultySettings.PlatformRange[6, 4];
                    screamingNinjaPContainer.Enemy         = EnemyType.Parrot;
                    screamingNinjaPContainer.EnemyChance   = DifficultySettings.EnemySpawnChance[6, 4];
                    screamingNinjaPContainer.LastPlatform  = null;
                    screamingNinjaPContainer.MinDistance   = DifficultySettings.MinPlatformDistance[6, 4];
                    screamingNinjaPContainer.NextDistance  = screamingNinjaPContainer.MinDistance + (float)Globals.Random.NextDouble() * screamingNinjaPContainer.DistanceRange;
                    screamingNinjaPContainer.Platform      = PlatformType.Cannon;
                    screamingNinjaPContainer.MinPosition   = 32;
                    screamingNinjaPContainer.PositionRange = 336;

                    // The bottle timers follow the same build pattern as the fireball and
                    // lightning rooms.
                    ninjaAssassinTimer = new Timer(DifficultySettings.MinProjectileSpawn[6, 2]);
                    ninjaAssassinProjSpawn = new ProjectileSpawnTimer(SceneItem.Root, ninjaAssassinTimer, DifficultySettings.MinProjectileSpawn[6, 2], DifficultySettings.ProjectileSpawnRange[6, 2], ProjectileType.Bottle);
                    ninjaAssassinTimer.AttachTimerModule(ninjaAssassinProjSpawn);

                    ninjaMasterTimer = new Timer(DifficultySettings.MinProjectileSpawn[6, 3]);
                    ninjaMasterProjSpawn = new ProjectileSpawnTimer(SceneItem.Root, ninjaMasterTimer, DifficultySettings.MinProjectileSpawn[6, 3], DifficultySettings.ProjectileSpawnRange[6, 3], ProjectileType.Bottle);
                    ninjaMasterTimer.AttachTimerModule(ninjaMasterProjSpawn);

                    screamingNinjaTimer = new Timer(DifficultySettings.MinProjectileSpawn[6, 4]);
                    screamingNinjaProjSpawn = new ProjectileSpawnTimer(SceneItem.Root, screamingNinjaTimer, DifficultySettings.MinProjectileSpawn[6, 4], DifficultySettings.ProjectileSpawnRange[6, 4], ProjectileType.Bottle);
                    screamingNinjaTimer.AttachTimerModule(screamingNinjaProjSpawn);
                    break;
                // Any other room returns at once: the containers keep their default values and all
                // step timers stay null, and Update still adds those containers to the spawner as
                // the steps are reached.
                default:
                    return;
            }
        }

        /// <summary>
        /// Only the threshold of the current step is tested each frame. Because the tests use
        /// -PositionY, the steps fire once Y falls below -4000, -8000 and -12000 in turn.
        /// ScreamingNinja has no case, so after the third step this method does nothing.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            switch (Globals.DifficultyLevel)
            {
                case DifficultyLevel.Ninja:
                    // Example: at PositionY -4000.5 the first step fires, but at exactly -4000 it
                    // does not, because the test is strictly greater than.
                    if (-Globals.Ninja.PositionY > 4000)
                    {
                        // The container was built with a null LastPlatform; copying the
                        // LastPlatform of the spawner's first container here means it does not
                        // begin without a previous platform. Platforms[0] must exist.
                        ninjaAssassinPContainer.LastPlatform = pSpawner.Platforms[0].LastPlatform;
                        pSpawner.AddPlatform(ninjaAssassinPContainer);

                        // Whether the next step's timer is registered depends only on whether the
                        // outgoing timer is non-null; the outgoing one is destroyed before the
                        // next is added.
                        if (ninjaTimer != null)
                        {
                            ninjaTimer.Destroy();
                            SceneItem.Root.AddTimer(ninjaAssassinTimer);
                        }

                        // Advancing the global level is what stops this block from running again
                        // on the next frame.
                        Globals.DifficultyLevel = DifficultyLevel.NinjaAssassin;

                        // The room is read from StateService, not from the value given to the
                        // constructor; in room Five each step raises the demon lord's difficulty
                        // once.
                        if (StateService.CurrentRoom == Room.EndlessFive)
                        {
                            Globals.GetDemonLordUpdate().IncreaseDifficulty();
                        }
                    }
                    break;
                case DifficultyLevel.NinjaAssassin:
                    // The second step fires past a height of 8000, with the same handover using
                    // the NinjaMaster container and timer.
                    if (-Globals.Ninja.PositionY > 8000)
                    {
                        ninjaMasterPContainer.LastPlatform = pSpawner.Platforms[0].LastPlatform;
                        pSpawner.AddPlatform(ninjaMasterPContainer);

                        if (ninjaAssassinTimer != null)
                        {
                            ninjaAssassinTimer.Destroy();
                            SceneItem.Root.AddTimer(ninjaMasterTimer);
                        }

                        Globals.DifficultyLevel = DifficultyLevel.NinjaMaster;

                        if (StateService.CurrentRoom == Room.EndlessFive)
                        {
                            Globals.GetDemonLordUpdate().IncreaseDifficulty();
                        }
                    }
                    break;
                case DifficultyLevel.NinjaMaster:
                    // The last step fires past 12000; after it the level is ScreamingNinja, which
                    // this switch does not handle.
                    if (-Globals.Ninja.PositionY > 12000)
                    {
                        screamingNinjaPContainer.LastPlatform = pSpawner.Platforms[0].LastPlatform;
                        pSpawner.AddPlatform(screamingNinjaPContainer);

                        if (ninjaMasterTimer != null)
                        {
                            ninjaMasterTimer.Destroy();
                            SceneItem.Root.AddTimer(screamingNinjaTimer);
                        }

                        Globals.DifficultyLevel = DifficultyLevel.ScreamingNinja;

                        if (StateService.CurrentRoom == Room.EndlessFive)
                        {
                            Globals.GetDemonLordUpdate().IncreaseDifficulty();
                        }
                    }
                    break;
            }
        }
    }
}
