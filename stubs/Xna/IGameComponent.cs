// Stand-in for XNA 3.1 (see README.md): what Game.Components holds.

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// A part of the game that the game initializes when it starts up.
    /// </summary>
    public interface IGameComponent
    {
        void Initialize();
    }
}
