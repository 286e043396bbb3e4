/*
 * Defines sixteen leaderboard identifiers with no explicit values, so members are numbered 0 to 15
 * in declaration order.
 */
namespace NinjaGuardian
{
	public enum Leaderboard
    {
        NinjaTraineeSamurai,
        NinjaSamurai,
        NinjaAssassinSamurai,
        NinjaMasterSamurai,
        ScreamingNinjaSamurai,
        NinjaTraineeDemon,
        NinjaDemon,
        NinjaAssassinDemon,
        NinjaMasterDemon,
        ScreamingNinjaDemon,
        /// <summary>
        /// The six Endless members follow the ten Samurai and Demon entries, and inserting a member
        /// earlier shifts every later integer value.
        /// </summary>
        EndlessNinjaCave,
        EndlessTreeEternity,
        EndlessFloatingPalace,
        EndlessGreatLeap,
        EndlessNinjaExodus,
        EndlessPirates
	}
}
