// Stand-in for XNA 3.1 (see README.md): the controller's buttons.

using System;

namespace Microsoft.Xna.Framework.Input
{
    /// <summary>
    /// The controller's buttons; the triggers and the left stick's four directions count as buttons too.
    /// </summary>
    [Flags]
    public enum Buttons
    {
        A = 1 << 0,
        B = 1 << 1,
        X = 1 << 2,
        Y = 1 << 3,
        Start = 1 << 4,
        Back = 1 << 5,
        DPadUp = 1 << 6,
        DPadDown = 1 << 7,
        DPadLeft = 1 << 8,
        DPadRight = 1 << 9,
        LeftTrigger = 1 << 10,
        RightTrigger = 1 << 11,
        LeftThumbstickLeft = 1 << 12,
        LeftThumbstickRight = 1 << 13,
        LeftThumbstickUp = 1 << 14,
        LeftThumbstickDown = 1 << 15
    }
}
