// Stand-in for XNA 3.1 (see README.md): where the Guide's pop-ups appear.

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// Where the Guide's notifications appear (kept; none appear).
    /// </summary>
    public enum NotificationPosition
    {
        TopLeft
    }
}
