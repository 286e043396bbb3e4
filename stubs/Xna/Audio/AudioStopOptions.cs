// Stand-in for XNA 3.1 (see README.md): how a cue stops.

namespace Microsoft.Xna.Framework.Audio
{
    /// <summary>
    /// How a cue stops (kept; every stop is immediate).
    /// </summary>
    public enum AudioStopOptions
    {
        Immediate
    }
}
