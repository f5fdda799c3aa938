/*
 * Stores a three-dimensional grid of AbstractTypeString elements in one flat list, in row-major
 * order, with each extent held in an integer TagProperty. The sized constructor checks the extents
 * and fills the list with null slots. The three-index indexer then maps coordinates to a flat
 * position through Index. After data-contract deserialization, Revalidate fills in the TagProperty
 * extents, from the plain int members or from the list length, and GrowList pads the list to
 * match. Clone follows the same steps on the source, then rebuilds the copy's list and deep-copies
 * each non-null element.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

#endregion

namespace Kernel.Tag
{
    /// <summary>
    /// The int extents carry DataMember orders 28 to 30, so they are written before the TagProperty
    /// extents at 31 to 33.
    /// </summary>
    [DataContract(Name = "Vector3Dim", Namespace = "Kernel.Tag")]
    public class Vector3Dim : AbstractVector
    {
        /// <summary>
        /// Holds the first extent in ValueInt; the constructors and Revalidate initialise it with
        /// Init(EnumTagType.Integer, 0).
        /// </summary>
        [DataMember(Name = "Size1novo", Order = 31)]
        private TagProperty _Size1 = null;
        [DataMember(Name = "Size2novo", Order = 32)]
        private TagProperty _Size2 = null;
        [DataMember(Name = "Size3novo", Order = 33)]
        private TagProperty _Size3 = null;
        /// <summary>
        /// Serialized under the name "Size1". Revalidate copies any positive value into the Size1
        /// property and then sets this field to -1, so it is applied only once.
        /// </summary>
        [DataMember(Name = "Size1", Order = 28)]
        private int nTagSize1;
        [DataMember(Name = "Size2", Order = 29)]
        private int nTagSize2;
        [DataMember(Name = "Size3", Order = 30)]
        private int nTagSize3;
        private bool _disposed = false;

        #region Properties

        /// <summary>
        /// Dimension 0, 1 or 2 returns the matching extent; any other value throws
        /// IndexOutOfRangeException.
        /// </summary>
        public override int GetLength(int dimension)
        {
            if (dimension >= 0 && dimension <= 2)
            {
                if (dimension == 0)
                {
                    return Size1.ValueInt;
                }

                if (dimension == 1)
                {
                    return Size2.ValueInt;
                }
                return Size3.ValueInt;
            }

            throw new IndexOutOfRangeException();
        }
        public override int Rank
        {
            get
            {
                return 3;
            }
        }
        public TagProperty Size1
        {
            get
            {
                return _Size1;
            }
            private set
            {
                _Size1 = value;
            }
        }
        public TagProperty Size2
        {
            get
            {
                return _Size2;

            }
            private set
            {
                _Size2 = value;
            }
        }
        public TagProperty Size3
        {
            get
            {
                return _Size3;
            }

            private set
            {
                _Size3 = value;
            }
        }
        /// <summary>
        /// Reads and writes treat a bad index differently: an out-of-range read returns
        /// DummyMember, while an out-of-range write throws IndexOutOfRangeException. A read inside
        /// the bounds can still return null for a slot never set.
        /// </summary>
        public AbstractTypeString this[int nIndex1, int nIndex2, int nIndex3]
        {
            get
            {
                if (nIndex1 >= 0)
                {
                    if (nIndex1 < Size1.ValueInt)
                    {
                        if (nIndex2 >= 0)
                        {
                            if (nIndex2 < Size2.ValueInt)
                            {
                                if (nIndex3 >= 0)
                                {
                                    if (nIndex3 < Size3.ValueInt)
                                        return m_oTagVector[Index(nIndex1, nIndex2, nIndex3)];
                                }
                            }
                        }
                    }
                }
                // Reached when any index is negative or not below its extent.
                return DummyMember;
            }
            set
            {
                if (nIndex1 >= 0)
                {
                    if (nIndex1 < Size1.ValueInt)
                    {
                        if (nIndex2 >= 0)
                        {
                            if (nIndex2 < Size2.ValueInt)
                            {
                                if (nIndex3 >= 0)
                                {
                                    if (nIndex3 < Size3.ValueInt)
                                    {
                                        int nIndex = Index(nIndex1, nIndex2, nIndex3);
                                        m_oTagVector[nIndex] = value;
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
                throw new IndexOutOfRangeException();
            }
        }

        #endregion

        #region Internal members

        /// <summary>
        /// Row-major offset with no bounds check, so callers must check first. With extents 2, 3
        /// and 4, (1, 2, 3) gives 1*12 + 2*4 + 3 = 23, the last of 24 slots.
        /// </summary>
        private int Index(int nIndex1, int nIndex2, int nIndex3)
        {
            return nIndex1 * Size2.ValueInt * Size3.ValueInt + nIndex2 * Size3.ValueInt + nIndex3;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Revalidate must come first because GrowList takes the product of the extents it settles.
        /// </summary>
        protected override void Deserialized(StreamingContext context)
        {
            Revalidate();
            // Only pads with nulls; a stored list longer than the product keeps its extra entries.
            GrowList(Size1.ValueInt * Size2.ValueInt * Size3.ValueInt);
            base.Deserialized(context);
        }

        /// <summary>
        /// Creates the three extent properties but sets no ValueInt and builds no list.
        /// </summary>
        public Vector3Dim()
        {
            Size1 = new TagProperty();
            Size1.Init(EnumTagType.Integer, 0);
            Size2 = new TagProperty();
            Size2.Init(EnumTagType.Integer, 1);
            Size3 = new TagProperty();
            Size3.Init(EnumTagType.Integer, 2);
        }
        /// <summary>
        /// BalanceList throws ArgumentOutOfRangeException if any of nSize1, nSize2 or nSize3 is
        /// zero or negative.
        /// </summary>
        public Vector3Dim(string sType, int nSize1, int nSize2, int nSize3)
        {
            _type = sType;

            if (Size1 == null)
            {
                Size1 = new TagProperty();
            }
            Size1.Init(EnumTagType.Integer, 0);
            Size1.ValueInt = nSize1;

            if (Size2 == null)
            {
                Size2 = new TagProperty();
            }
            Size2.Init(EnumTagType.Integer, 1);
            Size2.ValueInt = nSize2;

            if (Size3 == null)
            {
                Size3 = new TagProperty();
            }
            Size3.Init(EnumTagType.Integer, 2);
            Size3.ValueInt = nSize3;

            BalanceList();
        }

        /// <summary>
        /// Replaces the whole list and drops any existing elements. Extents 2, 3 and 4 give a new
        /// list of 24 null slots.
        /// </summary>
        private void BalanceList()
        {
            if (Size1.ValueInt <= 0)
            {
                throw new ArgumentOutOfRangeException("Size1");
            }
            if (Size2.ValueInt <= 0)
            {
                throw new ArgumentOutOfRangeException("Size2");
            }
            if (Size3.ValueInt <= 0)
            {
                throw new ArgumentOutOfRangeException("Size3");
            }

            int nCapacity = Size1.ValueInt * Size2.ValueInt * Size3.ValueInt;

            m_oTagVector = new List<AbstractTypeString>(nCapacity);
            for (int i = 0; i < nCapacity; i++)
            {
                m_oTagVector.Add(null);
            }
        }

        /// <summary>
        /// A negative capacity is clamped to 0. The list is created if missing and padded with
        /// nulls up to nCapacity; entries are never removed.
        /// </summary>
        private void GrowList(int nCapacity)
        {
            if (nCapacity < 0)
            {
                nCapacity = 0;
            }

            if (m_oTagVector == null)
            {
                m_oTagVector = new List<AbstractTypeString>(nCapacity);
            }

            while (m_oTagVector.Count < nCapacity)
            {
                m_oTagVector.Add(null);
            }
        }

        /// <summary>
        /// Each non-null element is renamed, for example "grid[1, 0, 2]" when _name is "grid", and
        /// given this vector's _parent. Null slots are skipped.
        /// </summary>
        protected override void SetElementsName()
        {
            AbstractTypeString oTags = null;

            for (int nIndex1 = 0; nIndex1 < Size1.ValueInt; nIndex1++)
            {
                for (int nIndex2 = 0; nIndex2 < Size2.ValueInt; nIndex2++)
                {
                    for (int nIndex3 = 0; nIndex3 < Size3.ValueInt; nIndex3++)
                    {
                        oTags = this[nIndex1, nIndex2, nIndex3];
                        if (oTags != null)
                            oTags.SetName(_parent, string.Format("{0}[{1}, {2}, {3}]", _name, nIndex1, nIndex2, nIndex3));
                    }
                }
            }
        }

        /// <summary>
        /// Leaves every extent positive by the end.
        /// </summary>
        private void Revalidate()
        {
            if (Size1 == null)
            {
                Size1 = new TagProperty();
                Size1.Init(EnumTagType.Integer, 0);
            }
            if (Size2 == null)
            {
                Size2 = new TagProperty();
                Size2.Init(EnumTagType.Integer, 1);
            }
            if (Size3 == null)
            {
                Size3 = new TagProperty();
                Size3.Init(EnumTagType.Integer, 2);
            }

            // A positive stored int overrides the property value. Resetting it to -1 keeps a later
            // call, such as the one in Clone, from overwriting a newer property value.
            if (nTagSize1 > 0)
            {
                Size1.ValueInt = nTagSize1;
                nTagSize1 = -1;
            }
            if (nTagSize2 > 0)
            {
                Size2.ValueInt = nTagSize2;
                nTagSize2 = -1;
            }
            if (nTagSize3 > 0)
            {
                Size3.ValueInt = nTagSize3;
                nTagSize3 = -1;
            }

            // revalidate metadata from list size
            if (Size1.ValueInt <= 0)
            {
                // Non-positive other extents count as 1. Example: Size2 is 3, Size3 is 4 and the
                // list holds 24, so nSize is 12 and Size1 becomes 2. With 25 entries the remainder
                // is not zero, so Size1 becomes 1.
                int nSize = ((Size2.ValueInt > 0) ? Size2.ValueInt : 1) * ((Size3.ValueInt > 0) ? Size3.ValueInt : 1);
                Size1.ValueInt = ((m_oTagVector != null) && (m_oTagVector.Count > 0) && (m_oTagVector.Count % nSize == 0)) ? ((m_oTagVector.Count / nSize)) : 1;
            }
            if (Size2.ValueInt <= 0)
            {
                // Size1 has already been settled above, so its possibly inferred value takes part
                // in this product.
                int nSize = ((Size1.ValueInt > 0) ? Size1.ValueInt : 1) * ((Size3.ValueInt > 0) ? Size3.ValueInt : 1);
                Size2.ValueInt = ((m_oTagVector != null) && (m_oTagVector.Count > 0) && (m_oTagVector.Count % nSize == 0)) ? ((m_oTagVector.Count / nSize)) : 1;
            }
            if (Size3.ValueInt <= 0)
            {
                int nSize = ((Size1.ValueInt > 0) ? Size1.ValueInt : 1) * ((Size2.ValueInt > 0) ? Size2.ValueInt : 1);
                Size3.ValueInt = ((m_oTagVector != null) && (m_oTagVector.Count > 0) && (m_oTagVector.Count % nSize == 0)) ? ((m_oTagVector.Count / nSize)) : 1;
            }
        }

        /// <summary>
        /// The source is revalidated and padded first, so its sizes and list length agree before
        /// elements are read.
        /// </summary>
        public override object Clone()
        {
            Vector3Dim oTagVector3Dim = base.Clone() as Vector3Dim;

            oTagVector3Dim._type = StringType;
            Revalidate();
            GrowList(Size1.ValueInt * Size2.ValueInt * Size3.ValueInt);
            oTagVector3Dim.Size1 = Size1.Clone() as TagProperty;
            oTagVector3Dim.Size2 = Size2.Clone() as TagProperty;
            oTagVector3Dim.Size3 = Size3.Clone() as TagProperty;
            // The copy then gets cloned extents and a fresh list from BalanceList. It therefore
            // holds its own list instead of sharing the source's.
            oTagVector3Dim.Revalidate();
            oTagVector3Dim.BalanceList();

            for (int nIndex1 = 0; nIndex1 < oTagVector3Dim.Size1.ValueInt; nIndex1++)
            {
                for (int nIndex2 = 0; nIndex2 < oTagVector3Dim.Size2.ValueInt; nIndex2++)
                {
                    for (int nIndex3 = 0; nIndex3 < oTagVector3Dim.Size3.ValueInt; nIndex3++)
                    {
                        // The position is computed with the source's extents and checked against
                        // the source list length before it is read.
                        int i = Index(nIndex1, nIndex2, nIndex3);
                        if ((m_oTagVector != null) && (i < m_oTagVector.Count))
                        {
                            AbstractTypeString item = m_oTagVector[i];
                            if (item != null)
                                oTagVector3Dim[nIndex1, nIndex2, nIndex3] = item.Clone() as AbstractTypeString;
                        }
                    }
                }
            }
            // Names the copy with the source's parent and AtomicName.
            oTagVector3Dim.SetName(_parent, AtomicName);

            return oTagVector3Dim;
        }
        /// <summary>
        /// The _disposed flag makes repeated calls do nothing. The extent properties are disposed
        /// and cleared only when disposing is true, but base.Dispose runs on the first call either
        /// way.
        /// </summary>
        public override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    if (Size1 != null)
                    {
                        Size1.Dispose();
                        Size1 = null;
                    }

                    if (Size2 != null)
                    {
                        Size2.Dispose();
                        Size2 = null;
                    }

                    if (Size3 != null)
                    {
                        Size3.Dispose();
                        Size3 = null;
                    }
                }

                base.Dispose(disposing);
                _disposed = true;
            }
        }
        #endregion
    }
}
