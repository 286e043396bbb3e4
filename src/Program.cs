#region Using Statements
#endregion

namespace NinjaGuardian
{
    /// <summary>
    /// The main class.
    /// </summary>
    static class Program
    {
        #region Main
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            // The using block disposes the game once Run returns, even if Run throws.
            using (NinjaGuardianGame game = new NinjaGuardianGame())
            {
                game.Run();
            }
        }
        #endregion
    }
}
