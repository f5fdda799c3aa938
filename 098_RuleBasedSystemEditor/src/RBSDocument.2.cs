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
			// Both branches must stay mirror images: every handler attached here has to be
			// detached below with the same method on the same target, or the document keeps
			// receiving events from items it no longer owns. Delegates built from the same
			// instance method on the same object compare equal, so a fresh delegate instance can
			// be used for removal.
			if (subscribed)
			{
				// Each config section is optional, and an absent section is skipped in both
				// branches rather than treated as an error.
				if (RuleSetsConfig != null)
				{
					RuleSetsConfig.RegisterOnPropertyChanging(new PropertyChangingEventHandler(OnPropertyChanging));
					RuleSetsConfig.RegisterOnPropertyChanged(new PropertyChangedEventHandler(OnProperty_Change));
				}
				if (RulesConfig != null)
				{
					// Attaching dereferences every entry without a null check, so the Rules,
					// Expressions, LogicalOperators, FlowchartRules, Goals, Actions, Facts and
					// Assertions collections must hold no null entries when subscribing.
					foreach (Rule rule in RulesConfig.Rules)
					{  // A:
						// Expressions are hooked at three levels: each expression, its
						// ConnectorsTo collection, and each connector in that collection. Edits,
						// inserts and removals at any of these levels then reach the document.
						foreach (RuleExpression expression in rule.Expressions)
						{  // B:
							expression.RegisterOnPropertyChanged(new PropertyChangedEventHandler(OnProperty_Change));
							expression.RegisterOnPropertyChanging(new PropertyChangingEventHandler(OnPropertyChanging));
							// The connector collection gets a PropertyChanging handler specific to
							// its owner kind (expression, logical operator, flowchart rule, goal
							// or action), while the CollectionChanged handler is shared by all of
							// them.
							expression.ConnectorsTo.RegisterOnPropertyChanging(new PropertyChangingEventHandler(OnSvConnectorPropertyChanging));
							expression.ConnectorsTo.RegisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(OnCollectionChanged));
							// Only connectors present at this moment are hooked. Connectors added
							// later have to be wired by the collection change handlers.
							foreach (SvConnectorInfo svConnectorInfo in expression.ConnectorsTo)
							{
								svConnectorInfo.RegisterOnPropertyChanged(new PropertyChangedEventHandler(OnProperty_Change));
								svConnectorInfo.RegisterOnPropertyChanging(new PropertyChangingEventHandler(OnPropertyChanging));
							}
						}
						// The Expressions collection itself is hooked after its items, with
						// handlers specific to expressions rather than the shared
						// OnCollectionChanged.
						rule.Expressions.RegisterOnPropertyChanging(new PropertyChangingEventHandler(OnCollectionPropertyChanging));
						rule.Expressions.RegisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(OnExpressionsCollectionChanged));
						rule.RegisterOnPropertyChanged(new PropertyChangedEventHandler(OnProperty_Change));
						rule.RegisterOnPropertyChanging(new PropertyChangingEventHandler(OnPropertyChanging));
					}
					// Logical operators, flowchart rules and goals follow the same pattern as
					// expressions: item, ConnectorsTo collection, then each connector.
					foreach (LogicalOperator logicalOperator in RulesConfig.LogicalOperators)
					{  // D:
						logicalOperator.RegisterOnPropertyChanging(new PropertyChangingEventHandler(OnPropertyChanging));
						logicalOperator.RegisterOnPropertyChanged(new PropertyChangedEventHandler(OnProperty_Change));
						logicalOperator.ConnectorsTo.RegisterOnPropertyChanging(new PropertyChangingEventHandler(OnLogicalOperatorConnectorsPropertyChanging));
						logicalOperator.ConnectorsTo.RegisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(OnCollectionChanged));
						foreach (SvConnectorInfo svConnectorInfo in logicalOperator.ConnectorsTo)
						{
							svConnectorInfo.RegisterOnPropertyChanged(new PropertyChangedEventHandler(OnProperty_Change));
							svConnectorInfo.RegisterOnPropertyChanging(new PropertyChangingEventHandler(OnPropertyChanging));
						}
					}
					foreach (FlowchartRule flowchartRule in RulesConfig.FlowchartRules)
					{  // F:
						flowchartRule.RegisterOnPropertyChanging(new PropertyChangingEventHandler(OnPropertyChanging));
						flowchartRule.RegisterOnPropertyChanged(new PropertyChangedEventHandler(OnProperty_Change));
						flowchartRule.ConnectorsTo.RegisterOnPropertyChanging(new PropertyChangingEventHandler(OnFlowchartRuleConnectorsPropertyChanging));
						flowchartRule.ConnectorsTo.RegisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(OnCollectionChanged));
						foreach (SvConnectorInfo svConnectorInfo in flowchartRule.ConnectorsTo)
						{
							svConnectorInfo.RegisterOnPropertyChanged(new PropertyChangedEventHandler(OnProperty_Change));
							svConnectorInfo.RegisterOnPropertyChanging(new PropertyChangingEventHandler(OnPropertyChanging));
						}
					}
					foreach (Goal goal in RulesConfig.Goals)
					{  // C:
						goal.RegisterOnPropertyChanging(new PropertyChangingEventHandler(OnPropertyChanging));
						goal.RegisterOnPropertyChanged(new PropertyChangedEventHandler(OnProperty_Change));
						goal.ConnectorsTo.RegisterOnPropertyChanging(new PropertyChangingEventHandler(OnGoalConnectorsPropertyChanging));
						goal.ConnectorsTo.RegisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(OnCollectionChanged));
						foreach (SvConnectorInfo svConnectorInfo in goal.ConnectorsTo)
						{
							svConnectorInfo.RegisterOnPropertyChanged(new PropertyChangedEventHandler(OnProperty_Change));
							svConnectorInfo.RegisterOnPropertyChanging(new PropertyChangingEventHandler(OnPropertyChanging));
						}
					}
					// Top-level collection handlers are attached after their items have been
					// walked, so they observe later inserts and removals rather than the current
					// contents.
					RulesConfig.FlowchartRules.RegisterOnPropertyChanging(new PropertyChangingEventHandler(OnFlowchartRulesPropertyChanging));
					RulesConfig.FlowchartRules.RegisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(OnFlowchartRulesCollectionChanged));
					RulesConfig.Goals.RegisterOnPropertyChanging(new PropertyChangingEventHandler(OnGoalsPropertyChanging));
					RulesConfig.Goals.RegisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(OnGoalsCollectionChanged));
					RulesConfig.LogicalOperators.RegisterOnPropertyChanging(new PropertyChangingEventHandler(OnLogicalOperatorsPropertyChanging));
					RulesConfig.LogicalOperators.RegisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(OnLogicalOperatorsCollectionChanged));
					RulesConfig.Rules.RegisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(OnRulesCollectionChanged));
					RulesConfig.Rules.RegisterOnPropertyChanging(new PropertyChangingEventHandler(OnRulesPropertyChanging));
					RulesConfig.RegisterOnPropertyChanging(new PropertyChangingEventHandler(OnPropertyChanging));
					RulesConfig.RegisterOnPropertyChanged(new PropertyChangedEventHandler(OnProperty_Change));
					// These two registrations give RulesConfig callbacks into the document,
					// GetRuleDocPath and IsFlowchart, in addition to change notifications.
					RulesConfig.RegisterGetRuleDocPath(new RulesConfig.GetRuleDocPathHandler(GetRuleDocPath));
					RulesConfig.RegisterIsFlowchart(new RulesConfig.IsFlowchartHandler(IsFlowchart));
					// Each action is hooked together with its ConnectorsTo collection; the
					// connectors inside an action's collection are not walked here.
					foreach (RuleBasedSystemEditor.Properties.Action action in RulesConfig.Actions)
					{  // E:
						action.RegisterOnPropertyChanged(new PropertyChangedEventHandler(OnProperty_Change));
						action.RegisterOnPropertyChanging(new PropertyChangingEventHandler(OnPropertyChanging));
						action.ConnectorsTo.RegisterOnPropertyChanging(new PropertyChangingEventHandler(OnActionConnectorsPropertyChanging));
						action.ConnectorsTo.RegisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(OnCollectionChanged));
					}
					RulesConfig.Actions.RegisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(OnActionsCollectionChanged));
					RulesConfig.Actions.RegisterOnPropertyChanging(new PropertyChangingEventHandler(OnActionsPropertyChanging));
				}
				// Facts carry no connectors, so only each fact, the Facts collection and
				// FactsConfig itself are hooked.
				if (FactsConfig != null)
				{
					foreach (Fact fact in FactsConfig.Facts)
					{
						fact.RegisterOnPropertyChanged(new PropertyChangedEventHandler(OnProperty_Change));
						fact.RegisterOnPropertyChanging(new PropertyChangingEventHandler(OnPropertyChanging));
					}
					FactsConfig.Facts.RegisterOnPropertyChanging(new PropertyChangingEventHandler(OnFactsPropertyChanging));
					FactsConfig.Facts.RegisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(OnFactsCollectionChanged));
					FactsConfig.RegisterOnPropertyChanging(new PropertyChangingEventHandler(OnPropertyChanging));
					FactsConfig.RegisterOnPropertyChanged(new PropertyChangedEventHandler(OnProperty_Change));
				}
				// Only the assertions and their collection are hooked; AssertionsConfig itself
				// gets no property handlers here.
				if (AssertionsConfig != null)
				{
					foreach (Assertion assertion in AssertionsConfig.Assertions)
					{
						assertion.RegisterOnPropertyChanged(new PropertyChangedEventHandler(OnProperty_Change));
						assertion.RegisterOnPropertyChanging(new PropertyChangingEventHandler(OnPropertyChanging));
					}
					AssertionsConfig.Assertions.RegisterOnPropertyChanging(new PropertyChangingEventHandler(OnAssertionsPropertyChanging));
					AssertionsConfig.Assertions.RegisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(OnAssertionsCollectionChanged));
				}
			}
			else
			{
				// Detaching walks the collections as they are at the time of the call, so it
				// reaches only items still contained in them. An item removed earlier must have
				// had its handlers detached when it was removed.
				if (RuleSetsConfig != null)
				{
					RuleSetsConfig.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(OnPropertyChanging));
					RuleSetsConfig.UnregisterOnPropertyChanged(new PropertyChangedEventHandler(OnProperty_Change));
				}
				if (RulesConfig != null)
				{
					foreach (Rule rule in RulesConfig.Rules)
					{  // A:
						// Unlike the attach branch, detaching tolerates null entries in every
						// collection and skips them, so a partially built document can still be
						// detached.
						if (rule == null)
							continue;
						foreach (RuleExpression expression in rule.Expressions)
						{  // B:
							if (expression == null)
								continue;
							expression.UnregisterOnPropertyChanged(new PropertyChangedEventHandler(OnProperty_Change));
							expression.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(OnPropertyChanging));
							expression.ConnectorsTo.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(OnSvConnectorPropertyChanging));
							expression.ConnectorsTo.UnregisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(OnCollectionChanged));
							foreach (SvConnectorInfo svConnectorInfo in expression.ConnectorsTo)
							{
								svConnectorInfo.UnregisterOnPropertyChanged(new PropertyChangedEventHandler(OnProperty_Change));
								svConnectorInfo.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(OnPropertyChanging));
							}
						}
						rule.Expressions.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(OnCollectionPropertyChanging));
						rule.Expressions.UnregisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(OnExpressionsCollectionChanged));
						rule.UnregisterOnPropertyChanged(new PropertyChangedEventHandler(OnProperty_Change));
						rule.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(OnPropertyChanging));
					}
					foreach (LogicalOperator logicalOperator in RulesConfig.LogicalOperators)
					{  // D:
						if (logicalOperator == null)
							continue;
						logicalOperator.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(OnPropertyChanging));
						logicalOperator.UnregisterOnPropertyChanged(new PropertyChangedEventHandler(OnProperty_Change));
						logicalOperator.ConnectorsTo.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(OnLogicalOperatorConnectorsPropertyChanging));
						logicalOperator.ConnectorsTo.UnregisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(OnCollectionChanged));
						foreach (SvConnectorInfo svConnectorInfo in logicalOperator.ConnectorsTo)
						{
							svConnectorInfo.UnregisterOnPropertyChanged(new PropertyChangedEventHandler(OnProperty_Change));
							svConnectorInfo.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(OnPropertyChanging));
						}
					}
					foreach (FlowchartRule flowchartRule in RulesConfig.FlowchartRules)
					{  // F:
						if (flowchartRule == null)
							continue;
						flowchartRule.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(OnPropertyChanging));
						flowchartRule.UnregisterOnPropertyChanged(new PropertyChangedEventHandler(OnProperty_Change));
						flowchartRule.ConnectorsTo.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(OnFlowchartRuleConnectorsPropertyChanging));
						flowchartRule.ConnectorsTo.UnregisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(OnCollectionChanged));
						foreach (SvConnectorInfo svConnectorInfo in flowchartRule.ConnectorsTo)
						{
							svConnectorInfo.UnregisterOnPropertyChanged(new PropertyChangedEventHandler(OnProperty_Change));
							svConnectorInfo.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(OnPropertyChanging));
						}
					}
					foreach (Goal goal in RulesConfig.Goals)
					{  // C:
						if (goal == null)
							continue;
						goal.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(OnPropertyChanging));
						goal.UnregisterOnPropertyChanged(new PropertyChangedEventHandler(OnProperty_Change));
						goal.ConnectorsTo.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(OnGoalConnectorsPropertyChanging));
						goal.ConnectorsTo.UnregisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(OnCollectionChanged));
						foreach (SvConnectorInfo svConnectorInfo in goal.ConnectorsTo)
						{
							svConnectorInfo.UnregisterOnPropertyChanged(new PropertyChangedEventHandler(OnProperty_Change));
							svConnectorInfo.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(OnPropertyChanging));
						}
					}
					RulesConfig.FlowchartRules.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(OnFlowchartRulesPropertyChanging));
					RulesConfig.FlowchartRules.UnregisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(OnFlowchartRulesCollectionChanged));
					RulesConfig.Goals.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(OnGoalsPropertyChanging));
					RulesConfig.Goals.UnregisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(OnGoalsCollectionChanged));
					RulesConfig.LogicalOperators.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(OnLogicalOperatorsPropertyChanging));
					RulesConfig.LogicalOperators.UnregisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(OnLogicalOperatorsCollectionChanged));
					RulesConfig.Rules.UnregisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(OnRulesCollectionChanged));
					RulesConfig.Rules.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(OnRulesPropertyChanging));
					RulesConfig.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(OnPropertyChanging));
					RulesConfig.UnregisterOnPropertyChanged(new PropertyChangedEventHandler(OnProperty_Change));
					// GetRuleDocPath is detached here alongside the notification handlers,
					// removing the document's callback from RulesConfig.
					RulesConfig.UnregisterGetRuleDocPath(new RulesConfig.GetRuleDocPathHandler(GetRuleDocPath));
					RulesConfig.RegisterIsFlowchart(new RulesConfig.IsFlowchartHandler(IsFlowchart));
					foreach (RuleBasedSystemEditor.Properties.Action action in RulesConfig.Actions)
					{  // E:
						if (action == null)
							continue;
						action.UnregisterOnPropertyChanged(new PropertyChangedEventHandler(OnProperty_Change));
						action.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(OnPropertyChanging));
						action.ConnectorsTo.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(OnActionConnectorsPropertyChanging));
						action.ConnectorsTo.UnregisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(OnCollectionChanged));
					}
					RulesConfig.Actions.UnregisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(OnActionsCollectionChanged));
					RulesConfig.Actions.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(OnActionsPropertyChanging));
				}
				if (FactsConfig != null)
				{
					foreach (Fact fact in FactsConfig.Facts)
					{
						if (fact == null)
							continue;
						fact.UnregisterOnPropertyChanged(new PropertyChangedEventHandler(OnProperty_Change));
						fact.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(OnPropertyChanging));
					}
					FactsConfig.Facts.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(OnFactsPropertyChanging));
					FactsConfig.Facts.UnregisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(OnFactsCollectionChanged));
					FactsConfig.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(OnPropertyChanging));
					FactsConfig.UnregisterOnPropertyChanged(new PropertyChangedEventHandler(OnProperty_Change));
				}
				if (AssertionsConfig != null)
				{
					foreach (Assertion assertion in AssertionsConfig.Assertions)
					{
						if (assertion == null)
							continue;
						assertion.UnregisterOnPropertyChanged(new PropertyChangedEventHandler(OnProperty_Change));
						assertion.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(OnPropertyChanging));
					}
					AssertionsConfig.Assertions.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(OnAssertionsPropertyChanging));
					AssertionsConfig.Assertions.UnregisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(OnAssertionsCollectionChanged));
				}
			}
		}
	}
}
