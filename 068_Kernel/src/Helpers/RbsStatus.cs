/*
 * Statuses for rule-system items, covering rule sets, rules, facts, assertions and flowcharts.
 */
namespace Kernel.Helpers
{
    public enum RbsStatus
    {
        RuleSets,
        Fact,
        RuleNotConfigured,
        RuleError,
        RuleIncomplete,
        RuleComplete,
        RuleDisabled,
        Assertion,
        Flowchart,
        FlowchartDisabled
    }
}
