// Stand-in for XNA 3.1 (see README.md): the gamer services component.

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// The component that runs gamer services; nobody signs in, so it has nothing to do.
    /// </summary>
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game)
            : base(game)
        {
        }
    }
}
