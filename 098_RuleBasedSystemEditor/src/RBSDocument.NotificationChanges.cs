/*
 * Attaches this document's event handlers to the configuration objects it holds, or detaches them.
 * Those objects are the rule-set, rules, facts and assertions configurations, the elements inside
 * them and the ConnectorsTo lists of rule expressions, logical operators, flowchart rules, goals
 * and actions. Passing true walks the graph and registers handlers; passing false walks it in the
 * same order and unregisters the matching ones. Element property edits go to one shared pair,
 * on_property_changing and viewfield_PropertyChanged, while each collection gets its own changing
 * and collection-changed handlers. Each pass reaches only the elements present at the moment of
 * the call, and a null configuration is skipped entirely.
 */
using System;
using Editors;
using RuleBasedSystemEditor.Properties;
using System.Xml.Serialization;
using Kernel;
using Kernel.Tag;
using System.ComponentModel;
using System.Collections.Specialized;

namespace RuleBasedSystemEditor
{
	/// <summary>
	/// Summary description for RBSDocument.<br />
	/// Represents a RULE file.
	/// </summary>
	public partial class RBSDocument : AbstractDocument, IReferencedObject
	{
		/// <summary>
		///  Registers or unregisters the change notification handlers.
		/// </summary>
		/// <param name="subscribed"></param>
		public void SetNotificationChanges(bool subscribed)
		{
			// Both branches build new delegate instances rather than keeping the ones registered
			// earlier. C# delegates compare equal when they wrap the same method on the same
			// instance, so the delegates built in the else branch match the ones built here.
			if (subscribed)
			{
				// The rule-set configuration gets only the generic before/after pair; none of its
				// children are walked.
				if (RuleSetsConfig != null)
				{
					RuleSetsConfig.RegisterOnPropertyChanging(new PropertyChangingEventHandler(on_property_changing));
					RuleSetsConfig.RegisterOnPropertyChanged(new PropertyChangedEventHandler(viewfield_PropertyChanged));
				}
				if (RulesConfig != null)
				{
					// Precondition: no collection may contain null entries when subscribing.
					// Unlike the else branch, these loops dereference every item directly, so a
					// null rule, expression or connector would throw a NullReferenceException
					// partway through. Handlers registered before that point would stay attached.
					foreach (Rule rule in RulesConfig.Rules)
					{  // A:
						// Within a rule, every expression is hooked along with its ConnectorsTo
						// list and the items in that list. Only after that are the rule's
						// Expressions collection and the rule itself hooked.
						foreach (RuleExpression expression in rule.Expressions)
						{  // B:
							expression.RegisterOnPropertyChanged(new PropertyChangedEventHandler(viewfield_PropertyChanged));
							expression.RegisterOnPropertyChanging(new PropertyChangingEventHandler(on_property_changing));
							// The changing event of this connector list goes to a handler specific
							// to rule expressions. Its collection changes go to
							// Connectors_OnCollectionChanged, which the connector lists of all
							// five element kinds share.
							expression.ConnectorsTo.RegisterOnPropertyChanging(new PropertyChangingEventHandler(RuleExpression_OnPropertyChanging));
							expression.ConnectorsTo.RegisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(Connectors_OnCollectionChanged));
							// Each connector entry gets the same generic pair as an ordinary
							// element, so editing one connection follows the same path as editing
							// a rule or a fact.
							foreach (SvConnectorInfo svConnectorInfo in expression.ConnectorsTo)
							{
								svConnectorInfo.RegisterOnPropertyChanged(new PropertyChangedEventHandler(viewfield_PropertyChanged));
								svConnectorInfo.RegisterOnPropertyChanging(new PropertyChangingEventHandler(on_property_changing));
							}
						}
						// The Expressions collection itself is hooked after its items, with
						// handlers specific to expressions rather than the shared
						// Connectors_OnCollectionChanged.
						rule.Expressions.RegisterOnPropertyChanging(new PropertyChangingEventHandler(RulesExpression_OnPropertyChanging));
						rule.Expressions.RegisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(RulesExpressions_CollectionChanged));
						// The rule object is hooked last, after its expressions and their
						// collection.
						rule.RegisterOnPropertyChanged(new PropertyChangedEventHandler(viewfield_PropertyChanged));
						rule.RegisterOnPropertyChanging(new PropertyChangingEventHandler(on_property_changing));
					}
					// Logical operators follow the expression pattern: the element, its
					// ConnectorsTo list with a handler specific to operators, then each connector
					// in that list.
					foreach (LogicalOperator logicalOperator in RulesConfig.LogicalOperators)
					{  // D:
						logicalOperator.RegisterOnPropertyChanging(new PropertyChangingEventHandler(on_property_changing));
						logicalOperator.RegisterOnPropertyChanged(new PropertyChangedEventHandler(viewfield_PropertyChanged));
						logicalOperator.ConnectorsTo.RegisterOnPropertyChanging(new PropertyChangingEventHandler(LogicalOperator_OnPropertyChanging));
						logicalOperator.ConnectorsTo.RegisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(Connectors_OnCollectionChanged));
						foreach (SvConnectorInfo svConnectorInfo in logicalOperator.ConnectorsTo)
						{
							svConnectorInfo.RegisterOnPropertyChanged(new PropertyChangedEventHandler(viewfield_PropertyChanged));
							svConnectorInfo.RegisterOnPropertyChanging(new PropertyChangingEventHandler(on_property_changing));
						}
					}
					// Flowchart rules use the same shape, with FlowchartRules_OnPropertyChanging
					// on their connector lists.
					foreach (FlowchartRule flowchartRule in RulesConfig.FlowchartRules)
					{  // F:
						flowchartRule.RegisterOnPropertyChanging(new PropertyChangingEventHandler(on_property_changing));
						flowchartRule.RegisterOnPropertyChanged(new PropertyChangedEventHandler(viewfield_PropertyChanged));
						flowchartRule.ConnectorsTo.RegisterOnPropertyChanging(new PropertyChangingEventHandler(FlowchartRules_OnPropertyChanging));
						flowchartRule.ConnectorsTo.RegisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(Connectors_OnCollectionChanged));
						foreach (SvConnectorInfo svConnectorInfo in flowchartRule.ConnectorsTo)
						{
							svConnectorInfo.RegisterOnPropertyChanged(new PropertyChangedEventHandler(viewfield_PropertyChanged));
							svConnectorInfo.RegisterOnPropertyChanging(new PropertyChangingEventHandler(on_property_changing));
						}
					}
					// Goals use the same shape again, with Goals_OnPropertyChanging on their
					// connector lists.
					foreach (Goal goal in RulesConfig.Goals)
					{  // C:
						goal.RegisterOnPropertyChanging(new PropertyChangingEventHandler(on_property_changing));
						goal.RegisterOnPropertyChanged(new PropertyChangedEventHandler(viewfield_PropertyChanged));
						goal.ConnectorsTo.RegisterOnPropertyChanging(new PropertyChangingEventHandler(Goals_OnPropertyChanging));
						goal.ConnectorsTo.RegisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(Connectors_OnCollectionChanged));
						foreach (SvConnectorInfo svConnectorInfo in goal.ConnectorsTo)
						{
							svConnectorInfo.RegisterOnPropertyChanged(new PropertyChangedEventHandler(viewfield_PropertyChanged));
							svConnectorInfo.RegisterOnPropertyChanging(new PropertyChangingEventHandler(on_property_changing));
						}
					}
					// Once all items in a collection are hooked, the collections themselves get
					// handlers. Each collection has its own pair, so adding or removing a
					// flowchart rule, goal, logical operator or rule reaches a handler for that
					// kind.
					RulesConfig.FlowchartRules.RegisterOnPropertyChanging(new PropertyChangingEventHandler(FlowchartRules_PropertyChanging));
					RulesConfig.FlowchartRules.RegisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(FlowchartRules_CollectionChanged));
					RulesConfig.Goals.RegisterOnPropertyChanging(new PropertyChangingEventHandler(Goals_PropertyChanging));
					RulesConfig.Goals.RegisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(Goals_CollectionChanged));
					// The changing event of the LogicalOperators collection goes to
					// LogicalOperators_OnCollectionChanging, while its CollectionChanged event
					// goes to LogicalOperators_CollectionChanged.
					RulesConfig.LogicalOperators.RegisterOnPropertyChanging(new PropertyChangingEventHandler(LogicalOperators_OnCollectionChanging));
					RulesConfig.LogicalOperators.RegisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(LogicalOperators_CollectionChanged));
					RulesConfig.Rules.RegisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(Rules_OnCollectionChanged));
					RulesConfig.Rules.RegisterOnPropertyChanging(new PropertyChangingEventHandler(Rules_OnPropertyChanging));
					// RulesConfig itself also feeds the shared element pair, so its own property
					// edits arrive where element edits do.
					RulesConfig.RegisterOnPropertyChanging(new PropertyChangingEventHandler(on_property_changing));
					RulesConfig.RegisterOnPropertyChanged(new PropertyChangedEventHandler(viewfield_PropertyChanged));
					// These two registrations differ from the events around them: RulesConfig
					// receives callbacks through which it can call this document's GetPATH and
					// GetIsAdvancedRuleSet methods.
					RulesConfig.RegisterGetRuleDocPath(new RulesConfig.GetRuleDocPathHandler(GetPATH));
					RulesConfig.RegisterIsFlowchart(new RulesConfig.IsFlowchartHandler(GetIsAdvancedRuleSet));
					// Actions are hooked after the collection-level handlers above. For actions,
					// only the ConnectorsTo list itself is hooked, not the connector entries
					// inside it, so edits to an individual action connector do not reach
					// viewfield_PropertyChanged through this method.
					foreach (RuleBasedSystemEditor.Properties.Action action in RulesConfig.Actions)
					{  // E:
						action.RegisterOnPropertyChanged(new PropertyChangedEventHandler(viewfield_PropertyChanged));
						action.RegisterOnPropertyChanging(new PropertyChangingEventHandler(on_property_changing));
						action.ConnectorsTo.RegisterOnPropertyChanging(new PropertyChangingEventHandler(Action_Connectors_OnPropertyChanging));
						action.ConnectorsTo.RegisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(Connectors_OnCollectionChanged));
					}
					// The Actions collection has its own item and changing handlers,
					// on_actions_items and on_actions_changing.
					RulesConfig.Actions.RegisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(on_actions_items));
					RulesConfig.Actions.RegisterOnPropertyChanging(new PropertyChangingEventHandler(on_actions_changing));
				}
				// Facts have no connector lists. The walk covers each fact, the Facts collection,
				// and finally FactsConfig itself.
				if (FactsConfig != null)
				{
					foreach (Fact fact in FactsConfig.Facts)
					{
						fact.RegisterOnPropertyChanged(new PropertyChangedEventHandler(viewfield_PropertyChanged));
						fact.RegisterOnPropertyChanging(new PropertyChangingEventHandler(on_property_changing));
					}
					FactsConfig.Facts.RegisterOnPropertyChanging(new PropertyChangingEventHandler(on_facts_changing));
					FactsConfig.Facts.RegisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(on_facts_items));
					FactsConfig.RegisterOnPropertyChanging(new PropertyChangingEventHandler(on_property_changing));
					FactsConfig.RegisterOnPropertyChanged(new PropertyChangedEventHandler(viewfield_PropertyChanged));
				}
				// For assertions, only the elements and the Assertions collection are hooked. The
				// AssertionsConfig object receives no handlers of its own.
				if (AssertionsConfig != null)
				{
					foreach (Assertion assertion in AssertionsConfig.Assertions)
					{
						assertion.RegisterOnPropertyChanged(new PropertyChangedEventHandler(viewfield_PropertyChanged));
						assertion.RegisterOnPropertyChanging(new PropertyChangingEventHandler(on_property_changing));
					}
					AssertionsConfig.Assertions.RegisterOnPropertyChanging(new PropertyChangingEventHandler(on_assertions_changing));
					AssertionsConfig.Assertions.RegisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(on_assertions_items));
				}
			}
			else
			{
				// Teardown repeats the subscribe walk, configuration by configuration and element
				// by element, with every Register call replaced by its Unregister counterpart.
				if (RuleSetsConfig != null)
				{
					RuleSetsConfig.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(on_property_changing));
					RuleSetsConfig.UnregisterOnPropertyChanged(new PropertyChangedEventHandler(viewfield_PropertyChanged));
				}
				if (RulesConfig != null)
				{
					// Here null entries are skipped with continue, so an empty slot in any
					// collection does not stop the remaining elements from being unhooked.
					foreach (Rule rule in RulesConfig.Rules)
					{  // A:
						if (rule == null)
							continue;
						// Expressions are unhooked before their owning rule, the same order in
						// which they were hooked.
						foreach (RuleExpression expression in rule.Expressions)
						{  // B:
							if (expression == null)
								continue;
							expression.UnregisterOnPropertyChanged(new PropertyChangedEventHandler(viewfield_PropertyChanged));
							expression.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(on_property_changing));
							// The owner-specific changing handler and the shared
							// Connectors_OnCollectionChanged are removed from the expression's
							// connector list before its individual connectors are visited.
							expression.ConnectorsTo.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(RuleExpression_OnPropertyChanging));
							expression.ConnectorsTo.UnregisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(Connectors_OnCollectionChanged));
							foreach (SvConnectorInfo svConnectorInfo in expression.ConnectorsTo)
							{
								svConnectorInfo.UnregisterOnPropertyChanged(new PropertyChangedEventHandler(viewfield_PropertyChanged));
								svConnectorInfo.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(on_property_changing));
							}
						}
						// The Expressions collection is unhooked after its items, mirroring the
						// subscribe branch, and then the rule itself.
						rule.Expressions.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(RulesExpression_OnPropertyChanging));
						rule.Expressions.UnregisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(RulesExpressions_CollectionChanged));
						rule.UnregisterOnPropertyChanged(new PropertyChangedEventHandler(viewfield_PropertyChanged));
						rule.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(on_property_changing));
					}
					// Logical operators, flowchart rules and goals are unhooked in the same order
					// they were hooked, each with its own connector handler.
					foreach (LogicalOperator logicalOperator in RulesConfig.LogicalOperators)
					{  // D:
						if (logicalOperator == null)
							continue;
						logicalOperator.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(on_property_changing));
						logicalOperator.UnregisterOnPropertyChanged(new PropertyChangedEventHandler(viewfield_PropertyChanged));
						logicalOperator.ConnectorsTo.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(LogicalOperator_OnPropertyChanging));
						logicalOperator.ConnectorsTo.UnregisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(Connectors_OnCollectionChanged));
						foreach (SvConnectorInfo svConnectorInfo in logicalOperator.ConnectorsTo)
						{
							svConnectorInfo.UnregisterOnPropertyChanged(new PropertyChangedEventHandler(viewfield_PropertyChanged));
							svConnectorInfo.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(on_property_changing));
						}
					}
					foreach (FlowchartRule flowchartRule in RulesConfig.FlowchartRules)
					{  // F:
						if (flowchartRule == null)
							continue;
						flowchartRule.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(on_property_changing));
						flowchartRule.UnregisterOnPropertyChanged(new PropertyChangedEventHandler(viewfield_PropertyChanged));
						flowchartRule.ConnectorsTo.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(FlowchartRules_OnPropertyChanging));
						flowchartRule.ConnectorsTo.UnregisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(Connectors_OnCollectionChanged));
						foreach (SvConnectorInfo svConnectorInfo in flowchartRule.ConnectorsTo)
						{
							svConnectorInfo.UnregisterOnPropertyChanged(new PropertyChangedEventHandler(viewfield_PropertyChanged));
							svConnectorInfo.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(on_property_changing));
						}
					}
					foreach (Goal goal in RulesConfig.Goals)
					{  // C:
						if (goal == null)
							continue;
						goal.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(on_property_changing));
						goal.UnregisterOnPropertyChanged(new PropertyChangedEventHandler(viewfield_PropertyChanged));
						goal.ConnectorsTo.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(Goals_OnPropertyChanging));
						goal.ConnectorsTo.UnregisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(Connectors_OnCollectionChanged));
						foreach (SvConnectorInfo svConnectorInfo in goal.ConnectorsTo)
						{
							svConnectorInfo.UnregisterOnPropertyChanged(new PropertyChangedEventHandler(viewfield_PropertyChanged));
							svConnectorInfo.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(on_property_changing));
						}
					}
					// The collection-level handlers come off after every item in these collections
					// has been visited.
					RulesConfig.FlowchartRules.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(FlowchartRules_PropertyChanging));
					RulesConfig.FlowchartRules.UnregisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(FlowchartRules_CollectionChanged));
					RulesConfig.Goals.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(Goals_PropertyChanging));
					RulesConfig.Goals.UnregisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(Goals_CollectionChanged));
					RulesConfig.LogicalOperators.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(LogicalOperators_OnCollectionChanging));
					RulesConfig.LogicalOperators.UnregisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(LogicalOperators_CollectionChanged));
					RulesConfig.Rules.UnregisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(Rules_OnCollectionChanged));
					RulesConfig.Rules.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(Rules_OnPropertyChanging));
					// The generic pair is removed from RulesConfig itself.
					RulesConfig.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(on_property_changing));
					RulesConfig.UnregisterOnPropertyChanged(new PropertyChangedEventHandler(viewfield_PropertyChanged));
					// The GetPATH callback is removed from RulesConfig through the same
					// delegate-equality matching used for the event handlers.
					RulesConfig.UnregisterGetRuleDocPath(new RulesConfig.GetRuleDocPathHandler(GetPATH));
					RulesConfig.RegisterIsFlowchart(new RulesConfig.IsFlowchartHandler(GetIsAdvancedRuleSet));
					// Action teardown mirrors subscription: only the element and its ConnectorsTo
					// list are touched, never the connector entries.
					foreach (RuleBasedSystemEditor.Properties.Action action in RulesConfig.Actions)
					{  // E:
						if (action == null)
							continue;
						action.UnregisterOnPropertyChanged(new PropertyChangedEventHandler(viewfield_PropertyChanged));
						action.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(on_property_changing));
						action.ConnectorsTo.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(Action_Connectors_OnPropertyChanging));
						action.ConnectorsTo.UnregisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(Connectors_OnCollectionChanged));
					}
					// The Actions collection handlers come off after its items, as they went on
					// after them.
					RulesConfig.Actions.UnregisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(on_actions_items));
					RulesConfig.Actions.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(on_actions_changing));
				}
				if (FactsConfig != null)
				{
					// Null facts are skipped. The Facts collection and then FactsConfig are
					// unhooked afterwards.
					foreach (Fact fact in FactsConfig.Facts)
					{
						if (fact == null)
							continue;
						fact.UnregisterOnPropertyChanged(new PropertyChangedEventHandler(viewfield_PropertyChanged));
						fact.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(on_property_changing));
					}
					FactsConfig.Facts.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(on_facts_changing));
					FactsConfig.Facts.UnregisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(on_facts_items));
					FactsConfig.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(on_property_changing));
					FactsConfig.UnregisterOnPropertyChanged(new PropertyChangedEventHandler(viewfield_PropertyChanged));
				}
				if (AssertionsConfig != null)
				{
					// Assertions are unhooked item by item, skipping nulls, and then the
					// collection; AssertionsConfig itself had no handlers to remove.
					foreach (Assertion assertion in AssertionsConfig.Assertions)
					{
						if (assertion == null)
							continue;
						assertion.UnregisterOnPropertyChanged(new PropertyChangedEventHandler(viewfield_PropertyChanged));
						assertion.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(on_property_changing));
					}
					AssertionsConfig.Assertions.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(on_assertions_changing));
					AssertionsConfig.Assertions.UnregisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(on_assertions_items));
				}
			}
		}
	}
}
