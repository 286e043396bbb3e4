// Stand-in for XNA 3.1 (see README.md): Matrix, computed for real.
using System;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// A 4x4 matrix in XNA's row-vector convention (a vector is transformed as v * M).
    /// </summary>
    public struct Matrix
    {
        public float M11;
        public float M12;
        public float M13;
        public float M14;
        public float M21;
        public float M22;
        public float M23;
        public float M24;
        public float M31;
        public float M32;
        public float M33;
        public float M34;
        public float M41;
        public float M42;
        public float M43;
        public float M44;

        /// <summary>
        /// A rotation of the given angle in radians about the Z axis.
        /// </summary>
        public static Matrix CreateRotationZ(float radians)
        {
            float cos = (float)Math.Cos(radians);
            float sin = (float)Math.Sin(radians);
            Matrix result = new Matrix();
            result.M11 = cos;
            result.M12 = sin;
            result.M21 = -sin;
            result.M22 = cos;
            result.M33 = 1.0f;
            result.M44 = 1.0f;
            return result;
        }
    }
}
