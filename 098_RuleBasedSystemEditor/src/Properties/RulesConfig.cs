using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Kernel.Collections;
using Kernel.Logic;

namespace RuleBasedSystemEditor.Properties
{
    /// <summary>
    /// The configuration of a rules document (RBSDocument.Type 1), declared in no part and written from its
    /// callers (RBSDocument, RbsHelper, the rule-based system engines): the rules with their expressions, and the
    /// blocks of the block and flowchart views (actions, logical operators, flowchart rules, goals).
    /// </summary>
    [DataContract(Name = "RulesConfig", Namespace = "RuleBasedSystemEditor.Properties")]
    public class RulesConfig : INotifyPropertyChanged, INotifyPropertyChanging
    {
        public delegate string GetRuleDocPathHandler();
        public delegate bool IsFlowchartHandler();

        [DataMember(Name = "Description")] private string description;
        [DataMember(Name = "RuleStatus")] private int ruleStatus;
        [DataMember(Name = "ModeView")] private int modeView;
        [DataMember(Name = "Rules")] private PHIObservableCollection<Rule> rules;
        [DataMember(Name = "Actions")] private PHIObservableCollection<Action> actions;
        [DataMember(Name = "LogicalOperators")] private PHIObservableCollection<LogicalOperator> logicalOperators;
        [DataMember(Name = "FlowchartRules")] private PHIObservableCollection<FlowchartRule> flowchartRules;
        [DataMember(Name = "Goals")] private PHIObservableCollection<Goal> goals;

        private GetRuleDocPathHandler getRuleDocPath;
        private IsFlowchartHandler isFlowchart;

        public RulesConfig()
        {
            description = "";
            ruleStatus = (int)Properties.RuleStatus.empty;
        }

        public string Description
        {
            get { return description; }
            set
            {
                if (description == value)
                    return;
                SetChanging("RulesDescription");
                description = value;
                SetChanged("Description");
            }
        }

        public int RuleStatus
        {
            get { return ruleStatus; }
            set
            {
                if (ruleStatus == value)
                    return;
                ruleStatus = value;
                SetChanged("RuleStatus");
            }
        }

        public int ModeView
        {
            get { return modeView; }
            set
            {
                if (modeView == value)
                    return;
                modeView = value;
                SetChanged("ModeView");
            }
        }

        public PHIObservableCollection<Rule> Rules => rules ??= new PHIObservableCollection<Rule>();

        public PHIObservableCollection<Action> Actions => actions ??= new PHIObservableCollection<Action>();

        public PHIObservableCollection<LogicalOperator> LogicalOperators => logicalOperators ??= new PHIObservableCollection<LogicalOperator>();

        public PHIObservableCollection<FlowchartRule> FlowchartRules => flowchartRules ??= new PHIObservableCollection<FlowchartRule>();

        public PHIObservableCollection<Goal> Goals => goals ??= new PHIObservableCollection<Goal>();

        /// <summary>
        /// The path of the owning document, through the handler the document registers.
        /// </summary>
        public string DocPath => getRuleDocPath?.Invoke();

        /// <summary>
        /// Whether the owning document is run as a flowchart (advanced rule set).
        /// </summary>
        public bool IsFlowchart => isFlowchart != null && isFlowchart();

        public void RegisterGetRuleDocPath(GetRuleDocPathHandler handler)
        {
            getRuleDocPath = handler;
        }

        public void UnregisterGetRuleDocPath(GetRuleDocPathHandler handler)
        {
            if (getRuleDocPath != null && handler != null && getRuleDocPath.Method == handler.Method)
                getRuleDocPath = null;
        }

        public void RegisterIsFlowchart(IsFlowchartHandler handler)
        {
            isFlowchart = handler;
        }

        /// <summary>
        /// Checks every rule (Rule.GetRuleStatus) and keeps the last status; false when a rule has a parenthesis
        /// mismatch or an invalid condition (status 3 or lower). The rules are turned into NRules rules by the
        /// engines when they load the document.
        /// </summary>
        public bool Build(bool isRuntime, string name, string folder)
        {
            bool ok = true;
            int status = (int)Properties.RuleStatus.empty;
            foreach (Rule rule in Rules)
            {
                status = rule.GetRuleStatus();
                if (status <= (int)Properties.RuleStatus.parenthesisMismatch)
                {
                    ok = false;
                    break;
                }
            }
            RuleStatus = status;
            return ok;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void SetChanged(string prop)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(prop));
        }

        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (LogicalCompiler.ValidatingApplication)
                return;
            UnregisterOnPropertyChanged(handler);
            PropertyChanged += handler;
        }

        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (PropertyChanged == null)
                return;
            foreach (Delegate d in PropertyChanged.GetInvocationList())
                if (d.Method == handler.Method)
                    PropertyChanged -= (PropertyChangedEventHandler)d;
        }

        public event PropertyChangingEventHandler PropertyChanging;

        protected void SetChanging(string name)
        {
            PropertyChanging?.Invoke(this, new PropertyChangingEventArgs(name));
        }

        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (LogicalCompiler.ValidatingApplication)
                return;
            UnregisterOnPropertyChanging(handler);
            PropertyChanging += handler;
        }

        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (PropertyChanging == null)
                return;
            foreach (Delegate d in PropertyChanging.GetInvocationList())
                if (d.Method == handler.Method)
                    PropertyChanging -= (PropertyChangingEventHandler)d;
        }
    }

    /// <summary>
    /// The status of a rule (Rule.GetRuleStatus): 5 empty, 4 OK, 3 parenthesis mismatch, 2 connector empty,
    /// 1 connector mismatch, 0 condition empty or mismatch.
    /// </summary>
    public enum RuleStatus
    {
        conditionMismatch = 0,
        connectorMismatch = 1,
        connectorEmpty = 2,
        parenthesisMismatch = 3,
        ok = 4,
        empty = 5
    }

    /// <summary>
    /// The status of a rule expression (RuleExpression.GetExpressionStatus): 3 invalid, 4 incomplete, 5 complete.
    /// </summary>
    public enum ExpressionStatus
    {
        isInvalid = 3,
        isIncomplete = 4,
        isOK = 5
    }

    /// <summary>
    /// An aggregate function of a rule set (RuleSetsConfig.AggregateFunctions), chosen by its Description in a
    /// rule condition "Aggregate Functions" (RuntimeHelper.ConvertExpressionValue): its expression is run with
    /// the rule parameters and its result replaces the condition value.
    /// </summary>
    [DataContract(Name = "AggregateFunction", Namespace = "RuleBasedSystemEditor.Properties")]
    [KnownType(typeof(LogicalExpr))]
    public class AggregateFunction
    {
        private static readonly LogicalFactory factory = new LogicalFactory();

        [DataMember(Name = "Description")] private string description;
        [DataMember(Name = "Expression")] private string expression;
        private ILogicalExpr logic;

        public string Description { get { return description; } set { description = value; } }

        public string Expression { get { return expression; } set { expression = value; logic = null; } }

        public string Execute(object[] oParam, Kernel.Messages.RuntimeSource runtime)
        {
            if (string.IsNullOrEmpty(expression))
                return "";
            try
            {
                if (logic == null)
                {
                    logic = factory.CreateExpr();
                    ((ILogicalUnit)logic).SourceCode = expression;
                }
                object result = ((ILogicalUnit)logic).Execute<object>(oParam);
                return result?.ToString() ?? "";
            }
            catch (Exception ex)
            {
                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, runtime, "AggregateFunction " + description + ": " + ex.Message);
                return "";
            }
        }

        public void Dispose(bool disposing)
        {
            if (disposing && logic is IDisposable d)
                d.Dispose();
            logic = null;
        }
    }
}
