// Stand-in for XNA 3.1 (see README.md): a sound bank, which reads no file.

namespace Microsoft.Xna.Framework.Audio
{
    /// <summary>
    /// A sound bank. It reads no file and has every cue the game names; nothing is heard.
    /// </summary>
    public class SoundBank
    {
        public SoundBank(AudioEngine audioEngine, string filename)
        {
        }

        /// <summary>
        /// Plays a cue, fire and forget.
        /// </summary>
        public void PlayCue(string name)
        {
            this.GetCue(name).Play();
        }

        public Cue GetCue(string name)
        {
            return new Cue(name);
        }
    }
}
