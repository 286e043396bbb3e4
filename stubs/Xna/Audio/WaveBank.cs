// Stand-in for XNA 3.1 (see README.md): a wave bank, which reads no file.

namespace Microsoft.Xna.Framework.Audio
{
    /// <summary>
    /// A wave bank. It reads no file; the game only keeps it.
    /// </summary>
    public class WaveBank
    {
        public WaveBank(AudioEngine audioEngine, string nonStreamingWaveBankFilename)
        {
        }
    }
}
