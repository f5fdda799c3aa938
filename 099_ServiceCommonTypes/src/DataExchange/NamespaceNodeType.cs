namespace ServiceCommonTypes.DataExchange
{
    /// <summary>
    /// Kind of a namespace node: a folder that groups other nodes, or a tag that carries a value. Travels as
    /// int32 in the data exchange messages. Branch, Leaf, Signal and DataPoint are the names some callers use
    /// for the same two kinds.
    /// </summary>
    public enum NamespaceNodeType
    {
        Folder = 0,
        Tag = 1,
        Branch = Folder,
        Leaf = Tag,
        Signal = Tag,
        DataPoint = Tag
    }
}
