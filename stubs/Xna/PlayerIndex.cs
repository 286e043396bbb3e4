// Stand-in for XNA 3.1 (see README.md): PlayerIndex.

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// Which of the four controllers a player holds.
    /// </summary>
    public enum PlayerIndex
    {
        One = 0,
        Two = 1,
        Three = 2,
        Four = 3
    }
}
