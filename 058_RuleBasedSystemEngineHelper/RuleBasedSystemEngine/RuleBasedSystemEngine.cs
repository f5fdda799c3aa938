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
using RuleBasedSystemEditor.Properties;
using EngineRuntimeHelper = RuleBasedSystemEngine.Helper.RuntimeHelper;

namespace RuleBasedSystemEngine
{
    /// <summary>
    /// The basic rule-based system engine ("Rule Based System"). It loads the rule documents (RBSEditor), and for
    /// each rule set that is not advanced it compiles the fact classes (ReflectionHelper.CreateRuleSetAssembly),
    /// turns every rules document into an NRules rule (condition from LambaExpressionHelper, action through the
    /// generated SvAction class), and fires them on the facts read from tags, CSV files or tables: cyclically every
    /// RuleSetsConfig.Frequency ms, or on a change of its Trigger tag when it has one. A fired rule runs the actions
    /// of its document (tags to set, e-mail, event, script, assertions).
    /// </summary>
    public class RuleBasedSystemEngine : AbstractEngine
    {
        private readonly RBSEditor _editor;
        private readonly List<RuleSetRuntime> _ruleSets = new List<RuleSetRuntime>();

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
        }

        protected override void Stopping()
        {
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
            }
        }

        public override void OnEvent(IEvent ev)
        {
            if (ev?.Info is RuleSetRuntime ruleSet)
                ruleSet.Fire();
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
            /// Inserts the current facts into a new session and fires the rules that match.
            /// </summary>
            public void Fire()
            {
                if (_factory == null)
                    return;

                RuleSetsConfig config = _ruleSet.RuleSetsConfig;
                if (config != null && !config.IsEnable)
                    return;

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

                ISession session = _factory.CreateSession();
                session.InsertAll(objects);
                session.Fire();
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
                string assertionFile = Path.Combine(_ruleSet.Folder, "Assertions.ast");
                EngineRuntimeHelper.RegisterRule(name, facts =>
                {
                    foreach (RuleBasedSystemEditor.Properties.Action action in actions)
                        action.Execute(facts, assertionFile);
                });
                _registeredRules.Add(name);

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
