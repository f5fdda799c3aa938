/*
 * Keeps the document's change tracking in step with its nested rule data by attaching handlers to
 * rules, actions and rule expressions as they enter observable collections, and detaching the same
 * handlers when they leave. Rules_OnCollectionChanged is the top of the chain: it hooks each added
 * Rule's Expressions collection to RulesExpressions_CollectionChanged, which in turn hooks each
 * added expression and its ConnectorsTo collection. Collection-changed handlers end in
 * base.SetChanged, and property-changing handlers in base.SetChanging, each with a fixed tag.
 * Several changing handlers turn a "Remove" or "RemoveAt" property name into a "_Remove" tag and
 * any other name into "_Add".
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Editors;
using Kernel.Tag;
using RuleBasedSystemEditor.Properties;
using Action = RuleBasedSystemEditor.Properties.Action;

namespace RuleBasedSystemEditor
{
    public partial class RBSDocument : AbstractDocument, IReferencedObject
    {
        String GetPATH()
        {
            return this.Path;
        }
        Boolean GetIsAdvancedRuleSet()
        {
            // Only documents of Type 1 can report an advanced rule set; every other type reports
            // false whatever _isAdvancedRuleSet holds.
            if (this.Type == 1)
            {
                return _isAdvancedRuleSet;
            }
            return false;
        }
        /// <summary>
        /// Each added RuleExpression gets four handlers and each removed one loses the same four.
        /// Items that are not RuleExpression are skipped. Actions other than Add and Remove, such
        /// as Replace, Reset or Move, register nothing but still mark the document changed.
        /// </summary>
        void RulesExpressions_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (object obj in e.NewItems)
                {
                    var item = obj as Properties.RuleExpression;
                    if (item != null)
                    {
                        // Connector edits on an expression report through
                        // Connectors_OnCollectionChanged and RuleExpression_OnPropertyChanging, so
                        // a change to an expression's outgoing links marks the whole document.
                        item.RegisterOnPropertyChanged(new System.ComponentModel.PropertyChangedEventHandler(viewfield_PropertyChanged));
                        item.ConnectorsTo.RegisterOnCollectionChanged( Connectors_OnCollectionChanged);
                        item.ConnectorsTo.RegisterOnPropertyChanging(RuleExpression_OnPropertyChanging);
                        item.RegisterOnPropertyChanging(on_property_changing);
                    }
                }
            }
            else if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
            {
                foreach (object obj in e.OldItems)
                {
                    var item = obj as Properties.RuleExpression;
                    if (item != null)
                    {
                        // Unregistration mirrors the Add branch handler for handler, passing a new
                        // delegate built from the same method.
                        item.UnregisterOnPropertyChanged(new System.ComponentModel.PropertyChangedEventHandler(viewfield_PropertyChanged));
                        item.ConnectorsTo.UnregisterOnCollectionChanged( Connectors_OnCollectionChanged);
                        item.ConnectorsTo.UnregisterOnPropertyChanging(RuleExpression_OnPropertyChanging);
                        item.UnregisterOnPropertyChanging(on_property_changing);
                    }
                }
            }
            // Runs after the loops, so the document is marked changed even when the event carried
            // no RuleExpression items.
            base.SetChanged("RulesExpressions");
        }

        /// <summary>
        /// A "Remove" or "RemoveAt" property name gives "RulesExpression_Remove". Any other name,
        /// including null, gives "RulesExpression_Add".
        /// </summary>
        void RulesExpression_OnPropertyChanging(object sender, System.ComponentModel.PropertyChangingEventArgs e)
        {
            if (e.PropertyName == "Remove" || e.PropertyName == "RemoveAt")
                base.SetChanging("RulesExpression_Remove");
            else
                base.SetChanging("RulesExpression_Add");
        }

        /// <summary>
        /// An added Rule has its Expressions collection hooked to
        /// RulesExpressions_CollectionChanged, so expressions later added to that rule get their
        /// own handlers. An added Action is hooked directly, and its connectors report through
        /// Action_Connectors_OnPropertyChanging. Removals undo the same registrations.
        /// </summary>
        void Rules_OnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (object obj in e.NewItems)
                {
                    var item = obj as Rule;
                    if (item != null)
                    {
                        // This only hooks expressions added after this point; expressions already
                        // in item.Expressions when the rule is added do not pass through
                        // RulesExpressions_CollectionChanged here.
                        item.Expressions.RegisterOnCollectionChanged(RulesExpressions_CollectionChanged);
                        item.RegisterOnPropertyChanged(new System.ComponentModel.PropertyChangedEventHandler(viewfield_PropertyChanged));
                        item.Expressions.RegisterOnPropertyChanging(RulesExpression_OnPropertyChanging);
                        item.RegisterOnPropertyChanging(on_property_changing);
                    }
                    else
                    {
                        // Rules and actions share this collection, so an item is tried as Rule
                        // first and as Action only when that cast fails; anything else is ignored.
                        var act = obj as Properties.Action;
                        if (act != null)
                        {
                            act.ConnectorsTo.RegisterOnCollectionChanged( Connectors_OnCollectionChanged);
                            act.ConnectorsTo.RegisterOnPropertyChanging(Action_Connectors_OnPropertyChanging);
                            act.RegisterOnPropertyChanged(new System.ComponentModel.PropertyChangedEventHandler(viewfield_PropertyChanged));
                            act.RegisterOnPropertyChanging(on_property_changing);
                        }
                    }
                }
            }
            else if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
            {
                foreach (object obj in e.OldItems)
                {
                    var item = obj as Rule;
                    if (item != null)
                    {
                        item.Expressions.UnregisterOnCollectionChanged(RulesExpressions_CollectionChanged);
                        item.UnregisterOnPropertyChanged(new System.ComponentModel.PropertyChangedEventHandler(viewfield_PropertyChanged));
                        item.Expressions.UnregisterOnPropertyChanging(RulesExpression_OnPropertyChanging);
                        item.UnregisterOnPropertyChanging(on_property_changing);
                    }
                    else
                    {
                        var act = obj as Properties.Action;
                        if (act != null)
                        {
                            act.ConnectorsTo.UnregisterOnCollectionChanged(Connectors_OnCollectionChanged);
                            act.ConnectorsTo.UnregisterOnPropertyChanging(Action_Connectors_OnPropertyChanging);
                            act.UnregisterOnPropertyChanged(new System.ComponentModel.PropertyChangedEventHandler(viewfield_PropertyChanged));
                            act.UnregisterOnPropertyChanging(on_property_changing);
                        }
                    }
                }
            }
            // Marks the document changed under "Rules" after the loops, for every collection
            // action.
            base.SetChanged("Rules");
        }

        /// <summary>
        /// Uses the same Remove/RemoveAt test as RulesExpression_OnPropertyChanging, tagging
        /// "Rules_Remove" or "Rules_Add".
        /// </summary>
        void Rules_OnPropertyChanging(object sender, System.ComponentModel.PropertyChangingEventArgs e)
        {
            if (e.PropertyName == "Remove" || e.PropertyName == "RemoveAt")
                base.SetChanging("Rules_Remove");
            else
                base.SetChanging("Rules_Add");
        }

        /// <summary>
        /// This and the single-tag handlers below report a pending change under a fixed name,
        /// whatever property is changing.
        /// </summary>
        void Action_Connectors_OnPropertyChanging(object sender, System.ComponentModel.PropertyChangingEventArgs e)
        {
            base.SetChanging("Action");
        }
        void RuleExpression_OnPropertyChanging(object sender, System.ComponentModel.PropertyChangingEventArgs e)
        {
            base.SetChanging("RuleExpression");
        }

        void LogicalOperator_OnPropertyChanging(object sender, System.ComponentModel.PropertyChangingEventArgs e)
        {
            base.SetChanging("LogicalOperator");
        }

        void FlowchartRules_OnPropertyChanging(object sender, System.ComponentModel.PropertyChangingEventArgs e)
        {
            base.SetChanging("FlowchartRules");
        }

        void Goals_OnPropertyChanging(object sender, System.ComponentModel.PropertyChangingEventArgs e)
        {
            base.SetChanging("Goals");
        }

        /// <summary>
        /// Any change to any connector collection, whether on an action or an expression, marks the
        /// document changed under the one tag "Connectors".
        /// </summary>
        void Connectors_OnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            base.SetChanged("Connectors");
        }

        /// <summary>
        /// Despite its name, this handler takes property-changing args and applies the
        /// Remove/RemoveAt test, tagging "LogicalOperator_Remove" or "LogicalOperator_Add".
        /// </summary>
        void LogicalOperators_OnCollectionChanging(object sender, System.ComponentModel.PropertyChangingEventArgs e)
        {
            if (e.PropertyName == "Remove" || e.PropertyName == "RemoveAt")
                base.SetChanging("LogicalOperator_Remove");
            else
                base.SetChanging("LogicalOperator_Add");


        }
    }
}
