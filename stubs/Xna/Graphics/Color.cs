// Stand-in for XNA 3.1 (see README.md): Color, computed for real.
using System;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// A colour as four bytes: red, green, blue and alpha.
    /// </summary>
    public struct Color
    {
        public Color(float r, float g, float b)
            : this(r, g, b, 1.0f)
        {
        }

        public Color(float r, float g, float b, float a)
            : this(ToByte(r), ToByte(g), ToByte(b), ToByte(a))
        {
        }

        public Color(Color rgb, byte a)
            : this(rgb.R, rgb.G, rgb.B, a)
        {
        }

        public Color(Color rgb, float a)
            : this(rgb.R, rgb.G, rgb.B, ToByte(a))
        {
        }

        /// <summary>
        /// Private in this stub, unlike XNA, whose Color(byte, byte, byte, byte) constructor is
        /// public, so code outside this struct gives channels as floats in 0..1, not as bytes.
        /// </summary>
        private Color(byte r, byte g, byte b, byte a)
        {
            this.R = r;
            this.G = g;
            this.B = b;
            this.A = a;
        }

        public byte R { get; set; }

        public byte G { get; set; }

        public byte B { get; set; }

        public byte A { get; set; }

        public static Color White
        {
            get { return new Color((byte)255, (byte)255, (byte)255, (byte)255); }
        }

        public static Color Black
        {
            get { return new Color((byte)0, (byte)0, (byte)0, (byte)255); }
        }

        public static Color Red
        {
            get { return new Color((byte)255, (byte)0, (byte)0, (byte)255); }
        }

        public static Color Gray
        {
            get { return new Color((byte)128, (byte)128, (byte)128, (byte)255); }
        }

        public static Color DarkGray
        {
            get { return new Color((byte)169, (byte)169, (byte)169, (byte)255); }
        }

        public static Color CornflowerBlue
        {
            get { return new Color((byte)100, (byte)149, (byte)237, (byte)255); }
        }

        /// <summary>
        /// Maps 0..1 to 0..255, clamped and rounded.
        /// </summary>
        private static byte ToByte(float value)
        {
            float scaled = value * 255.0f;
            if (!(scaled > 0.0f))
            {
                return 0;
            }
            if (scaled > 255.0f)
            {
                return 255;
            }
            return (byte)Math.Round(scaled);
        }
    }
}
