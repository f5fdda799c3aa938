/*
 * Holds a one-dimensional vector of AbstractTypeString elements. Its length is kept as the integer
 * value of the Size1 TagProperty, and the elements are kept in m_oTagVector. Each constructor sets
 * Size1 before calling buildVector, and buildVector fills the list with null slots that the
 * indexer can then overwrite. Deserialized moves a size stored in the plain integer field into
 * Size1 and then hands over to the base class. Clone gives the copy its own copy of Size1,
 * rebuilds its storage and clones each element into it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Linq;
using System.Xml.Serialization;
using Kernel.Collections;
using Kernel.Comparison;
using Kernel.Helper;

namespace Kernel.Tag
{
    [DataContract(Name = "Vector1Dim", Namespace = "Kernel.Tag")]
    [ProtoBuf.ProtoInclude(1015, typeof(DynamicVector))]
    public class Vector1Dim : AbstractVector
    {
        #region Member
        
		/// <summary>
		/// Serialized at Order 26. Deserialized fills it from Size1value when it is missing.
		/// </summary>
		[DataMember(Name="Size1novo", Order = 26)]
		private TagProperty	        Size1novo = null;
        
		/// <summary>
		/// The size kept as a plain integer at Order 25. Deserialized only reads it when it is
		/// above zero.
		/// </summary>
		[DataMember(Name="Size1", Order = 25)]
		private int	        Size1value;
        private Boolean isDisposed = false;
        #endregion

        #region Properties
        public virtual TagProperty Size1
        {
		    get { return Size1novo;	} 
			protected set
			{  
                Size1novo = value;
			}
		}
        
        /// <summary>
        /// Zero based Dimensionality of the Vector 1-Dim
        /// there are only two possible values 0 for Dimension 0 or error
        /// </summary>
        /// <param name="dimension">Rank</param>
        /// <returns>number of elements</returns>
        public override int GetLength(int dimension)
        {
            if (dimension != 0)
                throw new IndexOutOfRangeException();
            else
            {
                // A vector whose Size1 is null reports a length of 0 and does not throw.
                if (Size1 == null)
                    return 0;
                else
                    return this.Size1.ValueInt ;
            }
        }

        public override int Rank
        {
            get
            {
                return 1;
            }
        }
        /// <summary>
        /// Zero based indexing 
        /// </summary>
        public virtual AbstractTypeString this[int nIndex1]
        {
            get
            {
                // Reading an index that is out of range does not throw. Index 0 falls back to
                // getSample(), and any other index, negative ones included, returns DummyMember.
                // For example, on an empty list this[0] gives the sample and this[5] gives
                // DummyMember.
                if (nIndex1 >= 0)
                {
                    if (nIndex1 < this.m_oTagVector.Count )
                    {
                        return this.m_oTagVector[nIndex1];
                    }
                }
                if (nIndex1 == 0)
                    return getSample();
                return DummyMember;
            }
            set
            {
                // Unlike the getter, the setter never grows the list, so writing outside 0 to
                // Count-1 throws.
                if (nIndex1 >= 0)
                { 
                    if (nIndex1 < this.m_oTagVector.Count)
                    {
                        this.m_oTagVector[nIndex1] = value;
                    }
                    else
                        throw new IndexOutOfRangeException();
                }
                else
                    throw new IndexOutOfRangeException();
            }
        }
        #endregion

        #region Serializable Interface
        protected override void Deserialized(StreamingContext context)
        {
            // Afterwards Size1value is set to -1, so running this a second time cannot overwrite
            // Size1 again.
            if (Size1value > 0)
            {
                if (Size1novo == null)
                {
                    Size1novo = new TagProperty();
                    Size1novo.Init(EnumTagType.Integer, 0);
                }
                Size1novo.ValueInt = this.Size1value;
                Size1value = -1;
            }

            // The size is restored before the base class runs its own deserialization steps.
            base.Deserialized(context);
        }
        #endregion

        #region Constructor
        public Vector1Dim()
        {
            this.Size1 = new TagProperty();
            this.Size1.Init(EnumTagType.Integer, 0);
        }

        public Vector1Dim(string sType, int nSize1)
        {
            this.Size1 = new TagProperty();
            this.Size1.Init(EnumTagType.Integer, 0);
            this._type = sType;
            this.Size1.ValueInt = nSize1;
            buildVector();
        }

        public Vector1Dim(DynamicVector oldTag)
        {
            if (oldTag == null)
                throw new ArgumentException();
            this._type = oldTag.StringType;

            this.Size1 = oldTag.Size1;
            // An empty source gets its sample element first, so that there is an element to copy
            // into slot 0.
            if (oldTag.Size1.ValueInt == 0)
            {
                oldTag.Add(oldTag.getSample());
            }

            // buildVector throws for any size of zero or less, so the size is raised to at least
            // 1.
            if (this.Size1.ValueInt <= 0)
            {
                this.Size1.ValueInt = 1;
            }
            buildVector();

            for (int i = 0; i < Size1.ValueInt; i++)
            {
                // This reads through the source's indexer, so a slot beyond the source's list
                // receives its sample element or its DummyMember.
                this[i] = oldTag[i];
            }
            this.SetName(oldTag.GetParent(), oldTag.AtomicName);
        }
        #endregion
        /// <summary>
        /// Function builds up the Vector Element Collection.
        /// </summary>
        protected virtual void buildVector()
        {
            // The list is filled with null slots, so the indexer setter can assign by position.
            // For example, a Size1 of 3 gives three null slots, while 0 throws
            // ArgumentOutOfRangeException.
            if (Size1.ValueInt > 0)
            {
                m_oTagVector = new List<AbstractTypeString>(Size1.ValueInt);
                for (int i = 0; i < Size1.ValueInt; i++)
                    m_oTagVector.Add(null);
            }
            else
                throw new ArgumentOutOfRangeException("Size1");
        }
        protected override void SetElementsName()
        {
            AbstractTypeString tagItem = null;
            // Names the elements after the vector, for example name[0] and name[1]. Null slots are
            // left without a name.
            for (int i = 0; i < Size1.ValueInt; i++)
            {
                tagItem = this[i];
                if (tagItem != null)
                    tagItem.SetName(_parent, _name + "[" + i + "]");
            }
        }
        #region Interface

        public override object Clone()
        {
            Vector1Dim oClonedTag;
            oClonedTag = base.Clone() as Vector1Dim;
            oClonedTag._type = this.StringType;
            // The size property is cloned rather than shared, and buildVector then replaces the
            // storage from the base clone with null slots before the elements are copied in.
            oClonedTag.Size1novo = this.Size1novo.Clone() as TagProperty;
            oClonedTag.buildVector();

            for (int i = 0; i < oClonedTag.Size1.ValueInt; i++)
            {
                // Each element is cloned through ICloneable; a null slot stays null in the clone.
                AbstractTypeString oItem = this[i];
                oClonedTag[i] = oItem == null ? null : (AbstractTypeString)((ICloneable)oItem).Clone();
            }
            // The clone takes the same parent and atomic name as this vector.
            oClonedTag.SetName(_parent,                 this.AtomicName);
            return oClonedTag;
        }

        public override void Dispose(bool disposing)
        {
            // The isDisposed flag makes a repeated Dispose call do nothing, and base.Dispose runs
            // whether or not disposing is true.
            if (!isDisposed)
            {
                if (disposing)
                {
                    if (Size1novo != null)
                        Size1novo.Dispose();
                    Size1novo = null;
                }
                base.Dispose(disposing);
                this.isDisposed = true;
            }
        }
        #endregion
    }
}
