using System;
using System.Collections.Generic;
using System.Linq;
using Kernel.Helpers;
using RuleBasedSystemEditor.Objects;
using RuleBasedSystemEditor.Properties;

namespace RuleBasedSystemEditor
{
    // Members of RBSDocument that its pieces use and that no piece declares, written from those callers
    // (RBSDocument.Flowchart.cs, RBSDocument.Desktop.generated.cs).
    public partial class RBSDocument
    {
        /// <summary>
        /// A rule status change waits here for the next Save, which reports it through RbsUpdateStatusEvent.
        /// </summary>
        private bool ruleStatusPending;

        /// <summary>
        /// Collects every block of the rules document (expressions, actions, logical operators, flowchart rules,
        /// goals) into diagramItems and forgets the cycles computed from an earlier list.
        /// </summary>
        private void GetFlowchartDiagramItems()
        {
            diagramItems = new List<IDiagramItem>();
            diagramItemsByType = null;

            if (RulesConfig == null)
                return;

            foreach (Rule rule in RulesConfig.Rules)
                diagramItems.AddRange(rule.Expressions);
            diagramItems.AddRange(RulesConfig.Actions);
            diagramItems.AddRange(RulesConfig.LogicalOperators);
            diagramItems.AddRange(RulesConfig.FlowchartRules);
            diagramItems.AddRange(RulesConfig.Goals);
        }

        /// <summary>
        /// The kind of the block with that id, or None when no block has it.
        /// </summary>
        private DiagramTypesEnum GetTypeOfElementById(Guid id)
        {
            if (RulesConfig == null)
                return DiagramTypesEnum.None;
            if (RulesConfig.Rules.Any(r => r.Expressions.Any(e => e.Id == id)))
                return DiagramTypesEnum.Conditional;
            if (RulesConfig.LogicalOperators.Any(x => x.Id == id))
                return DiagramTypesEnum.LogicalOperators;
            if (RulesConfig.Actions.Any(x => x.Id == id))
                return DiagramTypesEnum.Actions;
            if (RulesConfig.Goals.Any(x => x.Id == id))
                return DiagramTypesEnum.Goal;
            if (RulesConfig.FlowchartRules.Any(x => x.Id == id))
                return DiagramTypesEnum.Rules;
            return DiagramTypesEnum.None;
        }
    }
}
