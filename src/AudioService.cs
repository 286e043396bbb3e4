using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

namespace NinjaGuardian
{
    /// <summary>
    /// Service for playing sound effects and music.
    /// </summary>
    public class AudioService : GameComponent, IAudioService
    {
        private AudioEngine audioEngine;
        private WaveBank waveBank;
        private SoundBank soundBank;
        private Cue music;

        private AudioCategory musicCategory;
        private AudioCategory soundFxCategory;

        private int musicVolume;
        private int soundFxVolume;

        /// <summary>
        /// Creates a new AudioService component.
        /// </summary>
        public AudioService(Game game)
            : base(game)
        {
            // The service is registered as soon as it is built. LoadContent must still run before
            // Update or any play call, because those use the engine, banks and categories it
            // creates.
            game.Services.AddService(typeof(IAudioService), this);
        }

        /// <summary>
        /// Loads the wave bank and sound bank.
        /// </summary>
        public void LoadContent()
        {
            // The engine is created first because both banks and both categories are obtained from
            // it.
            audioEngine = new AudioEngine("Content\\NinjaSound\\NinjaSound.xgs");
            waveBank = new WaveBank(audioEngine, "Content\\NinjaSound\\Wave Bank.xwb");
            soundBank = new SoundBank(audioEngine, "Content\\NinjaSound\\Sound Bank.xsb");

            musicCategory = audioEngine.GetCategory("Music");
            soundFxCategory = audioEngine.GetCategory("Default");

            // Categories start at 1.0 while the stored levels start at 5. Since 5 * 0.2 = 1.0, the
            // two agree until a setter is called.
            musicCategory.SetVolume(1.0f);
            soundFxCategory.SetVolume(1.0f);

            musicVolume = 5;
            soundFxVolume = 5;
        }

        /// <summary>
        /// Update the audio service and continually play music until
        /// media player takes over.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            // When another player takes over the MediaPlayer, the music is stopped and the global
            // flag is cleared. After that, PlayMusic does nothing until something sets
            // Globals.PlayMusic back to true.
            if(Globals.PlayMusic == true && MediaPlayer.GameHasControl == false)
            {
                Globals.PlayMusic = false;
                StopMusic();
            }
            // The engine must be updated every frame for cues to advance and for their state to
            // refresh.
            audioEngine.Update();
            base.Update(gameTime);
        }

        /// <summary>
        /// Play a cue.
        /// </summary>
        public void PlaySoundEffect(string cueName)
        {
            // Only cue names starting with "snd_" are played; any other name is ignored. Any
            // exception from PlayCue, such as an unknown name, is swallowed.
            if(cueName.StartsWith("snd_"))
            {
                try
                {
                    soundBank.PlayCue(cueName);
                }
                catch
                {
                    //do nothing;
                }
            }
        }

        /// <summary>
        /// Play music.
        /// </summary>
        public void PlayMusic(string cueName)
        {
            // Music plays only for cue names starting with "mus_", and only while the global flag
            // is set.
            if (cueName.StartsWith("mus_") && Globals.PlayMusic == true)
            {
                if (IsMusicPlaying() == true)
                {
                    // Asking for the track that is already playing returns early, so the track
                    // does not restart.
                    if(music.Name.CompareTo(cueName) == 0)
                    {
                        return;
                    }
                }

                try
                {
                    if (IsMusicPlaying() == true)
                    {
                        // The old track is stopped immediately, and a fresh cue is fetched on
                        // every call, because an XACT cue cannot be played a second time.
                        music.Stop(AudioStopOptions.Immediate);
                    }
                    music = soundBank.GetCue(cueName);
                    music.Play();
                }
                catch
                {
                    //do nothing
                }
            }
        }

        /// <summary>
        /// Stops playing music.
        /// </summary>
        public void StopMusic()
        {
            if (music != null)
            {
                if (music.IsStopped == false)
                {
                    music.Stop(AudioStopOptions.Immediate);
                }
            }
        }

        /// <summary>
        /// Returns true iff music is playing.
        /// </summary>
        public bool IsMusicPlaying()
        {
            if(music != null)
            {
                return music.IsStopped == false;
            }
            return false;
        }

        /// <summary>
        /// Returns the name of the music being played.
        /// </summary>
        public string MusicCueName()
        {
            if (music != null)
            {
                return music.Name;
            }
            // The name of the last cue is still returned after it stops. An empty string is
            // returned only if no cue has been fetched yet.
            return "";
        }

        /// <summary>
        /// Sets the volume for the music category, [0, 10].
        /// </summary>
        /// <param name="volume">Volume to set audio engine to.</param>
        public void SetMusicVolume(int volume)
        {
            // Input is clamped to [0, 10] and scaled by 0.2, so 10 gives 2.0, 5 gives 1.0 and -3
            // becomes 0.
            volume = Math.Min(Math.Max(volume, 0), 10);
            musicVolume = volume;
            musicCategory.SetVolume(volume * 0.2f);
        }

        /// <summary>
        /// Sets the volume for the default/sfx category, [0, 10].
        /// </summary>
        /// <param name="volume">Volume to set audio engine to.</param>
        public void SetSoundFxVolume(int volume)
        {
            volume = Math.Min(Math.Max(volume, 0), 10);
            soundFxVolume = volume;
            soundFxCategory.SetVolume(volume * 0.2f);
        }

        /// <summary>
        /// Returns the current music volume.
        /// </summary>
        /// <returns></returns>
        public int GetMusicVolume()
        {
            return musicVolume;
        }

        /// <summary>
        /// Returns the current soundFx volume
        /// </summary>
        /// <returns></returns>
        public int GetSoundFxVolume()
        {
            return soundFxVolume;
        }

    }
}
