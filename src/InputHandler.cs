using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;

namespace NinjaGuardian
{
    /// <summary>
    /// Carries the players current "state" (keyboard and gamepad input).
    /// </summary>
    public class InputHandler : GameComponent, IInputHandler
    {
        /// <summary>
        /// Two consecutive polls. A press is detected as down now and up in the previous poll.
        /// </summary>
        private GamePadState gamePadState;
        private GamePadState prevGamePadState;

        private PlayerIndex controllingPlayer;

        private float vibrationDuration;
        private bool updateVibration;

        /// <summary>
        /// Creates a new InputHandler
        /// </summary>
        /// <param name="game">The game that this component will be attached to.</param>
        public InputHandler(Game game)
            : base(game)
        {
            // Registers itself so other code can look it up as the IInputHandler service.
            game.Services.AddService(typeof(IInputHandler), this);
        }

        /// <summary>
        /// Intialize the input helper.
        /// </summary>
        public override void Initialize()
        {
            controllingPlayer = PlayerIndex.One;
            gamePadState = GamePad.GetState(controllingPlayer);
            // Starting the previous state equal to the current one stops a button held at start
            // from counting as a fresh press.
            prevGamePadState = gamePadState;

            vibrationDuration = 0;
            updateVibration = false;

            base.Initialize();
        }

        /// <summary>
        /// Update the input helper.
        /// </summary>
        /// <param name="gameTime">Inherited from the base class.</param>
        public override void Update(GameTime gameTime)
        {
            // Shifting current into previous before polling keeps the pair exactly one Update
            // apart.
            prevGamePadState = gamePadState;
            gamePadState = GamePad.GetState(controllingPlayer);


            //update the vibration duration
            if (updateVibration)
            {
                // Duration is in seconds of game time. The motors stop in the first Update where
                // it reaches zero or below.
                vibrationDuration -= (float)gameTime.ElapsedGameTime.TotalSeconds;
                if (vibrationDuration <= 0)
                {
                    GamePad.SetVibration(controllingPlayer, 0.0f, 0.0f);
                    updateVibration = false;
                }
            }

            base.Update(gameTime);
        }

        /// <summary>
        /// Is this button pressed now?
        /// </summary>
        public bool CurrentIsDown(Buttons button)
        {
            return gamePadState.IsButtonDown(button);
        }

        /// <summary>
        /// Is this button pressed in the previous frame?
        /// </summary>
        public bool PrevIsDown(Buttons button)
        {
            return prevGamePadState.IsButtonDown(button);
        }

        /// <summary>
        /// Is this button released now?
        /// </summary>
        public bool CurrentIsUp(Buttons button)
        {
            return gamePadState.IsButtonUp(button);
        }

        /// <summary>
        /// Is this button now released in the previous frame?
        /// </summary>
        public bool PrevIsUp(Buttons button)
        {
            return prevGamePadState.IsButtonUp(button);
        }

        /// <summary>
        /// Return the current position of the thumb stick.
        /// </summary>
        public Vector2 CurrentThumbPosition(Thumbstick thumbstick)
        {
            // Any other Thumbstick value gives Vector2.Zero.
            switch (thumbstick)
            {
                case Thumbstick.Left:
                    return gamePadState.ThumbSticks.Left;

                case Thumbstick.Right:
                    return gamePadState.ThumbSticks.Right;

                default:
                    return Vector2.Zero;
            }
        }

        /// <summary>
        /// Return the previous position of the thumb stick.
        /// </summary>
        public Vector2 PrevThumbPosition(Thumbstick thumbstick)
        {
            switch (thumbstick)
            {
                case Thumbstick.Left:
                    return prevGamePadState.ThumbSticks.Left;

                case Thumbstick.Right:
                    return prevGamePadState.ThumbSticks.Right;

                default:
                    return Vector2.Zero;
            }
        }

        /// <summary>
        /// PlayerIndex corresponding to player currently using the game.
        /// </summary>
        public PlayerIndex ControllingPlayerIndex
        {
            get { return controllingPlayer; }
            set { controllingPlayer = value; }
        }

        /// <summary>
        /// True if the controller associated with the controlling player is currently connected.
        /// </summary>
        public bool ControllingPlayerConnected
        {
            // Reflects the last poll, so it changes only once per Update.
            get { return gamePadState.IsConnected; }
        }

        /// <summary>
        /// True if a gamer is signed in to live and connected to the controller associated with the
        /// current controlling player.
        /// </summary>
        public bool ControllingPlayerSignedIn
        {
            get
            {
                bool signedIn = false;
                // Only a gamer signed in to Live on the controlling player's index counts. A local
                // profile alone gives false.
                foreach (SignedInGamer gamer in Gamer.SignedInGamers)
                {
                    if (gamer.IsSignedInToLive && gamer.PlayerIndex == controllingPlayer)
                    {
                        signedIn = true;
                        break;
                    }
                }
                return signedIn;
            }
        }

        /// <summary>
        /// Activates the vibration motor in the gamepad with the specified amounts of
        /// low and high frequency vibration for the specified duration.
        /// </summary>
        /// <param name="lowFreq"></param>
        /// <param name="hiFreq"></param>
        /// <param name="duration"></param>
        public void VibrateController(float lowFreq, float hiFreq, float duration)
        {
            // With vibration turned off in Globals nothing happens, and no timer starts. A new
            // call replaces the remaining duration rather than adding to it.
            if (Globals.VibrateController)
            {
                GamePad.SetVibration(controllingPlayer, lowFreq, hiFreq);
                vibrationDuration = duration;
                updateVibration = true;
            }
        }
    }
}
