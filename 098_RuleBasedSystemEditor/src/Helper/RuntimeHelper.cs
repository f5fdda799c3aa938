/*
 * Static helpers that a rule-based system uses at runtime. They resolve a tag's type name, put
 * live tag values into expression text, read alarm states, turn expression values into codes,
 * filter and forward log messages, and build and evaluate assertion matches.
 * PrepareAssertionsExpressions builds a dictionary, keyed by assertion line, of expression trees
 * paired with AssertionValue lists. ExecuteAssertionsExpressions takes that dictionary (or a list
 * of AssertionParam groups) as oParam, evaluates it and rebuilds the item's AssertionsResult.
 * IsAssertionHeld tests AssertionValues against a fact. The only shared state is read through
 * TagManager's runtime tags and the static ProjectSettingsHandler settings.
 */
using Kernel.Tag;
using RuleBasedSystemEditor.Objects;
using RuleBasedSystemEditor.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Kernel.Messages;
using Kernel.Helpers;
using Kernel.Alarm;
using RuleBasedSystemEditor.Properties.ConditionExpression;

namespace RuleBasedSystemEditor.Helper
{
    /// <summary>
    /// Declared abstract so it cannot be instantiated; every member shown is static.
    /// </summary>
    public abstract class RuntimeHelper
    {
        /// <summary>
        /// Returns the StringType of the runtime tag named tagName; for a vector tag it returns the
        /// StringType of its sample element. Returns null when the tag is neither kind or when the
        /// name cannot be resolved and no retry applies.
        /// </summary>
        public static string GetFactTagType(string tagName, bool retry)
        {
            if (string.IsNullOrEmpty(tagName))
                return null;

            var tag = TagManager.GetRuntimeTagFromTagName(tagName);
            if (!TagManager.IsDummyTag(tag))
            {
                var iTag = tag as ITag;
                if (iTag != null)
                    return iTag.StringType;

                var vector = tag as AbstractVector;
                if (vector == null)
                    return null;

                var sample = vector.getSample() as ITag;
                if (sample == null)
                    return null;
                return sample.StringType;
            }

            // The retry only applies to dotted names that did not resolve, and only when the
            // caller asks for it.
            if (!retry || !tagName.Contains('.'))
                return null;

            // Rebuilds the path segment by segment. Segments whose lookup gives null or a dummy
            // tag are dropped. A segment looked up as a vector contributes its sample's AtomicName
            // instead of the written segment. For "A.B" with A a plain tag, "A" is looked up and
            // appended, then the prefix "A" is looked up again and "B" is appended, giving "A.B".
            var paths = tagName.Split('.');
            string fullPath = "";
            foreach (string path in paths)
            {
                // The first pass looks up the segment itself; later passes look up the prefix
                // built so far, not the current segment.
                var partTag = TagManager.GetRuntimeTagFromTagName(string.IsNullOrEmpty(fullPath) ? path : fullPath);
                if (partTag == null || TagManager.IsDummyTag(partTag))
                    continue;

                string partialPath = "";
                var partVector = partTag as AbstractVector;
                if (partVector != null)
                {
                    AbstractTypeString type = partVector.getSample();
                    if (type != null)
                        partialPath = type.AtomicName;
                }
                else
                {
                    partialPath = path;
                }
                fullPath += (string.IsNullOrEmpty(fullPath) ? "" : ".") + partialPath;
            }

            // Nothing along the path resolved, so there is nothing to retry.
            if (string.IsNullOrEmpty(fullPath))
                return null;
            // retry is false here, so the recursion stops after one rebuilt lookup.
            return GetFactTagType(fullPath, false);
        }

        /// <summary>
        /// Replaces every tag reference that TagEnumerator finds in the expression with the tag's
        /// current value as text. A null or empty expression comes back unchanged.
        /// </summary>
        public static string ConvertTagValue(string expression)
        {

            TagEnumerator tagEnumerator = null;
            if (!string.IsNullOrEmpty(expression))
                tagEnumerator = new TagEnumerator(expression);

            List<string> tagsInExpression = new List<string>();
            if (tagEnumerator != null)
            {
                while (tagEnumerator.MoveNext())
                {
                    if (tagEnumerator.Current != null)
                        tagsInExpression.Add(tagEnumerator.Current.TagFull);
                }
            }
            // Sorting puts a name before any longer name it prefixes, such as "T1" before
            // "T1.Level". Walking backwards therefore replaces "T1.Level" first, so the shorter
            // replacement cannot cut into the longer name.
            tagsInExpression.Sort();
            for (int i = tagsInExpression.Count - 1; i >= 0; i--)
            {
                var tagInExpression = tagsInExpression[i];
                // The '@' is dropped only for the lookup. The Replace below uses the original
                // entry, so the '@' is replaced along with the name.
                if (tagInExpression.StartsWith('@'))
                {
                    tagInExpression = tagInExpression.Substring(1, tagInExpression.Length - 1);
                }
                var tag = TagManager.GetRuntimeTagFromTagName(tagInExpression) as ITag;
                // References that do not resolve to an ITag, or whose Value is null, stay in the
                // text as written.
                if (tag != null)
                {
                    var tagProperty = tag.Value;
                    if (tagProperty == null)
                        continue;
                    string tagValue;
                    if (tagProperty.Type == EnumTagType.Float)
                    {
                        // Floats use the project's decimal count: with 2 decimals, 3.14159 becomes
                        // "{0:f2}" and then "3.14", with the current culture's separator.
                        int decimals = ConfigSuite.ProjectSettings.ProjectSettingsHandler.Decimals;
                        tagValue = string.Format("{0:f" + decimals.ToString() + "}", tagProperty.ValueReal);
                    }
                    else
                    {
                        tagValue = tagProperty.ValueString;
                    }
                    // A tag listed twice is replaced on its first pass; the second Replace then
                    // finds nothing.
                    expression =  expression.Replace(tagsInExpression[i], tagValue);
                }
            }
            return expression;
        }

        /// <summary>
        /// Returns the ValueString of the alarm state that the tag-alarmed condition's Type names,
        /// on the tag named by expression.Property. Returns "-1" in every other case: another
        /// condition kind, a tag that is not an ITag, a tag kind or Type that is not handled, a
        /// missing alarm or state, or an empty state string. expression itself must not be null.
        /// </summary>
        public static string GetAlarmType(RuleExpression expression)
        {
            string value = null;

            var conditionExpression = expression.ConditionExpression as TagAlarmedConditionExpression;
            if (conditionExpression != null)
            {
                var tag = TagManager.GetRuntimeTagFromTagName(expression.Property) as ITag;
                if (tag != null)
                {
                    string type = conditionExpression.Type;
                    // Numeric tags support the limit, freeze, deviation and watchdog alarms; the
                    // Type strings are matched case-sensitively.
                    if (tag is ITagNumeric tagNumeric)
                    {
                        switch (type)
                        {
                            case "Hi":
                                if (tagNumeric.LimitAlarmHi != null && tagNumeric.LimitAlarmHi.AlarmState != null)
                                {
                                    value = tagNumeric.LimitAlarmHi.AlarmState.ValueString;
                                }
                                break;
                            case "HiHi":
                                if (tagNumeric.LimitAlarmHiHi != null && tagNumeric.LimitAlarmHiHi.AlarmState != null)
                                {
                                    value = tagNumeric.LimitAlarmHiHi.AlarmState.ValueString;
                                }
                                break;
                            case "Lo":
                                if (tagNumeric.LimitAlarmLo != null && tagNumeric.LimitAlarmLo.AlarmState != null)
                                {
                                    value = tagNumeric.LimitAlarmLo.AlarmState.ValueString;
                                }
                                break;
                            case "LoLo":
                                if (tagNumeric.LimitAlarmLoLo != null && tagNumeric.LimitAlarmLoLo.AlarmState != null)
                                {
                                    value = tagNumeric.LimitAlarmLoLo.AlarmState.ValueString;
                                }
                                break;
                            case "Freeze":
                                if (tagNumeric.FreezeAlarm != null && tagNumeric.FreezeAlarm.AlarmState != null)
                                {
                                    value = tagNumeric.FreezeAlarm.AlarmState.ValueString;
                                }
                                break;
                            case "Deviation":
                                if (tagNumeric.DeviationAlarm != null && tagNumeric.DeviationAlarm.AlarmState != null)
                                {
                                    value = tagNumeric.DeviationAlarm.AlarmState.ValueString;
                                }
                                break;
                            case "WatchDog":
                                if (tagNumeric.WatchDogAlarm != null && tagNumeric.WatchDogAlarm.AlarmState != null)
                                {
                                    value = tagNumeric.WatchDogAlarm.AlarmState.ValueString;
                                }
                                break;
                        }
                    }
                    else if (tag is ITagBool tagBool)
                    {
                        if (type == "True")
                        {
                            if (tagBool.BooleanAlarm != null && tagBool.BooleanAlarm.AlarmState != null)
                            {
                                value = tagBool.BooleanAlarm.AlarmState.ValueString;
                            }
                        }
                        else if (type == "False")
                        {
                            if (tagBool.BooleanAlarmFalse != null && tagBool.BooleanAlarmFalse.AlarmState != null)
                            {
                                value = tagBool.BooleanAlarmFalse.AlarmState.ValueString;
                            }
                        }
                    }
                }
            }
            // An empty state string counts as missing, so it also yields "-1".
            if (!String.IsNullOrEmpty(value))
            {
                return value;
            }
            return "-1";
        }

        /// <summary>
        /// Returns expression.Value, converted for the "Tag Alarmed" and "Aggregate Functions"
        /// conditions; other conditions pass it through unchanged. A null expression gives "".
        /// </summary>
        public static string ConvertExpressionValue(RuleExpression expression, List<AggregateFunction> aggregateFunctions, object[] oParam, RuntimeSource runtime)
        {
            string strValue = "";
            if (expression != null)
            {
                strValue = expression.Value;
                string condition = expression.Condition;
                switch (condition)
                {
                    // Alarm state names map to the codes 0 to 4, so "Active Ack" becomes "3". Any
                    // other text passes through unchanged.
                    case "Tag Alarmed":
                        switch (strValue)
                        {
                            case "None":
                                strValue = "0";
                                break;
                            case "Active Unack":
                                strValue = "1";
                                break;
                            case "Returned Unack":
                                strValue = "2";
                                break;
                            case "Active Ack":
                                strValue = "3";
                                break;
                            case "Returned Ack":
                                strValue = "4";
                                break;
                        }
                        break;
                    case "Aggregate Functions":
                        if (aggregateFunctions != null && strValue != null)
                        {
                            // The function is found by a case-insensitive Description match; the
                            // first match wins. If none matches, the value stays as the function
                            // name.
                            var function = aggregateFunctions.FirstOrDefault(a => a.Description != null && a.Description.ToUpper() == strValue.ToUpper());
                            if (function != null)
                                strValue = function.Execute(oParam, runtime);
                        }
                        break;
                }
                return strValue;
            }
            return strValue;
        }

        /// <summary>
        /// Forwards message to the runtime logger only if two gates pass. First, logging for the
        /// rule's kind (basic or advanced) or for all sources must be enabled. Second, the document
        /// must pass the per-document filter.
        /// </summary>
        public static void Log(string docFullName, bool isBasicRule, ConfigSuite.ProjectSettings.LogLevel.MessageSeverity severity, string message)
        {
            if (isBasicRule)
            {
                if (!ConfigSuite.ProjectSettings.ProjectSettingsHandler.RuntimeLoggerSourceRuleBasedSystem && !ConfigSuite.ProjectSettings.ProjectSettingsHandler.RuntimeLoggerSourceAll)
                    return;
            }
            else
            {
                if (!ConfigSuite.ProjectSettings.ProjectSettingsHandler.RuntimeLoggerSourceRuleBasedSystemAdvanced && !ConfigSuite.ProjectSettings.ProjectSettingsHandler.RuntimeLoggerSourceAll)
                    return;
            }

            bool logEnabled = false;
            // With no per-document map configured, every document logs. With one, docFullName must
            // not be null, and only names shaped "Folder\Doc" can log.
            if (ConfigSuite.ProjectSettings.ProjectSettingsHandler.RuntimeLoggerSourceRbsConfigured != null)
            {
                string docNameOnly = null, folderName = null;
                if (docFullName.Contains('\\'))
                {
                    // Only the first two segments are used: "F\Sub\Doc" is checked as folder "F"
                    // and document "Sub".
                    string[] docFullNameSplit = docFullName.Split('\\');
                    if (docFullNameSplit.Length > 1)
                    {
                        folderName = docFullNameSplit[0];
                        docNameOnly = docFullNameSplit[1];
                    }
                }
                if (!string.IsNullOrEmpty(folderName) && !string.IsNullOrEmpty(docNameOnly))
                {
                    List<string> rules;
                    // Logs only if the folder is a key in the map and its list holds the document
                    // name exactly (a case-sensitive IndexOf).
                    logEnabled =  ConfigSuite.ProjectSettings.ProjectSettingsHandler.RuntimeLoggerSourceRbsConfigured.TryGetValue(folderName, out rules) && rules.IndexOf(docNameOnly) >= 0;
                }
            }
            else
            {
                logEnabled = true;
            }

            if (!logEnabled)
                return;

            if (isBasicRule)
            {
#pragma warning disable CS0618 // Type or member is obsolete
                Kernel.Helpers.RuntimeLogger.Log(severity, RuntimeSource.RuleBasedSystemBasic, message);
#pragma warning restore CS0618 // Type or member is obsolete
            }
            else
            {
#pragma warning disable CS0618 // Type or member is obsolete
                Kernel.Helpers.RuntimeLogger.Log(severity, RuntimeSource.RuleBasedSystemAdvanced, message);
#pragma warning restore CS0618 // Type or member is obsolete
            }
        }

        /// <summary>
        /// The expressions ExecuteAssertionsExpressions runs for an assertion condition, one per assertion (a line of
        /// the rule set's assertions file): whether it reads as the condition's parts in their order, a Text part as
        /// written and a Variable part as one word, with the AssertionValue of the words its variables take.
        /// </summary>
        public static Dictionary<string, Tuple<System.Linq.Expressions.Expression, List<object>>> PrepareAssertionsExpressions(AssertionConditionalExpression condition, List<string> assertions)
        {
            // Parts with blank values are dropped, so they add neither pattern text nor a
            // variable.
            var parts = condition.AssertionConditionals.Where(a => !string.IsNullOrWhiteSpace(a.Value)).ToList();
            // Parts are joined by \s*, so whitespace between parts is optional, while spaces
            // inside one Text part must match exactly after escaping. For Text "pump", Variable
            // "X" and Text "is on", the pattern is ^pump\s*(\S+)\s*is\ on$, and "pump P1 is on"
            // gives X = "P1".
            var regex = new Regex("^" + string.Join(@"\s*", parts.Select(a => a.Type == "Variable" ? @"(\S+)" : Regex.Escape(a.Value.Trim()))) + "$");
            // The variables keep the order of the parts, so variables[i] pairs with capture group
            // i + 1. A repeated variable name keeps the later group's word.
            var variables = parts.Where(a => a.Type == "Variable").Select(a => a.Value.Trim()).ToList();

            var expressions = new Dictionary<string, Tuple<System.Linq.Expressions.Expression, List<object>>>();
            foreach (string assertion in assertions)
            {
                Match match = regex.Match(assertion);
                var words = new Dictionary<string, string>();
                // A line that does not match gets an empty word map but still gets an entry.
                for (int i = 0; match.Success && i < variables.Count; i++)
                    words[variables[i]] = match.Groups[i + 1].Value;

                // The tree is a call to this same regex's IsMatch on the constant line, so its
                // result is fixed here and only read when ExecuteAssertionsExpressions compiles
                // it.
                var isMatch = System.Linq.Expressions.Expression.Call(System.Linq.Expressions.Expression.Constant(regex), nameof(Regex.IsMatch), null, System.Linq.Expressions.Expression.Constant(assertion));
                // Identical assertion lines share one key, so each distinct line has one entry.
                expressions[assertion] = Tuple.Create<System.Linq.Expressions.Expression, List<object>>(isMatch, new List<object> { new AssertionValue(words, assertion) });
            }
            return expressions;
        }

        /// <summary>
        /// Whether an assertion condition holds for the fact AssertionValue: one of its AssertionValues has, for each of
        /// its variables, the word the fact has for it. With no fact, whether one is held.
        /// </summary>
        public static bool IsAssertionHeld(List<AssertionValue> values, AssertionValue fact)
        {
            // An empty list never holds. With a null fact, any value holds. A value with no
            // variables holds for every fact.
            return values.Any(v => fact == null || v.Variables.All(w => fact.Variables.TryGetValue(w.Key, out string word) && word == w.Value));
        }

        /// <summary>
        /// Rebuilds item.AssertionsResult from oParam, which is either the dictionary from
        /// PrepareAssertionsExpressions or a list of AssertionParam groups. It then adds the item's
        /// own AssertionParams for any names those inputs did not produce.
        /// </summary>
        public static void ExecuteAssertionsExpressions(IDiagramItem item, object oParam)
        {
            var handledNames = new List<string>();
            if (item == null)
                return;
            item.AssertionsResult.Clear();
            // An assertion condition takes as its AssertionValues the values of the expressions that hold.
            var assertionCondition = (item as RuleExpression)?.ConditionExpression as AssertionConditionalExpression;
            assertionCondition?.AssertionValues.Clear();

            var expresions = oParam as Dictionary<string, Tuple<System.Linq.Expressions.Expression, List<object>>>;
            if (expresions != null)
            {
                foreach (var pair in expresions)
                {
                    var expression = pair.Value.Item1;
                    var values = pair.Value.Item2;
                    if (pair.Key == null || expression == null)
                        continue;

                    // Each entry is compiled and run on every call; entries whose result is not a
                    // bool are skipped.
                    var result = System.Linq.Expressions.Expression.Lambda(expression).Compile().DynamicInvoke();

                    if (!(result is bool))
                        continue;

                    var asserResult = (bool)result;
                    // Only lines whose expression is true add their AssertionValues to the
                    // condition.
                    if (asserResult)
                        assertionCondition?.AssertionValues.AddRange(values.OfType<AssertionValue>());

                    foreach (var value in values)
                    {
                        var assertionValue = value as AssertionValue;
                        if (assertionValue == null)
                            continue;

                        // Each AssertionValue gets one new Guid, shared by the params it creates,
                        // so they form one group.
                        Guid expressionGuid = System.Guid.NewGuid();

                        foreach (var variable in assertionValue.Variables)
                        {
                            string assertionName = variable.Key;
                            // A param with the same name and word is reused; it keeps its first
                            // Guid and takes the latest line's result. If "P1" matches one line
                            // but not a later one, its Result ends false.
                            var existedParam = item.AssertionsResult.FirstOrDefault(assertion => assertion.Name == assertionName && assertion.Value == variable.Value);
                            if (existedParam == null)
                            {
                                existedParam = new AssertionParam(expressionGuid, assertionName, variable.Value, asserResult);
                                item.AssertionsResult.Add(existedParam);
                            }
                            else
                            {
                                existedParam.Result = asserResult;
                            }
                            if (!handledNames.Contains(assertionName))
                                handledNames.Add(assertionName);
                        }
                    }
                }
            }
            else
            {
                // In this form each inner list is one group: its params are cloned and share a
                // fresh Guid.
                var assertionParams = oParam as List<List<AssertionParam>>;
                if (assertionParams != null)
                {
                    foreach (var param in assertionParams)
                    {
                        Guid expressionGuid = System.Guid.NewGuid();

                        foreach (var ap in param)
                        {
                            var newParam = ap.Clone();
                            newParam.Guid = expressionGuid;
                            item.AssertionsResult.Add(newParam);
                            if (!handledNames.Contains(ap.Name))
                                handledNames.Add(ap.Name);
                        }
                    }
                }
            }

            // Only the item's own params whose names the inputs above did not produce are
            // considered next.
            IList<AssertionParam> assertionParamsCurrent = item.AssertionParams.Where(ap => !handledNames.Contains(ap.Name)).ToList();

            foreach (var param in assertionParamsCurrent)
            {
                // A param whose name and value are already in the results is not added again.
                var existedParam = item.AssertionsResult.FirstOrDefault(assertion => assertion.Name == param.Name && assertion.Value == param.Value);
                if (existedParam != null)
                    continue;

                // The param's group is its other params with the same Guid and a different name.
                var sameGroupParams = item.AssertionParams.Where(ap => ap.Guid == param.Guid && ap.Name != param.Name).ToList();
                bool check = false;

                // A param with no group joins every existing group under an assertion condition:
                // one clone for each distinct Guid among results with another name. Otherwise it
                // is added once below.
                if (sameGroupParams.Count == 0)
                {
                    var expression = item as RuleExpression;
                    if (expression != null && expression.ConditionExpression is AssertionConditionalExpression)
                    {
                        foreach (var otherGuid in item.AssertionsResult.Where(assertion => assertion.Name != param.Name).Select(assertion => assertion.Guid).Distinct().ToList())
                        {
                            var newParam = param.Clone();
                            newParam.Guid = otherGuid;
                            item.AssertionsResult.Add(newParam);
                        }
                    }
                    else
                    {
                        check = true;
                    }
                }
                else
                {
                    // A grouped param is added only when some member of its group, by name and
                    // value, is already in the results. If group {A=1, B=2} has A=1 in the
                    // results, B=2 is added too.
                    foreach (var groupParam in sameGroupParams)
                    {
                        if (item.AssertionsResult.FirstOrDefault(assertion => assertion.Name == groupParam.Name && assertion.Value == groupParam.Value) != null)
                        {
                            check = true;
                            break;
                        }
                    }
                }

                if (check)
                    item.AssertionsResult.Add(param.Clone());
            }
        }
    }
}
