using System;
using System.Collections.Generic;
using Kernel.Helpers;
using Kernel.Messages;

namespace RuleBasedSystemEngine.Helper
{
    /// <summary>
    /// The entry point the generated rule-set assemblies call when a basic rule fires
    /// (Quamelin.SvAction.ExecuteActionN, written by RuleBasedSystemEditor.Helper.ReflectionHelper): the engine
    /// registers each rule under its name with the actions to run.
    /// </summary>
    public abstract class RuntimeHelper
    {
        private static readonly Dictionary<string, System.Action<object>> s_rules = new Dictionary<string, System.Action<object>>();

        internal static void RegisterRule(string name, System.Action<object> execute)
        {
            lock (s_rules)
                s_rules[name] = execute;
        }

        internal static void UnregisterRule(string name)
        {
            lock (s_rules)
                s_rules.Remove(name);
        }

        /// <summary>
        /// Runs the actions of the rule of that name with the facts that matched (one fact, or a List of them).
        /// </summary>
        public static void ExecuteAction(string name, object facts)
        {
            System.Action<object> execute;
            lock (s_rules)
                s_rules.TryGetValue(name, out execute);

            if (execute == null)
                return;

            try
            {
                execute(facts);
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.RuleBasedSystemBasic, "Rule " + name + ": " + ex.Message);
            }
        }
    }
}
