// Stand-in for XNA 3.1 (see README.md): the game's services, looked up by type.

using System;
using System.Collections.Generic;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// Services the game's parts offer each other, one object per type.
    /// </summary>
    public sealed class GameServiceContainer : IServiceProvider
    {
        private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        internal GameServiceContainer()
        {
        }

        public void AddService(Type type, object provider)
        {
            this.services.Add(type, provider);
        }

        public object GetService(Type type)
        {
            object provider;
            this.services.TryGetValue(type, out provider);
            return provider;
        }
    }
}
