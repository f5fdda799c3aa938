using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using ConfigSuite;
using ConfigSuite.Internationalization;

namespace Kernel.Tag
{
	[DataContract(Name = "AbstractVector", Namespace = "Kernel.Tag")]
	[ProtoBuf.ProtoInclude(1013, typeof(Vector2Dim))]
	[ProtoBuf.ProtoInclude(1014, typeof(Vector3Dim))]
    [ProtoBuf.ProtoInclude(1012, typeof(Vector1Dim))]
	public abstract class AbstractVector : AbstractTypeString, IReferencedObject
	{
		#region protected
		/// <summary>
		/// A new tag is built on every read, and the result is never cached.
		/// </summary>
		protected AbstractTypeString DummyMember
		{
			get
			{
			    TagFactory factory = new TagFactory();
				// The "as" cast gives null when the factory returns something else, and SetName
				// then throws.
				AbstractTypeString tDummy = factory.Create(EnumTagType.String) as AbstractTypeString;
                tDummy.SetName(null, StringTable.TagManager_InvalidTag);
				((ITag)tDummy).Value.Value = "?????";
				((ITag)tDummy).Quality.Value = 0;
				return tDummy;
			}
		}	   
		#endregion

		#region Collection members

		/// <summary>
		/// length along a specific dimension
		/// negative dimension is treated as an error
		/// dimension above locat size is treated as size=1
		/// </summary>
		/// <param name="dimension"></param>
		/// <returns></returns>
		public abstract int GetLength(int dimension);

		/// <summary>
		/// rank = number of dimensions of this vector
		/// </summary>
		public abstract int Rank
		{
			get;
		}

        /// <summary>
        /// Initialize elements names
        /// </summary>
        protected abstract void SetElementsName();

		#endregion

		#region Abstract overridings
		/// <summary>
		/// StringType
		/// </summary>
		public override string StringType
		{
			get { return _type; }
		}

		[DataMember(Name = "Type", Order = 23)]
		protected string _type;

		#endregion

		/// <summary>
		/// Order 24 follows the base's Order 1, so the base members come first in the stream.
		/// </summary>
		[DataMember(Name = "TagVector", Order = 24)]
		protected List<AbstractTypeString> m_oTagVector;

		public List<AbstractTypeString> GetTags()
		{
			return m_oTagVector;
		}

		/// <summary>
		/// Is called automatically after the object is loaded
		/// </summary>
		public override void SetName(TagManager parent, string name)
		{
			base.SetName(parent, name);

            // Elements are renamed after the base stores the name and parent, so element names are
            // derived from the new vector name.
            SetElementsName();
        }

		/// <summary>
		/// used in XML files generation for delegates (attribut "Sample")	
		/// </summary>
		public virtual AbstractTypeString getSample()
		{
			// The sample is built on the first call and kept, so a later rename of the vector does
			// not change its name.
			if(this.m_oSample==null)
			{			
				if(this is Vector1Dim)
				{
					m_oSample = TagFactory.CreateTag(this.StringType) as AbstractTypeString;
					// With AtomicName "Speed" this gives "Speed[0]"; the 2-D and 3-D branches give
					// "Speed[0, 0]" and "Speed[0, 0, 0]".
					this.m_oSample.SetName(_parent, string.Format("{0}[{1}]", this.AtomicName, 0));
				}
				else
					if(this is Vector2Dim)
				{
					m_oSample = TagFactory.CreateTag(this.StringType) as AbstractTypeString;
					this.m_oSample.SetName(_parent, string.Format("{0}[0, 0]", this.AtomicName));
				}
				else
					if(this is Vector3Dim)
				{
					m_oSample = TagFactory.CreateTag(this.StringType) as AbstractTypeString;
					this.m_oSample.SetName(_parent, string.Format("{0}[0, 0, 0]", this.AtomicName));
				}
				else return null;
			}

			return m_oSample;
		}
   
		#region Collection Members

		/// <summary>
		/// Count
		/// </summary>
		public int Count
		{
			get
			{
				if(m_oTagVector == null)
				{
					return 0;
				}
				return m_oTagVector.Count;
			}
		}

		#endregion

		#region Implementierung Cloneable
		public override object Clone()
		{
            // The base clone copies no field, so only _type is carried over and the elements and
            // sample stay null.
            AbstractVector myTag = base.Clone() as AbstractVector;
			myTag._type = _type;
			return myTag;
		}
		#endregion

		#region IEnumerable Members

		/// <summary>
		/// GetEnumerator
		/// </summary>
		public IEnumerator<AbstractTypeString> GetEnumerator()
		{
		  Reset();
		  // Every enumeration shares the one cursor, so two loops over the same vector at once
		  // interfere.
		  return (IEnumerator<AbstractTypeString>)this;
		}

		#endregion

		#region IEnumerator Members

		/// <summary>
		/// Current
		/// </summary>
		public AbstractTypeString Current
		{
			get
			{
				try
				{
					// Before MoveNext, or past the end, the index is out of range, and the catch
					// turns this into null.
					return m_oTagVector[_Indexer];
				}
				catch (Exception)
				{
					return	null;
				}
			}
		}

		#endregion

		#region IDisposable Members

		public override void Dispose(bool disposing)
		{
			if(!this.disposed)
			{
				// If disposing equals true, dispose all managed 
				// and unmanaged resources

                m_oSample?.Dispose();
                m_oSample = null;

                // The elements are disposed as owned by the vector, which differs from the parent,
                // which is never disposed.
                m_oTagVector?.ForEach(p => p.Dispose());
                m_oTagVector?.Clear();
                m_oTagVector = null;
            }
            disposed = true; 
            
            // The base call runs last and clears the name and parent itself.
            base.Dispose(disposing);
		}
		#endregion

		// A delegate is like a VECTOR
		// its structure is replaced by another one already created especially for that purpose
		protected AbstractTypeString m_oSample;
		private int		_Indexer;
		private bool disposed=false;



		#region IEnumerator Members
		/// <summary>
		/// MoveNext
		/// </summary>
		public bool MoveNext()
		{
			_Indexer++;
			// This reads m_oTagVector without a null check, unlike Count, so it throws once the
			// list is null, as after Dispose.
			if(_Indexer < m_oTagVector.Count)
			{
				return true;
			}
			else
			{
				return false; 
			}
		}

		/// <summary>
		/// SetIndex
		/// </summary>
		public void SetIndex(int index)
		{
			_Indexer = index;
		}

		/// <summary>
		/// Reset
		/// </summary>
		public void Reset()
		{
			_Indexer = -1;
		}

        #endregion

		/// <summary>
		/// Returns -1 if the tag is not contained in the vector
		/// </summary>
		public int GetIndex(AbstractTypeString tag)
		{
			if(tag==null)
			{
				return -1;
			}

			// Contains and IndexOf both scan the list; IndexOf alone already returns -1 when the
			// tag is absent.
			if(m_oTagVector.Contains(tag))
			{
				return m_oTagVector.IndexOf(tag);
			}
			else
			{
				return -1;
			}
		}

		public Kernel.Messages.EditorReference GetEditorReference()
		{
			try
			{
				// we are an element vector
				if (this.GetParent() != null)
					return new Kernel.Messages.TagEditorReference(this.GetParent().Name, this.AtomicName, TagFactory.IsUDT(this.StringType));
				// we are a toplevel vector
				else
					return new Kernel.Messages.TagEditorReference("", this.AtomicName, TagFactory.IsUDT(this.StringType));
			}
			catch(Exception)
			{
			}
			return null;
		}

        protected override void Deserialized(StreamingContext context)
        {
            if (this.StringType != null)
            {
                if (this.StringType.Contains("/"))
                {
                    // StringType returns _type, so the check above reads the same field that is
                    // rewritten here.
                    this._type = this._type.Replace("/", @"\");
                }
            }

            base.Deserialized(context);
        }

		public override void feedRetentiveLists(List<ITagProperty> listValue,List<ITagProperty> listParam)
		{		
			for(int i=0; i<m_oTagVector.Count; i++)
			{
				m_oTagVector[i].feedRetentiveLists(listValue,listParam);
			}
		}
	}
}
