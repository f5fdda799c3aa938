using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ProtoBuf;
namespace Kernel.Tag
{
	/// <summary>Base class of all type string types.</summary>
	[DataContract(Namespace="Kernel.Tag", Name="AbstractTypeString")]
	[ProtoInclude(1001, typeof(AbstractTag))]
	[ProtoInclude(1011, typeof(AbstractVector))]
	[ProtoInclude(1002, typeof(TagManager))]
	public abstract class AbstractTypeString : ITypeString, IDisposable, System.ICloneable
	{
		#region Fields and Properties
		/// <summary>
		/// protobuf-net and DataContract use Name and Order as the stored identity, so changing
		/// either breaks reading data that is already saved.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		[DataMember(Name="TagName", Order=1)]
		protected string _name;
		protected string _lastName;
		protected TagManager _parent;
		private bool _disposed;

		/// <summary>Gets the string representation of the type of this AbstractTypeString instance.</summary>
		public abstract string StringType
		{
			get;
		}

		/// <summary>
		/// Sets the name of the object.
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="name"></param>
		public virtual void SetName(TagManager parent, string name)
		{
			_name = name;
			_parent = parent;
			// _lastName follows every rename, so it equals _name right after SetName.
			_lastName = _name;
		}
		
		/// <summary>
		/// Gets the parent object.
		/// </summary>
		/// <returns></returns>
		public virtual TagManager GetParent()
		{
			return _parent;
		}

		/// <summary>
		/// Gets the atomic name of the object.
		/// </summary>
		public virtual string AtomicName
		{
			get
			{
				return _name;
			}
		}
		#endregion
		
		#region Serialization
		/// <summary>Hook for deserialization.</summary>
		/// <param name="context"></param>
		[OnDeserialized]
		protected virtual void Deserialized(StreamingContext context)
		{
		}

		/// <summary>Hook for deserialization.</summary>
		/// <param name="context"></param>
		[OnSerializing]
		protected virtual void Serializing(StreamingContext context)
		{
		}
		#endregion

		/// <summary>Feed a ITagProperty to the Retentive Lists. Only used by TagManager.</summary>
		/// <param name="listValue"></param>
		/// <param name="listParam"></param>
		public virtual void feedRetentiveLists(List<ITagProperty> listValue, List<ITagProperty> listParam)
		{
		}

		/// <summary>Initializes a new instance of the AbstractTypeString class.</summary>
		protected AbstractTypeString(){_lastName = "";}
		
		/// <summary>Release all internal references of the object.</summary>
		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		/// <summary>Releases all unmanaged resources used by an object, before the object is reclaimed by garbage collection.</summary>
		/// <param name="disposing">Specifies whether the managed signals are to be released.</param>
		public virtual void Dispose(bool disposing)
		{
			// Repeated Dispose calls do nothing after the first.
			if(!_disposed)
			{
				// With disposing false the references are kept and only the flag is set.
				if(disposing)
				{					
					_name = null;
					_lastName = null;
					_parent = null;
				}
				_disposed = true;
			}
		}

		/// <summary>Creates a clone of the object by using all Properties.</summary>
		public virtual object Clone()
		{
			// Builds a fresh instance through the public parameterless constructor of the runtime
			// type. No field is copied, so name and parent stay unset. A subclass without such a
			// constructor throws MissingMethodException here.
			return Activator.CreateInstance(this.GetType());
		}
	}
}
