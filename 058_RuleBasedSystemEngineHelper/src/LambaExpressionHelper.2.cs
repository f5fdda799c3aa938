/*
 * Turns a list of editor-built rule conditions into a LINQ boolean expression tree, wraps it in a
 * typed Func lambda, and builds a matching action lambda whose first parameter is the NRules
 * IContext. CreateExpression walks the conditions and uses a stack to handle "And (" and "Or ("
 * groups. It hands each term to GetExpression, which gets a comparison from GetParameter.
 * GetParameter resolves the left side with GetParameterPropertie, converts the value text with
 * ConvertValue and picks the operator with ConvertCheckExpressionType. While resolving,
 * GetParameterPropertie appends each fact type it touches to the shared typesUsed list, so
 * CreateExpression must run before CreateLambaExpression, which turns that list into the delegate
 * type and its parameters.
 */
using ConfigSuite.ProjectSettings;
using Kernel;
using Kernel.Helpers;
using Kernel.Tag;
using NRules.RuleModel;
using RuleBasedSystemEditor.Properties;
using RuleBasedSystemEngine.Helper;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading;

namespace RuleBasedSystemEngine.Helper
{
    /// <summary>
    /// Static builders with no fields, so the only state shared between calls is the caller's
    /// parameter dictionary and the typesUsed list passed in.
    /// </summary>
    public class LambaExpressionHelper
    {
        /// <summary>
        /// Returns null when typesUsed is empty or holds more than nine types, since
        /// ChooseCorrectType has no Func for those counts.
        /// </summary>
        public static LambdaExpression CreateLambaExpression(Dictionary<string, ParameterExpression> dicParamters, Expression filterExpression, List<Type> types, List<Type> typesUsed)
        {

            // With n = typesUsed.Count the delegate type is Func with n inputs and a bool result,
            // e.g. fact types A and B give Func<A, B, bool>.
            var type = ChooseCorrectType(typesUsed);
            if (type != null)
            {
                List<ParameterExpression> methodParameters = new List<ParameterExpression>();
                // Parameters are taken in the dictionary's enumeration order, while the delegate's
                // type arguments follow typesUsed order; Expression.Lambda needs each parameter's
                // type to match its position, so the two orders must agree.
                foreach (var keyPair in dicParamters)
                {
                    // Only entries whose key equals the Name of a used type are kept, so keys are
                    // expected to be type names and facts the filter never touches get no
                    // parameter.
                    if (typesUsed.FirstOrDefault(t => t.Name == keyPair.Key) != null)
                    {
                        methodParameters.Add(keyPair.Value);
                    }
                }

                // filterExpression must be bool-typed and built over these same
                // ParameterExpression instances, or Expression.Lambda throws.
                var lambda = Expression.Lambda(type, filterExpression, methodParameters.ToArray());
                return lambda;
            }

            return null;
        }

        /// <summary>
        /// Builds one boolean tree from the conditions in list order. mainExpression holds the
        /// top-level result, expression holds the group inside the current bracket, and the stack
        /// keeps enclosing groups while a nested one is open. Returns null for an empty list.
        /// </summary>
        public static Expression CreateExpression(Dictionary<string, ParameterExpression> dicParamters, List<Fact> facts, List<RuleExpression> expressions, List<Type> typesUsed)
        {
            Expression mainExpression = null;
            Expression expression = null;

            // Each nested bracket pushes the enclosing group here so it can be popped and joined
            // back on ')'.
            Stack<Expression> queue = new Stack<Expression>();
            bool insideBracket = false;

            // Only the operator of the most recently opened bracket is held; it decides how the
            // group is joined when its bracket closes.
            string nextOperator = "";


            foreach (var item in expressions)
            {
                if (item.NextOperator != null)
                {
                    // An item that opens a bracket is not skipped: after this block it falls
                    // through to GetExpression, so it supplies the first term inside the new
                    // group.
                    if (item.NextOperator.ToUpper() == "And (".ToUpper())
                    {
                        nextOperator = "And";
                        // Opening a bracket while already inside one saves the partial group and
                        // starts a fresh one, so the nested group begins from null.
                        if (insideBracket)
                        {
                            queue.Push(expression);
                            expression = null;
                        }

                        insideBracket = true;
                    }
                    else if (item.NextOperator.ToUpper() == "Or (".ToUpper())
                    {
                        nextOperator = "Or";
                        if (insideBracket)
                        {
                            queue.Push(expression);
                            expression = null;
                        }

                        insideBracket = true;
                    }
                    else if (item.NextOperator == ")")
                    {
                        // True only when an enclosing group was saved; otherwise the closed group
                        // joins the top-level result.
                        insideBracket = queue.Count > 0 && queue.Count > 0;

                        // The closing bracket takes the most recently opened bracket first,
                        // because the stack is LIFO. It joins with the operator of the most recently opened
                        // bracket, since nextOperator holds only one value.
                        var exp = insideBracket ? queue.Pop() : mainExpression;

                        // exp is null only at top level when nothing has been built yet, and then
                        // the group simply becomes the top-level result.
                        if (exp != null)
                        {
                            // Worked case: a, then b with "And (", then c with "Or", then ")" give
                            // mainExpression = a, expression = b, then expression = Or(b, c), and
                            // on ')' mainExpression = And(a, Or(b, c)).
                            if (nextOperator == "Or")
                            {
                                exp = Expression.Or(exp, expression);
                            }
                            else
                            {
                                // Uses the same And-then-AndAlso choice that GetExpression applies
                                // to plain terms.
                                if (exp.NodeType == ExpressionType.And || exp.NodeType == ExpressionType.AndAlso)
                                {
                                    exp = Expression.AndAlso(exp, expression);
                                }
                                else
                                {
                                    exp = Expression.And(exp, expression);
                                }
                            }

                            // Inside an outer bracket the joined result becomes that group's
                            // running expression; at top level it becomes the result and the group
                            // slot is cleared for the next bracket.
                            if (insideBracket)
                            {
                                expression = exp;
                            }
                            else
                            {
                                mainExpression = exp;
                                expression = null;
                            }
                        }
                        else
                        {
                            mainExpression = expression;
                            expression = null;
                        }
                        // A ')' item carries no comparison of its own, so it never reaches
                        // GetExpression.
                        continue;
                    }
                }

                // The term extends whichever expression is current: the open group inside a
                // bracket, otherwise the top-level result.
                var exp1 = GetExpression(facts, insideBracket ? expression : mainExpression, item, dicParamters, typesUsed);

                // A null result leaves the current expression unchanged, so a condition that can't
                // be built is dropped without ending the build.
                if (exp1 != null)
                {
                    if (insideBracket)
                    {
                        expression = exp1;
                    }
                    else
                    {
                        mainExpression = exp1;
                    }
                }
            }

            // Only groups closed by a ')' are merged into the result; a group still open when the
            // list ends is not part of the returned tree.
            return mainExpression;
        }

        /// <summary>
        /// Builds the comparison for one item and joins it onto previousExpression, returning the
        /// joined tree, or null for a ')' item or when no comparison could be built.
        /// </summary>
        private static Expression GetExpression(IList<Fact> facts, object previousExpression, object item, Dictionary<string, ParameterExpression> dicParamters, List<Type> typesUsed)
        {
            var expParameter = (RuleExpression)item;

            if (expParameter.NextOperator == ")")
            {
                return null;
            }

            Expression word = GetParameter(facts, item, dicParamters, typesUsed);
            if (word != null)
            {
                // Not negates only this term's comparison before it is joined, not the running
                // expression.
                if (expParameter.Not)
                {
                    word = Expression.Not(word);
                }

                // The first term of a group or of the whole list stands alone and its NextOperator
                // is not read; for every later term NextOperator must be set, since it is
                // upper-cased to choose the join.
                if (previousExpression == null)
                {
                    previousExpression = word;
                }
                else if (expParameter.NextOperator.ToUpper() == "And".ToUpper())
                {
                    // The first And uses Expression.And, which for bools evaluates both sides;
                    // once the left is already an And or AndAlso node, joins use short-circuiting
                    // AndAlso, so a, b, c all with "And" give AndAlso(And(a, b), c).
                    if (((Expression)previousExpression).NodeType == ExpressionType.And || ((Expression)previousExpression).NodeType == ExpressionType.AndAlso)
                    {
                        previousExpression = Expression.AndAlso((Expression)previousExpression, word);
                    }
                    else
                    {
                        previousExpression = Expression.And((Expression)previousExpression, word);
                    }
                }
                else
                {
                    // Any NextOperator other than "And", compared case-insensitively, joins with
                    // Expression.Or, which for bools evaluates both sides.
                    previousExpression = Expression.Or((Expression)previousExpression, word);
                }

                return (Expression)previousExpression;
            }

            return null;
        }

        /// <summary>
        /// Left side is the fact property or literal from GetParameterPropertie, right side is the
        /// item's value text converted to a constant of a matching type, and the operator text
        /// picks the comparison. Returns null when neither a comparison nor a fact-to-fact equality
        /// can be formed.
        /// </summary>
        private static Expression GetParameter(IList<Fact> facts, object item, Dictionary<string, ParameterExpression> dicParamters, List<Type> typesUsed)
        {
            // Set through ref by GetParameterPropertie to a type name when one is known;
            // ConvertValue uses it to choose how to parse the value.
            string conditionType = null;
            var left = GetParameterPropertie(facts, item, dicParamters, typesUsed, ref conditionType);

            String right = RuntimeHelper.ConvertExpressionValue((RuleExpression)item);

            var value = ConvertValue(right, left, conditionType);


            // op is null when the operator text is empty or ConvertValue found no branch for the
            // left side's type, as when the left side is a whole fact object rather than a scalar.
            var op = ConvertCheckExpressionType(((RuleExpression)item).Operator, left, value);
            if (op == null)
            {
                ParameterExpression parameter;
                // If the value text is a key in the parameter dictionary, the item becomes
                // Expression.Equal between the left side and that fact parameter; otherwise the
                // item yields nothing.
                if (dicParamters.TryGetValue(right, out parameter))
                {
                    op = Expression.Equal(left, parameter);
                }
                else
                {
                    return null;
                }
            }

            // A between condition adds a lower bound read from ValueBefore and OperatorBefore,
            // parsed with the same left side and condition type as the main value.
            if (((RuleExpression)item).ConditionExpression is IConditionBetween conditionExpression)
            {
                var value2 = ConvertValue(conditionExpression.ValueBefore, left, conditionType);
                var opb = conditionExpression.OperatorBefore;
                // OperatorBefore is written with the bound on the left, as in "10 < x", so '<' and
                // '<=' are flipped to keep x on the left: "10 < x <= 20" becomes x > 10 and x <=
                // 20.
                if (opb == "<")
                {
                    opb = ">";
                }
                else if (opb == "<=")
                {
                    opb = ">=";
                }

                var op2 = ConvertCheckExpressionType(opb, left, value2);
                // The lower bound comes first and is joined with Expression.And, so both
                // comparisons are evaluated.
                op = Expression.And(op2, op);

            }



            return op;
        }

        /// <summary>
        /// Resolves an item's Property text to the left-hand expression. If the fact name found in
        /// the text has a parameter, a property access on it is returned and its type recorded in
        /// typesUsed; otherwise the other overload turns the text into a constant.
        /// </summary>
        private static Expression GetParameterPropertie(IList<Fact> facts, object item, Dictionary<string, ParameterExpression> dicParamters, List<Type> typesUsed, ref string strConditionType)
        {
            string tag = ((RuleExpression)item).Property;
            if (tag.Contains('@'))
            {
                // For the quality and alarm conditions the tag text is swapped for a value from
                // the runtime tag manager or the alarm lookup and typed as Integer; if the lookup
                // returns null the tag text is kept.
                if (((RuleExpression)item).Condition == "Tag Quality")
                {
                    strConditionType = "Integer";
                    var t = TagManager.GetRuntimeTagFromTagName(tag) as Kernel.Tag.ITag;
                    if (t != null)
                    {
                        tag = t.Quality.ValueString;
                    }
                }
                else if (((RuleExpression)item).Condition == "Tag Alarmed")
                {
                    strConditionType = "Integer";
                    var alarm = RuntimeHelper.GetAlarmType((RuleExpression)item);
                    if (alarm != null)
                    {
                        tag = alarm;
                    }
                }
                else
                {
                    // Other tag references take their condition type from the tag and their text
                    // from the tag's converted value, so unless that text names a fact parameter
                    // the method ends in the constant-building overload.
                    strConditionType = RuntimeHelper.GetFactTagType(tag, true);
                    tag = RuntimeHelper.ConvertTagValue(tag);
                }
            }

            // factName is set before the '#' is stripped, but both later branches overwrite it
            // from the stripped text, so the '#' never reaches the lookup.
            var factName = tag;
            var prop = "";
            bool joinProperty = false;
            // A leading '#' marks a property of a fact, which gets the tag-specific handling below
            // when that fact's Type is "Tag".
            if (tag.StartsWith('#'))
            {
                tag = tag.Substring(1);
                joinProperty = true;
            }

            string[] props = null;

            // Only the first two segments set fact and property, e.g. "Pump.Speed" gives factName
            // "Pump" and prop "Speed"; deeper segments are handled by the customRule loop.
            if (tag.Contains('.'))
            {
                props = tag.Split('.');
                if (factName.Length > 0)
                {
                    factName = props[0];
                    prop = props[1];
                }
            }
            else
            {
                factName = tag;
            }

            ParameterExpression par;
            // A missing key leaves par null, which sends the text to the constant-building
            // overload.
            dicParamters.TryGetValue(factName, out par);
            if (par != null)
            {
                Type t = par.Type;

                // typesUsed is filled here in order of first use, and that order later fixes the
                // Func type arguments in CreateLambaExpression; a null list skips recording.
                if (typesUsed != null && !typesUsed.Contains(t))
                {
                    typesUsed.Add(t);
                }

                bool customRule = false;
                // For a '#' property of a Tag fact the condition type is read from the fact's tag
                // name plus everything from the first '.', and a bare fact reference defaults to
                // its Value property.
                if (joinProperty)
                {
                    var fact = facts.FirstOrDefault(f => f.Name == factName);
                    if (fact != null && fact.Type == "Tag")
                    {
                        var tagName = fact.Tag;
                        var index = tag.IndexOf('.');
                        if (index >= 0)
                        {
                            tagName += tag.Substring(index);
                        }

                        strConditionType = RuntimeHelper.GetFactTagType(tagName, true);
                        if (String.IsNullOrEmpty(prop))
                        {
                            prop = "Value";
                        }

                        customRule = true;
                    }
                }

                // prop must name a public property of par.Type here, or Expression.Property
                // throws.
                var pr = Expression.Property(par, prop);

                // Walks the remaining path segments: each segment past the second is accessed in
                // turn, and if the last is not Name, Value, Quality or Timestamp a trailing Value
                // is added. "#Pump.Speed" gives par.Speed.Value, while "#Pump.Speed.Quality" gives
                // par.Speed.Quality.
                if (customRule && props != null)
                {
                    for (var i = 1; i < props.Length; i++)
                    {
                        if (props.Length > i + 1)
                        {
                            var p = props[i + 1];
                            pr = Expression.Property(pr, p);
                        }
                        else
                        {
                            var p = props[i];
                            if (p != "Name" && p != "Value" && p != "Quality" && p != "Timestamp")
                            {
                                pr = Expression.Property(pr, "Value");
                            }
                        }
                    }
                }

                // Compares the property's length instead of its text; the lower-case "integer"
                // differs from the enum name "Integer", so ConvertValue picks the int branch from
                // the left side's type instead.
                if (((RuleExpression)item).Condition == "String Length")
                {
                    pr = Expression.Property(pr, "Length");
                    strConditionType = "integer";
                }

                return pr;
            }

            // No fact parameter matched, so the resolved text itself becomes a constant left side.
            return GetParameterPropertie(ref strConditionType, tag, ((RuleExpression)item).Condition);
        }

        /// <summary>
        /// Builds a constant from text, where right is the text and left is the condition name as
        /// the caller passes them. A known condition type parses the text to that type; if that
        /// fails or no type is known, the text is tried as int, double, bool and date-time in that
        /// order, then kept as a string, so the result is never null.
        /// </summary>
        private static Expression GetParameterPropertie(ref String conditionType, Object right, Object left)
        {
            Expression value = null;

            // String Length becomes the constant length of the text itself, e.g. "abcd" gives 4.
            if ((string)left == "String Length")
            {
                conditionType = "integer";
                value = Expression.Constant(((string)right).Length);
            }

            if (value == null && !String.IsNullOrEmpty(conditionType))
            {
                if (conditionType == EnumTagType.String.ToString())
                {
                    value = Expression.Constant(right);
                }
                else if (conditionType == EnumTagType.Boolean.ToString())
                {
                    // Boolean values may be written "1" or "0", which bool.TryParse rejects, so
                    // they are mapped to "true" and "false" first.
                    if ((string) right == "1")
                    {
                        right = "true";
                    }
                    else if ((string) right == "0")
                    {
                        right = "false";
                    }

                    if (bool.TryParse((string)right, out bool boolRight))
                    {
                        value = Expression.Constant(boolRight);
                    }
                }
                else if (conditionType == EnumTagType.Integer.ToString())
                {
                    if (int.TryParse((string)right, out int intRight))
                    {
                        value = Expression.Constant(intRight);
                    }
                }
                else if (conditionType == EnumTagType.Float.ToString())
                {
                    if (double.TryParse((string)right, out double floatRight))
                    {
                        value = Expression.Constant(floatRight);
                    }
                }
                else if (conditionType == EnumTagType.DateTime.ToString())
                {
                    // Date-times must match the project's date format and time format joined by
                    // one space, in the current thread's culture.
                    if (DateTime.TryParseExact((string)right, ProjectSettingsHandler.DateFormat + @" " + ProjectSettingsHandler.TimeFormat, Thread.CurrentThread.CurrentCulture, DateTimeStyles.None, out DateTime dateTimeRight))
                    {
                        value = Expression.Constant(dateTimeRight);
                    }
                }
            }

            // Untyped or unparsed text: "12" becomes int 12, "true" becomes bool true, and a
            // decimal number becomes a double when it parses with the current culture's separator.
            if (value == null)
            {
                if (int.TryParse((string)right, out int intValue))
                {
                    value = Expression.Constant(intValue);
                }
                else if (double.TryParse((string)right, out double doubleValue))
                {
                    value = Expression.Constant(doubleValue);
                }
                else if (bool.TryParse((string)right, out bool boolValue))
                {
                    value = Expression.Constant(boolValue);
                }
                else if (DateTime.TryParseExact((string)right, ProjectSettingsHandler.DateFormat + @" " + ProjectSettingsHandler.TimeFormat, Thread.CurrentThread.CurrentCulture, DateTimeStyles.None, out DateTime dateTimeValue))
                {
                    value = Expression.Constant(dateTimeValue);
                }
                else
                {
                    value = Expression.Constant(right);
                }
            }

            return value;
        }

        /// <summary>
        /// Converts the value text to a constant whose type fits the left side. Guid and short are
        /// chosen by the left side's type alone; in the other branches the condition type text is
        /// checked alongside the type and branches are tried in order, so a "String" condition type
        /// yields a string constant even when the left side is numeric. Returns null when no branch
        /// fits, while text that doesn't parse makes the Parse or Convert call throw.
        /// </summary>
        private static Expression ConvertValue(object valueExpression, Expression left, string conditionType)
        {
            Expression value = null;

            // A tag reference in the value is replaced by the tag's converted value before
            // parsing.
            if (((string)valueExpression).Contains('@'))
            {
                valueExpression = RuntimeHelper.ConvertTagValue((String)valueExpression);
            }

            if (left.Type == typeof(Guid))
            {
                value = Expression.Constant(Guid.Parse((string)valueExpression));
            }
            else if (left.Type == typeof(short))
            {
                value = Expression.Constant(Convert.ToInt16((string)valueExpression));
            }
            else if (conditionType == EnumTagType.String.ToString() || left.Type == typeof(string))
            {
                value = Expression.Constant(valueExpression);
            }
            else if (conditionType == EnumTagType.Boolean.ToString() || left.Type == typeof(bool))
            {
                if ((string)valueExpression == "0")
                {
                    valueExpression = "false";
                }

                if ((string)valueExpression == "1")
                {
                    valueExpression = "true";
                }

                value = Expression.Constant(Convert.ToBoolean((string)valueExpression));
            }
            else if (conditionType == EnumTagType.Integer.ToString() || left.Type == typeof(int))
            {
                value = Expression.Constant(Convert.ToInt32((string)valueExpression));
            }
            else if (left.Type == typeof(decimal))
            {
                // The separator is swapped to the current culture's before Convert.ToDecimal,
                // which parses with that culture: in a '.' culture "3,5" becomes "3.5", giving
                // 3.5.
                if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                {
                    if (((string)valueExpression).Contains(","))
                    {
                        valueExpression = ((string)valueExpression).Replace(",", ".");
                    }
                }
                else if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == "," && ((string)valueExpression).Contains("."))
                {
                    valueExpression = ((string)valueExpression).Replace(".", ",");
                }

                value = Expression.Constant(Convert.ToDecimal((string)valueExpression));
            }
            else if (left.Type == typeof(float))
            {
                // Same separator normalization as the decimal branch, before Convert.ToSingle.
                if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                {
                    if (((string)valueExpression).Contains(","))
                    {
                        valueExpression = ((string)valueExpression).Replace(",", ".");
                    }
                }
                else if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == "," && ((string)valueExpression).Contains("."))
                {
                    valueExpression = ((string)valueExpression).Replace(".", ",");
                }

                value = Expression.Constant(Convert.ToSingle((string)valueExpression));
            }
            else if (conditionType == EnumTagType.Float.ToString() || left.Type == typeof(double))
            {
                if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                {
                    if (((string)valueExpression).Contains(","))
                    {
                        valueExpression = ((string)valueExpression).Replace(",", ".");
                    }
                }
                else if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == "," && ((string)valueExpression).Contains("."))
                {
                    valueExpression = ((string)valueExpression).Replace(".", ",");
                }

                value = Expression.Constant(Convert.ToDouble((string)valueExpression));
            }
            else if (left.Type == typeof(DateTimeOffset))
            {
                // Now is read once when the tree is built, so the constant holds that build time,
                // not the time the rule is evaluated.
                if ((string)valueExpression == "Now")
                {
                    valueExpression = DateTimeOffset.Now;
                }
                else
                {
                    valueExpression = DateTimeOffset.ParseExact((string)valueExpression, ProjectSettingsHandler.DateFormat + @" " + ProjectSettingsHandler.TimeFormat, Thread.CurrentThread.CurrentCulture);
                }

                value = Expression.Constant(valueExpression);
            }
            else if (conditionType == EnumTagType.DateTime.ToString() || left.Type == typeof(DateTime))
            {
                // As with DateTimeOffset, Now is fixed at build time; other text must match the
                // project date and time formats exactly or ParseExact throws.
                if ((string)valueExpression == "Now")
                {
                    valueExpression = DateTime.Now;
                }
                else
                {
                    valueExpression = DateTime.ParseExact((string)valueExpression, ProjectSettingsHandler.DateFormat + @" " + ProjectSettingsHandler.TimeFormat, Thread.CurrentThread.CurrentCulture);

                }

                value = Expression.Constant(valueExpression);
            }

            return value;
        }

        /// <summary>
        /// Maps symbolic or worded operator text to a comparison. Returns null if the text is empty
        /// or either side is null; any unrecognised text, such as "=", gives Expression.Equal.
        /// </summary>
        private static Expression ConvertCheckExpressionType(object op, Expression left, Expression right)
        {
            Expression methodExpression;
            var text = (string)op;

            if (string.IsNullOrEmpty(text) || left == null || right == null)
            {
                return null;
            }

            if (text == "<" || text == "Less Than")
            {
                methodExpression = Expression.LessThan(left, right);
            }
            else if (text == "<=" || text == "Less or Equals To")
            {
                methodExpression = Expression.LessThanOrEqual(left, right);
            }
            else if (text == "!=" || text == "Different Than")
            {
                methodExpression = Expression.NotEqual(left, right);
            }
            else if (text == "Does not Contain")
            {
                // Contains is resolved by name as an instance method on the left side's type
                // taking the right side, so the left must have a Contains accepting the right's
                // type, such as string.Contains(string).
                methodExpression = Expression.Not(Expression.Call(left, "Contains", Type.EmptyTypes, right));
            }
            else if (text == ">" || text == "Greater Than")
            {
                methodExpression = Expression.GreaterThan(left, right);
            }
            else if (text == ">=" || text == "Greater or Equals To")
            {
                methodExpression = Expression.GreaterThanOrEqual(left, right);
            }
            else if (text == "Contains")
            {
                methodExpression = Expression.Call(left, "Contains", Type.EmptyTypes, right);
            }
            else
            {
                methodExpression = Expression.Equal(left, right);
            }

            return methodExpression;
        }

        /// <summary>
        /// Gives Func with one input per entry plus a bool result; counts outside one to nine give
        /// null.
        /// </summary>
        private static Type ChooseCorrectType(List<Type> types)
        {
            switch (types.Count)
            {
                case 1:
                    return typeof(Func<,>).MakeGenericType(new[] { types[0], typeof(bool) }
                       );

                case 2:
                    return typeof(Func<,,>).MakeGenericType(new[] { types[0], types[1], typeof(bool) }
                       );

                case 3:
                    return typeof(Func<,,,>).MakeGenericType(new[] { types[0], types[1], types[2], typeof(bool) }
                      );

                case 4:
                    return typeof(Func<,,,,>).MakeGenericType(new[] { types[0], types[1], types[2], types[3], typeof(bool) }
                     );

                case 5:
                    return typeof(Func<,,,,,>).MakeGenericType(new[] { types[0], types[1], types[2], types[3], types[4], typeof(bool) }
                     );

                case 6:
                    return typeof(Func<,,,,,,>).MakeGenericType(new[] { types[0], types[1], types[2], types[3], types[4], types[5], typeof(bool) }
                    );

                case 7:
                    return typeof(Func<,,,,,,,>).MakeGenericType(new[] { types[0], types[1], types[2], types[3], types[4], types[5], types[6], typeof(bool) }
                    );

                case 8:
                    return typeof(Func<,,,,,,,,>).MakeGenericType(new[] { types[0], types[1], types[2], types[3], types[4], types[5], types[6], types[7], typeof(bool) }
                    );

                case 9:
                    return typeof(Func<,,,,,,,,,>).MakeGenericType(new[] { types[0], types[1], types[2], types[3], types[4], types[5], types[6], types[7], types[8], typeof(bool) }
                    );

                default:
                    return null;
            }
        }

        /// <summary>
        /// For n fact types, finds GetActionExpression(n+1) by name, closes it over IContext,
        /// actionType and the fact types, and invokes it with "ExecuteAction" + n; two fact types A
        /// and B call GetActionExpression3&lt;IContext, actionType, A, B&gt;("ExecuteAction2").
        /// </summary>
        public static LambdaExpression CreateLambaExpressionAction(Type actionType, List<Type> types)
        {
            MethodInfo method = typeof(LambaExpressionHelper).GetMethod("GetActionExpression" + (types.Count + 1));
            var expression = ChooseGenericAction(method, actionType, types);

            // The invoke target is null because the GetActionExpression methods are static.
            return (LambdaExpression)expression.Invoke(null, new[] { "ExecuteAction" + types.Count });
        }

        /// <summary>
        /// Switches on n + 1 so the case number matches the suffix of the method the caller looked
        /// up; each case supplies n + 2 type arguments, and counts above nine give null.
        /// </summary>
        private static MethodInfo ChooseGenericAction(object method, Type actionType, List<Type> types)
        {
            switch (types.Count + 1)
            {
                case 1:
                    return ((MethodInfo)method).MakeGenericMethod(new[] { typeof(IContext), actionType }
                      );

                case 2:
                    return ((MethodInfo)method).MakeGenericMethod(new[] { typeof(IContext), actionType, types[0] }
                     );

                case 3:
                    return ((MethodInfo)method).MakeGenericMethod(new[] { typeof(IContext), actionType, types[0], types[1] }
                    );

                case 4:
                    return ((MethodInfo)method).MakeGenericMethod(new[] { typeof(IContext), actionType, types[0], types[1], types[2] }
                   );

                case 5:
                    return ((MethodInfo)method).MakeGenericMethod(new[] { typeof(IContext), actionType, types[0], types[1], types[2], types[3] }
                  );

                case 6:
                    return ((MethodInfo)method).MakeGenericMethod(new[] { typeof(IContext), actionType, types[0], types[1], types[2], types[3], types[4] }
                 );

                case 7:
                    return ((MethodInfo)method).MakeGenericMethod(new[] { typeof(IContext), actionType, types[0], types[1], types[2], types[3], types[4], types[5] }
               );

                case 8:
                    return ((MethodInfo)method).MakeGenericMethod(new[] { typeof(IContext), actionType, types[0], types[1], types[2], types[3], types[4], types[5], types[6] }
              );

                case 9:
                    return ((MethodInfo)method).MakeGenericMethod(new[] { typeof(IContext), actionType, types[0], types[1], types[2], types[3], types[4], types[5], types[6], types[7] }
              );

                default:
                    return null;
            }
        }
        /// <summary>
        /// With no facts the lambda takes the context and the action object, and calls the named
        /// method on the action object with that same object as its only argument.
        /// </summary>
        public static Expression<Action<T, T1>> GetActionExpression1<T, T1>(string methodName)
        {
            // The context parameter is named ctx; the others are named after their type's Name,
            // the same naming CreateLambaExpression relies on when it matches dictionary keys to
            // type names.
            var param1 = Expression.Parameter(typeof(T), "ctx");
            var param2 = Expression.Parameter(typeof(T1), typeof(T1).Name);

            // GetMethod by name alone returns null if T1 has no public method of that name and
            // throws if it has more than one.
            MethodInfo methodInfo = typeof(T1).GetMethod(methodName);
            var methodCallExpression = Expression.Call(param2, methodInfo, param2);

            var lambda = Expression.Lambda<Action<T, T1>>(methodCallExpression, param1, param2);

            return lambda;
        }

        /// <summary>
        /// With facts, the action object is the call target and each fact parameter is passed as an
        /// argument in declaration order after the context.
        /// </summary>
        public static Expression<Action<T, T1, T2>> GetActionExpression2<T, T1, T2>(string methodName)
        {
            var param1 = Expression.Parameter(typeof(T), "ctx");
            var param2 = Expression.Parameter(typeof(T1), typeof(T1).Name);
            var param3 = Expression.Parameter(typeof(T2), typeof(T2).Name);

            MethodInfo methodInfo = typeof(T1).GetMethod(methodName);
            var methodCallExpression = Expression.Call(param2, methodInfo, param3);

            var lambda = Expression.Lambda<Action<T, T1, T2>>(methodCallExpression, param1, param2, param3);

            return lambda;
        }

        /// <summary>
        /// Same pattern with two fact arguments, so ExecuteAction2 on the action type must take
        /// them in this order.
        /// </summary>
        public static Expression<Action<T, T1, T2, T3>> GetActionExpression3<T, T1, T2, T3>(string methodName)
        {
            var param1 = Expression.Parameter(typeof(T), "ctx");
            var param2 = Expression.Parameter(typeof(T1), typeof(T1).Name);
            var param3 = Expression.Parameter(typeof(T2), typeof(T2).Name);
            var param4 = Expression.Parameter(typeof(T3), typeof(T3).Name);

            MethodInfo methodInfo = typeof(T1).GetMethod(methodName);
            var methodCallExpression = Expression.Call(param2, methodInfo, param3, param4);

            var lambda = Expression.Lambda<Action<T, T1, T2, T3>>(methodCallExpression, param1, param2, param3, param4);

            return lambda;
        }

        /// <summary>
        /// Same pattern with three fact arguments for ExecuteAction3.
        /// </summary>
        public static Expression<Action<T, T1, T2, T3, T4>> GetActionExpression4<T, T1, T2, T3, T4>(string methodName)
        {
            var param1 = Expression.Parameter(typeof(T), "ctx");
            var param2 = Expression.Parameter(typeof(T1), typeof(T1).Name);
            var param3 = Expression.Parameter(typeof(T2), typeof(T2).Name);
            var param4 = Expression.Parameter(typeof(T3), typeof(T3).Name);
            var param5 = Expression.Parameter(typeof(T4), typeof(T4).Name);

            MethodInfo methodInfo = typeof(T1).GetMethod(methodName);
            var methodCallExpression = Expression.Call(param2, methodInfo, param3, param4, param5);

            var lambda = Expression.Lambda<Action<T, T1, T2, T3, T4>>(methodCallExpression, param1, param2, param3, param4, param5);

            return lambda;
        }

        /// <summary>
        /// Same pattern with four fact arguments for ExecuteAction4.
        /// </summary>
        public static Expression<Action<T, T1, T2, T3, T4, T5>> GetActionExpression5<T, T1, T2, T3, T4, T5>(string methodName)
        {
            var param1 = Expression.Parameter(typeof(T), "ctx");
            var param2 = Expression.Parameter(typeof(T1), typeof(T1).Name);
            var param3 = Expression.Parameter(typeof(T2), typeof(T2).Name);
            var param4 = Expression.Parameter(typeof(T3), typeof(T3).Name);
            var param5 = Expression.Parameter(typeof(T4), typeof(T4).Name);
            var param6 = Expression.Parameter(typeof(T5), typeof(T5).Name);

            MethodInfo methodInfo = typeof(T1).GetMethod(methodName);
            var methodCallExpression = Expression.Call(param2, methodInfo, param3, param4, param5, param6);

            var lambda = Expression.Lambda<Action<T, T1, T2, T3, T4, T5>>(methodCallExpression, param1, param2, param3, param4, param5, param6);

            return lambda;
        }

        /// <summary>
        /// Same pattern with five fact arguments for ExecuteAction5.
        /// </summary>
        public static Expression<Action<T, T1, T2, T3, T4, T5, T6>> GetActionExpression6<T, T1, T2, T3, T4, T5, T6>(string methodName)
        {
            var param1 = Expression.Parameter(typeof(T), "ctx");
            var param2 = Expression.Parameter(typeof(T1), typeof(T1).Name);
            var param3 = Expression.Parameter(typeof(T2), typeof(T2).Name);
            var param4 = Expression.Parameter(typeof(T3), typeof(T3).Name);
            var param5 = Expression.Parameter(typeof(T4), typeof(T4).Name);
            var param6 = Expression.Parameter(typeof(T5), typeof(T5).Name);
            var param7 = Expression.Parameter(typeof(T6), typeof(T6).Name);

            MethodInfo methodInfo = typeof(T1).GetMethod(methodName);
            var methodCallExpression = Expression.Call(param2, methodInfo, param3, param4, param5, param6, param7);

            var lambda = Expression.Lambda<Action<T, T1, T2, T3, T4, T5, T6>>(methodCallExpression, param1, param2, param3, param4, param5, param6, param7);

            return lambda;
        }

        /// <summary>
        /// Same pattern with six fact arguments for ExecuteAction6.
        /// </summary>
        public static Expression<Action<T, T1, T2, T3, T4, T5, T6, T7>> GetActionExpression7<T, T1, T2, T3, T4, T5, T6, T7>(string methodName)
        {
            var param1 = Expression.Parameter(typeof(T), "ctx");
            var param2 = Expression.Parameter(typeof(T1), typeof(T1).Name);
            var param3 = Expression.Parameter(typeof(T2), typeof(T2).Name);
            var param4 = Expression.Parameter(typeof(T3), typeof(T3).Name);
            var param5 = Expression.Parameter(typeof(T4), typeof(T4).Name);
            var param6 = Expression.Parameter(typeof(T5), typeof(T5).Name);
            var param7 = Expression.Parameter(typeof(T6), typeof(T6).Name);
            var param8 = Expression.Parameter(typeof(T7), typeof(T7).Name);

            MethodInfo methodInfo = typeof(T1).GetMethod(methodName);
            var methodCallExpression = Expression.Call(param2, methodInfo, param3, param4, param5, param6, param7, param8);

            var lambda = Expression.Lambda<Action<T, T1, T2, T3, T4, T5, T6, T7>>(methodCallExpression, param1, param2, param3, param4, param5, param6, param7, param8);

            return lambda;
        }

        /// <summary>
        /// Same pattern with seven fact arguments for ExecuteAction7, the largest form given here.
        /// </summary>
        public static Expression<Action<T, T1, T2, T3, T4, T5, T6, T7, T8>> GetActionExpression8<T, T1, T2, T3, T4, T5, T6, T7, T8>(string methodName)
        {
            var param1 = Expression.Parameter(typeof(T), "ctx");
            var param2 = Expression.Parameter(typeof(T1), typeof(T1).Name);
            var param3 = Expression.Parameter(typeof(T2), typeof(T2).Name);
            var param4 = Expression.Parameter(typeof(T3), typeof(T3).Name);
            var param5 = Expression.Parameter(typeof(T4), typeof(T4).Name);
            var param6 = Expression.Parameter(typeof(T5), typeof(T5).Name);
            var param7 = Expression.Parameter(typeof(T6), typeof(T6).Name);
            var param8 = Expression.Parameter(typeof(T7), typeof(T7).Name);
            var param9 = Expression.Parameter(typeof(T8), typeof(T8).Name);

            MethodInfo methodInfo = typeof(T1).GetMethod(methodName);
            var methodCallExpression = Expression.Call(param2, methodInfo, param3, param4, param5, param6, param7, param8, param9);

            var lambda = Expression.Lambda<Action<T, T1, T2, T3, T4, T5, T6, T7, T8>>(methodCallExpression, param1, param2, param3, param4, param5, param6, param7, param8, param9);

            return lambda;
        }
    }
}
