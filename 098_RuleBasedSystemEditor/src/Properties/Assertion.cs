/*
 * Holds one statement with a type tag as a data-contract object that editors can bind to and copy.
 * Each setter raises PropertyChanging before it writes and PropertyChanged after, and only when
 * the new value differs from the old one. Subscribers go through the Register methods, which skip
 * attaching while LogicalCompiler.ValidatingApplication is set and detach an earlier matching
 * handler first, so repeated registration leaves one subscription. Clone and Copy both assign
 * through the setters, and Dispose clears both strings once.
 */
using System;
using System.ComponentModel;
using Kernel.Collections;
using Kernel.Logic;
using System.Runtime.Serialization;

namespace RuleBasedSystemEditor.Properties
{
    /// <summary>
    /// Serialized under the contract name Fact, so stored data must use that name rather than the
    /// class name.
    /// </summary>
    [DataContract(Name = "Fact", Namespace = "RuleBasedSystemEditor.Properties")]
    public class Assertion : INotifyPropertyChanged, INotifyPropertyChanging
    {
        #region Properties
        [DataMember(Name = "Statement")]
        private string _statement = null;
        public string Statement
        {
            get { return _statement; }
            set
            {
                // String comparison here is by value, so assigning an equal string raises neither
                // event.
                if (_statement != value)
                {
                    SetChanging("Assertion");
                    
                    _statement = value;
                    
                    SetChanged("Statement");
                }
            }
        }

        /// <summary>
        /// DataContractSerializer does not run field initializers when it deserializes, so a stored
        /// object with no Type element leaves _type null rather than Text.
        /// </summary>
        [DataMember(Name = "Type")]
        private string _type = "Text";
        public string Type
        {
            get { return _type; }
            set
            {
                if (_type != value)
                {
                    SetChanging("Assertion");

                    _type = value;

                    SetChanged("Type");
                }
                
            }
        }

        #endregion

        #region Methods
        public Assertion Clone()
        {
            // The new instance has no subscribers yet, so these setters raise nothing. Strings are
            // immutable, so sharing the references ties the two objects together in no way.
            Assertion assertion = new Assertion()
            {
                Statement = this._statement,
                Type = this._type
            };

            return assertion;
        }

        public void Copy(Assertion assertion)
        {
            // A null source leaves this instance unchanged. Otherwise each value that differs
            // raises this instance's change events, because the assignment goes through the
            // setters.
            if (assertion != null)
            {
                this.Statement = assertion.Statement;
                this.Type = assertion.Type;
            }
        }
        #endregion

        #region INotifyPropertyChanged
        [field: NonSerialized()]
        public event PropertyChangedEventHandler PropertyChanged;
        protected void SetChanged(string prop)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
            }
        }

        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            // While ValidatingApplication is set, the handler is not attached at all. It will miss
            // every later change unless it is registered again.
            bool validating = LogicalCompiler.ValidatingApplication;

            if (validating)
            {
                return;
            }

            // Registering removes any subscriber with the same method and target first, so one
            // method is never subscribed twice for the same object.
            if (PropertyChanged != null)
            {
                UnregisterOnPropertyChanged(handler);
            }

            this.PropertyChanged += handler;
        }

        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (PropertyChanged != null)
            {
                // GetInvocationList returns an array copy, so removing subscribers inside the loop
                // does not disturb the iteration.
                Delegate[] subscribers = PropertyChanged.GetInvocationList();
                for (int i = 0; i < subscribers.Length; i++)
                {
                    Delegate subscriber = subscribers[i];
#pragma warning disable 0642
                    // Matching is by method and target, so one instance's call removes only its
                    // own subscription.
                    if (subscriber.Method == handler.Method && ReferenceEquals(subscriber.Target, handler.Target))
                        PropertyChanged -= subscriber as PropertyChangedEventHandler;
#pragma warning restore 0642
                }
            }
        }
        #endregion

        #region INotifyPropertyChanging
        [field: NonSerialized()]
        public event PropertyChangingEventHandler PropertyChanging;
        protected void SetChanging(string name)
        {
            if (PropertyChanging != null)
            {
                PropertyChanging(this, new PropertyChangingEventArgs(name));
            }
        }
        protected void SetChanging(PHINotifyCollectionChangingEventArgs args)
        {
            if (PropertyChanging != null)
            {
                PropertyChanging(this, args);
            }
        }

        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            bool validating = LogicalCompiler.ValidatingApplication;

            if (validating)
            {
                return;
            }

            // An earlier subscription with the same method is removed first, so registering the
            // same handler again still leaves a single subscription.
            if (PropertyChanging != null)
            {
                UnregisterOnPropertyChanging(handler);
            }

            this.PropertyChanging += handler;
        }

        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (PropertyChanging != null)
            {
                Delegate[] subscribers = PropertyChanging.GetInvocationList();
                for (int i = 0; i < subscribers.Length; i++)
                {
                    Delegate subscriber = subscribers[i];
#pragma warning disable 0642
                    if (subscriber.Method == handler.Method)
                        PropertyChanging -= subscriber as PropertyChangingEventHandler;
#pragma warning restore 0642
                }
            }
        }
        #endregion

        #region constructors
        public Assertion()
        {
           
        }
        #endregion

        #region IDispose
        private bool _isDisposed = false;
        private bool _isDisposing = false;
        /// <summary>
        /// A second call returns at once. With disposing true both strings are cleared, and the
        /// instance is marked disposed in either case.
        /// </summary>
        public void Dispose(bool disposing)
        {
            if (_isDisposed)
            {
                return;
            }

            if (_isDisposing)
            {
                return;
            }

            if (disposing)
            {
                _statement = null;
                _type = null;
            }

            _isDisposed = true;
            _isDisposing = false;
        }
        #endregion
    }
}
