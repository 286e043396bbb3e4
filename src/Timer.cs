/*
 * Counts frame time toward a duration and runs an attached TimerModule once when the duration is
 * reached. Tick returns false while counting, including the tick that fires, and true once
 * expired. A module can re-arm the timer from Execute by calling Reset, which makes it repeat.
 */
using Microsoft.Xna.Framework;

namespace NinjaGuardian
{
    public sealed class Timer
    {
        float duration;
        float elapsedTime;
        TimerModule timerModule;
        bool expired;

        public Timer(float duration)
        {
            this.duration = duration;
            elapsedTime = 0.0f;
            expired = false;
        }

        public bool Tick(GameTime gameTime)
        {
            if (!expired)
            {
                elapsedTime += (float)gameTime.ElapsedGameTime.TotalSeconds;
                if (elapsedTime >= duration)
                {
                    // Set before Execute so that a Reset inside Execute clears it and the timer
                    // runs again; setting it afterwards would undo that re-arm.
                    expired = true;
                    if (timerModule != null)
                    {
                        timerModule.Execute();
                    }
                }
                return false;
            }
            return true;
        }

        public void Reset()
        {
            // Reuses the most recent duration, including one passed to Reset(float).
            Reset(duration);
        }

        public void Reset(float duration)
        {
            this.duration = duration;
            elapsedTime = 0.0f;
            expired = false;
        }

        public void AttachTimerModule(TimerModule module)
        {
            if (timerModule != null)
            {
                timerModule.Destroy();
                timerModule = null;
            }
            timerModule = module;
        }

        public void Destroy()
        {
            expired = true;
            if (timerModule != null)
            {
                timerModule.Destroy();
                timerModule = null;
            }
        }
    }
}
