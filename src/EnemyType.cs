namespace NinjaGuardian
{
    /// <summary>
    /// Members take ordinal values in declaration order, so inserting one renumbers every member
    /// after it.
    /// </summary>
    public enum EnemyType
    {
        Bat,
        Wasp,
        Smog,
        TutSmog,
        Pirate,
        PirateParrot,
        Parrot,
        Demon
    }
}
