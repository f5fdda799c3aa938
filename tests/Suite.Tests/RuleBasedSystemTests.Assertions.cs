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
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void RuleWithAnAssertionConditionFiresWhileItsAssertionIsHeld(bool advanced)
        {
            string dir = NewProject(advanced ? "rbsassertadv" : "rbsassert");
            RuleBasedSystemEngine.RuleBasedSystemEngine engine = advanced ? new RuleBasedSystemAdvancedEngine.RuleBasedSystemAdvancedEngine() : new RuleBasedSystemEngine.RuleBasedSystemEngine();
            try
            {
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
                condition.AssertionConditionals.Add(new AssertionConditional { Value = "Pump1 running" });
                var rule = new Rule();
                rule.Expressions.Add(new RuleExpression { ConditionExpression = condition });
                rules.RulesConfig.Rules.Add(rule);
                var action = new RuleBasedSystemEditor.Properties.Action { Type = "Tag" };
                action.TagsToSet = new PHIObservableCollection<TagToSet> { new TagToSet { Tag = "Target", Value = "1" } };
                rules.RulesConfig.Actions.Add(action);
                rules.SaveForced();

                engine.Run(EngType.Threaded);
                ITag target = TagManager.GetITag("@Target");
                Assert.Equal(0, SVRuleBasedSystem.InsertNewAssertion("Plant", "Pump1 stopped"));
                Thread.Sleep(800);
                Assert.Equal(0, target.Value.ValueInt);

                Assert.Equal(0, SVRuleBasedSystem.InsertNewAssertion("Plant", "Pump1 running"));
                WaitFor(() => target.Value.ValueInt == 1);
                Assert.Equal(1, target.Value.ValueInt);

                Assert.Equal(0, SVRuleBasedSystem.DeleteAssertion("Plant", "Pump1 running"));
                Thread.Sleep(400);
                TagManager.ChangeTagProperty("Main/Target.Value", 0);
                Thread.Sleep(800);
                Assert.Equal(0, target.Value.ValueInt);
            }
            finally
            {
                engine.Stop();
                TagManager.Reset();
                Directory.Delete(dir, true);
            }
        }
    }
}
