namespace Kernel.Tag
{
    /// <summary>
    /// Kind of a data watcher row, with the codes the tags service answers for
    /// GetRowStructTypeFromTagName (-1 when the name resolves to nothing).
    /// </summary>
    public enum RowStructType
    {
        NONE = -1,
        TAG = 0,
        VECTOR = 1,
        VECTOR_2D = 2,
        VECTOR_3D = 3,
        DYNAMIC_VECTOR = 4,
        DYNAMIC_STRUCT = 5,
        PROPERTY = 7,
        EXPRESSION = 8
    }
}
