// Stand-in for XNA 3.1 (see README.md): the time of a frame.

using System;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// The time of one frame: a fixed 1/60 s step.
    /// </summary>
    public sealed class GameTime
    {
        private readonly TimeSpan elapsedGameTime;

        internal GameTime(TimeSpan elapsedGameTime)
        {
            this.elapsedGameTime = elapsedGameTime;
        }

        public TimeSpan ElapsedGameTime
        {
            get { return this.elapsedGameTime; }
        }
    }
}
