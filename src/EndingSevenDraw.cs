namespace NinjaGuardian
{
    /// <summary>
    /// Draws the demon ending's falls penalty and final score, taking the penalty off the total score.
    /// </summary>
    public class EndingSevenDraw : EndingSixDraw
    {
        /// <summary>
        /// The protected base constructor applies no time bonus. The penalty is added to whatever
        /// TotalScore already holds.
        /// </summary>
        public EndingSevenDraw(SceneItem owner, float fadeTime) : base(owner)
        {
            int fallsPenalty = ScoreKeeper.NumberOfDeaths * -100;
            ScoreKeeper.TotalScore += fallsPenalty;

            SetText(fadeTime, "Falls: " + ScoreKeeper.NumberOfDeaths, "Falls Penalty: " + fallsPenalty,
                "Final Score: " + ScoreKeeper.TotalScore);
        }
    }
}
