/*
 * Holds an observable collection of Fact objects, serialized by data contract under the name
 * RuleSetsConfig, and raises PropertyChanging and PropertyChanged events whose handler lists are
 * updated by lock-free compare-and-swap loops. Callers subscribe through RegisterOnPropertyChanged
 * and RegisterOnPropertyChanging, which skip subscription while
 * LogicalCompiler.ValidatingApplication is set and drop earlier entries with the same method
 * before adding. SetChanging and SetChanged raise the events for derived code. IsValidFactName
 * checks a proposed name case-insensitively against existing facts and the __Invalids list.
 * Dispose disposes each fact and releases both lists, after which Facts returns null.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections.Generic;
using Kernel;
using System.Linq;
using System;
using System.Xml.Schema;
using ConfigSuite;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using Kernel.Collections;
using Kernel.Logic;
using System.Threading;
using Microsoft.CodeAnalysis.CSharp;
namespace RuleBasedSystemEditor.Properties
{
    #region Using directives

    #endregion

    /// <summary>
    /// DataContractSerializer creates instances without running the constructor, so after
    /// deserialization _Facts holds whatever the "Facts" member supplied rather than the empty
    /// collection built below.
    /// </summary>
    [global::System.Runtime.Serialization.DataContract(Name="RuleSetsConfig", Namespace="RuleBasedSystemEditor.Properties")]
    public class FactsConfig
        : global::System.ComponentModel.INotifyPropertyChanging
            , global::System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Names compared case-insensitively by IsValidFactName; while this is null every name is
        /// rejected.
        /// </summary>
        private global::System.Collections.Generic.List<global::System.String> __Invalids;

        [global::System.Runtime.Serialization.DataMember(Name="Facts")]
        private global::Kernel.Collections.PHIObservableCollection<Fact> _Facts;
        
        #region Constructors
        

        /// <summary>
        /// Create the RuleSetsConfig constructor
        /// </summary>
        public FactsConfig()
                                                                                                                {
            
            

            // Starts empty so Facts is non-null for a newly constructed instance until Dispose
            // runs.
            this._Facts = new global::Kernel.Collections.PHIObservableCollection<Fact>();
            
            #region User logic

            #endregion
        }
        #endregion

        /// <summary>
        /// Returns true only when name is non-null and its upper-cased form matches neither an
        /// existing fact's Name nor an __Invalids entry; for example "speed" is rejected when a
        /// fact named "Speed" exists.
        /// </summary>
        private bool IsValidFactName(string name)
        {
            if (name == null)
            {
                return false;
            }
            if (this.Facts.FirstOrDefault(f => f.Name.ToUpper() == name.ToUpper()) != null)
            {
                return false;
            }
            // A null list rejects every name, even one that no fact uses.
            if (this.__Invalids == null)
            {
                return false;
            }
            return this.__Invalids.FirstOrDefault(f => f.ToUpper() == name.ToUpper()) == null;
        }

        #region Events

        private global::System.ComponentModel.PropertyChangedEventHandler __PropertyChangedEventHandler;

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
        	add
        	{
                global::System.ComponentModel.PropertyChangedEventHandler handler = __PropertyChangedEventHandler;
                global::System.ComponentModel.PropertyChangedEventHandler assumed;

                // CompareExchange publishes the combined list only if the field still holds the
                // snapshot and returns the field's current value; a mismatch means another thread
                // changed the list, so the loop retries from that newer value.
                do
                {
                    assumed = handler;
                    global::System.ComponentModel.PropertyChangedEventHandler handler2 = (global::System.ComponentModel.PropertyChangedEventHandler)global::System.Delegate.Combine(assumed, value);
                    handler = global::System.Threading.Interlocked.CompareExchange<global::System.ComponentModel.PropertyChangedEventHandler>(ref __PropertyChangedEventHandler, handler2, assumed);
                } while (handler != assumed);
        	}
        	remove
        	{
                global::System.ComponentModel.PropertyChangedEventHandler handler = __PropertyChangedEventHandler;
                global::System.ComponentModel.PropertyChangedEventHandler assumed;

                do
                {
                    assumed = handler;
                    // Delegate.Remove drops the last matching occurrence; removing a handler that
                    // is absent leaves the list unchanged and the exchange still succeeds.
                    global::System.ComponentModel.PropertyChangedEventHandler handler2 = (global::System.ComponentModel.PropertyChangedEventHandler)global::System.Delegate.Remove(assumed, value);
                    handler = global::System.Threading.Interlocked.CompareExchange<global::System.ComponentModel.PropertyChangedEventHandler>(ref __PropertyChangedEventHandler, handler2, assumed);
                } while (handler != assumed);
        	}
        }
        
        /// <summary>
        /// Raises PropertyChanged with the given property name, invoking subscribers in the order
        /// they were added.
        /// </summary>
        protected void SetChanged(string prop)
        {
        	// The field is read once into a local, so handlers changing between the check and the
        	// call do no harm.
        	global::System.ComponentModel.PropertyChangedEventHandler changed = __PropertyChangedEventHandler;
        	if (changed != null)
        	{
        		changed(this, new PropertyChangedEventArgs(prop));
        	}
        }
        
        /// <summary>
        /// Does nothing while the application is being validated. Otherwise any subscribed
        /// delegates with the same method as handler are removed first, so registering the same
        /// method twice leaves a single subscription.
        /// </summary>
        public void RegisterOnPropertyChanged(global::System.ComponentModel.PropertyChangedEventHandler handler)
        {
            if(Kernel.Logic.LogicalCompiler.ValidatingApplication)
            {
                return;
            }
            if (__PropertyChangedEventHandler == null)
            {
            	PropertyChanged += handler;
            	return;
            }
            UnregisterOnPropertyChanged(handler);
            PropertyChanged += handler;
        }
        
        /// <summary>
        /// Returns at once when nothing is subscribed.
        /// </summary>
        public void UnregisterOnPropertyChanged(global::System.ComponentModel.PropertyChangedEventHandler handler)
        {
            if (__PropertyChangedEventHandler == null)
            {
            return;
            }

            // Looping over a snapshot array lets the event be changed inside the loop. Matching
            // compares only Method, so a delegate bound to the same method on a different target
            // object is removed as well.
            Delegate[] invkList = __PropertyChangedEventHandler.GetInvocationList();

            for (int x = 0; x < invkList.Length; x++)
            {
                Delegate del = invkList[x];

                if (del.Method == handler.Method)
                {
                    PropertyChanged -= (PropertyChangedEventHandler)del;
                }
            }
        }
         
        /// <summary>
        /// Backing list for PropertyChanging, updated by the same compare-and-swap pattern as the
        /// PropertyChanged list.
        /// </summary>
        private global::System.ComponentModel.PropertyChangingEventHandler __PropertyChangingEventHandler;

        public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging
        {
        	add
        	{
                global::System.ComponentModel.PropertyChangingEventHandler handler = __PropertyChangingEventHandler;
                global::System.ComponentModel.PropertyChangingEventHandler assumed;

                do
                {
                    assumed = handler;
                    global::System.ComponentModel.PropertyChangingEventHandler handler2 = (global::System.ComponentModel.PropertyChangingEventHandler)global::System.Delegate.Combine(assumed, value);
                    handler = global::System.Threading.Interlocked.CompareExchange<global::System.ComponentModel.PropertyChangingEventHandler>(ref __PropertyChangingEventHandler, handler2, assumed);
                } while (handler != assumed);
        	}
        	remove
        	{
                global::System.ComponentModel.PropertyChangingEventHandler handler = __PropertyChangingEventHandler;
                global::System.ComponentModel.PropertyChangingEventHandler assumed;

                do
                {
                    assumed = handler;
                    global::System.ComponentModel.PropertyChangingEventHandler handler2 = (global::System.ComponentModel.PropertyChangingEventHandler)global::System.Delegate.Remove(assumed, value);
                    handler = global::System.Threading.Interlocked.CompareExchange<global::System.ComponentModel.PropertyChangingEventHandler>(ref __PropertyChangingEventHandler, handler2, assumed);
                } while (handler != assumed);
        	}
        }

        #region Facts implementation

        /// <summary>
        /// Makes Dispose run its cleanup at most once.
        /// </summary>
        private bool _disposed;
        /// <summary>
        /// While true, Dispose returns without releasing anything and without marking the object
        /// disposed.
        /// </summary>
        private bool CanSerialize;


        #endregion

        protected void SetChanging(string name)
        {
        	// Read once into a local so the check and the call use the same delegate list.
        	global::System.ComponentModel.PropertyChangingEventHandler changing = __PropertyChangingEventHandler;
        	if (changing != null)
        	{
        		PropertyChangingEventArgs args = new PropertyChangingEventArgs(name);
        		changing(this, args);
        	}
        }
        
        /// <summary>
        /// Sends collection-change details through the PropertyChanging event, so subscribers
        /// receive the derived argument type and can inspect it.
        /// </summary>
        protected void SetChanging(Kernel.Collections.PHINotifyCollectionChangingEventArgs args)
        {
        	if (__PropertyChangingEventHandler != null)
        	{
        		__PropertyChangingEventHandler(this, args);
        	}
        }
        
        /// <summary>
        /// Same rules as RegisterOnPropertyChanged, applied to the PropertyChanging list.
        /// </summary>
        public void RegisterOnPropertyChanging(global::System.ComponentModel.PropertyChangingEventHandler handler)
        {
            if(Kernel.Logic.LogicalCompiler.ValidatingApplication)
            {
                return;
            }
            if (__PropertyChangingEventHandler == null)
            {
            	PropertyChanging += handler;
            	return;
            }
            UnregisterOnPropertyChanging(handler);
            PropertyChanging += handler;
        }
        
        public void UnregisterOnPropertyChanging(global::System.ComponentModel.PropertyChangingEventHandler handler)
        {
            if (__PropertyChangingEventHandler == null)
            {
            return;
            }

            Delegate[] invkList = __PropertyChangingEventHandler.GetInvocationList();

            for (int x = 0; x < invkList.Length; x++)
            {
                Delegate del = invkList[x];

                // Same method-only matching as on the PropertyChanged side.
                if (del.Method == handler.Method)
                {
                    PropertyChanging -= (PropertyChangingEventHandler)del;
                }
            }
        }
        #endregion
        
        /// <summary>
        /// With disposing false, only the flags are set and nothing is released. With true, the
        /// __Invalids list is emptied and dropped, then each fact is disposed before the collection
        /// is cleared, because clearing first would lose the references needed to reach them.
        /// </summary>
        public void Dispose(bool disposing)
        {
        	if (this._disposed) return;
        	if (this.CanSerialize) return;
        
        	if (disposing)
        	{
				if(this.__Invalids != null)
				{
					this.__Invalids.Clear();
					this.__Invalids = null;
				}
        		if (this._Facts != null)
        		{
        			// Each fact receives the same disposing flag that was passed in here.
        			foreach (Fact fact in this._Facts)
        			{
        				fact.Dispose(disposing);
        			}
        			this._Facts.Clear();
        			// Once this is null, Facts returns null to every later caller.
        			this._Facts = null;
        		}
        	}
        
        	this._disposed = true;
        	this.CanSerialize = false;
        }
        
        /// <summary>
        /// The setter replaces the collection without raising PropertyChanging or PropertyChanged
        /// and accepts null.
        /// </summary>
        public global::Kernel.Collections.PHIObservableCollection<Fact> Facts
        {
            get
            {
                return this._Facts;
            }
            
            set
            {
                                        
                this._Facts = value;
            }
        }
        
    }
}
