using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace NinjaGuardian
{
    /// <summary>
    /// Carries the players current "state" (gamepad input).
    /// </summary>
    public interface IInputHandler
    {
        /// <summary>
        /// Is this button pressed now?
        /// </summary>
        bool CurrentIsDown(Buttons button);

        /// <summary>
        /// Is this button now released in the previous frame?
        /// </summary>
        bool PrevIsUp(Buttons button);

        /// <summary>
        /// Return the current position of the thumb stick.
        /// </summary>
        Vector2 CurrentThumbPosition(Thumbstick thumbstick);

        /// <summary>
        /// PlayerIndex corresponding to player currently using the game.
        /// </summary>
        PlayerIndex ControllingPlayerIndex { get; set; }

        /// <summary>
        /// True if the controller associated with the controlling player is currently connected.
        /// </summary>
        bool ControllingPlayerConnected { get; }

        /// <summary>
        /// True if a gamer is signed in to live and connected to the controller associated with the
        /// current controlling player.
        /// </summary>
        bool ControllingPlayerSignedIn { get; }

        /// <summary>
        /// Activates the vibration motor in the gamepad with the specified amounts of
        /// low and high frequency vibration for the specified duration.
        /// </summary>
        void VibrateController(float lowFreq, float hiFreq, float duration);
    }
}
