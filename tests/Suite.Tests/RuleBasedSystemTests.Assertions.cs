/*
 * Drives the Plant rule set's assertions from start to end. The theory runs once with the basic
 * engine and once with the advanced engine. Each run writes a rule set and four rules documents
 * into a temp project and starts the engine on its own thread. It then inserts and deletes
 * assertions through SVRuleBasedSystem and checks Target and the assertions held.
 * WriteAssertionRule builds each pattern rule from short strings that Parts splits into text and
 * variable pieces. Where a rule must fire, the test waits with WaitFor; where nothing may fire, it
 * sleeps a fixed time and then checks.
 */
using System.Text.RegularExpressions;
using Kernel.Collections;
using Kernel.Engine;
using Kernel.Tag;
using RuleBasedSystemEditor;
using RuleBasedSystemEditor.Properties;
using RuleBasedSystemEditor.Properties.ConditionExpression;
using ZentaDex.Libs;
using Xunit;

namespace Suite.Tests
{
    public partial class RuleBasedSystemTests
    {
        // Rule set "Plant" with the rule Running: when "Pump1 running" is asserted, set Target to 1. It fires after the
        // function library inserts that assertion, not before (another assertion held), and not after it is deleted.
        // Its rules with an Assertion action: Seen ("[Pump] running" inserts "seen [Pump]"), NotClosed (NOT "[Thing]
        // closed" inserts "all clear" while no assertion reads so) and Feeds ("[P] running" And "[P] ok" And "[V] open",
        // with the same word for P, insert "[P] feeds [V]").
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void RuleWithAnAssertionConditionFiresWhileItsAssertionIsHeld(bool advanced)
        {
            string dir = NewProject(advanced ? "rbsassertadv" : "rbsassert");
            // The advanced engine is held in a RuleBasedSystemEngine variable, so the same Run and
            // Stop calls serve both cases.
            RuleBasedSystemEngine.RuleBasedSystemEngine engine = advanced ? new RuleBasedSystemAdvancedEngine.RuleBasedSystemAdvancedEngine() : new RuleBasedSystemEngine.RuleBasedSystemEngine();
            try
            {
                // The listener is added only when the engine asks for tag changes, and before
                // TagManager.Init loads the tags.
                if (engine.ListensTagManagerChanges)
                    TagManager.AddListener(engine.ListenerRule);
                Assert.True(TagManager.Init(false, true));
                var editor = new RBSEditor();
                RBSDocument ruleSet = NewDocument(editor, "Plant.rbs", 0);
                ruleSet.RuleSetsConfig.Frequency = 200;
                ruleSet.IsAdvancedRuleSet = advanced;
                ruleSet.SaveForced();

                RBSDocument rules = NewDocument(editor, "Running.rbs", 1);
                var condition = new AssertionConditionalExpression();
                // The whole phrase goes into one conditional with no Type set, unlike the rules
                // made by Parts, which split it into Text and Variable pieces.
                condition.AssertionConditionals.Add(new AssertionConditional { Value = "Pump1 running" });
                var rule = new Rule();
                rule.Expressions.Add(new RuleExpression { ConditionExpression = condition });
                rules.RulesConfig.Rules.Add(rule);
                var action = new RuleBasedSystemEditor.Properties.Action { Type = "Tag" };
                action.TagsToSet = new PHIObservableCollection<TagToSet> { new TagToSet { Tag = "Target", Value = "1" } };
                rules.RulesConfig.Actions.Add(action);
                rules.SaveForced();
                WriteAssertionRule(editor, "Seen.rbs", "seen [Pump]", "[Pump] running");
                // The leading "!" becomes Not = true, so "all clear" is inserted while no
                // assertion of the form "X closed" is held.
                WriteAssertionRule(editor, "NotClosed.rbs", "all clear", "![Thing] closed");
                // P appears in the first two conditions, so "[P] running" and "[P] ok" match only
                // when both assertions name the same thing.
                WriteAssertionRule(editor, "Feeds.rbs", "[P] feeds [V]", "[P] running", "[P] ok", "[V] open");

                engine.Run(EngType.Threaded);
                ITag target = TagManager.GetITag("@Target");
                // No assertion is held at start, so NotClosed is the first rule to insert one.
                WaitFor(() => SVRuleBasedSystem.GetAssertions("Plant").Contains("all clear"));
                Assert.Contains("all clear", SVRuleBasedSystem.GetAssertions("Plant"));
                // Each function library call is expected to return 0.
                Assert.Equal(0, SVRuleBasedSystem.InsertNewAssertion("Plant", "Tank closed"));
                Thread.Sleep(400);
                // With "Tank closed" held, NotClosed no longer holds, so the deleted "all clear"
                // must stay away; the check at the Feeds step relies on this.
                Assert.Equal(0, SVRuleBasedSystem.DeleteAssertion("Plant", "all clear"));
                // "Pump1 stopped" differs from "Pump1 running", so Running must not fire and
                // Target stays 0.
                Assert.Equal(0, SVRuleBasedSystem.InsertNewAssertion("Plant", "Pump1 stopped"));
                Thread.Sleep(800);
                Assert.Equal(0, target.Value.ValueInt);

                // The exact phrase fires Running (Target = 1) and also Seen, with Pump bound to
                // Pump1.
                Assert.Equal(0, SVRuleBasedSystem.InsertNewAssertion("Plant", "Pump1 running"));
                WaitFor(() => target.Value.ValueInt == 1);
                Assert.Equal(1, target.Value.ValueInt);
                WaitFor(() => SVRuleBasedSystem.GetAssertions("Plant").Contains("seen Pump1"));
                Assert.Contains("seen Pump1", SVRuleBasedSystem.GetAssertions("Plant"));

                // "Pump1 running" with "Pump2 ok" binds P to two different words, so Feeds cannot
                // fire yet.
                Assert.Equal(0, SVRuleBasedSystem.InsertNewAssertions("Plant", new List<string> { "Pump2 ok", "Valve open" }));
                Thread.Sleep(800);
                Assert.DoesNotContain(SVRuleBasedSystem.GetAssertions("Plant"), a => a.Contains("feeds") || a == "all clear");
                // "Pump1 ok" completes Feeds with P = Pump1 and V = Valve.
                Assert.Equal(0, SVRuleBasedSystem.InsertNewAssertion("Plant", "Pump1 ok"));
                WaitFor(() => SVRuleBasedSystem.GetAssertions("Plant").Contains("Pump1 feeds Valve"));
                // Exactly one result: Pump2 is not running, so no "Pump2 feeds Valve" appears.
                Assert.Equal(new[] { "Pump1 feeds Valve" }, SVRuleBasedSystem.GetAssertions("Plant").Where(a => a.Contains("feeds")));

                Assert.Equal(0, SVRuleBasedSystem.DeleteAssertion("Plant", "Pump1 running"));
                Thread.Sleep(400);
                // Target is reset by hand; with "Pump1 running" deleted, Running must not set it
                // to 1 again.
                TagManager.ChangeTagProperty("Main/Target.Value", 0);
                Thread.Sleep(800);
                Assert.Equal(0, target.Value.ValueInt);

                // Deleting "Tank closed" makes NotClosed hold again, so "all clear" comes back.
                Assert.Equal(0, SVRuleBasedSystem.DeleteAssertion("Plant", "Tank closed"));
                WaitFor(() => SVRuleBasedSystem.GetAssertions("Plant").Contains("all clear"));
                Assert.Contains("all clear", SVRuleBasedSystem.GetAssertions("Plant"));
            }
            finally
            {
                // The finally block runs even when an assertion fails, so the engine thread stops
                // and the temp project is removed.
                engine.Stop();
                TagManager.Reset();
                Directory.Delete(dir, true);
            }
        }

        // A rules document of one rule: the assertion conditions given joined by And (a part in brackets is a
        // variable, a leading "!" negates), and an Assertion action that inserts the assertion given.
        private static void WriteAssertionRule(RBSEditor editor, string file, string insert, params string[] conditions)
        {
            // Type 1 is the rules document type, the same one Running.rbs uses.
            RBSDocument rules = NewDocument(editor, file, 1);
            var rule = new Rule();
            foreach (string text in conditions)
            {
                var condition = new AssertionConditionalExpression();
                // The "!" is stripped here, so Parts sees only the pattern.
                condition.AssertionConditionals.AddRange(Parts(text.TrimStart('!')));
                // Every expression, the last one included, gets NextOperator "And".
                rule.Expressions.Add(new RuleExpression { ConditionExpression = condition, Not = text.StartsWith('!'), NextOperator = "And" });
            }
            rules.RulesConfig.Rules.Add(rule);
            // The inserted statement is parsed like a condition, so in "[P] feeds [V]" the
            // variables are filled from the bindings made by the conditions.
            rules.RulesConfig.Actions.Add(new RuleBasedSystemEditor.Properties.Action { Type = "Assertion", AssertionType = "Insert", InsertAssertions = Parts(insert) });
            rules.SaveForced();
        }

        private static List<AssertionConditional> Parts(string text)
        {
            // The capturing group keeps the brackets in the split. For "[P] feeds [V]" the split
            // gives "", "[P]", " feeds ", "[V]", "". After trimming and dropping the empty pieces,
            // this becomes Variable P, Text feeds, Variable V.
            return Regex.Split(text, @"(\[\w+\])").Select(p => p.Trim()).Where(p => p.Length > 0)
                .Select(p => new AssertionConditional { Type = p.StartsWith('[') ? "Variable" : "Text", Value = p.Trim('[', ']') }).ToList();
        }
    }
}
