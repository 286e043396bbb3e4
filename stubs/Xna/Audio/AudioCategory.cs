// Stand-in for XNA 3.1 (see README.md): a category of sounds sharing a volume.

namespace Microsoft.Xna.Framework.Audio
{
    /// <summary>
    /// A category of sounds (e.g. "Music"). Copies of it share one volume.
    /// </summary>
    public struct AudioCategory
    {
        private readonly Settings settings;

        internal AudioCategory(Settings settings)
        {
            this.settings = settings;
        }

        public void SetVolume(float volume)
        {
            // Only stores the value here. XNA also applies it to the category's playing sounds.
            this.settings.Volume = volume;
        }

        /// <summary>
        /// The state that every copy of one category shares.
        /// </summary>
        internal sealed class Settings
        {
            public float Volume = 1f;
        }
    }
}
