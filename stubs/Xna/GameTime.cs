// Stand-in for XNA 3.1 (see README.md): the time of a frame.

using System;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// The time of one frame: a fixed 1/60 s step, and the total since the game started.
    /// </summary>
    public sealed class GameTime
    {
        private readonly TimeSpan totalGameTime;
        private readonly TimeSpan elapsedGameTime;

        internal GameTime(TimeSpan totalGameTime, TimeSpan elapsedGameTime)
        {
            this.totalGameTime = totalGameTime;
            this.elapsedGameTime = elapsedGameTime;
        }

        public TimeSpan ElapsedGameTime
        {
            get { return this.elapsedGameTime; }
        }

        public TimeSpan TotalGameTime
        {
            get { return this.totalGameTime; }
        }
    }
}
