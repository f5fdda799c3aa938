/*
 * Holds a two-dimensional grid of AbstractTypeString elements in the single flat list
 * m_oTagVector, in row-major order, with the row and column counts kept as integer TagProperty
 * objects Size1 and Size2. The (row, column) indexer maps into that list through IndexOf.
 * ResizeStructure rebuilds the list as Size1 times Size2 null slots, so both sizes must be set and
 * positive before it runs. After data-contract deserialization, Deserialized copies any positive
 * plain integer sizes into the TagProperty sizes before the base class continues.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Kernel.Tag
{
    [DataContract(Name="Vector2Dim", Namespace="Kernel.Tag")]
    public class Vector2Dim : AbstractVector
    {
             [DataMember( Name="Size1novo", Order=28 )]  private TagProperty mSize1;
             [DataMember( Name="Size2novo", Order=29 )]  private TagProperty mSize2;
        /// <summary>
        /// Plain integer sizes read under the contract names "Size1" and "Size2"; -1 means no value
        /// was read, and Deserialized uses them only when positive.
        /// </summary>
        [DataMember( Name="Size1", Order=26 )]
        int mDeserializedSize1=-1;
        [DataMember( Name="Size2", Order=27 )]
        int mDeserializedSize2=-1;

        /// <summary>
        /// Guards Dispose so the sizes and the base are released once only.
        /// </summary>
        bool disposed=false;

        /// <summary>
        /// Dimension 0 is rows (Size1) and dimension 1 is columns (Size2); any other dimension
        /// throws.
        /// </summary>
        public override int GetLength(int dimension)
        {
            switch(dimension)
            {
            case 0:
                return Size1.ValueInt;
            case 1:
                return Size2.ValueInt;
            default:
                throw new System.IndexOutOfRangeException();
            }
        }

        public override int Rank
        {
            get
            {
                return 2;
            }
        }

        public TagProperty Size1
        {
            get
            {
                return mSize1;
            }
            private set
            {
                mSize1 = value;
            }
        }

        public TagProperty Size2
        {
            get
            {
                return mSize2;
            }
            private set
            {
                mSize2 = value;
            }
        }

        /// <summary>
        /// The getter returns DummyMember for an out-of-range pair instead of throwing, while the
        /// setter throws IndexOutOfRangeException.
        /// </summary>
        public AbstractTypeString this[int nIndex1, int nIndex2]
        { 
            get 
            {
                if( nIndex1 >= 0 && nIndex1 < Size1.ValueInt && nIndex2 >= 0 && nIndex2 < Size2.ValueInt )
                {
                    int nIndex = IndexOf(nIndex1, nIndex2);
                    return (AbstractTypeString)m_oTagVector[nIndex];
                }
                else
                {
                    return DummyMember;
                }
            }
            set
            {
                if( nIndex1 < 0 || nIndex1 >= Size1.ValueInt )
                {
                    throw new System.IndexOutOfRangeException();
                }
                if( nIndex2 < 0 || nIndex2 >= Size2.ValueInt )
                {
                    throw new System.IndexOutOfRangeException();
                }

                int nIndex = IndexOf(nIndex1, nIndex2);
                m_oTagVector[nIndex] = value;
            }                                                                            
        }

        /// <summary>
        /// Row-major offset: with Size2 = 4, cell (2, 3) maps to 2 * 4 + 3 = 11.
        /// </summary>
        private int IndexOf(int c, int d)
        {
            return c * Size2.ValueInt + d;
        }

        /// <summary>
        /// Each positive deserialized size is written into its TagProperty, creating one with index
        /// 0 or 1 if none was read, then reset to -1. This keeps a later call from applying it
        /// again.
        /// </summary>
        protected override void Deserialized( StreamingContext context )
        {
            if( mDeserializedSize1 > 0 )
            {
                if( mSize1 == null )
                {
                    mSize1 = new TagProperty();
                    mSize1.Init( EnumTagType.Integer, 0 );
                }
                mSize1.ValueInt = mDeserializedSize1;
                mDeserializedSize1 = -1;
            }
            if( mDeserializedSize2 > 0 )
            {
                if( mSize2 == null )
                {
                    mSize2 = new TagProperty();
                    mSize2.Init( EnumTagType.Integer, 1 );
                }
                mSize2.ValueInt = mDeserializedSize2;
                mDeserializedSize2 = -1;
            }

            base.Deserialized( context );
        }

        public Vector2Dim()
        {
            mSize1 = new TagProperty();
            mSize1.Init( EnumTagType.Integer, 0 );

            mSize2 = new TagProperty();
            mSize2.Init( EnumTagType.Integer, 1 );
        }

        /// <summary>
        /// This constructor does not chain to the parameterless one, so the sizes are created here
        /// when Size1 is still null.
        /// </summary>
        public Vector2Dim( string sType, int nSize1, int nSize2 )
        {
            _type = sType;

            if( Size1 == null )
            {
                mSize1 = new TagProperty();
                mSize1.Init( EnumTagType.Integer, 0 );
                Size1.Value = nSize1;

                if( Size2 == null )
                {
                    mSize2 = new TagProperty();
                }
                mSize2.Init( EnumTagType.Integer, 1 );
                Size2.ValueInt = nSize2;
            }

            // Throws ArgumentOutOfRangeException unless both sizes are positive; sizes 3 and 4
            // give a list of 12 nulls.
            ResizeStructure();
        }

        /// <summary>
        /// Replaces m_oTagVector outright, so any existing elements are dropped. Size1 is checked
        /// first, so when both sizes are zero the error names Size1.
        /// </summary>
        private void ResizeStructure()
        {
            int nSize = 0;
            if( Size1.ValueInt > 0 )
            {
                if( Size2.ValueInt > 0 )
                {
                    nSize = Size1.ValueInt * Size2.ValueInt;

                    m_oTagVector = new List<AbstractTypeString>( nSize );

                    for( int i = 0; i < nSize; i++ )
                    {
                        m_oTagVector.Add( null );
                    }
                }
                else
                {
                    throw new System.ArgumentOutOfRangeException( "Size2" );
                }
            }
            else
            {
                throw new System.ArgumentOutOfRangeException( "Size1" );
            }
        }

        /// <summary>
        /// Null cells are skipped; a vector named "M" gives cell (1, 2) the name "M[1, 2]".
        /// </summary>
        protected override void SetElementsName()
        {
            AbstractTypeString oTS;
            for( int i = 0 ; i < Size1.ValueInt ; i++ )
            {
                for( int j = 0 ; j < Size2.ValueInt ; j++ )
                {
                    oTS = this[i,j];
                    if( oTS != null )
                    {
                        oTS.SetName(_parent, string.Format("{0}[{1}, {2}]",_name , i , j) );
                    }
                }
            }
        }

        /// <summary>
        /// The clone gets its own sizes and a fresh list of nulls from ResizeStructure. Each
        /// non-null cell is then cloned through ICloneable, and a cell that does not implement it
        /// throws InvalidCastException. SetName runs last, once every cell is filled.
        /// </summary>
        public override object Clone()
        {
            Vector2Dim v = base.Clone() as Vector2Dim;
            v._type = StringType;
            v.mSize1 = Size1.Clone() as TagProperty;
            v.mSize2 = Size2.Clone() as TagProperty;
            v.ResizeStructure();

            for( int i = 0; i < v.Size1.ValueInt; i++ )
            {
                for( int j = 0; j < v.Size2.ValueInt; j++ )
                {
                    v[i,j] = this[i,j] == null ? null : (AbstractTypeString)((ICloneable)this[i,j]).Clone();
                }
            }
            v.SetName( _parent, AtomicName );
            return v;
        }

        /// <summary>
        /// The sizes are disposed only when disposing is true, but the base is called either way.
        /// </summary>
        public override void Dispose( bool disposing )
        {
            if( disposed )
            {
                return;
            }

            if( disposing )
            {
                if( mSize1 != null )
                {
                    mSize1.Dispose();
                }
                mSize1 = null;

                if( mSize2 != null )
                {
                    mSize2.Dispose();
                }
                mSize2 = null;
            }

            base.Dispose( disposing );

            disposed = true;
        }
    }
}
