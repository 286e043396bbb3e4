/*
 * Enumerates twelve platform kinds numbered 0 to 11, where Log is 0 and therefore the default
 * value.
 */
namespace NinjaGuardian
{
    public enum PlatformType
    {
        Log,
        Tree,
        Archer,
        Arrow,
        Cloud,
        Comet,
        TutLog,
        CannonBall,
        Cannon,
        Rock,
        RockLava,
        FloatUpRock
    }
}
