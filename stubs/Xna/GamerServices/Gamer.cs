// Stand-in for XNA 3.1 (see README.md): gamers, of whom none is signed in.

using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// A gamer. Nobody is signed in, so SignedInGamers is empty.
    /// </summary>
    public abstract class Gamer
    {
        private static readonly SignedInGamerCollection signedInGamers = new SignedInGamerCollection();

        internal Gamer()
        {
        }

        public static SignedInGamerCollection SignedInGamers
        {
            get { return signedInGamers; }
        }
    }

    /// <summary>
    /// A gamer signed in on this console (none ever is).
    /// </summary>
    public sealed class SignedInGamer : Gamer
    {
        private readonly PlayerIndex playerIndex;
        private readonly bool isSignedInToLive;

        internal SignedInGamer(PlayerIndex playerIndex, bool isSignedInToLive)
        {
            this.playerIndex = playerIndex;
            this.isSignedInToLive = isSignedInToLive;
        }

        public PlayerIndex PlayerIndex
        {
            get { return this.playerIndex; }
        }

        public bool IsSignedInToLive
        {
            get { return this.isSignedInToLive; }
        }
    }

    /// <summary>
    /// The gamers signed in on this console: always empty.
    /// </summary>
    public sealed class SignedInGamerCollection : ReadOnlyCollection<SignedInGamer>
    {
        internal SignedInGamerCollection()
            : base(new List<SignedInGamer>())
        {
        }
    }
}
