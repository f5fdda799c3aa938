/*
 * Keeps the document's change tracking in step with three diagram collections: logical operators,
 * flowchart rules and goals. When an element is added to one of these collections, the matching
 * CollectionChanged handler hooks the document's property handlers onto the element and onto its
 * ConnectorsTo collection. When an element is removed, the same handlers are unhooked. The
 * PropertyChanging handlers for rules and goals tell the base document that an add or remove is
 * coming, and each CollectionChanged handler reports the finished change with SetChanged
 * afterwards.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using Editors;
using Kernel.Tag;
using RuleBasedSystemEditor.Properties;

namespace RuleBasedSystemEditor
{
    public partial class RBSDocument : AbstractDocument, IReferencedObject
    {
        /// <summary>
        /// Only Add and Remove actions change subscriptions; Replace, Move or Reset subscribe
        /// nothing but still fall through to SetChanged below. Items that are not a LogicalOperator
        /// fail the "as" cast and are skipped.
        /// </summary>
        private void LogicalOperators_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (object item in e.NewItems)
                {
                    LogicalOperator logicalOperator = item as LogicalOperator;
                    if (logicalOperator != null)
                    {
                        // The element's own property events go to the document-wide handlers
                        // shared with rules and goals, so edits to an operator's fields are
                        // tracked like any other diagram field.
                        logicalOperator.RegisterOnPropertyChanged(new PropertyChangedEventHandler(this.viewfield_PropertyChanged));
                        logicalOperator.RegisterOnPropertyChanging(new PropertyChangingEventHandler(this.on_property_changing));
                        // Changes to the operator's outgoing connectors are split:
                        // PropertyChanging goes to the operator-specific handler, while collection
                        // changes go to Connectors_OnCollectionChanged, which rules and goals
                        // share.
                        logicalOperator.ConnectorsTo.RegisterOnPropertyChanging(new PropertyChangingEventHandler(this.LogicalOperator_OnPropertyChanging));
                        logicalOperator.ConnectorsTo.RegisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(this.Connectors_OnCollectionChanged));
                    }
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (object item in e.OldItems)
                {
                    LogicalOperator logicalOperator2 = item as LogicalOperator;
                    if (logicalOperator2 != null)
                    {
                        // These four unregistrations mirror the four registrations made on Add,
                        // one for one, using the same handler methods.
                        logicalOperator2.UnregisterOnPropertyChanged(new PropertyChangedEventHandler(this.viewfield_PropertyChanged));
                        logicalOperator2.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(this.on_property_changing));
                        logicalOperator2.ConnectorsTo.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(this.LogicalOperator_OnPropertyChanging));
                        logicalOperator2.ConnectorsTo.UnregisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(this.Connectors_OnCollectionChanged));
                    }
                }
            }
            // Runs once per collection event, after the loop, whatever the action, so even an
            // event that subscribed nothing marks LogicalOperators as changed.
            base.SetChanged("LogicalOperators");
        }

        /// <summary>
        /// Splits pending changes into two kinds by name: "Remove" or "RemoveAt" gives
        /// "FlowchartRules_Remove". Any other name, for example "Add" or "Insert", gives
        /// "FlowchartRules_Add".
        /// </summary>
        private void FlowchartRules_PropertyChanging(object sender, PropertyChangingEventArgs e)
        {
            if (e.PropertyName == "Remove" || e.PropertyName == "RemoveAt")
            {
                base.SetChanging("FlowchartRules_Remove");
                return;
            }
            base.SetChanging("FlowchartRules_Add");
        }

        /// <summary>
        /// Follows the same add/remove subscription pattern as the logical operators, except that
        /// connector PropertyChanging goes to FlowchartRules_OnPropertyChanging.
        /// </summary>
        private void FlowchartRules_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (object item in e.NewItems)
                {
                    FlowchartRule flowchartRule2 = item as FlowchartRule;
                    if (flowchartRule2 != null)
                    {
                        flowchartRule2.RegisterOnPropertyChanged(new PropertyChangedEventHandler(this.viewfield_PropertyChanged));
                        flowchartRule2.RegisterOnPropertyChanging(new PropertyChangingEventHandler(this.on_property_changing));
                        flowchartRule2.ConnectorsTo.RegisterOnPropertyChanging(new PropertyChangingEventHandler(this.FlowchartRules_OnPropertyChanging));
                        flowchartRule2.ConnectorsTo.RegisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(this.Connectors_OnCollectionChanged));
                    }
                }
            }
            else if (NotifyCollectionChangedAction.Remove == e.Action)
            {
                foreach (object item in e.OldItems)
                {
                    FlowchartRule flowchartRule = item as FlowchartRule;
                    if (flowchartRule != null)
                    {
                        // Detaches the same four handlers attached on Add, so the removed rule is
                        // no longer wired to this document.
                        flowchartRule.UnregisterOnPropertyChanged(new PropertyChangedEventHandler(this.viewfield_PropertyChanged));
                        flowchartRule.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(this.on_property_changing));
                        flowchartRule.ConnectorsTo.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(this.FlowchartRules_OnPropertyChanging));
                        flowchartRule.ConnectorsTo.UnregisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(this.Connectors_OnCollectionChanged));
                    }
                }
            }
            // Called for every action, including ones that changed no subscriptions.
            base.SetChanged("FlowchartRules");
        }

        /// <summary>
        /// Same split as for flowchart rules: "Remove" and "RemoveAt" give "Goals_Remove", and
        /// every other property name counts as an add.
        /// </summary>
        private void Goals_PropertyChanging(object sender, PropertyChangingEventArgs e)
        {
            if (e.PropertyName == "Remove" || e.PropertyName == "RemoveAt")
            {
                base.SetChanging("Goals_Remove");
                return;
            }
            base.SetChanging("Goals_Add");
        }

        /// <summary>
        /// Goals are wired like rules and operators, with their own Goals_OnPropertyChanging for
        /// connector changes and the shared Connectors_OnCollectionChanged.
        /// </summary>
        private void Goals_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (object item in e.NewItems)
                {
                    Goal goal2 = item as Goal;
                    if (goal2 != null)
                    {
                        goal2.RegisterOnPropertyChanged(new PropertyChangedEventHandler(this.viewfield_PropertyChanged));
                        goal2.RegisterOnPropertyChanging(new PropertyChangingEventHandler(this.on_property_changing));
                        goal2.ConnectorsTo.RegisterOnPropertyChanging(new PropertyChangingEventHandler(this.Goals_OnPropertyChanging));
                        goal2.ConnectorsTo.RegisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(this.Connectors_OnCollectionChanged));
                    }
                }
            }
            else if (NotifyCollectionChangedAction.Remove == e.Action)
            {
                foreach (object item in e.OldItems)
                {
                    Goal goal = item as Goal;
                    if (goal != null)
                    {
                        // Mirrors the registrations above so a removed goal no longer feeds events
                        // into this document.
                        goal.UnregisterOnPropertyChanged(new PropertyChangedEventHandler(this.viewfield_PropertyChanged));
                        goal.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(this.on_property_changing));
                        goal.ConnectorsTo.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(this.Goals_OnPropertyChanging));
                        goal.ConnectorsTo.UnregisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(this.Connectors_OnCollectionChanged));
                    }
                }
            }
            // Reports the completed goal change once per collection event, after any subscriptions
            // have been updated.
            base.SetChanged("Goals");
        }
    }
}
