using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization;
using ConfigSuite;
using Kernel.Collections;
using Kernel.Engine;
using Kernel.Logic;

namespace RuleBasedSystemEditor.Properties
{
    /// <summary>
    /// Represents a <see cref="T:RuleBasedSystemEditor.Properties.RuleSetsConfig" />.
    /// </summary>
    [DataContract(Name = "RuleSetsConfig", Namespace = "RuleBasedSystemEditor.Properties")]
    [KnownType(typeof(LogicalExpr))]
    public class RuleSetsConfig : INotifyPropertyChanged, INotifyPropertyChanging
    {
        [DataMember(Name = "Description")] private string description;

        [DataMember(Name = "Frequency")] private int frequency;

        [DataMember(Name = "Trigger")] private string trigger;

        [DataMember(Name = "Type")] private int type;

        [DataMember(Name = "Enable")] private string enable;

        [DataMember(Name = "EnableLogic")] private ILogicalExpr enableLogic;

        [DataMember(Name = "AggregateFunctions")]
        private List<AggregateFunction> aggregateFunctions;

        private bool enableResult;

        private static LogicalFactory factory;
        private ILogicalCompiler compiler;

        private bool disposed;
        private bool isDisposing;

        /// <summary>
        /// Represents the rule set description.
        /// </summary>
        public string Description
        {
            get { return description; }
            set
            {
                if (description == value)
                {
                    return;
                }

                // Both the changing and the changed notification use the name "Description".
                SetChanging("Description");
                description = value;
                SetChanged("Description");
            }
        }

        /// <summary>
        /// Represents the rule set frequency.
        /// </summary>
        public int Frequency
        {
            get { return frequency; }
            set
            {
                if (frequency == value)
                {
                    return;
                }

                SetChanging("Frequency");
                frequency = value;
                SetChanged("Frequency");
            }
        }

        /// <summary>
        /// Represents the rule set trigger.
        /// </summary>
        public string Trigger
        {
            get { return trigger; }
            set
            {
                if (trigger == value)
                {
                    return;
                }

                SetChanging("Trigger");
                trigger = value;
                SetChanged("Trigger");
            }
        }

        /// <summary>
        /// Represents the rule set type.
        /// </summary>
        public int Type
        {
            get { return type; }
        }

        /// <summary>
        /// Represents the expression to determine if a rule set should be evaluated.
        /// </summary>
        public string Enable
        {
            // A null enable is read as the empty string, so IsEnable and UpdateEnableLogic never
            // see null here.
            get { return enable ?? ""; }
            set
            {
                if (enable == value)
                {
                    return;
                }

                SetChanging("Enable");
                enable = value;
                // The logic unit is refreshed between the two notifications, so changed handlers
                // already see the new source text.
                UpdateEnableLogic();
                SetChanged("Enable");
            }
        }

        /// <summary>
        /// Represents list of aggregate functions.
        /// </summary>
        public List<AggregateFunction> AggregateFunctions
        {
            get
            {
                // Created on first read, so this property never returns null, even after Dispose.
                if (aggregateFunctions == null)
                    aggregateFunctions = new List<AggregateFunction>();
                return aggregateFunctions;
            }
        }

        /// <summary>
        /// Creates the logic unit on first use and keeps its source text in step with Enable. Does
        /// nothing once the rule set has been disposed.
        /// </summary>
        private void UpdateEnableLogic()
        {
            if (disposed)
                return;
            if (enableLogic == null)
                enableLogic = factory.CreateExpr();
            // A literal "True" or "FALSE" is lowered to "true" or "false" before being handed to
            // the logic unit; any other text is passed through unchanged.
            if (!bool.TryParse(Enable, out var result))
            {
                ((ILogicalUnit)enableLogic).SourceCode = Enable;
            }
            else
            {
                ((ILogicalUnit)enableLogic).SourceCode = Enable.ToLower();
            }
        }

        /// <summary>
        /// This method should be invoked only when Enable of specific rule set has been initialized and it has been changed. 
        /// <see cref="P:RuleBasedSystemEditor.Properties.RuleSetsConfig.IsEnable" />.
        /// </summary>
        public void EnableChanged()
        {
            // Requires enableLogic to exist, which UpdateEnableLogic, Build or deserialization
            // ensures; after Dispose it is null and this call throws.
            enableResult = ((ILogicalUnit)enableLogic).Execute<bool>(null);
        }

        /// <summary>
        /// Gets the value indicating whether a rule set can be evaluated or not.
        /// </summary>
        public bool IsEnable
        {
            get
            {
                // The literal values TRUE and FALSE are answered directly, in any letter case,
                // without running the expression; any other text returns the result cached by the
                // last EnableChanged call, which is false until that call has run.
                if (Enable.ToUpper().Equals("TRUE"))
                {
                    return true;
                }

                if (Enable.ToUpper().Equals("FALSE"))
                {
                    return false;
                }

                return enableResult;
            }
        }

        public bool Build(bool isRuntime, string name, string folder)
        {
            // A new compiler is created on every call and replaces the stored one; only the last
            // one is released by Dispose.
            compiler = factory.CreateCompiler(true);
            compiler.GenerateDll = true;
            // Refreshes the unit's source so the compiled library reflects the current Enable
            // text.
            UpdateEnableLogic();
            compiler.Units.Add((ILogicalUnit)enableLogic);
            name = name.Replace(" ", "");
            compiler.Name = name;
            compiler.Path = folder;

            // On a runtime build an existing library named SmartView.CustomLogic.<name>.dll is
            // loaded without recompiling; in the editor the expression is always recompiled first.
            // The name has its spaces removed before this check, so "My Set" looks for
            // SmartView.CustomLogic.MySet.dll.
            if (!isRuntime || !File.Exists(Path.Combine(folder, "SmartView.CustomLogic." + name) + ".dll"))
            {
                compiler.Compile(false);
            }

            return compiler.Load();
        }

        public void Subscribe(IEngine eng, object data, int id, bool activate)
        {
            if (enableLogic != null)
                ((ILogicalUnit)enableLogic).Subscribe(eng, data, id, activate);
        }

        /// <summary>
        /// Creates a new logical compiler.
        /// </summary>
        /// <returns>A <see cref="T:Kernel.Logic.ILogicalCompiler" />.</returns>
        public ILogicalCompiler CreateCompiler()
        {
            if (factory != null)
                return factory.CreateCompiler(true);
            return null;
        }

        /// <summary>
        /// A data contract deserializer does not run the constructor, so the logic unit is rebuilt
        /// here when the stream did not hold one.
        /// </summary>
        [OnDeserialized]
        public void Deserialized(StreamingContext context)
        {
            if (enableLogic == null)
            {
                UpdateEnableLogic();
            }
        }

        /// <inheritdoc cref="T:System.ComponentModel.INotifyPropertyChanged" />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notify a property has been set.
        /// </summary>
        /// <param name="prop">The property name.</param>
        protected void SetChanged(string prop)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }

        /// <summary>
        /// Registers a handler for property changed notifications.
        /// </summary>
        /// <param name="handler">The handler.</param>
        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            // While the application is being validated no handlers are attached, so no
            // notifications are raised.
            if (LogicalCompiler.ValidatingApplication)
            {
                return;
            }

            // Handlers with the same method are removed first, so registering the same method
            // again leaves only one subscription.
            if (PropertyChanged != null)
            {
                UnregisterOnPropertyChanged(handler);
            }

            PropertyChanged += handler;
        }

        /// <summary>
        /// Unregisters every handler with the same method as the given handler.
        /// </summary>
        /// <param name="handler">The handler.</param>
        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            Delegate[] invocationList;
            Delegate delegate2;
            if (PropertyChanged != null)
            {
                invocationList = PropertyChanged.GetInvocationList();
                // The invocation list is a snapshot, so removing entries while looping does not
                // disturb the iteration.
                for (var i = 0; i < invocationList.Length; i++)
                {
                    delegate2 = invocationList[i];
                    // Matching is by method only, not by target, so handlers with that method on
                    // other objects are removed too.
                    if (delegate2.Method == handler.Method)
                    {
                        PropertyChanged -= (PropertyChangedEventHandler)delegate2;
                    }
                }
            }
        }

        /// <inheritdoc cref="T:System.ComponentModel.INotifyPropertyChanging" />
        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// Notify property is going to be set.
        /// </summary>
        /// <param name="name">Property name.</param>
        protected void SetChanging(string name)
        {
            if (PropertyChanging != null)
            {
                var e = new PropertyChangingEventArgs(name);
                PropertyChanging(this, e);
            }
        }

        /// <summary>
        /// Notify collection is going to be changed.
        /// </summary>
        /// <param name="args"></param>
        protected void SetChanging(PHINotifyCollectionChangingEventArgs args)
        {
            if (PropertyChanging != null)
            {
                PropertyChanging(this, args);
            }
        }

        /// <summary>
        /// Registers a handler for property changing notifications.
        /// </summary>
        /// <param name="handler">The handler.</param>
        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (LogicalCompiler.ValidatingApplication)
            {
                return;
            }

            if (PropertyChanging != null)
            {
                UnregisterOnPropertyChanging(handler);
            }

            PropertyChanging += handler;
        }

        /// <summary>
        /// Unregisters every handler with the same method as the given handler.
        /// </summary>
        /// <param name="handler">The handler.</param>
        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            Delegate[] invocationList;
            Delegate delegate2;
            if (PropertyChanging != null)
            {
                invocationList = PropertyChanging.GetInvocationList();
                for (var i = 0; i < invocationList.Length; i++)
                {
                    delegate2 = invocationList[i];
                    if (delegate2.Method == handler.Method)
                    {
                        PropertyChanging -= (PropertyChangingEventHandler)delegate2;
                    }
                }
            }
        }

        /// <summary>
        /// Releases the resources used by the rule set.
        /// </summary>
        /// <param name="disposing">Whether the held values are released.</param>
        public void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            // The isDisposing flag is never set to true here, so this check only returns early if
            // set elsewhere.
            if (isDisposing)
            {
                return;
            }

            // When disposing is false nothing is released, but the instance is still marked
            // disposed and later UpdateEnableLogic calls do nothing.
            if (disposing)
            {
                trigger = null;
                enable = null;
                description = null;
                if (aggregateFunctions != null)
                {
                    foreach (var item in aggregateFunctions)
                    {
                        // Each aggregate function is disposed before the list is cleared, passing
                        // on the same flag.
                        item.Dispose(disposing);
                    }

                    aggregateFunctions.Clear();
                    aggregateFunctions = null;
                }

                if (enableLogic != null)
                {
                    ((IDisposable)enableLogic).Dispose();
                    enableLogic = null;
                }

                if (compiler != null)
                {
                    ((IDisposable)compiler).Dispose();
                    compiler = null;
                }
            }

            disposed = true;
            isDisposing = false;
        }
        
        public RuleSetsConfig()
        {
            description = "";
            // Default frequency of 1000.
            frequency = 1000;
            trigger = "";
            // New rule sets are enabled by default; IsEnable answers true for this value without
            // evaluating anything.
            enable = "TRUE";
        }

        /// <summary>
        /// A single factory is shared by all instances and is ready before any constructor or
        /// deserialization runs.
        /// </summary>
        static RuleSetsConfig()
        {
            factory = new LogicalFactory();
        }
    }
}
