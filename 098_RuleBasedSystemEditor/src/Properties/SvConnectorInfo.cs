/*
 * Holds one connector's data as a data-contract object: an id, source and sink names, and a value.
 * It can be cloned and compared field by field. Only ConnectorValue raises change notifications.
 * Its setter fires PropertyChanging before the store and PropertyChanged after it, and only when
 * the value differs. Handlers live in two delegate fields that are updated with compare-and-swap
 * loops. The Register methods go through the Unregister methods so each method-and-target pair
 * stays subscribed once, and they subscribe nothing while LogicalCompiler.ValidatingApplication is
 * true.
 */
using System.Runtime.Serialization;
using System.ComponentModel;
using Kernel.Collections;
using Kernel.Logic;
using System;

namespace RuleBasedSystemEditor.Properties
{

	[DataContract(Name = "SvConnectorInfo" ,Namespace="RuleBasedSystemEditor.Properties")]
	public class SvConnectorInfo  : INotifyPropertyChanging  , INotifyPropertyChanged
	{
			[DataMember(Name="Id")]
			private System.Guid id;
			public System.Guid Id
			{
				get
				{
					return id;
				}
				// Setting Id raises no change events; the SourceName and SinkName setters behave
				// the same way.
				set
				{
					if (id != value) 
					{
						(id) =value;
					}
				}
			}
			[DataMember(Name="SourceName")]
			private string sourceName;
			public string SourceName
			{
				get
				{
					return sourceName;
				}
				set
				{
					if (sourceName != value) 
					{
						(sourceName) =value;
					}
				}
			}
			[DataMember(Name="SinkName")]
			private string sinkName;
			public string SinkName
			{
				get
				{
					return sinkName;
				}
				set
				{
					if (sinkName != value) 
					{
						(sinkName) =value;
					}
				}
			}
			[DataMember(Name="ConnectorValue")]
			private string connectorValue;
			public string ConnectorValue
			{
				get
				{
					// A null or empty stored value reads as "true", so a freshly constructed
					// connector reports "true" while its field stays null.
					if((connectorValue == null) || (connectorValue == ""))
					{
						return "true" ;
					}
					return connectorValue;
				}
				set
				{
					// Compares against the raw field, not the getter, so assigning "true" to an
					// empty connector still stores it and raises both events.
					if (connectorValue != value) 
					{
						SetChanging("ConnectorValue");
						connectorValue =value;
						SetChanged("ConnectorValue");
					}
				}
			}
		public SvConnectorInfo Clone()
                                {
                                  // Copies through the getter, so cloning a connector with an
                                  // empty value stores "true" explicitly rather than null. The
                                  // clone starts with no event handlers.
                                  return new SvConnectorInfo()
                                {
                    Id =this.Id,
                    SourceName =this.SourceName,
                    SinkName =this.SinkName,
                    ConnectorValue =this.ConnectorValue};
                }
        public bool Equals(SvConnectorInfo other)
        {
            if (other == null) {
                return false;
                }
            if(Id!=other.Id) { 
                return false;
            }
            if(SourceName!=other.SourceName) { 
                return false;
            }
            if(SinkName!=other.SinkName) { 
                return false;
            }
            // Compares getter results, so a null value and "true" count as equal.
            return ConnectorValue==other.ConnectorValue;
        }
        /// <summary>
        /// Backing invocation list for PropertyChanged, written only by the event's add and remove
        /// loops.
        /// </summary>
        private PropertyChangedEventHandler delPropertyChanged;
			
		public event PropertyChangedEventHandler PropertyChanged 
		{
			add
			{
				PropertyChangedEventHandler d;
				// Retries until no other thread replaced the delegate between the read and the
				// swap, so concurrent subscriptions are not lost.
				do
				{
					d = delPropertyChanged;
				}  
				while (System.Threading.Interlocked.CompareExchange(ref delPropertyChanged, (PropertyChangedEventHandler)Delegate.Combine(d, value), d)!= d);
			}
			remove
			{
				PropertyChangedEventHandler d;
				do
				{
					d = delPropertyChanged;
				}  
				while (System.Threading.Interlocked.CompareExchange(ref delPropertyChanged, (PropertyChangedEventHandler)Delegate.Remove(d, value), d)!= d);
			}
		}
		protected void SetChanged(string prop)
		{
			if(delPropertyChanged!=null)
			{
				delPropertyChanged(this,new PropertyChangedEventArgs(prop));
			}
		}
		public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
		{
			// While validating, the call returns without subscribing.
			if(LogicalCompiler.ValidatingApplication)
				{
					return;
				}
			else if(delPropertyChanged!=null)
			{
				// Drops earlier handlers with the same method and target first, so registering twice leaves
				// one subscription.
				UnregisterOnPropertyChanged(handler);
			}
			PropertyChanged+=handler;
		}
		public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
		{
			if (delPropertyChanged == null)
			{
				return;
			}
			// Walks a snapshot of the invocation list because each removal below replaces the
			// delegate field.
			Delegate[] copy = delPropertyChanged.GetInvocationList();
			for(int i=0;i<copy.Length;i++){
				Delegate d=copy[i];
				// Matches on method and target, so handlers of other instances sharing that
				// method are kept.
				if(d.Method==handler.Method && object.ReferenceEquals(d.Target, handler.Target))
				{
					PropertyChanged -=(PropertyChangedEventHandler)d;
				}
			}
		}

		private PropertyChangingEventHandler delPropertyChanging;
		

		
		public event PropertyChangingEventHandler PropertyChanging 
		{
			add
			{
				PropertyChangingEventHandler d;
				do
				{
					d = delPropertyChanging;
				}  
				while (System.Threading.Interlocked.CompareExchange(ref delPropertyChanging, (PropertyChangingEventHandler)Delegate.Combine(d, value), d)!= d);
			}
			remove
			{
				PropertyChangingEventHandler d;
				do
				{
					d = delPropertyChanging;
				}  
				while (System.Threading.Interlocked.CompareExchange(ref delPropertyChanging, (PropertyChangingEventHandler)Delegate.Remove(d, value), d)!= d);
			}
		}

		/// <summary>
		/// Raised before the field is assigned, so handlers still read the old value.
		/// </summary>
		protected void SetChanging(string name)
		{
			if (delPropertyChanging == null) { return; }
			PropertyChangingEventArgs propertyChangingEventArgs = new PropertyChangingEventArgs(name);
			// Invoke Prepared Event Handler if not null.
			delPropertyChanging(this, propertyChangingEventArgs);
		}
		
		
		/// <summary>
		/// Passes a prebuilt collection-changing args object to the same PropertyChanging handlers.
		/// </summary>
		protected void SetChanging(PHINotifyCollectionChangingEventArgs args)
		{
			if(delPropertyChanging==null)
			{
				return;
			}
			delPropertyChanging(this,args);
		}
		
		public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
		{
			if(LogicalCompiler.ValidatingApplication)
			{
				return;
			}
			else if(delPropertyChanging!=null)
			{
				// Same duplicate removal as in RegisterOnPropertyChanged, so repeated registration
				// leaves one subscription.
				UnregisterOnPropertyChanging(handler);
			}
			PropertyChanging+=handler;
		}
		public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
		{
			if(delPropertyChanging == null)
			{
				return;
			}
			Delegate[] copy = delPropertyChanging.GetInvocationList();
			for(int i=0;i<copy.Length;i++){
				Delegate d=copy[i];
				if(d.Method==handler.Method && object.ReferenceEquals(d.Target, handler.Target))
				{
					PropertyChanging-=(PropertyChangingEventHandler)d;
				}
			}
		}

	}
}
