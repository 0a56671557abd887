namespace Plasmoid.Extensions
{
    /// <summary>
    /// Edges of a rectangle.
    /// </summary>
    public enum RectangleEdgeFilter
    {
        /// <summary>
        /// Single-bit flags so corners can be combined with bitwise OR.
        /// </summary>
        None = 0x0000,
        TopLeft = 0x0001,
        TopRight = 0x0002,
        BottomLeft = 0x0004,
        BottomRight = 0x0008,
        /// <summary>
        /// All is the four corner bits together: 1 | 2 | 4 | 8 = 0xF.
        /// </summary>
        All = 0x000F
    }
}
