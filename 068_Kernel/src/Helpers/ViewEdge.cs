namespace Kernel.Helpers
{
    /// <summary>
    /// Edge that has an edge (full border - outside or inside).
    /// </summary>
    public enum ViewEdge
    {
        /// <summary>
        /// Each member is its own bit, so edges combine with |. For example, Top | Left = 0x3, all
        /// four outer edges = 0xF, and all four inner edges = 0xF0.
        /// </summary>
        None = 0,

        /// <summary>
        /// Has border on top.
        /// </summary>
        Top = 0x1 << 0,

        /// <summary>
        /// Has border on left.
        /// </summary>
        Left = 0x1 << 1,

        /// <summary>
        /// Has border on bottom.
        /// </summary>
        Bottom = 0x1 << 2,

        /// <summary>
        /// Has border on right.
        /// </summary>
        Right = 0x1 << 3,

        /// <summary>
        /// Has inner border on top.
        /// </summary>
        InnerTop = 0x1 << 4,

        /// <summary>
        /// Has inner border on left.
        /// </summary>
        InnerLeft = 0x1 << 5,

        /// <summary>
        /// Has inner border on bottom.
        /// </summary>
        InnerBottom = 0x1 << 6,

        /// <summary>
        /// Has inner border on right.
        /// </summary>
        InnerRight = 0x1 << 7
    }
}
