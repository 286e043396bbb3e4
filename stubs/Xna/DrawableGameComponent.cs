// Stand-in for XNA 3.1 (see README.md): a component that also draws.

using System;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// A game component that also draws. Creating one is cheap and needs no graphics device.
    /// </summary>
    public class DrawableGameComponent : GameComponent, IDisposable
    {
        public DrawableGameComponent(Game game)
            : base(game)
        {
        }

        public virtual void Draw(GameTime gameTime)
        {
        }

        public void Dispose()
        {
            this.Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
