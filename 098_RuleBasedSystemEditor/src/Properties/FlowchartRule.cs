/*
 * FlowchartRule is a diagram node for one rule in a flowchart. Only its id, name and outgoing
 * connectors are serialized; selection, last result, execution flag and assertion data are kept
 * only at runtime. Renaming raises PropertyChanging before the new value is stored and
 * PropertyChanged after it, and listeners are added through Register methods that first remove any
 * handler with the same method. Clone and Copy deep-copy the connectors by cloning each
 * SvConnectorInfo, and assertion evaluation is handed to RuntimeHelper together with this
 * instance.
 */
using Kernel.Logic;
using RuleBasedSystemEditor.Helper;
using RuleBasedSystemEditor.Objects;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Kernel.Collections;
using Kernel;

namespace RuleBasedSystemEditor.Properties
{
    /// <summary>
    /// Only the three DataMember fields round-trip through serialization; every other field comes
    /// back at its default.
    /// </summary>
    [DataContract(Name = "FlowchartRule", Namespace = "RuleBasedSystemEditor.Properties")]
    public class FlowchartRule : INotifyPropertyChanging, INotifyPropertyChanged, IDiagramItem
    {
        [DataMember(Name = "Id")]
        Guid mRuleId;
        [DataMember(Name = "RuleName")]
        string mRuleName;

        [DataMember(Name = "ConnectorsTo")]
        PHIObservableCollection<SvConnectorInfo> mConnectorsTo;

        /// <summary>
        /// The fields from here down carry no DataMember, so they hold only editor or execution
        /// state.
        /// </summary>
        bool mIsSelected;
        string mRuleDescription;
        bool mLastResult;
        Dictionary<string, List<object>> mAssertionVariables;
        bool mAlreadyExecuted;
        List<AssertionParam> mAssertionsResult;
        List<AssertionParam> mAssertionParams;

        public FlowchartRule()
        {
            mConnectorsTo = new PHIObservableCollection<SvConnectorInfo>();
            // Each new rule gets a fresh Guid; Clone overwrites it afterwards so the copy keeps
            // the source's identity.
            mRuleId = Guid.NewGuid();
        }

        public string RuleName
        {
            get { return this.mRuleName; }
            set
            {
                if (this.mRuleName != value)
                {
                    // PropertyChanging listeners receive "FlowchartRule" as the name, while
                    // PropertyChanged listeners receive "RuleName".
                    this.SetChanging("FlowchartRule");
                    this.mRuleName = value;
                    this.SetChanged("RuleName");
                }
            }
        }

        /// <summary>
        /// Unlike RuleName, this setter raises no notifications, so bound listeners are not told of
        /// description changes.
        /// </summary>
        public string RuleDescription
        {
            get { return this.mRuleDescription; }
            set
            {
                if (this.mRuleDescription != value)
                {
                    this.mRuleDescription = value;
                }
            }
        }

        public Guid Id
        {
            get { return this.mRuleId; }
            set
            {
                this.mRuleId = value;
            }
        }

        /// <summary>
        /// DataContractSerializer builds objects without running the constructor, so the getter
        /// creates the collection when the field is still null. As a result the getter never
        /// returns null.
        /// </summary>
        public PHIObservableCollection<SvConnectorInfo> ConnectorsTo
        {
            get
            {
                if (this.mConnectorsTo == null) this.mConnectorsTo = new PHIObservableCollection<SvConnectorInfo>();
                return mConnectorsTo;
            }
            set { this.mConnectorsTo = value; }

        }

        public bool IsSelected
        {
            get
            {
                return this.mIsSelected;
            }
            set
            {
                this.mIsSelected = value;
            }
        }

        public bool LastResult
        {
            get
            {
                return this.mLastResult;
            }
            set
            {
                if (this.mLastResult != value)
                {
                    this.mLastResult = value;
                }
            }
        }

        public bool AlreadyExecuted
        {
            get
            {
                return this.mAlreadyExecuted;
            }
            set
            {
                if (this.mAlreadyExecuted != value)
                {
                    this.mAlreadyExecuted = value;
                }
            }
        }

        /// <summary>
        /// This property is not lazily created and stays null until a caller assigns a dictionary.
        /// </summary>
        public Dictionary<string, List<object>> AssertionVariables
        {
            get
            {
                return this.mAssertionVariables;
            }
            set
            {
                this.mAssertionVariables = value;
            }
        }

        /// <summary>
        /// There is no setter, so callers fill or clear this list in place; it is created on first
        /// read.
        /// </summary>
        public List<AssertionParam> AssertionsResult
        {
            get
            {
                if (this.mAssertionsResult == null) this.mAssertionsResult = new List<AssertionParam>();
                return this.mAssertionsResult;
            }
        }

        public List<AssertionParam> AssertionParams
        {
            get
            {
                if (this.mAssertionParams == null) this.mAssertionParams = new List<AssertionParam>();
                return this.mAssertionParams;
            }
        }

        /// <summary>
        /// The work is done by RuntimeHelper, which receives this rule together with the caller's
        /// parameter.
        /// </summary>
        public void ExecuteAssertionsExpressions(object oParam)
        {
            RuntimeHelper.ExecuteAssertionsExpressions(this, oParam);
        }

        public string ItemType
        {
            get { return "Rule"; }
        }

        /// <summary>
        /// A non-empty description takes priority. For example, a description of "" and a name of
        /// "R1" gives "R1", while a description of "Check stock" gives "Check stock".
        /// </summary>
        public string GetBlockLabel()
        {
            if (!string.IsNullOrEmpty(mRuleDescription))
                return this.mRuleDescription;
            else
                return this.mRuleName;
        }

        /// <summary>
        /// Copy replaces the connectors with clones of the source's connectors and takes its name
        /// through the setter, which raises notifications. The Id, description and runtime state
        /// stay unchanged, and a null argument does nothing.
        /// </summary>
        public void Copy(FlowchartRule flowchartRule)
        {
            if (flowchartRule != null)
            {
                // Because ConnectorsTo never returns null, the else branch runs only when the
                // collection is empty. In that case a new instance replaces the collection, so
                // anyone holding the old one no longer sees changes.
                if (this.ConnectorsTo != null && this.ConnectorsTo.Count > 0)
                    this.ConnectorsTo.Clear();
                else
                    ConnectorsTo = new PHIObservableCollection<SvConnectorInfo>();

                this.RuleName = flowchartRule.RuleName;
                foreach (var item in flowchartRule.ConnectorsTo)
                    this.ConnectorsTo.Add(item.Clone());
            }
        }


        /// <summary>
        /// The clone shares the Id and name and gets cloned connectors. The description, runtime
        /// state and event subscribers are not copied.
        /// </summary>
        public FlowchartRule Clone()
        {
            FlowchartRule newItem = new FlowchartRule()
            {
                mRuleId = this.mRuleId,
                RuleName = this.mRuleName,
                ConnectorsTo = new PHIObservableCollection<SvConnectorInfo>()
            };

            foreach (var item in ConnectorsTo)
                newItem.ConnectorsTo.Add(item.Clone());

            return newItem;
        }

        #region Private

        public event PropertyChangedEventHandler PropertyChanged;

        protected void SetChanged(string prop)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }

        /// <summary>
        /// While LogicalCompiler.ValidatingApplication is set, registration is skipped. Otherwise
        /// any handler with the same method is removed first, so registering twice leaves a single
        /// subscription.
        /// </summary>
        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (LogicalCompiler.ValidatingApplication)
                return;

            if (PropertyChanged == null)
            {
                this.PropertyChanged += new PropertyChangedEventHandler(handler);
            }
            else
            {
                this.UnregisterOnPropertyChanged(handler);
                this.PropertyChanged += new PropertyChangedEventHandler(handler);
            }
        }


        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (PropertyChanged != null)
            {
                // The invocation list is a snapshot, which lets the loop remove entries from the
                // event while walking it. Handlers are matched by Method alone, so delegates with
                // the same method on different targets are all removed.
                Delegate[] delegates = PropertyChanged.GetInvocationList();
                for (int i = 0; i < delegates.Length; i++)
                {
                    Delegate d = delegates[i];
                    if (d.Method == handler.Method)
                    {
                        PropertyChanged -= (PropertyChangedEventHandler)d;
                    }
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;
        protected void SetChanging(string name)
        {
            if (PropertyChanging != null)
            {
                PropertyChangingEventArgs args = new PropertyChangingEventArgs(name);
                PropertyChanging(this, args);
            }
        }

        /// <summary>
        /// This overload forwards collection-changing arguments through the same PropertyChanging
        /// event that property names use.
        /// </summary>
        protected void SetChanging(PHINotifyCollectionChangingEventArgs args)
        {
            if (PropertyChanging != null)
            {
                PropertyChanging(this, args);
            }
        }

        /// <summary>
        /// This method follows the same rules as RegisterOnPropertyChanged: it is skipped during
        /// validation, and a handler is replaced rather than duplicated.
        /// </summary>
        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (LogicalCompiler.ValidatingApplication)
                return;

            if (PropertyChanging == null)
            {
                this.PropertyChanging += new PropertyChangingEventHandler(handler);
            }
            else
            {
                this.UnregisterOnPropertyChanging(handler);
                this.PropertyChanging += new PropertyChangingEventHandler(handler);
            }
        }

        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (PropertyChanging != null)
            {
                Delegate[] delegates = PropertyChanging.GetInvocationList();
                for (int i = 0; i < delegates.Length; i++)
                {
                    Delegate d = delegates[i];
                    if (d.Method == handler.Method)
                    {
                        PropertyChanging -= (PropertyChangingEventHandler)d;
                    }
                }
            }
        }

        #region IDisposable

        bool disposedValue;
        bool disposeSuppressed;
        /// <summary>
        /// The body runs at most once, guarded by disposedValue. With disposing true it empties and
        /// drops the connector collection; a later read of ConnectorsTo creates a new, empty one.
        /// </summary>
        public void Dispose(bool disposing)
        {
            if (!disposedValue && !disposeSuppressed)
            {
                if (disposing)
                {
                    if (this.mConnectorsTo != null)
                    {
                        this.mConnectorsTo.Clear();
                        this.mConnectorsTo = null;
                    }
                }

                disposedValue = true;
                disposeSuppressed = false;
            }
        }

        #endregion

        #endregion
    }

}
