/*
 * Provides the shared fixture and more tests for the rule-based system. NewProject writes a
 * project file into a temp folder and saves two integer tags. NewDocument creates an unsaved
 * RBSDocument in the editor's Plant folder, and WriteRuleSet fills a rule set, a facts document
 * and a rules document. The tests load these documents back through the editor, run the basic
 * engine, and run the advanced engine's flowchart against them; Holds compiles bracketed condition
 * lists into lambdas. The engine tests call TagManager.Init before Run, poll Target with WaitFor,
 * and in finally stop the engine, reset TagManager and delete the folder.
 */
using ConfigSuite.ProjectSettings;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.RuleBasedSystem;
using Kernel.Collections;
using Kernel.Tag;
using RuleBasedSystemEditor;
using RuleBasedSystemEditor.Helpers;
using RuleBasedSystemEditor.Properties;
using ZentaDex.Libs;
using Xunit;

namespace Suite.Tests
{
    public partial class RuleBasedSystemTests
    {
        /// <summary>
        /// A minimal settings document holding only date and time formats; NewProject writes it as
        /// Demo.prj and asserts that initProjectSettings accepts it.
        /// </summary>
        private const string Prj =
            "<ProjectSettings xmlns=\"http://schemas.datacontract.org/2004/07/ConfigSuite.ProjectSettings\">" +
            "<DateFormat>yyyy-MM-dd</DateFormat>" +
            "<DateSeparator>-</DateSeparator>" +
            "<TimeFormat>HH:mm:ss</TimeFormat>" +
            "</ProjectSettings>";

        // A project in a temp folder with the integer tags Main/Source and Main/Target.
        private static string NewProject(string name)
        {
            // CreateTempSubdirectory makes a new folder with a unique name on each call, so runs
            // never share project files.
            string dir = Directory.CreateTempSubdirectory(name).FullName;
            string prj = Path.Combine(dir, "Demo.prj");
            File.WriteAllText(prj, Prj);
            Assert.True(ProjectSettingsHandler.initProjectSettings(prj));
            Paths.Project = prj;
            // The rule-set classes are compiled against the engine and Newtonsoft.Json of the install folder.
            Paths.InstallPath = AppContext.BaseDirectory;

            TagFactory factory = new TagFactory();
            TagManager main = new TagManager("Main");
            Assert.True(main.Add("Source", factory.Create(EnumTagType.Integer)));
            Assert.True(main.Add("Target", factory.Create(EnumTagType.Integer)));
            main.Save(false);
            // The tags are saved with the project and TagManager is reset, so each test must call
            // TagManager.Init before it uses them.
            TagManager.Reset();
            return dir;
        }

        /// <summary>
        /// Every document is placed in the folder Plant, the rule set name that the
        /// SVRuleBasedSystem calls use. Types in use are 0 for a rule set, 1 for rules and 2 for
        /// facts. Nothing is written until the caller saves the document.
        /// </summary>
        internal static RBSDocument NewDocument(RBSEditor editor, string file, int type)
        {
            string folder = Path.Combine(editor.Path, "Plant");
            Directory.CreateDirectory(folder);
            var doc = new RBSDocument { Editor = editor, HasFile = true };
            doc.Path = Path.Combine(folder, file);
            doc.Type = type;
            // Type 0 is the default: setting it creates no configuration.
            if (type == 0)
                doc.RuleSetsConfig = new RuleSetsConfig();
            return doc;
        }

        // Rule set "Plant": the tag fact Speed (tag Source) and the rule High: Speed >= 10 sets Target to 1. An advanced
        // one fires on a change of Source only.
        private static void WriteRuleSet(RBSEditor editor, bool advanced = false)
        {
            RBSDocument ruleSet = NewDocument(editor, "Plant.rbs", 0);
            ruleSet.RuleSetsConfig.Frequency = 200;
            ruleSet.IsAdvancedRuleSet = advanced;
            if (advanced)
                ruleSet.RuleSetsConfig.Trigger = "Source";
            ruleSet.SaveForced();

            var columns = new List<ColumnInfo>();
            var fact = new Fact { Name = "Speed", Type = "Tag", Tag = "Source", Enabled = true };
            // CreateClassTag returns the fact's class code and also fills columns, which is then
            // kept as the fact's ColumnInfos.
            fact.ClassCode = RbsHelper.CreateClassTag("Speed", "Source", columns);
            fact.ColumnInfos = columns;
            RBSDocument facts = NewDocument(editor, "Fact.rbs", 2);
            facts.FactsConfig.Facts.Add(fact);
            facts.Save();

            RBSDocument rules = NewDocument(editor, "High.rbs", 1);
            var rule = new Rule();
            // #Speed.Value reads the Value column of the fact Speed, so with Source at 12 the rule
            // holds because 12 >= 10.
            rule.Expressions.Add(new RuleExpression { Property = "#Speed.Value", Operator = ">=", Value = "10" });
            rules.RulesConfig.Rules.Add(rule);
            var action = new RuleBasedSystemEditor.Properties.Action { Type = "Tag" };
            action.TagsToSet = new PHIObservableCollection<TagToSet> { new TagToSet { Tag = "Target", Value = "1" } };
            rules.RulesConfig.Actions.Add(action);
            rules.SaveForced();
        }

        /// <summary>
        /// WaitFor returns quietly after 15 seconds, and each caller then asserts the same
        /// condition, so a timeout fails there and shows the actual value.
        /// </summary>
        private static void WaitFor(Func<bool> condition)
        {
            var watch = System.Diagnostics.Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < 15000)
                Thread.Sleep(50);
        }

        [Fact]
        public void RuleDocumentsLoadBackThroughTheEditor()
        {
            string dir = NewProject("rbsdocs");
            try
            {
                Assert.True(TagManager.Init(false, true));
                var editor = new RBSEditor();
                WriteRuleSet(editor);

                // WriteRuleSet saved three documents: the rule set, the facts and the rules.
                var docs = editor.LoadAllDocuments().Cast<RBSDocument>().ToList();
                Assert.Equal(3, docs.Count);
                RBSDocument facts = Assert.Single(docs, d => d.Type == 2);
                Fact fact = Assert.Single(facts.FactsConfig.Facts);
                Assert.Equal("Source", fact.Tag);
                Assert.Equal(new[] { "Name", "Value", "Quality", "Timestamp" }, fact.ColumnInfos.Select(c => c.Name));
                // A CSV fact whose file is missing reads no rows.
                Assert.Empty(new Fact { Type = "CSV", CsvPath = Path.Combine(dir, "none.csv"), CsvSeparator = ";" }.GetValues());
                RBSDocument rules = Assert.Single(docs, d => d.Type == 1);
                Assert.Equal("#Speed.Value", Assert.Single(Assert.Single(rules.RulesConfig.Rules).Expressions).Property);
                Assert.Equal("Target", Assert.Single(Assert.Single(rules.RulesConfig.Actions).TagsToSet).Tag);
                Assert.Equal(200, Assert.Single(docs, d => d.Type == 0).RuleSetsConfig.Frequency);

                // The rule collections copy their items on Clone and tell whether Remove removed one.
                PHIObservableCollection<TagToSet> tagsToSet = Assert.Single(rules.RulesConfig.Actions).TagsToSet;
                Assert.Equal("Target", Assert.Single((PHIObservableCollection<TagToSet>)tagsToSet.Clone()).Tag);
                // No item in the collection has Tag Other, so Remove has nothing to remove.
                Assert.False(tagsToSet.Remove(new TagToSet { Tag = "Other" }));
                var assertions = new AssertionsConfig().Assertions;
                assertions.Add(new Assertion { Statement = "Pump1 running" });
                Assert.Equal("Pump1 running", Assert.Single((RENRIVANObservableCollection<Assertion>)assertions.Clone()).Statement);
            }
            finally
            {
                TagManager.Reset();
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void BasicEngineFiresARuleThatSetsATag()
        {
            string dir = NewProject("rbsengine");
            var engine = new RuleBasedSystemEngine.RuleBasedSystemEngine();
            try
            {
                if (engine.ListensTagManagerChanges)
                    TagManager.AddListener(engine.ListenerRule);
                Assert.True(TagManager.Init(false, true));
                WriteRuleSet(new RBSEditor());

                engine.Run(EngType.Threaded);
                Assert.True(engine.IsRunning);

                ITag target = TagManager.GetITag("@Target");
                // Source starts at 0, so High must not fire during the first 600 ms.
                Thread.Sleep(600);
                Assert.Equal(0, target.Value.ValueInt);

                // 12 >= 10, so High fires and sets Target to 1.
                TagManager.ChangeTagProperty("Main/Source.Value", 12);
                WaitFor(() => target.Value.ValueInt == 1);
                Assert.Equal(1, target.Value.ValueInt);
            }
            finally
            {
                engine.Stop();
                TagManager.Reset();
                Directory.Delete(dir, true);
            }
        }

        // The flowchart Flow of the advanced rule set runs its flowchart rule High, which sets Target.
        [Fact]
        public void AdvancedEngineRunsAFlowchartWhoseRuleSetsATag()
        {
            string dir = NewProject("rbsflowchart");
            var engine = new RuleBasedSystemAdvancedEngine.RuleBasedSystemAdvancedEngine();
            try
            {
                Assert.True(TagManager.Init(false, true));
                var editor = new RBSEditor();
                WriteRuleSet(editor, true);
                // The flowchart is a rules document (type 1) that names the rule High by its
                // document name without ".rbs".
                RBSDocument flowchart = NewDocument(editor, "Flow.rbs", 1);
                flowchart.RulesConfig.FlowchartRules.Add(new FlowchartRule { RuleName = "High" });
                flowchart.SaveForced();
                // Source changes before the engine runs, so Target must stay 0 until RunFlowchart
                // starts the flowchart.
                TagManager.ChangeTagProperty("Main/Source.Value", 12);

                engine.Run(EngType.Threaded);
                ITag target = TagManager.GetITag("@Target");
                Thread.Sleep(600);
                Assert.Equal(0, target.Value.ValueInt);

                Assert.Equal(0, SVRuleBasedSystem.RunFlowchart("Flow"));
                WaitFor(() => target.Value.ValueInt == 1);
                Assert.Equal(1, target.Value.ValueInt);
            }
            finally
            {
                engine.Stop();
                TagManager.Reset();
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// The lambda parameter R in Holds; each property is one condition term.
        /// </summary>
        public class Row
        {
            public int A { get; set; }
            public int B { get; set; }
            public int C { get; set; }
            public int D { get; set; }
            public int E { get; set; }
        }

        // Conditions "R.<letter> = 1": "And (" opens a bracket holding its row's own term, ")" closes the last one opened.
        private static bool Holds(Row row, params string[] rows)
        {
            var r = System.Linq.Expressions.Expression.Parameter(typeof(Row), "R");
            // Example: "A And (" gives Property R.A and NextOperator "And (" (the text after the
            // letter and a space). "D Or" gives "Or", "E" gives null, and ")" makes an expression
            // with only NextOperator ")".
            List<RuleExpression> expressions = rows.Select(t => t == ")" ? new RuleExpression { NextOperator = ")" }
                : new RuleExpression { Property = "R." + t[0], Operator = "=", Value = "1", NextOperator = t.Length > 1 ? t.Substring(2) : null }).ToList();
            // The only parameter passed is R, mapped by name, with no facts and no types.
            var body = RuleBasedSystemEditor.Helper.LambaExpressionHelper.CreateExpression(new Dictionary<string, System.Linq.Expressions.ParameterExpression> { ["R"] = r },
                new List<Fact>(), expressions, new List<Type>(), null, true, null);
            // Compiles the body into a Func<Row, bool> over R and evaluates it for the given row.
            return System.Linq.Expressions.Expression.Lambda<Func<Row, bool>>(body, r).Compile()(row);
        }

        [Fact]
        public void BracketedConditionsGroupAsWritten()
        {
            // (A Or B) And (C Or D), with no term before the first bracket.
            Assert.False(Holds(new Row { A = 1 }, "A And (", "B Or", ")", "C And (", "D Or", ")"));
            // A = 1 and D = 1: (A Or B) is true and (C Or D) is true, so the result is true; with
            // A alone, C Or D is false.
            Assert.True(Holds(new Row { A = 1, D = 1 }, "A And (", "B Or", ")", "C And (", "D Or", ")"));
            // A And ((B And (C Or D)) Or E): the innermost bracket closes onto B, the next onto A.
            Assert.False(Holds(new Row { B = 1, E = 1 }, "A And (", "B And (", "C And (", "D Or", ")", "E Or", ")", ")"));
            // With A = 1 and E = 1, the inner B And (C Or D) is false, but Or E makes the bracket
            // true, and A And true is true.
            Assert.True(Holds(new Row { A = 1, E = 1 }, "A And (", "B And (", "C And (", "D Or", ")", "E Or", ")", ")"));
            // E And (A Or (B And C)): the outer bracket joins E by its own And, not by the inner Or.
            Assert.False(Holds(new Row { A = 1 }, "E", "A And (", "B Or (", "C And", ")", ")"));
            // With E set as well, both sides of the outer And hold.
            Assert.True(Holds(new Row { A = 1, E = 1 }, "E", "A And (", "B Or (", "C And", ")", ")"));
        }
    }
}
