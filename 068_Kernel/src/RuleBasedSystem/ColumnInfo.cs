/*
 * Describes one rule column as a name plus a type chosen from five basic type names, with change
 * notification for binding. Only the name, type and type index are data members, so the type list
 * can be null after deserialisation and is refilled when needed. Setting TypeIndex also sets Type
 * when the index is in range, so one change raises "Type" and then "TypeIndex". Register and
 * Unregister keep one handler from being attached more than once.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Resources;
using System.ComponentModel;

namespace Kernel.RuleBasedSystem
{
    [DataContract(Name = "ColumnInfo", Namespace = "RuleBasedSystemEditor.Properties")]
    public class ColumnInfo : INotifyPropertyChanged
    {
        [DataMember(Name = "Name")]
        string name;
        [DataMember(Name = "Type")]
        string type;
        [DataMember(Name = "TypeIndex")]
        int typeIndex;
        List<string> types;
        private PropertyChangedEventHandler PropertyChanged_;

        public string Name
        {
            get => name;
            set
            {
                name = value; SetChanged("Name");
            }
        }

        public string Type
        {
            get => type;
            set
            {
                type = value;
                SetChanged("Type");
            }
        }

        public int TypeIndex
        {
            get => typeIndex;
            set
            {
                typeIndex = value;
                if (value >= 0 && value < Types.Count)
                    Type = Types[value];
                SetChanged("TypeIndex");
            }
        }

        /// <summary>
        /// Lazily recreates the list when it is null, which covers instances whose list was never
        /// set.
        /// </summary>
        public List<string> Types { get => types ?? (types = new List<string>() { "int", "string", "float", "bool", "DateTime" } ); set => types = value; }

        public ColumnInfo(string name, string type)
        {
            types = new List<string>() { "int", "string", "float", "bool", "DateTime" };
            this.Name = name;
            this.Type = type;
            // The lookup is case-sensitive, so ("Id", "string") gives index 1, while an unlisted
            // or differently cased name gives -1 and leaves Type as passed.
            TypeIndex = types.IndexOf(type);
        }

        /// <summary>
        /// Unlike the constructor's lookup, this ignores case, so "Int" counts as basic even though
        /// its TypeIndex is -1. A null or empty type gives false.
        /// </summary>
        public bool IsBasicType()
        {
            if (types == null)
                types = new List<string>() { "int", "string", "float", "bool", "DateTime" };
            if (!string.IsNullOrEmpty(type))
                return types.Exists(t => string.Equals(t, type, StringComparison.OrdinalIgnoreCase));
            return false;
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler comparand;
                PropertyChangedEventHandler propertyChangedEventHandler = PropertyChanged_;
                // Combines the new handler with a snapshot of the field and retries whenever
                // another thread replaced the field between the read and the exchange.
                do
                {
                    comparand = propertyChangedEventHandler;
                    propertyChangedEventHandler = System.Threading.Interlocked.CompareExchange(ref PropertyChanged_, comparand + value, comparand);
                }
                while (propertyChangedEventHandler != comparand);
            }
            remove
            {
                PropertyChangedEventHandler comparand;
                PropertyChangedEventHandler propertyChangedEventHandler = PropertyChanged_;
                // Uses the same retry loop as add, but removes the handler from the snapshot.
                do
                {
                    comparand = propertyChangedEventHandler;
                    propertyChangedEventHandler = System.Threading.Interlocked.CompareExchange(ref PropertyChanged_, comparand - value, comparand);
                }
                while (propertyChangedEventHandler != comparand);
            }
        }


        /// <summary>
        /// Each notification carries the property name as given, which bound views use to refresh
        /// that property.
        /// </summary>
        protected void SetChanged(string prop)
        {
            if (PropertyChanged_ != null)
                PropertyChanged_(this, new PropertyChangedEventArgs(prop));
        }

        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            // The same handler (method and target) is dropped first so that registering twice
            // does not fire twice.
            if (PropertyChanged_ != null)
                UnregisterOnPropertyChanged(handler);
            PropertyChanged += handler;
        }

        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            int i = 0;

            if (PropertyChanged_ == null)
                return;
            // The invocation list is a snapshot, so removing handlers inside the loop does not
            // change the array being walked.
            Delegate[] calls = PropertyChanged_.GetInvocationList();

            // Matching is on the method and the target, so handlers using that method on other
            // targets stay.
            for (i = 0; i < calls.Length; i++)
            {
                Delegate call = calls[i];

                // Use this logic since the hashcode changes when the variable goes out of scope
                if (call.Method == handler.Method && ReferenceEquals(call.Target, handler.Target))
                {
                    // Removes the stored delegate rather than the passed one, so a match is found
                    // even when the two are different delegate instances.
                    PropertyChanged -= (PropertyChangedEventHandler)call;
                }
            }
        }
    }
}
