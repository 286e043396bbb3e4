// Stand-in for XNA 3.1 (see README.md): a cue, which plays and stops as told, silently.

namespace Microsoft.Xna.Framework.Audio
{
    /// <summary>
    /// A sound cue. It plays and stops as told and says so; nothing is heard, and it never ends by itself.
    /// </summary>
    public class Cue
    {
        private readonly string name;
        private bool isStopped;

        internal Cue(string name)
        {
            this.name = name;
        }

        public string Name
        {
            get { return this.name; }
        }

        public bool IsStopped
        {
            get { return this.isStopped; }
        }

        public void Play()
        {
            this.isStopped = false;
        }

        public void Stop(AudioStopOptions options)
        {
            this.isStopped = true;
        }
    }
}
