namespace NinjaGuardian
{
    public enum DifficultyLevel
    {
        NinjaTrainee,
        Ninja,
        NinjaAssassin,
        NinjaMaster,
        ScreamingNinja
    }
}
