// Stand-in for XNA 3.1 (see README.md): the sound engine, which plays nothing aloud.

using System.Collections.Generic;

namespace Microsoft.Xna.Framework.Audio
{
    /// <summary>
    /// The sound engine. It reads no settings file and nothing is heard; it keeps its categories' volumes.
    /// </summary>
    public class AudioEngine
    {
        private readonly Dictionary<string, AudioCategory.Settings> categories =
            new Dictionary<string, AudioCategory.Settings>();

        public AudioEngine(string settingsFile)
        {
        }

        /// <summary>
        /// The category of that name; every copy of it shares one volume.
        /// </summary>
        public AudioCategory GetCategory(string name)
        {
            AudioCategory.Settings settings;
            if (!this.categories.TryGetValue(name, out settings))
            {
                settings = new AudioCategory.Settings();
                this.categories.Add(name, settings);
            }
            return new AudioCategory(settings);
        }

        public void Update()
        {
        }
    }
}
