using Microsoft.Xna.Framework;

namespace NinjaGuardian
{
    /// <summary>
    /// Updates the demon during the credits sequence.
    /// </summary>
    public class DemonCreditsUpdate : UpdateModule
    {
        private float verticalSpeed;
        private float timeBeforeDescent;

        private int currentState;

        private float timer;

        /// <summary>
        /// Creates a new DemonCreditsUpdate module.
        /// </summary>
        /// <param name="owner">SceneItem that uses this module.</param>
        /// <param name="verticalSpeed">Vertical speed.</param>
        /// <param name="timeBeforeDescent">Time to wait before sliding down.</param>
        public DemonCreditsUpdate(SceneItem owner, float verticalSpeed, float timeBeforeDescent)
            : base(owner)
        {
            this.verticalSpeed = verticalSpeed;
            this.timeBeforeDescent = timeBeforeDescent;

            currentState = 0;

            timer = 0.0f;

            // The demon starts at a negative y and waits there until the descent begins.
            owner.Position = new Vector2(250.0f, -250.0f);
        }

        /// <summary>
        /// Update the demon's position/state.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            // State 0 waits timeBeforeDescent seconds, and state 1 moves down at verticalSpeed
            // pixels per second. State 2 has no case, so once it is reached the demon stays still.
            switch (currentState)
            {
                case 0:
                    timer += (float)gameTime.ElapsedGameTime.TotalSeconds;
                    if (timer >= timeBeforeDescent)
                    {
                        currentState = 1;
                        timer = 0;
                    }
                    break;

                case 1:
                    owner.PositionY += verticalSpeed * (float)gameTime.ElapsedGameTime.TotalSeconds;
                    // The descent ends once y reaches 750. At a speed of 100, starting from -250,
                    // that takes 10 seconds.
                    if (owner.PositionY >= 750.0f)
                    {
                        currentState = 2;
                    }
                    break;
            }
        }
    }
}
