// Stand-in for XNA 3.1 (see README.md): a component the game updates each frame.

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// A part of the game that is initialized at start-up and updated every frame, in the order it was added.
    /// </summary>
    public class GameComponent : IGameComponent
    {
        private readonly Game game;

        public GameComponent(Game game)
        {
            this.game = game;
        }

        /// <summary>
        /// The game this component belongs to.
        /// </summary>
        public Game Game
        {
            get { return this.game; }
        }

        public virtual void Initialize()
        {
        }

        public virtual void Update(GameTime gameTime)
        {
        }
    }
}
