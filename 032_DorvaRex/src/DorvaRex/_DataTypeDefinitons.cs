/*
 * Plain data holders that describe a driver tag's data type as a tree. A
 * DriverTagDataTypeDefinition carries identity strings, a dimension count, three size and three
 * lower-bound slots, and two lists: its members and its flattened leaves. Each
 * DriverTagDataTypeMember can point to another DriverTagDataTypeDefinition, so a definition can
 * nest inside another to any depth the caller builds. None of the classes validates, copies or
 * links values on its own; every property just stores what it is given, so keeping the tree
 * consistent is up to the code that fills it.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Security;

namespace SvDrivers
{
    /// <summary>
    /// Root node of a data type. The Size and LowerBound triples are separate slots rather than an
    /// array, so code that handles more slots than three cannot be expressed here.
    /// </summary>
    public class DriverTagDataTypeDefinition
    {

        private string mName;
        private string mInstanceName;
        private string mAddress;
        private string mrelationid;
        private string mSourceDataTypeName;
        /// <summary>
        /// Stored independently of the Size and LowerBound fields; nothing here checks that, for
        /// example, Dimension 2 comes with non-zero Size1 and Size2.
        /// </summary>
        private int mDimension;
        private int mSize1;
        private int mSize2;
        private int mSize3;
        private int mLowerBound1;
        private int mLowerBound2;
        private int mLowerBound3;
        /// <summary>
        /// Direct children of this type; a child's own structure hangs off its Definition rather
        /// than being listed here.
        /// </summary>
        private List<DriverTagDataTypeMember> mMembers;
        /// <summary>
        /// Kept alongside Members rather than computed from it, so both lists must be filled and
        /// kept in step by the caller.
        /// </summary>
        private List<DriverTagDataTypeLeaf> mLeaves;

        public string Name
        {
            get
            {
                return mName;
            }

            set
            {
                mName = value;
            }
        }

        public string InstanceName
        {
            get
            {
                return mInstanceName;
            }

            set
            {
                mInstanceName = value;
            }
        }

        public string Address
        {
            get
            {
                return mAddress;
            }

            set
            {
                mAddress = value;
            }
        }

        public string RelationId 
        { 
            get => mrelationid; 
            set => mrelationid = value; 
        }

        public string SourceDataTypeName
        {
            get
            {
                return mSourceDataTypeName;
            }

            set
            {
                mSourceDataTypeName = value;
            }
        }


        public int Dimension
        {
            get
            {
                return mDimension;
            }
            set
            {
                mDimension = value;
            }
        }


        public int Size1
        {
            get
            {
                return mSize1;
            }
            set
            {
                mSize1 = value;
            }
        }

        public int Size2
        {
            get
            {
                return mSize2;
            }
            set
            {
                mSize2 = value;
            }
        }

        public int Size3
        {
            get
            {
                return mSize3;
            }
            set
            {
                mSize3 = value;
            }
        }

        public int LowerBound1
        {
            get
            {
                return mLowerBound1;
            }
            set
            {
                mLowerBound1 = value;
            }
        }


        public int LowerBound2
        {
            get
            {
                return mLowerBound2;
            }

            set
            {
                mLowerBound2 = value;
            }
        }

        public int LowerBound3
        {
            get
            {
                return mLowerBound3;
            }
            set
            {
                mLowerBound3 = value;
            }
        }

        /// <summary>
        /// The setter replaces the list reference outright, so assigning null discards the empty
        /// list made by the constructor, and later Add calls on Members would then fail.
        /// </summary>
        public List<DriverTagDataTypeMember> Members
        {
            get
            {
                return mMembers;
            }

            set
            {
                mMembers = value;
            }
        }

        public List<DriverTagDataTypeLeaf> Leaves
        {
            get
            {
                return mLeaves;
            }

            set
            {
                mLeaves = value;
            }
        }

        /// <summary>
        /// Starts both lists empty rather than null, so a freshly made definition with no content
        /// can be enumerated right away.
        /// </summary>
        public DriverTagDataTypeDefinition()
        {
            Members = new List<DriverTagDataTypeMember>();
            Leaves = new List<DriverTagDataTypeLeaf>();
        }
    }

    /// <summary>
    /// One named child of a definition, holding both its source type and its PLC type as free
    /// strings with no mapping between them.
    /// </summary>
    public class DriverTagDataTypeMember
    {
        private string mName; // Member's name (without its parent's name)
        private string mType; // Member's original data type (as found in the source variable's properties).
        private string mPlcType; // Member's data type in the PLC.
        /// <summary>
        /// Same three-slot array shape as the definition's own Size fields, but with no lower
        /// bounds, so a member array always gets its bounds from elsewhere if needed.
        /// </summary>
        private int mDimension;
        private int mSize1;
        private int mSize2;
        private int mSize3;
        /// <summary>
        /// Link to a nested structure; null when the member has no sub-structure of its own. The
        /// setter stores the reference as given, so two members can share one definition object.
        /// </summary>
        private DriverTagDataTypeDefinition mDefinition;

        public string Name
        {
            get
            {
                return mName;
            }

            set
            {
                mName = value;
            }
        }

        public string Type
        {
            get
            {
                return mType;
            }
            set
            {
                mType = value;
            }
        }

        public string PlcType
        {
            get
            {
                return mPlcType;
            }

            set
            {
                mPlcType = value;
            }
        }

        public int Dimension
        {
            get
            {
                return mDimension;
            }
            set
            {
                mDimension = value;
            }
        }

        public int Size1
        {
            get
            {
                return mSize1;
            }
            set
            {
                mSize1 = value;
            }
        }

        public int Size2
        {
            get
            {
                return mSize2;
            }
            set
            {
                mSize2 = value;
            }
        }

        public int Size3
        {
            get
            {
                return mSize3;
            }
            set
            {
                mSize3 = value;
            }
        }

        /// <summary>
        /// Reading Definition.Members on a member whose Definition is still null throws, so walkers
        /// of the tree must test it first.
        /// </summary>
        public DriverTagDataTypeDefinition Definition
        {
            get
            {
                return mDefinition;
            }

            set
            {
                mDefinition = value;
            }
        }

        /// <summary>
        /// Leaves every field at its default: strings and Definition null, all integers 0.
        /// </summary>
        public DriverTagDataTypeMember()
        {
        }

    }


    /// <summary>
    /// A single end point of the tree, located through MemberPath and carrying its own address and
    /// type strings.
    /// </summary>
    public class DriverTagDataTypeLeaf
    {

        private string mMemberPath; // Not the whole path: path within the parent
        private string mAddress;
        private string mType;
        private string mPlcType;
        /// <summary>
        /// Held as a string like the other type fields, separate from Type and PlcType.
        /// </summary>
        private string mTagType;
        private string mQuantity; // number of elements - usually 0 except when array type is used

        public string MemberPath
        {
            get
            {
                return mMemberPath;
            }

            set
            {
                mMemberPath = value;
            }
        }

        public string Address
        {
            get
            {
                return mAddress;
            }

            set
            {
                mAddress = value;
            }
        }

        public string Type
        {
            get
            {
                return mType;
            }
            set
            {
                mType = value;
            }
        }

        public string PlcType
        {
            get
            {
                return mPlcType;
            }

            set
            {
                mPlcType = value;
            }
        }

        public string TagType
        {
            get
            {
                return mTagType;
            }
            set
            {
                mTagType = value;
            }
        }

        /// <summary>
        /// Kept as a string, so a caller wanting a count must parse it, and an empty or null value
        /// gives no number.
        /// </summary>
        public string Quantity
        {
            get
            {
                return mQuantity;
            }
            set
            {
                mQuantity = value;
            }
        }



        /// <summary>
        /// All six strings start as null, not empty, so a leaf that was never filled has a null
        /// MemberPath and Quantity.
        /// </summary>
        public DriverTagDataTypeLeaf()
        { }
    }
}
