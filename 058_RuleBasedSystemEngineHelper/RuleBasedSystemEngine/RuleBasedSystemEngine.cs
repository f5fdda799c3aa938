using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Editors;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using NRules;
using NRules.RuleModel;
using NRules.RuleModel.Builders;
using RuleBasedSystemEditor;
using RuleBasedSystemEditor.Helper;
using RuleBasedSystemEditor.Helpers;
using RuleBasedSystemEditor.Objects;
using RuleBasedSystemEditor.Properties;
using RuleBasedSystemEditor.Properties.ConditionExpression;
using EngineRuntimeHelper = RuleBasedSystemEngine.Helper.RuntimeHelper;

namespace RuleBasedSystemEngine
{
    /// <summary>
    /// The basic rule-based system engine ("Rule Based System"). It loads the rule documents (RBSEditor), and for
    /// each rule set that is not advanced it compiles the fact classes (ReflectionHelper.CreateRuleSetAssembly),
    /// turns every rules document into an NRules rule (condition from LambaExpressionHelper, action through the
    /// generated SvAction class), and fires them on the facts read from tags, CSV files or tables and on the assertions
    /// its assertion conditions take (RuntimeHelper.PrepareAssertionsExpressions): cyclically every
    /// RuleSetsConfig.Frequency ms, or on a change of its Trigger tag when it has one. A fired rule runs the actions
    /// of its document (tags to set, e-mail, event, script, assertions). While it runs, the engine answers the
    /// function library's rule-based calls (RuleBasedSystemHelper): the assertions of a rule set and its flowcharts.
    /// </summary>
    public class RuleBasedSystemEngine : AbstractEngine
    {
        private readonly RBSEditor _editor;
        private readonly List<RuleSetRuntime> _ruleSets = new List<RuleSetRuntime>();

        /// <summary>
        /// The rule sets of both engines, which the handlers of RuleBasedSystemHelper look up by name.
        /// </summary>
        private static readonly List<RuleSetRuntime> s_ruleSets = new List<RuleSetRuntime>();

        // The answers of the rule-based calls (ZentaDex SVRuleBasedSystem): 0 on success, else one of these codes.
        private const int FlowchartNotFound = unchecked((int)0x80000002);
        private const int FlowchartNotEnabled = unchecked((int)0x80000003);
        private const int FlowchartAlreadyRunning = unchecked((int)0x80000004);
        private const int FlowchartNotRunning = unchecked((int)0x80000006);
        private const int InitialDecisionNodeNotFound = unchecked((int)0x80000007);
        private const int AssertionsError = unchecked((int)0x80000011);
        private const int ResetAssertionsRuleSetError = unchecked((int)0x80000016);

        public RuleBasedSystemEngine()
        {
            _editor = new RBSEditor();
            m_sWatchedExtension = "*." + _editor.Extention;
        }

        public override string EngineName => "Rule Based System";

        protected override string WatchedDirectory => _editor.DocDirectory;

        /// <summary>
        /// True for the basic engine; the advanced engine runs the other rule sets.
        /// </summary>
        protected virtual bool RunsAdvancedRuleSets => false;

        protected override void Starting()
        {
            base.Starting();

            List<RBSDocument> documents = _editor.LoadAllDocuments().OfType<RBSDocument>().ToList();
            foreach (RBSDocument ruleSet in documents.Where(d => d.Type == 0 && d.IsAdvancedRuleSet == RunsAdvancedRuleSets))
            {
                try
                {
                    RuleSetRuntime runtime = new RuleSetRuntime(this, ruleSet, documents);
                    if (runtime.Load())
                        _ruleSets.Add(runtime);
                }
                catch (Exception ex)
                {
                    RuntimeHelper.Log(ruleSet.FullName, !RunsAdvancedRuleSets, LogLevel.MessageSeverity.Error, ruleSet.FullName + ": " + ex.Message);
                }
            }

            lock (s_ruleSets)
                s_ruleSets.AddRange(_ruleSets);
            RegisterHandlers(true);
        }

        protected override void Stopping()
        {
            lock (s_ruleSets)
            {
                s_ruleSets.RemoveAll(_ruleSets.Contains);
                if (s_ruleSets.Count == 0)
                    RegisterHandlers(false);
            }
            foreach (RuleSetRuntime ruleSet in _ruleSets)
                ruleSet.Unload();
            _ruleSets.Clear();
            base.Stopping();
        }

        public override void ProcessTasks()
        {
            base.ProcessTasks();

            DateTime now = DateTime.Now;
            foreach (RuleSetRuntime ruleSet in _ruleSets)
            {
                if (ruleSet.IsCyclic && now >= ruleSet.NextRun)
                {
                    ruleSet.NextRun = now.AddMilliseconds(Math.Max(100, ruleSet.Frequency));
                    ruleSet.Fire();
                }
                ruleSet.StepFlowcharts();
            }
        }

        public override void OnEvent(IEvent ev)
        {
            if (ev?.Info is RuleSetRuntime ruleSet)
                ruleSet.Fire();
        }

        private static void RegisterHandlers(bool register)
        {
            if (register)
            {
                RuleBasedSystemHelper.RegisterInsertAssertionsEvent(InsertAssertions);
                RuleBasedSystemHelper.RegisterDeleteAssertionsEvent(DeleteAssertions);
                RuleBasedSystemHelper.RegisterGetAssertionsEvent(GetAssertions);
                RuleBasedSystemHelper.RegisterResetAssertionsEvent(ResetAssertions);
                RuleBasedSystemHelper.RegisterRunFlowchartEvent(RunFlowchart);
                RuleBasedSystemHelper.RegisterRunAllFlowchartsEvent(RunAllFlowcharts);
                RuleBasedSystemHelper.RegisterStopFlowchartEvent(StopFlowchart);
                RuleBasedSystemHelper.RegisterStopAllFlowchartsEvent(StopAllFlowcharts);
            }
            else
            {
                RuleBasedSystemHelper.UnregisterInsertAssertionsEvent(InsertAssertions);
                RuleBasedSystemHelper.UnregisterDeleteAssertionsEvent(DeleteAssertions);
                RuleBasedSystemHelper.UnregisterGetAssertionEvent(GetAssertions);
                RuleBasedSystemHelper.UnregisterResetAssertionsEvent(ResetAssertions);
                RuleBasedSystemHelper.UnregisterRunFlowchartEvent(RunFlowchart);
                RuleBasedSystemHelper.UnregisterRunAllFlowchartsEvent(RunAllFlowcharts);
                RuleBasedSystemHelper.UnregisterStopFlowchartEvent(StopFlowchart);
                RuleBasedSystemHelper.UnregisterStopAllFlowchartsEvent(StopAllFlowcharts);
            }
        }

        private static RuleSetRuntime FindRuleSet(string ruleSetName)
        {
            lock (s_ruleSets)
                return s_ruleSets.FirstOrDefault(r => r.Name == ruleSetName);
        }

        /// <summary>
        /// The assertions of a rule set are the lines of its assertions file: inserted once each, deleted by text or
        /// by a filter they contain.
        /// </summary>
        private static int InsertAssertions(string ruleSetName, List<string> assertions)
        {
            RuleSetRuntime ruleSet = FindRuleSet(ruleSetName);
            if (ruleSet == null)
                return AssertionsError;
            RbsHelper.InsertInAssertionFile(ruleSet.AssertionFile, assertions);
            return 0;
        }

        private static int DeleteAssertions(string ruleSetName, List<string> assertions, string filter)
        {
            RuleSetRuntime ruleSet = FindRuleSet(ruleSetName);
            if (ruleSet == null)
                return AssertionsError;
            if (filter != null)
                RbsHelper.DeleteAssertionWithFilter(ruleSet.AssertionFile, filter);
            else
                RbsHelper.DeleteAssertionInFile(ruleSet.AssertionFile, assertions);
            return 0;
        }

        private static List<string> GetAssertions(string ruleSetName)
        {
            return RbsHelper.GetAssertions(FindRuleSet(ruleSetName)?.AssertionFile);
        }

        private static int ResetAssertions(string ruleSetName)
        {
            RuleSetRuntime ruleSet = FindRuleSet(ruleSetName);
            if (ruleSet == null)
                return ResetAssertionsRuleSetError;
            ruleSet.ResetAssertions();
            return 0;
        }

        private static int RunFlowchart(string docName) => ForFlowcharts((r, f) => f.Name == docName, (r, f) => r.RunFlowchart(f));

        private static int RunAllFlowcharts(string ruleSetName) => ForFlowcharts((r, f) => r.Name == ruleSetName, (r, f) => r.RunFlowchart(f));

        private static int StopFlowchart(string docName) => ForFlowcharts((r, f) => f.Name == docName, (r, f) => r.StopFlowchart(f));

        private static int StopAllFlowcharts(string ruleSetName) => ForFlowcharts((r, f) => r.Name == ruleSetName, (r, f) => r.StopFlowchart(f));

        /// <summary>
        /// Calls each chosen flowchart of the rule sets: 0 when the call succeeds for one of them, else the first
        /// error, or FlowchartNotFound when none is chosen.
        /// </summary>
        private static int ForFlowcharts(Func<RuleSetRuntime, RBSDocument, bool> chosen, Func<RuleSetRuntime, RBSDocument, int> call)
        {
            List<Tuple<RuleSetRuntime, RBSDocument>> flowcharts;
            lock (s_ruleSets)
                flowcharts = s_ruleSets.SelectMany(r => r.Flowcharts.Where(f => chosen(r, f)).Select(f => Tuple.Create(r, f))).ToList();
            List<int> results = flowcharts.Select(f => call(f.Item1, f.Item2)).ToList();
            return results.Count == 0 ? FlowchartNotFound : results.Contains(0) ? 0 : results[0];
        }

        /// <summary>
        /// One rule set at run time: its facts, the compiled fact classes, the NRules session factory and the
        /// rules documents registered by name for RuntimeHelper.ExecuteAction.
        /// </summary>
        private class RuleSetRuntime
        {
            private readonly RuleBasedSystemEngine _engine;
            private readonly RBSDocument _ruleSet;
            private readonly List<RBSDocument> _documents;
            private readonly bool _basic;
            private readonly List<Fact> _facts = new List<Fact>();
            private readonly List<string> _registeredRules = new List<string>();
            private readonly Dictionary<string, ISessionFactory> _ruleFactories = new Dictionary<string, ISessionFactory>();
            // The assertion conditions of each rule.
            private readonly List<List<RuleExpression>> _assertionConditions = new List<List<RuleExpression>>();
            // The flowcharts running, with the cycle each runs next.
            private readonly Dictionary<RBSDocument, int> _running = new Dictionary<RBSDocument, int>();
            private List<IRuleDefinition> _rules;
            private List<Type> _types;
            private ISessionFactory _factory;
            private ITagEvent _trigger;

            public RuleSetRuntime(RuleBasedSystemEngine engine, RBSDocument ruleSet, List<RBSDocument> documents)
            {
                _engine = engine;
                _ruleSet = ruleSet;
                _documents = documents;
                _basic = !engine.RunsAdvancedRuleSets;
            }

            public int Frequency => _ruleSet.RuleSetsConfig?.Frequency ?? 1000;

            public bool IsCyclic => _trigger == null;

            public DateTime NextRun { get; set; } = DateTime.MinValue;

            private string DocName => Paths.ReturnCompiledGroupName(_ruleSet.FullName, _ruleSet.Editor.DocDirectory);

            public string Name => _ruleSet.Name;

            public string AssertionFile => Path.Combine(_ruleSet.Folder, "Assertions.ast");

            /// <summary>
            /// The rules documents of the rule set that hold flowchart rules.
            /// </summary>
            public List<RBSDocument> Flowcharts => _documents.Where(d => d.Type == 1 && d.RulesConfig != null && d.RulesConfig.FlowchartRules.Count > 0
                && SamePath(d.Folder, _ruleSet.Folder)).ToList();

            public bool Load()
            {
                string folder = _ruleSet.Folder;
                string root = Paths.RuleBasedSystemPath;

                // The facts of the rule set folder, then those of the rule-based system folder (the first definition
                // of a name wins, as RbsHelper.FillAutoCompleteFacts reads them).
                foreach (RBSDocument factsDoc in _documents.Where(d => d.Type == 2 && d.FactsConfig != null
                             && (SamePath(d.Folder, folder) || SamePath(d.Folder, root))).OrderBy(d => SamePath(d.Folder, folder) ? 0 : 1))
                {
                    foreach (Fact fact in factsDoc.FactsConfig.Facts)
                        if (fact.Enabled && _facts.All(f => f.Name != fact.Name))
                            _facts.Add(fact);
                }

                List<RBSDocument> rulesDocs = _documents.Where(d => d.Type == 1 && d.RulesConfig != null && SamePath(d.Folder, folder)).ToList();
                List<string> rulesNames = rulesDocs.Select(RuleName).ToList();

                Assembly assembly = ReflectionHelper.CreateRuleSetAssembly(DocName, _facts, rulesNames, _basic);
                if (assembly == null)
                    return false;

                _types = ReflectionHelper.GetTypes(assembly, _facts);

                List<IRuleDefinition> rules = new List<IRuleDefinition>();
                foreach (RBSDocument rulesDoc in rulesDocs)
                {
                    IRuleDefinition rule = BuildRule(assembly, rulesDoc);
                    if (rule != null)
                        rules.Add(rule);
                }

                _factory = new RuleCompiler().Compile(rules);
                _rules = rules;

                if (!File.Exists(AssertionFile))
                    ResetAssertions();
                SubscribeTrigger(true);
                return true;
            }

            public void Unload()
            {
                SubscribeTrigger(false);
                foreach (string name in _registeredRules)
                    EngineRuntimeHelper.UnregisterRule(name);
                _registeredRules.Clear();
            }

            /// <summary>
            /// Inserts the current facts into a new session of the rule set (or of the factory given) and fires the rules
            /// that match; the number of rules fired.
            /// </summary>
            public int Fire(ISessionFactory factory = null)
            {
                factory = factory ?? _factory;
                if (factory == null)
                    return 0;

                RuleSetsConfig config = _ruleSet.RuleSetsConfig;
                if (config != null && !config.IsEnable)
                    return 0;

                List<object> objects = new List<object>();
                foreach (Fact fact in _facts)
                {
                    Type type = _types.FirstOrDefault(t => t.Name == fact.Name);
                    if (type == null)
                        continue;

                    List<List<object>> rows = fact.GetValues();
                    if (rows == null)
                        continue;
                    foreach (List<object> row in rows)
                    {
                        object obj = ReflectionHelper.CreateObject(type, row, fact.ColumnInfos, fact.Type == "Tag", _basic, DocName);
                        if (obj != null)
                            objects.Add(obj);
                    }
                }

                // Each assertion condition takes the rule set's assertions that read as its parts. The words a rule's
                // conditions take together are facts, each once: no word, and each of those joined with each value of a
                // condition that gives the same word to the variables both name.
                List<string> assertions = RbsHelper.GetAssertions(AssertionFile);
                List<AssertionValue> words = new List<AssertionValue>();
                foreach (List<RuleExpression> rule in _assertionConditions)
                {
                    List<AssertionValue> ruleWords = new List<AssertionValue> { new AssertionValue(new Dictionary<string, string>()) };
                    foreach (RuleExpression item in rule)
                    {
                        AssertionConditionalExpression condition = (AssertionConditionalExpression)item.ConditionExpression;
                        item.ExecuteAssertionsExpressions(RuntimeHelper.PrepareAssertionsExpressions(condition, assertions));
                        ruleWords.AddRange(ruleWords.SelectMany(w => condition.AssertionValues.Where(v => v.Variables.All(p => !w.Variables.TryGetValue(p.Key, out string word) || word == p.Value))
                            .Select(v => new AssertionValue(new Dictionary<string, string>(w.Variables.Concat(v.Variables).Distinct())))).ToList());
                    }
                    words.AddRange(ruleWords);
                }
                objects.AddRange(words.GroupBy(w => string.Join(" ", w.Variables.OrderBy(p => p.Key))).Select(g => g.First()));

                ISession session = factory.CreateSession();
                session.InsertAll(objects);
                return session.Fire();
            }

            /// <summary>
            /// Fires the rule of that name alone on the current facts; true when it fired.
            /// </summary>
            private bool FireRule(string name)
            {
                name = name?.Replace(" ", "") ?? "";
                if (!_ruleFactories.TryGetValue(name, out ISessionFactory factory))
                {
                    IRuleDefinition rule = _rules?.FirstOrDefault(r => r.Name == name);
                    if (rule == null)
                        return false;
                    _ruleFactories[name] = factory = new RuleCompiler().Compile(new[] { rule });
                }
                return Fire(factory) > 0;
            }

            /// <summary>
            /// Writes the assertions file anew with the statements of the rule set's assertions document (empty without
            /// one).
            /// </summary>
            public void ResetAssertions()
            {
                RBSDocument assertions = _documents.FirstOrDefault(d => d.Type == 3 && SamePath(d.Folder, _ruleSet.Folder));
                (assertions ?? _ruleSet).ResetAssertions(AssertionFile);
            }

            public int RunFlowchart(RBSDocument flowchart)
            {
                RuleSetsConfig config = _ruleSet.RuleSetsConfig;
                if (config != null && !config.IsEnable)
                    return FlowchartNotEnabled;

                lock (_running)
                {
                    if (_running.ContainsKey(flowchart))
                        return FlowchartAlreadyRunning;
                    flowchart.InitFlowchartItems();
                    if (!flowchart.GetFlowchartCycle(0).OfType<FlowchartRule>().Any())
                        return InitialDecisionNodeNotFound;
                    _running[flowchart] = 0;
                }
                return 0;
            }

            public int StopFlowchart(RBSDocument flowchart)
            {
                lock (_running)
                    return _running.Remove(flowchart) ? 0 : FlowchartNotRunning;
            }

            /// <summary>
            /// Runs the next cycle (RBSDocument.GetFlowchartCycle) of each running flowchart: first its flowchart rules
            /// that nothing leads to, then each block that a block run before links to with a connector of that
            /// block's result. A flowchart rule fires its rule and its result is whether the rule fired; an action
            /// acts; a goal resets the assertions when it says so and ends the flowchart unless it continues when
            /// reached. A flowchart with no block left to run ends.
            /// </summary>
            public void StepFlowcharts()
            {
                lock (_running)
                {
                    foreach (RBSDocument flowchart in _running.Keys.ToList())
                    {
                        int cycle = _running[flowchart]++;
                        List<IDiagramItem> items = flowchart.GetFlowchartCycle(cycle).Where(i => !i.AlreadyExecuted && (cycle == 0 ? i is FlowchartRule
                            : flowchart.GetConnectorsFrom(i).Any(from => from.AlreadyExecuted && from.ConnectorsTo.Any(c => c.Id == i.Id
                                && string.Equals(c.ConnectorValue, from.LastResult.ToString(), StringComparison.OrdinalIgnoreCase))))).ToList();
                        if (items.Count == 0)
                            _running.Remove(flowchart);

                        foreach (IDiagramItem item in items)
                        {
                            item.AlreadyExecuted = true;
                            if (item is FlowchartRule rule)
                                rule.LastResult = FireRule(rule.RuleName);
                            else if (item is RuleBasedSystemEditor.Properties.Action action)
                            {
                                action.Execute(null, AssertionFile);
                                action.LastResult = true;
                            }
                            else if (item is Goal goal)
                            {
                                if (goal.ResetAssertions)
                                    ResetAssertions();
                                if (!goal.ContinueWhenReached)
                                    _running.Remove(flowchart);
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// The rule of a rules document: its rules' expressions joined by their operators make the condition, on
            /// one pattern per fact class they use; the action calls the generated SvAction class of the document.
            /// </summary>
            private IRuleDefinition BuildRule(Assembly assembly, RBSDocument rulesDoc)
            {
                string name = RuleName(rulesDoc);
                Dictionary<string, ParameterExpression> parameters = _types.ToDictionary(t => t.Name, t => Expression.Parameter(t, t.Name));
                List<Type> typesUsed = new List<Type>();
                List<AggregateFunction> aggregateFunctions = _ruleSet.RuleSetsConfig?.AggregateFunctions;

                Expression condition = null;
                string lastOperator = null;
                foreach (Rule rule in rulesDoc.RulesConfig.Rules)
                {
                    Expression expression = LambaExpressionHelper.CreateExpression(parameters, _facts, rule.Expressions.ToList(), typesUsed, aggregateFunctions, _basic, null);
                    if (expression == null)
                        continue;
                    if (condition == null)
                        condition = expression;
                    else if (lastOperator != null && lastOperator.Trim().StartsWith("Or", StringComparison.OrdinalIgnoreCase))
                        condition = Expression.OrElse(condition, expression);
                    else
                        condition = Expression.AndAlso(condition, expression);
                    lastOperator = rule.NextOperator;
                }

                // Basic rule sets act through their generated SvAction class; advanced ones have none and call the
                // runtime helper directly.
                Type actionType = _basic ? ReflectionHelper.GetActionType(assembly, name) : null;
                if (condition == null || typesUsed.Count == 0 || (_basic && actionType == null))
                {
                    RuntimeHelper.Log(rulesDoc.FullName, _basic, LogLevel.MessageSeverity.Warning, rulesDoc.FullName + ": the rule uses no fact and is not run.");
                    return null;
                }

                LambdaExpression lambda = LambaExpressionHelper.CreateLambaExpression(parameters, condition, _types, typesUsed);
                if (lambda == null)
                    return null;

                RuleBuilder builder = new RuleBuilder();
                builder.Name(name);
                GroupBuilder lhs = builder.LeftHandSide();
                PatternBuilder last = null;
                foreach (Type type in typesUsed)
                    last = lhs.Pattern(type, type.Name);
                last.Condition(lambda);

                ParameterExpression context = Expression.Parameter(typeof(IContext), "context");
                List<ParameterExpression> factParameters = typesUsed.Select(t => parameters[t.Name]).ToList();
                IEnumerable<Expression> factArguments = factParameters.Select(p => (Expression)Expression.Convert(p, typeof(object)));
                Expression call;
                if (_basic)
                {
                    MethodInfo execute = actionType.GetMethods().FirstOrDefault(m => m.Name.StartsWith("ExecuteAction") && m.GetParameters().Length == factParameters.Count);
                    if (execute == null)
                        return null;
                    call = Expression.Call(Expression.New(actionType), execute, factArguments);
                }
                else
                {
                    name = DocName + "/" + name;
                    call = Expression.Call(typeof(EngineRuntimeHelper).GetMethod(nameof(EngineRuntimeHelper.ExecuteAction)), Expression.Constant(name),
                        Expression.ListInit(Expression.New(typeof(List<object>)), factArguments));
                }
                builder.RightHandSide().Action(Expression.Lambda(call, new[] { context }.Concat(factParameters)));

                RuleBasedSystemEditor.Properties.Action[] actions = rulesDoc.RulesConfig.Actions.ToArray();
                string assertionFile = AssertionFile;
                EngineRuntimeHelper.RegisterRule(name, facts =>
                {
                    foreach (RuleBasedSystemEditor.Properties.Action action in actions)
                        action.Execute(facts, assertionFile);
                });
                _registeredRules.Add(name);
                _assertionConditions.Add(rulesDoc.RulesConfig.Rules.SelectMany(r => r.Expressions).Where(e => e.ConditionExpression is AssertionConditionalExpression).ToList());

                return builder.Build();
            }

            private void SubscribeTrigger(bool subscribe)
            {
                string trigger = _ruleSet.RuleSetsConfig?.Trigger;
                if (string.IsNullOrEmpty(trigger))
                    return;

                ITag tag = TagManager.GetRuntimeTagFromTagName(trigger.TrimStart('@')) as ITag;
                if (tag == null || TagManager.IsDummyTag(tag))
                    return;

                if (subscribe)
                {
                    _trigger = _engine.CreateEvent(EngEventType.Simple, TagEventType.Asynchronous) as ITagEvent;
                    _trigger.Tag = tag;
                    _trigger.Info = this;
                    tag.Value.Subscribe(_trigger, true, false);
                }
                else if (_trigger != null)
                {
                    tag.Value.Subscribe(_trigger, false, false);
                    _trigger = null;
                }
            }

            private static string RuleName(RBSDocument rulesDoc)
            {
                return rulesDoc.Name.Replace(" ", "");
            }

            private static bool SamePath(string a, string b)
            {
                if (a == null || b == null)
                    return false;
                return string.Equals(Path.GetFullPath(a).TrimEnd('/', '\\'), Path.GetFullPath(b).TrimEnd('/', '\\'), StringComparison.Ordinal);
            }
        }
    }
}
