// Stand-in for XNA 3.1 (see README.md): the graphics enums the game names.

using System;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// How a sprite batch blends (kept, nothing is rasterized).
    /// </summary>
    public enum SpriteBlendMode
    {
        None,
        AlphaBlend
    }

    /// <summary>
    /// The order a sprite batch draws in: call order, or by layer depth from back (1) to front (0).
    /// </summary>
    public enum SpriteSortMode
    {
        Deferred,
        BackToFront
    }

    /// <summary>
    /// Whether a sprite batch saves the device state (kept, no effect).
    /// </summary>
    public enum SaveStateMode
    {
        None
    }

    /// <summary>
    /// How a sprite is mirrored (kept, nothing is rasterized).
    /// </summary>
    [Flags]
    public enum SpriteEffects
    {
        None = 0,
        FlipHorizontally = 1,
        FlipVertically = 2
    }

    /// <summary>
    /// The pixel format of a surface.
    /// </summary>
    public enum SurfaceFormat
    {
        Color
    }

    /// <summary>
    /// The multisampling of a surface.
    /// </summary>
    public enum MultiSampleType
    {
        None
    }
}
