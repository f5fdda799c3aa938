namespace RuleBasedSystemAdvancedEngine
{
    /// <summary>
    /// The advanced rule-based system engine ("Rule Based Advanced System"): the rule sets marked
    /// IsAdvancedRuleSet, loaded, compiled into NRules rules and fired as the basic engine does them. Their rules
    /// have no generated action classes; a fired rule runs the actions of its document through the runtime helper.
    /// </summary>
    public class RuleBasedSystemAdvancedEngine : RuleBasedSystemEngine.RuleBasedSystemEngine
    {
        public override string EngineName => "Rule Based Advanced System";

        protected override bool RunsAdvancedRuleSets => true;
    }
}
