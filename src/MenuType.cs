namespace NinjaGuardian
{
    /// <summary>
    /// Names six menu screens, where Main is 0 and therefore the value of an unset MenuType.
    /// </summary>
    public enum MenuType
    {
        Main,
        Campaign,
        Difficulty,
        LevelSelect,
        Options,
        Volume
    }
}
