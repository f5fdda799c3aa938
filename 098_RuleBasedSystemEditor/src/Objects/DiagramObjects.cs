using System;
using System.Collections.Generic;
using Kernel.Collections;
using Kernel.Helpers;
using RuleBasedSystemEditor.Properties;

// Types the rule documents and their helpers use and that no part declares, written from their callers:
// the diagram blocks (RuleExpression, LogicalOperator, FlowchartRule, Goal, Action), RBSDocument.Flowchart.cs,
// Rule.GetRuleOperator and Helper/RuntimeHelper.ExecuteAssertionsExpressions.
namespace RuleBasedSystemEditor.Objects
{
    /// <summary>
    /// A block of a flowchart or block diagram: its id, the blocks it connects to, and the assertion values it
    /// works on when the advanced system runs it.
    /// </summary>
    public interface IDiagramItem
    {
        Guid Id { get; }

        PHIObservableCollection<SvConnectorInfo> ConnectorsTo { get; }

        bool AlreadyExecuted { get; set; }

        bool LastResult { get; set; }

        Dictionary<string, List<object>> AssertionVariables { get; set; }

        List<AssertionParam> AssertionsResult { get; }

        List<AssertionParam> AssertionParams { get; }

        string ItemType { get; }

        void ExecuteAssertionsExpressions(object oParam);
    }

    /// <summary>
    /// One target of the connectors of a block diagram: the target id, its kind, the blocks that connect to it
    /// and, for a logical operator, the operator that follows.
    /// </summary>
    public class SvConnectorsTo
    {
        public SvConnectorsTo(Guid id, DiagramTypesEnum type)
        {
            Id = id;
            Type = type;
            ItemsConnecting = new List<IDiagramItem>();
        }

        public Guid Id { get; set; }

        public DiagramTypesEnum Type { get; set; }

        public string NextOperator { get; set; }

        public List<IDiagramItem> ItemsConnecting { get; }
    }

    /// <summary>
    /// A variable of an assertion with its value and the result of the expression that produced it. Values of
    /// one row share a Guid.
    /// </summary>
    public class AssertionParam
    {
        public AssertionParam(Guid guid, string name, string value, bool result)
        {
            Guid = guid;
            Name = name;
            Value = value;
            Result = result;
        }

        public Guid Guid { get; set; }

        public string Name { get; set; }

        public string Value { get; set; }

        public bool Result { get; set; }

        public AssertionParam Clone()
        {
            return new AssertionParam(Guid, Name, Value, Result);
        }
    }

    /// <summary>
    /// The kinds of RBSDocument.Type: 0 rule set, 1 rules, 2 facts, 3 assertions.
    /// </summary>
    public enum DocumentsTypesEnum
    {
        RuleSetDocument = 0,
        RuleBasedSystemDocument = 1,
        FactsDocument = 2,
        AssertionsDocument = 3
    }

    /// <summary>
    /// The view modes of a rules document (RulesConfig.ModeView).
    /// </summary>
    public enum RBSViewModeTypeEnum
    {
        Rules = 0,
        Block = 1,
        Flowchart = 2
    }
}

namespace RuleBasedSystemEditor
{
    /// <summary>
    /// RBSDocument.RbsUpdateStatusEvent: the document path and its new status.
    /// </summary>
    public delegate void RbsUpdateStatusHandler(string path, int status);
}
