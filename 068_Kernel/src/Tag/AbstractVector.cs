using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.IO;
using ProtoBuf;

using Kernel.Messages;
using Kernel.Tag;

namespace Kernel.Tag
{
	/// <summary>The abstract Tag class for an vector. Used to create arrays like float[10] or string[] etc.</summary>
	[
	DataContract(Namespace="Kernel.Tag", Name="AbstractVector"),
	ProtoInclude(1012, typeof(Vector1Dim)),
	ProtoInclude(1013, typeof(Vector2Dim)),
	ProtoInclude(1014, typeof(Vector3Dim))
	]
	public abstract class AbstractVector: AbstractTypeString, IReferencedObject
	{
		#region Constructor
		/// <summary>
		/// Initializes a new instance of the AbstractVector class.
		/// </summary>
		protected AbstractVector()
		{
		}
		#endregion

		#region Fields and Properties
		/// <summary>
		/// Order values are the protobuf-net field numbers, so renumbering them breaks stored
		/// vectors.
		/// </summary>
		[DataMember(Name="Type", Order=23)]
		protected string _type;
		[DataMember(Name="TagVector", Order=24)]
		protected List<AbstractTypeString> m_oTagVector; // 1 Dimension
		/// <summary>
		/// There is one index per vector because the vector is its own enumerator. Nested or
		/// parallel loops over the same vector move each other's position.
		/// </summary>
		private int m_nLoopIndex;
		protected AbstractTypeString m_oSample;
		private bool _disposed;

		/// <summary>Gets the arrays rank</summary>
		public abstract int Rank
		{
			get;
		}

		/// <summary>Gets the length of a dimension</summary>
		/// <remarks>The amount of a dimension.</remarks>
		public abstract int GetLength(int dimension);


		/// <summary>Either Array[x] or Array[x,y] or Array[x,y,z].</summary>
		protected abstract void SetElementsName();

		/// <summary>The type of the elements.</summary>
		public override string StringType
		{
			get
			{
				return _type;
			}
		}

		/// <summary>Gets a placeholder tag of type string marked as invalid.</summary>
		protected AbstractTypeString DummyMember
		{
			get
			{
				// A new placeholder is built on every access and has no parent. Quality 0 marks it
				// as invalid.
				TagFactory oFactory = new TagFactory();
				AbstractTypeString oDummy = oFactory.Create(EnumTagType.String) as AbstractTypeString;
				oDummy.SetName(null, ConfigSuite.Internationalization.StringTable.TagManager_InvalidTag);
				((ITag)oDummy).Value.Value = "?????";
				((ITag)oDummy).Quality.Value = 0;
				return oDummy;
			}
		}
		#endregion

		#region Accessors
		/// <summary>
		/// Gets the list of tags.
		/// </summary>
		/// <remarks>Because no-one should access the internal list m_oTagVector, but because there sometimes may need be a transparent access for serialization etc.</remarks>
		/// <returns></returns>
		public List<AbstractTypeString> GetTags()
		{
			return m_oTagVector;
		}

		/// <summary>
		/// Sets the name of the vector.
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="name"></param>
		public override void SetName(TagManager parent, string name)
		{
			base.SetName(parent, name);
			// The base runs first so that element names are derived from the new name.
			SetElementsName();
		}

		/// <summary>
		/// Gets a sample element
		/// </summary>
		/// <returns></returns>
		public virtual AbstractTypeString getSample()
		{
			if(m_oSample == null)
			{
				// The first call names the sample "[0]" whatever the rank, and later calls rename
				// it by rank. If the factory returns null, the next call tries again.
				m_oSample = TagFactory.CreateTag(this.StringType) as AbstractTypeString;
				if(m_oSample != null)
				{
					m_oSample.SetName(_parent, string.Format("{0}[{1}]", this.AtomicName, 0));
				}
				return m_oSample;
			}
			// For a Vector2Dim named Speed, the sample becomes "Speed[0, 0]".
			if(this is Vector3Dim)
			{
				m_oSample.SetName(_parent, string.Format("{0}[0, 0, 0]", this.AtomicName));
			}
			else if(this is Vector2Dim)
			{
				m_oSample.SetName(_parent, string.Format("{0}[0, 0]", this.AtomicName));
			}
			else
			{
				m_oSample.SetName(_parent, string.Format("{0}[0]", this.AtomicName));
			}
			return m_oSample;
		}

		#endregion

		#region IReferencedObject implementation
		/// <summary>Gets the amount of total elements as Count. (This may be stored as element[0] if array type.)</summary>
		public int Count
		{
			get
			{
				// A vector without a list, for example after Dispose, reports 0.
				if(m_oTagVector != null) return m_oTagVector.Count;
				return 0;
			}
		}
		#endregion
		#region ICloneable Members
		/// <summary>
		/// Creates a clone of the vector with the same element type. The elements are not copied.
		/// </summary>
		/// <returns></returns>
		public override object Clone()
		{
			// Only the element type is copied. Name, parent and elements stay as the new
			// instance's constructor left them.
			AbstractVector oNewVector = base.Clone() as AbstractVector;
			oNewVector._type = _type;
			return oNewVector;
		}
		#endregion
		#region IEnumerable Members
		/// <summary>Gets an iterator. Used by a foreach() statement.</summary>
		/// <returns>An Iterator of the EnumeratorInterface.</returns>
		/// <see>EnumeratorInterface</see>
		public IEnumerator<AbstractTypeString> GetEnumerator()
		{
			// Resetting here makes each foreach start before the first element.
			Reset();
			return (IEnumerator<AbstractTypeString>)this;
		}
		#endregion


		#region IEnumerator Members
		/// <summary>Gets the current object in the list.</summary>
		public AbstractTypeString Current
		{
			get
			{
				AbstractTypeString oItork = null;
				try
				{
					// An index out of range, including -1 before the first MoveNext, yields null
					// instead of throwing.
					oItork = m_oTagVector[m_nLoopIndex] as AbstractTypeString;
				}
				catch(System.Exception)
				{
					oItork = null;
				}

				return oItork;
			}
		}

        /// <summary>Releases all unmanaged resources used by an object, before the object is reclaimed by garbage collection.</summary>
        /// <param name="disposing">Specifies whether the managed signals are to be released.</param>
        public override void Dispose(bool disposing)
		{
			if(!_disposed)
			{
				if(disposing)
				{
					// managed signals
					if(m_oSample!=null)
					{
						// The sample is not in the element list, so it is released separately.
						m_oSample.Dispose();
						m_oSample = null;
					}
					// This expects the list to be non-null. Each element is released before the
					// list is dropped.
					foreach(AbstractTypeString oTag in m_oTagVector)
					{
						oTag.Dispose();
					}
				
					m_oTagVector.Clear();
					m_oTagVector = null;
				}
				// The base runs last, so _name and _parent are still set while the elements are
				// released.
				base.Dispose(disposing);
				_disposed = true;
			}
		}

		/// <summary>
		/// Moves the iterator to the next element in the list.
		/// </summary>
		/// <returns></returns>
		public bool MoveNext()
		{
			// On false the index stays on the last element, so Current keeps returning that
			// element.
			if(m_nLoopIndex < m_oTagVector.Count-1)
			{
				m_nLoopIndex = m_nLoopIndex + 1;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Sets the index for the loop pointer for iterator puspose.
		/// </summary>
		/// <param name="index"></param>
		public void SetIndex(int index)
		{
			// There is no range check here, and the next MoveNext continues at index + 1.
			m_nLoopIndex = index;
		}

		/// <summary>
		/// Resets the iteration loop index.
		/// </summary>
		public void Reset()
		{
			m_nLoopIndex = -1;
		}

		/// <summary>Gets the index of a tag item. More efficient than .Contains()</summary>
		/// <param name="tag">The object to find.</param>
		/// <returns>-1 if not found or not contained. Otherwise the index.</returns>
		public int GetIndex(AbstractTypeString tag)
		{
			if(tag != null)
			{
				if(m_oTagVector.Contains(tag))
				{
					return m_oTagVector.IndexOf(tag);
				}
			}
			return -1;
		}
		#endregion
		#region Serialization
		/// <summary>Gets an EditorReference with the name or parent and this tag.</summary>
		/// <returns>An EditorReference.</returns>
		public EditorReference GetEditorReference()
		{
			if(GetParent()!=null)
			{
				return new TagEditorReference(GetParent().Name, this.AtomicName, TagFactory.IsUDT(this.StringType));
			}
			else
			{
				return new TagEditorReference("", this.AtomicName, TagFactory.IsUDT(this.StringType));
			}
		}

		/// <summary>Hook for deserialization.</summary>
		protected override void Deserialized(StreamingContext context)
		{
			base.Deserialized(context);
			if(StringType==null) return;
			// Path separators are normalized, so "Lib/Motor" becomes "Lib\Motor". A null type is
			// left alone.
			if(StringType.Contains("/")) _type = _type.Replace("/", "\\");
		}

		/// <summary>Feed a ITagProperty to the Retentive Lists. Only used by TagManager.</summary>
		/// <param name="listValue"></param>
		/// <param name="listParam"></param>
		public override void feedRetentiveLists(List<ITagProperty> listValue, List<ITagProperty> listParam)
		{
			for(int i=0; i<m_oTagVector.Count; i++)
			{
				// Each element adds its own properties, and the vector itself adds none.
				m_oTagVector[i].feedRetentiveLists(listValue, listParam);
			}
		}
		#endregion
	}
}
