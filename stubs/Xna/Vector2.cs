// Stand-in for XNA 3.1 (see README.md): Vector2, computed for real.
using System;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// A two-component float vector.
    /// </summary>
    public struct Vector2
    {
        public float X;
        public float Y;

        public Vector2(float value)
        {
            this.X = value;
            this.Y = value;
        }

        public Vector2(float x, float y)
        {
            this.X = x;
            this.Y = y;
        }

        public static Vector2 Zero
        {
            get { return new Vector2(0.0f, 0.0f); }
        }

        public static Vector2 One
        {
            get { return new Vector2(1.0f, 1.0f); }
        }

        public static Vector2 UnitX
        {
            get { return new Vector2(1.0f, 0.0f); }
        }

        public static Vector2 UnitY
        {
            get { return new Vector2(0.0f, 1.0f); }
        }

        public float Length()
        {
            return (float)Math.Sqrt((this.X * this.X) + (this.Y * this.Y));
        }

        /// <summary>
        /// Scales this vector to length one (a zero vector gives NaNs, as in XNA).
        /// </summary>
        public void Normalize()
        {
            float inverse = 1.0f / this.Length();
            this.X *= inverse;
            this.Y *= inverse;
        }

        public static Vector2 Normalize(Vector2 value)
        {
            value.Normalize();
            return value;
        }

        public static float Dot(Vector2 value1, Vector2 value2)
        {
            return (value1.X * value2.X) + (value1.Y * value2.Y);
        }

        /// <summary>
        /// Cubic Hermite spline from position1 (tangent1) to position2 (tangent2); amount runs 0..1.
        /// </summary>
        public static Vector2 Hermite(Vector2 value1, Vector2 tangent1, Vector2 value2, Vector2 tangent2, float amount)
        {
            float squared = amount * amount;
            float cubed = squared * amount;
            float h1 = (2.0f * cubed) - (3.0f * squared) + 1.0f;
            float h2 = (-2.0f * cubed) + (3.0f * squared);
            float h3 = cubed - (2.0f * squared) + amount;
            float h4 = cubed - squared;
            return new Vector2(
                (value1.X * h1) + (value2.X * h2) + (tangent1.X * h3) + (tangent2.X * h4),
                (value1.Y * h1) + (value2.Y * h2) + (tangent1.Y * h3) + (tangent2.Y * h4));
        }

        /// <summary>
        /// Catmull-Rom spline through value2 (amount 0) and value3 (amount 1), shaped by value1 and value4.
        /// </summary>
        public static Vector2 CatmullRom(Vector2 value1, Vector2 value2, Vector2 value3, Vector2 value4, float amount)
        {
            return new Vector2(
                CatmullRom(value1.X, value2.X, value3.X, value4.X, amount),
                CatmullRom(value1.Y, value2.Y, value3.Y, value4.Y, amount));
        }

        private static float CatmullRom(float p1, float p2, float p3, float p4, float t)
        {
            float squared = t * t;
            float cubed = squared * t;
            return 0.5f * ((2.0f * p2)
                + ((-p1 + p3) * t)
                + (((2.0f * p1) - (5.0f * p2) + (4.0f * p3) - p4) * squared)
                + ((-p1 + (3.0f * p2) - (3.0f * p3) + p4) * cubed));
        }

        public static Vector2 operator +(Vector2 value1, Vector2 value2)
        {
            return new Vector2(value1.X + value2.X, value1.Y + value2.Y);
        }

        public static Vector2 operator -(Vector2 value1, Vector2 value2)
        {
            return new Vector2(value1.X - value2.X, value1.Y - value2.Y);
        }

        public static Vector2 operator -(Vector2 value)
        {
            return new Vector2(-value.X, -value.Y);
        }

        public static Vector2 operator *(Vector2 value, float scaleFactor)
        {
            return new Vector2(value.X * scaleFactor, value.Y * scaleFactor);
        }

        public static Vector2 operator /(Vector2 value, float divider)
        {
            return new Vector2(value.X / divider, value.Y / divider);
        }
    }
}
