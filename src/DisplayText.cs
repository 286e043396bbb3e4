namespace NinjaGuardian
{
    /// <summary>
    /// Messages shown in the right side bar. MenuUpdate picks them by adding the
    /// current button to the first of a run, so each run keeps the menu's order.
    /// </summary>
    public enum DisplayText
    {
        None,
        ArcadeMenu,
        /// <summary>
        /// Arcade shares ArcadeMenu's value, so Endless and every later entry keep their numbers.
        /// Inserting or moving an entry shifts all values after it.
        /// </summary>
        Arcade = ArcadeMenu,
        Endless,
        Tutorial,
        Options,
        HighScores,
        Credits,
        PurchaseMenu,
        Exit,
        Music,
        Sound,
        Vibrate,
        Controls,
        SamuraiWarlord,
        DemonLord,
        Ninja,
        NinjaAssassin,
        NinjaMaster,
        ScreamingNinja,
        NinjaTrainee,
        NinjaCave,
        TreeOfEternity,
        FloatingPalace,
        TheGreatLeap,
        Ascension,
        Pirates,
        StartLevel,
        FinishLevel,
        Purchase,
        MainMenu,
        Resume,
        ATutBMenu
    }
}
