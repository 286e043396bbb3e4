// Stand-in for XNA 3.1 (see README.md): the back buffer's description.

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// The back buffer's size and format.
    /// </summary>
    public sealed class PresentationParameters
    {
        internal PresentationParameters()
        {
            this.BackBufferFormat = SurfaceFormat.Color;
            this.MultiSampleType = MultiSampleType.None;
        }

        public int BackBufferWidth { get; set; }

        public int BackBufferHeight { get; set; }

        public SurfaceFormat BackBufferFormat { get; set; }

        public MultiSampleType MultiSampleType { get; set; }

        public int MultiSampleQuality { get; set; }
    }
}
