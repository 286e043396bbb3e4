namespace NinjaGuardian
{
    /// <summary>
    /// Service for playing sound effects and music.
    /// </summary>
    public interface IAudioService
    {
        /// <summary>
        /// Play a cue.
        /// </summary>
        void PlaySoundEffect(string cueName);

        /// <summary>
        /// Play music.
        /// </summary>
        void PlayMusic(string cueName);

        /// <summary>
        /// Sets the volume for the music category, [0, 10].
        /// </summary>
        void SetMusicVolume(int volume);

        /// <summary>
        /// Sets the volume for the default/sfx category, [0, 10].
        /// </summary>
        void SetSoundFxVolume(int volume);

        /// <summary>
        /// Returns the current music volume.
        /// </summary>
        int GetMusicVolume();

        /// <summary>
        /// Returns the current soundFx volume
        /// </summary>
        int GetSoundFxVolume();
    }
}
