using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;
using ConfigSuite.Internationalization;

namespace Kernel.Tag
{
    /// <summary>
    /// The ProtoInclude field numbers identify subtypes in stored protobuf data, so changing or
    /// reusing one breaks reading data written earlier.
    /// </summary>
    [DataContract(Name = "AbstractTypeString", Namespace = "Kernel.Tag")]
    [ProtoBuf.ProtoInclude(1001, typeof(AbstractTag))]
    [ProtoBuf.ProtoInclude(1002, typeof(TagManager))]
    [ProtoBuf.ProtoInclude(1011, typeof(AbstractVector))]
    public abstract class AbstractTypeString: ITypeString, IDisposable, ICloneable
    {
        public abstract string StringType { get; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DataMember(Name = "TagName", Order = 1)]
        protected string _name;
        protected string _lastName = "";  //.<  name was last used for initialisation
        /// <summary>
        /// Only _name carries a DataMember, so after loading, _parent and _lastName stay unset
        /// until SetName is called again.
        /// </summary>
        protected TagManager _parent; // do not serialize (to avoid recursive serialization)

        #region ITag Members

        /// <summary>
        /// Is called automatically after the object is loaded
        /// Sets the variable _parent
        /// Must be overriden by aggregate tags
        /// </summary>
        public virtual void SetName(TagManager parent, string name)
        {
            // Subclasses that override this must call it, because AtomicName and GetParent read
            // the fields set here.
            _name = name;
            _parent = parent;
			_lastName = _name;
        }

        public virtual TagManager GetParent()
        {
            return _parent;
        }

        /// <summary>
        /// Atomic: vector or other aggregation name doesn't show up.
        /// </summary>
        public virtual string AtomicName
        {
            get { return _name; }
        }

        #endregion

        /// <summary>
        /// Is inserted automatically in the deserialisation process.
        /// Tags must be reinitialised (name and links to parent).
        /// </summary>
        /// <param name="context"></param>
        [OnDeserialized]
        protected virtual void Deserialized(StreamingContext context)
        {
        }

        /// <summary>
        /// Is inserted automatically in the serialisation process.
        /// Do nothing.
        /// </summary>
        /// <param name="context"></param>
        [OnSerializing]
        protected virtual void Serializing(StreamingContext context)
        {
        }

        /// <summary>
        /// fill the list with property handles (for persistency)
        /// Tags of simple type (Analog, Bool, ...) return themselves if differing from default
        /// Tags of aggregate type delegate this task to their subtags
        /// </summary>
        /// <param name="list"></param>
        public virtual void feedRetentiveLists(List<ITagProperty> listValue,List<ITagProperty> listParam)
        {
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Each class in the chain keeps its own private flag, so a derived class's flag does not
        /// stop this body from running.
        /// </summary>
        private bool disposed=false;
		public virtual void Dispose(bool disposing)
		{
			if(!this.disposed)
			{
				// Call the appropriate methods to clean up 
				// unmanaged resources here.
                // If disposing is false, 
                // only the following code is executed.

				_name = null;
				_lastName = null;
				_parent = null;   // don't dispose the parent as we don't own him! 
				// Note that this is not thread safe.
				// Another thread could start disposing the object
				// after the managed resources are disposed,
				// but before the disposed flag is set to true.
				// If thread safety is necessary, it must be
				// implemented by the client.
			}
			// The flag is set even when the body was skipped, so a second call only repeats this
			// assignment.
			disposed = true;         
		}
		#endregion

        #region Cloneable Members
        /// <summary>
        /// Only a bare instance of the runtime type is made, which needs a public parameterless
        /// constructor; every field, the name included, is left at its default.
        /// </summary>
        public virtual object Clone()
        {
            // just created the instances, assign manually in the subclasses
            return Activator.CreateInstance(this.GetType());
        }
        #endregion
    }
}
