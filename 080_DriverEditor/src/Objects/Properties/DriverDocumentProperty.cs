/*
 * Holds one serializable named, typed string value with two connection flags, and tells
 * subscribers before and after each setter writes, through PropertyChanging and PropertyChanged.
 * The DataMember attributes map the private fields to serialized names, so a data contract
 * serializer fills the fields directly and no events fire then. Subscribers attach through the
 * Register and Unregister methods, which match handlers by method and target, so registering the
 * same handler twice leaves one copy. Equals compares all five values, Clone builds a detached
 * copy, and Copy pulls values into this instance through its setters.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace DriverEditor.Objects.Properties
{
    /// <summary>
    /// The contract name and namespace, with each DataMember name, decide the element names in
    /// serialized data, so renaming them stops existing serialized documents from mapping onto
    /// these fields.
    /// </summary>
    [DataContract(Name = "DriverDocumentProperty", Namespace = "DriverEditor.Objects.Properties")]
    public class DriverDocumentProperty : INotifyPropertyChanged, INotifyPropertyChanging
    {
        /// <summary>
        /// May be null when never set or when absent from serialized data; the Value getter hides
        /// this from callers.
        /// </summary>
        [DataMember(Name = "Value")]
        private string propertyValue;

        [DataMember(Name = "Name")]
        private string propertyName;

        [DataMember(Name = "Type")]
        private string propertyType;

        [DataMember(Name = "isConnection")]
        private bool isConnection;

        [DataMember(Name = "connectionEnabled")]
        private bool connectionEnabled;

        public string Value
        {
            get
            {
                // Null reads as an empty string, so callers and Equals can use Value without a
                // null check; a null field and an empty string field therefore compare equal.
                if (propertyValue == null)
                {
                    return "";
                }

                return propertyValue;
            }
            set
            {
                // Value, IsConnection and ConnectionEnabled raise no events when the new value
                // matches the old one. Name and Type raise both events on every assignment, even
                // an unchanged one.
                if (propertyValue != value)
                {
                    SetChanging("Value");
                    propertyValue = value;
                    SetChanged("Value");
                }
            }
        }

        public string Name
        {
            get { return propertyName; }
            set
            {
                SetChanging("Name");
                propertyName = value;
                SetChanged("Name");
            }
        }

        public string Type
        {
            get { return propertyType; }
            set
            {
                SetChanging("Type");
                propertyType = value;
                SetChanged("Type");
            }
        }

        public bool IsConnection
        {
            get { return isConnection; }
            set
            {
                if (value != isConnection)
                {
                    SetChanging("IsConnection");
                    isConnection = value;
                    SetChanged("IsConnection");
                }
            }
        }

        public bool ConnectionEnabled
        {
            get { return connectionEnabled; }
            set
            {
                if (value == connectionEnabled)
                {
                    return;
                }
                SetChanging("ConnectionEnabled");
                connectionEnabled = value;
                SetChanged("ConnectionEnabled");
            }
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Public, so other code can raise a change notification under any property name, not only
        /// the names of this class's properties.
        /// </summary>
        public void SetChanged(string name)
        {
            if (PropertyChanged == null)
            {
                return;
            }

            PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// While LogicalCompiler.ValidatingApplication is true, the handler is silently dropped and
        /// never attached, and a later call is needed to attach it.
        /// </summary>
        public virtual void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (Kernel.Logic.LogicalCompiler.ValidatingApplication)
            {
                return;
            }
            // Any handler with the same method and target is removed first, so each method ends up
            // attached at most once per target.
            if (PropertyChanged != null)
            {
                UnregisterOnPropertyChanged(handler);
            }
            PropertyChanged += handler;
        }

        public virtual void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (PropertyChanged == null)
            {
                return;
            }

            // The invocation list is an array snapshot, so removing handlers from the event inside
            // the loop does not disturb the iteration.
            Delegate[] invocationList = PropertyChanged.GetInvocationList();
            for (int i = 0; i < invocationList.Length; i++)
            {
                Delegate @delegate = invocationList[i];
                // Matching compares the method and the target object. Handlers of that method
                // bound to other instances are kept.
                if (@delegate.Method == handler.Method && Equals(@delegate.Target, handler.Target))
                {
                    // The exact delegate found in the list is removed, which also removes a
                    // handler created as a separate delegate instance over the same method and
                    // target.
                    this.PropertyChanged -= (PropertyChangedEventHandler)(object)@delegate;
                }
            }
        }

        public event PropertyChangingEventHandler? PropertyChanging;

        public void SetChanging(string name)
        {
            if (PropertyChanging == null)
            {
                return;
            }

            PropertyChanging(this, new PropertyChangingEventArgs(name));
        }

        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (Kernel.Logic.LogicalCompiler.ValidatingApplication)
            {
                return;
            }
            // Same rule as RegisterOnPropertyChanged: an earlier handler with the same method and
            // target is replaced, never doubled.
            if (PropertyChanging != null)
            {
                Delegate[] invocationList = PropertyChanging.GetInvocationList();
                for (int i = 0; i < invocationList.Length; i++)
                {
                    Delegate @delegate = invocationList[i];
                    if (@delegate.Method == handler.Method && Equals(@delegate.Target, handler.Target))
                    {
                        PropertyChanging -= (PropertyChangingEventHandler)(object)@delegate;
                    }
                }
            }
            PropertyChanging += handler;
        }

        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (PropertyChanging == null)
            {
                return;
            }

            Delegate[] invocationList = PropertyChanging.GetInvocationList();
            for (int i = 0; i < invocationList.Length; i++)
            {
                Delegate @delegate = invocationList[i];
                if (@delegate.Method == handler.Method && Equals(@delegate.Target, handler.Target))
                {
                    PropertyChanging -= (PropertyChangingEventHandler)(object)@delegate;
                }
            }
        }

        /// <summary>
        /// Value is read through its getter, which never returns null, so calling Value.Equals is
        /// always possible; the static string.Equals covers a null Name or Type on either side.
        /// </summary>
        public override bool Equals(object? obj)
        {
            DriverDocumentProperty? driverDocumentProperty = obj as DriverDocumentProperty;
            if (driverDocumentProperty == null)
            {
                return false;
            }

            if (!driverDocumentProperty.Value.Equals(Value))
            {
                return false;
            }

            if (!string.Equals(driverDocumentProperty.Name, Name))
            {
                return false;
            }

            if (!string.Equals(driverDocumentProperty.Type, Type))
            {
                return false;
            }
            
            if (!driverDocumentProperty.IsConnection.Equals(IsConnection))
            {
                return false;
            }
            return driverDocumentProperty.ConnectionEnabled.Equals(ConnectionEnabled);
        }

        /// <summary>
        /// The new instance has no subscribers, so its initializer raises no events and no handlers
        /// are carried over; a null Value field here becomes an empty string in the clone.
        /// </summary>
        public DriverDocumentProperty Clone()
        {
            return new DriverDocumentProperty
            {
                Value = Value,
                Name = Name,
                Type = Type,
                IsConnection = IsConnection,
                ConnectionEnabled = ConnectionEnabled
            };
        }

        /// <summary>
        /// Copy assigns through the setters, so this instance's own subscribers receive the events;
        /// a null argument leaves everything unchanged.
        /// </summary>
        public void Copy(DriverDocumentProperty ddp)
        {
            if (ddp == null)
            {
                return;
            }

            // ddp.Value is never null, so a source whose field is null sets an empty string here,
            // and events fire only if this Value differed.
            Value = ddp.Value;
            Name = ddp.Name;
            Type = ddp.Type;
            IsConnection = ddp.IsConnection;
            ConnectionEnabled = ddp.ConnectionEnabled;
        }
    }
}
