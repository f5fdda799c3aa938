/*
 * A plain, mutable description of one node of a tag tree: its id, name and address, the type names
 * it carries, up to three array dimensions each with a size and a lower bound, and whether it has
 * children or is a leaf. It holds no logic; every property only reads or writes its field, and
 * lists of these nodes are what GetStructArrayTypeChildren returns from GetChildren.
 */
namespace SvDrivers
{
    public class DriverTagTreeNode
    {
        /// <summary>
        /// id and address start as null, unlike the other strings, which start empty, so reading Id
        /// or Address on a fresh node gives null.
        /// </summary>
        private string id;
        private string name = "";
        private string address;
        private string plctype = "";
        private string svtype = "";
        private string nodetype = "";
        private string datatypename = "";
        private string tagtype = "";
        private string quantity = "";
        /// <summary>
        /// A new node has Dimension 1 and Size1 1, with the second and third sizes and all lower
        /// bounds 0; the setters check nothing, so Dimension and the sizes are not kept consistent
        /// with each other.
        /// </summary>
        private int dimension = 1;
        private int size1 = 1;
        private int size2 = 0;
        private int size3 = 0;
        private int lowerbound1 = 0;
        private int lowerbound2 = 0;
        private int lowerbound3 = 0;
        private bool haschildren = false;
        private bool isleaf = false;

        public string Id
        {
            get => id;
            set => id = value;
        }

        public string Name
        {
            get => name;
            set => name = value;
        }

        public string Address
        {
            get => address;
            set => address = value;
        }

        public string PlcType
        {
            get => plctype;
            set => plctype = value;
        }

        public string SVType
        {
            get => svtype;
            set => svtype = value;
        }

        public string NodeType
        { 
            get => nodetype;
            set => nodetype = value;
        }

        public string DataTypeName
        {
            get => datatypename;
            set => datatypename = value;
        }

        public string TagType
        {
            get => tagtype;
            set => tagtype = value;
        }

        public string Quantity
        {
            get => quantity;
            set => quantity = value;
        }

        public int Dimension
        {
            get => dimension;
            set => dimension = value;
        }

        public int Size1
        {
            get => size1;
            set => size1 = value;
        }

        public int Size2
        {
            get => size2;
            set => size2 = value;
        }

        public int Size3
        {
            get => size3;
            set => size3 = value;
        }

        public int LowerBound1
        {
            get => lowerbound1;
            set => lowerbound1 = value;
        }

        public int LowerBound2
        {
            get => lowerbound2;
            set => lowerbound2 = value;
        }

        public int LowerBound3
        {
            get => lowerbound3;
            set => lowerbound3 = value;
        }

        public bool HasChildren
        {
            get => haschildren;
            set => haschildren = value;
        }

        public bool IsLeaf
        {
            get => isleaf;
            set => isleaf = value;
        }
    }
}
