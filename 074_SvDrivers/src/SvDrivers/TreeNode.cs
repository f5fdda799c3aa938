using TwinCAT.Ads.TypeSystem;
using TwinCAT.TypeSystem;

namespace SvDrivers
{
    public partial class Runtime
    {
        // A node of the symbol browse tree (declared nowhere; the browse pieces also call it TagNode, NodeEntry,
        // TagNodeInfo and ArrayDimension). Members as runtime.7.cs, Runtime.9.cs and DorvaRex/Runtime*.cs use them.
        private class TreeNode
        {
            public string Handle;
            public string Owner;
            public string Reference;
            public PlcSymbol Target;
            public IDataType BaseDataType;
            public IDataType Metadata;
            public string Descriptor;
            public string Source;
            public string Context;
            public string DataTypeName;
            public bool IsReadOnly;
            public bool IsDefined;
            public int Depth;
            public int Dimension;
            public int Size;
            public int Index;
            public int Alignment;
            public int BitOffset;
            public int BitSize;
            public int Level;
        }
    }
}
