/*
 * Holds a three-dimensional grid of AbstractTypeString elements in the flat list m_oTagVector, in
 * row-major order so that the last index varies fastest. The three extents live in integer
 * TagProperty members, initialised with 0, 1 and 2. The sized constructor sets them and then calls
 * SetSize, which allocates a list of null slots as long as their product. Reads outside the grid
 * return DummyMember, but writes outside it throw. Clone copies the sizes, reallocates, and then
 * deep-copies each non-null element.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Kernel.Tag
{
	[DataContract(Name = "Vector3Dim", Namespace="Kernel.Tag")]
	public class Vector3Dim : AbstractVector
	{
		#region Data contract

		/// <summary>
		/// The plain int sizes are serialized as Size1 to Size3, and the TagProperty versions under
		/// the "novo" names at later Order values.
		/// </summary>
		[DataMember(Name="Size1", Order=28)]
		int Size1ForSerializer;
		[DataMember(Name="Size2", Order=29)]
		int Size2ForSerializer;
		[DataMember(Name="Size3", Order=30)]
		int Size3ForSerializer;

		[DataMember(Name="Size1novo", Order=31)]
		 private TagProperty m_tpSize1;
		[DataMember(Name="Size2novo", Order=32)]
		 private TagProperty m_tpSize2;
		[DataMember(Name="Size3novo", Order=33)]
		 private TagProperty m_tpSize3;

		/// <summary>
		/// Each positive plain size is copied into its TagProperty, which is created first if the
		/// stream lacked it. The int is then set to -1, so a later pass skips it. The base handler
		/// runs only after all three sizes are settled.
		/// </summary>
		protected override void Deserialized( StreamingContext context )
		{
			if (Size1ForSerializer > 0)
			{
				if (m_tpSize1 == null) { m_tpSize1 = new TagProperty(); m_tpSize1.Init(EnumTagType.Integer, 0); }
				m_tpSize1.ValueInt = Size1ForSerializer;
				Size1ForSerializer = -1;
			}
			if (Size2ForSerializer > 0)
			{
				if (m_tpSize2 == null) { m_tpSize2 = new TagProperty(); m_tpSize2.Init(EnumTagType.Integer, 1); }
				m_tpSize2.ValueInt = Size2ForSerializer;
				Size2ForSerializer = -1;
			}
			if (Size3ForSerializer > 0)
			{
				if (m_tpSize3 == null) { m_tpSize3 = new TagProperty(); m_tpSize3.Init(EnumTagType.Integer, 2); }
				m_tpSize3.ValueInt = Size3ForSerializer;
				Size3ForSerializer = -1;
			}
			base.Deserialized( context );
		}

		#endregion
		public override int GetLength( int dimension )
		{

			// Only 0, 1 and 2 are valid, matching Rank 3.
			if (dimension < 0 || dimension > 2)
				throw new IndexOutOfRangeException();

			if ( dimension == 0 )
				return Size1.ValueInt;

			if ( dimension == 1 )
				return Size2.ValueInt;

			return Size3.ValueInt;
		}

		public override int Rank { get { return 3; } }

		public TagProperty Size1 { get { return m_tpSize1; } private set { m_tpSize1 = value; } }
		public TagProperty Size2 { get { return m_tpSize2; } private set { m_tpSize2 = value; } }
		public TagProperty Size3 { get { return m_tpSize3; } private set { m_tpSize3 = value; } }



		public AbstractTypeString this[int nIndex1, int nIndex2, int nIndex3]
		{
			get
			{
				// An out-of-range read returns DummyMember instead of throwing, unlike the setter.
				if (nIndex1 < 0 || nIndex1 >= Size1.ValueInt ||
					nIndex2 < 0 || nIndex2 >= Size2.ValueInt ||
					nIndex3 < 0 || nIndex3 >= Size3.ValueInt)
					return DummyMember;

				// Row-major flattening. For sizes 2×3×4, element [1,2,3] maps to 1*3*4 + 2*4 + 3 =
				// 23, the last of 24 slots.
				int nIndex = nIndex1 * Size2.ValueInt * Size3.ValueInt + nIndex2 * Size3.ValueInt + nIndex3;

				return m_oTagVector[nIndex];
			}
			set
			{
				if (nIndex1 < 0 || nIndex1 >= Size1.ValueInt ||
					nIndex2 < 0 || nIndex2 >= Size2.ValueInt ||
					nIndex3 < 0 || nIndex3 >= Size3.ValueInt)
					throw new IndexOutOfRangeException();

				int nIndex = nIndex1 * Size2.ValueInt * Size3.ValueInt + nIndex2 * Size3.ValueInt + nIndex3;

				m_oTagVector[nIndex] = value;
			}
		}
		/// <summary>
		/// Uses the same formula as the indexer, but with no bounds check.
		/// </summary>
		int GetFlatIndex(int nIndex1, int nIndex2, int nIndex3)
		{
			int nIndex = nIndex1 * Size2.ValueInt * Size3.ValueInt + nIndex2 * Size3.ValueInt + nIndex3;
			return nIndex;
		}
		public Vector3Dim()
			: base(EnumTagType.Array)
		{
			Size1 = new TagProperty();
			
			Size1.Init(EnumTagType.Integer, 0);
			
			Size2 = new TagProperty();
			Size2.Init(EnumTagType.Integer, 1);
			
			Size3 = new TagProperty();
			Size3.Init(EnumTagType.Integer, 2);
		}

		/// <summary>
		/// Each size is given Init before its value is set. SetSize then rejects any size that is
		/// zero or negative.
		/// </summary>
		public Vector3Dim(string sType, int nSize1, int nSize2, int nSize3)
			: base(EnumTagType.Array)
		{
			_type = sType;

			if (Size1 == null) Size1 = new TagProperty();
			Size1.Init(EnumTagType.Integer, 0);
			Size1.ValueInt = nSize1;

			if (Size2 == null) Size2 = new TagProperty();
			Size2.Init(EnumTagType.Integer, 1);
			Size2.ValueInt = nSize2;

			if (Size3 == null) Size3 = new TagProperty();
			Size3.Init(EnumTagType.Integer, 2);
			Size3.ValueInt = nSize3;

			SetSize();
		}

		private void SetSize()
		{
			// Each check throws ArgumentOutOfRangeException naming the first non-positive size.
			if ( Size1.ValueInt <= 0 )
				throw new ArgumentOutOfRangeException("Size1");

			if ( Size2.ValueInt <= 0 )
				throw new ArgumentOutOfRangeException("Size2");

			if ( Size3.ValueInt <= 0 )
				throw new ArgumentOutOfRangeException("Size3");

			int nSize;
			nSize = Size1.ValueInt * Size2.ValueInt * Size3.ValueInt;

			// Capacity alone does not make the slots indexable, so each is added as null. Indexer
			// writes then replace those nulls.
			m_oTagVector = new List<AbstractTypeString>( nSize );
			for (int i = 0; i < nSize; i++)
			{
				m_oTagVector.Add(null);
			}
		}

		protected override void SetElementsName()
		{
			AbstractTypeString oVal;

			// Names each non-null element after the vector plus its indices, for example "v[1, 2,
			// 3]".
			for (int i = 0; i < Size1.ValueInt; i++)
			{
				for (int j = 0; j < Size2.ValueInt; j++)
				{
					for (int k = 0; k < Size3.ValueInt; k++)
					{
						oVal = this[i, j, k];
						if (oVal != null)
							oVal.SetName(_parent, string.Format("{0}[{1}, {2}, {3}]",
								_name, i, j, k));
					}
				}
			}
		}

		///<summary>
		/// 	<para>Clones this instance.</para>
		/// </summary>
		/// <returns>
		/// 	<para>Clone of this instance.</para>
		/// </returns>
		public override object Clone()
		{
			Vector3Dim oClone;

			oClone = base.Clone() as Vector3Dim;

			oClone._type = StringType;

			// The sizes must be copied before SetSize, which reads them to build the clone's own
			// fresh list of null slots.
			oClone.m_tpSize1 = Size1.Clone() as TagProperty;
			oClone.m_tpSize2 = Size2.Clone() as TagProperty;
			oClone.m_tpSize3 = Size3.Clone() as TagProperty;

			oClone.SetSize();

			for (int i = 0; i < oClone.Size1.ValueInt; i++)
			{
				for (int j = 0; j < oClone.Size2.ValueInt; j++)
				{
					for (int k = 0; k < oClone.Size3.ValueInt; k++)
					{
						// Each source element is cast to ICloneable and cloned; a null slot
						// stays null in the clone.
						if (this[i, j, k] != null)
							oClone[i, j, k] = (AbstractTypeString)((ICloneable)this[i, j, k]).Clone();
					}
				}
			}

			// The clone is named only after its elements are filled.
			oClone.SetName(_parent, AtomicName);

			return oClone;
		}

		private bool m_bDisposed;

		public override void Dispose( bool disposing )
		{
			
			// The flag makes repeated calls no-ops. It is set only after base.Dispose returns.
			if (m_bDisposed)
				return;

			if (disposing)
			{
				if (m_tpSize1 != null)
				{
					m_tpSize1.Dispose();    // TagProperty
					m_tpSize1 = null;
				}

				if (m_tpSize2 != null)
				{
					m_tpSize2.Dispose();    // TagProperty
					m_tpSize2 = null;
				}

				if (m_tpSize3 != null)
				{
					m_tpSize3.Dispose();    // TagProperty
					m_tpSize3 = null;
				}
			}
			base.Dispose(disposing);
			m_bDisposed = true;
		}

	}
}
