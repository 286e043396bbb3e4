// Stand-in for XNA 3.1 (see README.md): the game's list of components.

using System.Collections.Generic;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// The components of a game, kept in the order they were added.
    /// </summary>
    public sealed class GameComponentCollection
    {
        private readonly List<IGameComponent> items = new List<IGameComponent>();

        internal GameComponentCollection()
        {
        }

        public void Add(IGameComponent item)
        {
            this.items.Add(item);
        }

        /// <summary>
        /// A copy of the components, so that the game can walk them while one adds another.
        /// </summary>
        internal IGameComponent[] ToArray()
        {
            return this.items.ToArray();
        }
    }
}
