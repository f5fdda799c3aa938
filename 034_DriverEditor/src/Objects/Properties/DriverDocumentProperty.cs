/*
 * Holds one named, typed driver property value with two connection flags, and is serialized
 * through its private fields by data contract. Only a change to Value notifies listeners, raising
 * PropertyChanging before the field is stored and PropertyChanged after; the other setters are
 * silent. The register methods remove any handler with the same method and target before adding
 * the new one. While LogicalCompiler.ValidatingApplication is set, changed handlers are added
 * without that check and changing handlers are not added at all. Equals compares all five values,
 * and Clone and Copy carry the same five values but no event subscribers.
 */
using System;
using System.Runtime.Serialization;
using Memento;
using System.ComponentModel;
using Kernel;
using Kernel.Logic;
using Newtonsoft.Json;
using Editors;
using Microsoft.Win32;

namespace DriverEditor.Objects.Properties
{
    /// <summary>
    /// Serialization reads and writes the private fields below, so the public properties take no
    /// part and the Value getter's empty-string substitute is not applied when writing.
    /// </summary>
    [DataContract(Name = "DriverDocumentProperty", Namespace = "DriverEditor.Objects.Properties")]
    public class DriverDocumentProperty : INotifyPropertyChanged, INotifyPropertyChanging
    {
        [DataMember(Name = "Value")]
        private string _value;

        [DataMember(Name = "Name")]
        private string _name;

        [DataMember(Name = "Type")]
        private string _type;

        [DataMember(Name = "isConnection")]
        private bool _isConnection;

        [DataMember(Name = "connectionEnabled")]
        private bool _connectionEnabled;

        public string Value
        {
            get
            {
                // A null or never-set value reads as an empty string, so callers such as Equals
                // can call methods on the result without a null check.
                if (_value != null)
                {
                    return _value;
                }

                return "";
            }
            set
            {
                // Assigning the same string again raises no events; otherwise the changing notice
                // goes out before the field is replaced and the changed notice after it.
                if (_value != value)
                {
                    SetChanging("Value");
                    _value = value;
                    SetChanged("Value");
                }
            }
        }


        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                // Unlike Value, this setter raises no change notifications, and the same holds for
                // Type, IsConnection and ConnectionEnabled.
                _name = value;
            }
        }

        public string Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        public bool IsConnection
        {
            get
            {
                return _isConnection;
            }
            set
            {
                _isConnection = value;
            }
        }

        public bool ConnectionEnabled
        {
            get
            {
                return _connectionEnabled;
            }
            set
            {
                _connectionEnabled = value;
            }
        }

        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        public void SetChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        /// <summary>
        /// Registering again with the same method and target replaces the earlier handler instead
        /// of adding a second one.
        /// </summary>
        public virtual void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            // While validating, the handler is appended without the duplicate check, so
            // registering it twice leaves two entries.
            if (LogicalCompiler.ValidatingApplication)
            {
                PropertyChanged += handler;
                return;
            }
            if (this.PropertyChanged != null)
            {
                UnregisterOnPropertyChanged(handler);
            }
            PropertyChanged += handler;
        }
        public virtual void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            // Handlers match by method and target, so one for the same method on another target is
            // kept.
            if (this.PropertyChanged != null)
            {
                // GetInvocationList returns an array taken before the loop, so removing entries
                // from the event while iterating does not change what is visited, and every
                // matching entry is removed, not just the first.
                Delegate[] items = this.PropertyChanged.GetInvocationList();
                for (int i = 0; i < items.Length; i++)
                {
                    Delegate item = items[i];
                    if (item.Method == handler.Method && Equals(item.Target, handler.Target))
                    {
                        this.PropertyChanged -= (PropertyChangedEventHandler)item;
                    }
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;
        public void SetChanging(string name)
        {
            if (PropertyChanging != null)
            {
                PropertyChanging(this, new PropertyChangingEventArgs(name));
            }
        }
        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            // While validating, changing handlers are not attached at all, so SetChanging reaches
            // none of the handlers passed in here.
            if (LogicalCompiler.ValidatingApplication)
            {
                return;
            }
            if (this.PropertyChanging != null)
            {
                // This does the same removal as UnregisterOnPropertyChanging, inline, so after the
                // add only one entry remains for this method and target.
                Delegate[] items = this.PropertyChanging.GetInvocationList();
                for (int i = 0; i < items.Length; i++)
                {
                    Delegate item = items[i];
                    if (item.Method == handler.Method && Equals(item.Target, handler.Target))
                    {
                        this.PropertyChanging -= (PropertyChangingEventHandler)item;
                    }
                }
            }
            PropertyChanging += handler;
        }
        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (this.PropertyChanging != null)
            {
                Delegate[] items = this.PropertyChanging.GetInvocationList();
                for (int i = 0; i < items.Length; i++)
                {
                    Delegate item = items[i];
                    if (item.Method == handler.Method && Equals(item.Target, handler.Target))
                    {
                        this.PropertyChanging -= (PropertyChangingEventHandler)item;
                    }
                }
            }
        }
        #endregion

        #region Methods

        public override bool Equals(object obj)
        {
            DriverDocumentProperty param = obj as DriverDocumentProperty;

            if (param != null)
            {
                // Value goes through the getter, so a stored null counts as an empty string: one
                // side holding null and the other holding "" passes this check.
                if (param.Value.Equals(this.Value) == false)
                {
                    return false;
                }
                // The static string.Equals treats two null names as equal and a null name against
                // a non-null one as different.
                if (string.Equals(param.Name, this.Name) == false)
                {
                    return false;
                }
                if (string.Equals(param.Type, this.Type) == false)
                {
                    return false;
                }
                if (param.IsConnection.Equals(this.IsConnection) == false)
                {
                    return false;
                }
                return param.ConnectionEnabled.Equals(this.ConnectionEnabled);
            }
            return false;
        }

        public DriverDocumentProperty Clone()
        {
            // The new object has no subscribers, so setting Value through the initializer raises
            // no events, and the copy starts with none of this instance's handlers.
            return new DriverDocumentProperty
            {
                Value = this.Value,
                Name = this.Name,
                Type = this.Type,
                IsConnection = this.IsConnection,
                ConnectionEnabled = this.ConnectionEnabled
            };
        }

        public void Copy(DriverDocumentProperty ddp)
        {
            // A null source leaves this instance unchanged.
            if (ddp == null)
                return;

            this.Name = ddp.Name;
            // Only this assignment can notify this instance's subscribers, and only when the value
            // differs; a source holding a null value copies in as an empty string.
            this.Value = ddp.Value;
            this.Type = ddp.Type;
            this.IsConnection = ddp.IsConnection;
            this.ConnectionEnabled = ddp.ConnectionEnabled;
        }

        #endregion

    }
}
