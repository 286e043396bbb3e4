// Stand-in for XNA 3.1 (see README.md): MathHelper, computed for real.
using System;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// Angle conversions and clamping on floats.
    /// </summary>
    public static class MathHelper
    {
        public static float ToRadians(float degrees)
        {
            return (float)(degrees * (Math.PI / 180.0));
        }

        public static float ToDegrees(float radians)
        {
            return (float)(radians * (180.0 / Math.PI));
        }

        public static float Clamp(float value, float min, float max)
        {
            value = value > max ? max : value;
            value = value < min ? min : value;
            return value;
        }
    }
}
