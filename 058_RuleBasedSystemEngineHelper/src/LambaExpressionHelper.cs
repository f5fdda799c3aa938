/*
 * Builds System.Linq.Expressions trees from lists of RuleExpression rows. CreateExpression reads
 * the rows in order. For each row it builds one comparison between a fact property (or a literal)
 * and a typed constant, then joins the comparisons with And, AndAlso, Or and parenthesised groups.
 * As it goes, GetLeftExpression appends each fact type it touches to typesUsed.
 * CreateLambaExpression then reads that list to wrap the body in a Func<..., bool>, so the list is
 * only complete after CreateExpression has run. Separately, CreateLambaExpressionAction closes one
 * of the GetActionExpressionN builders over IContext, an action type and the fact types, giving a
 * lambda that calls an ExecuteAction method on the action instance.
 */
using Kernel;
using NRules.RuleModel;
using RuleBasedSystemEditor.Properties;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading;
using Kernel.Helpers;
using Kernel.Tag;
using static ConfigSuite.ProjectSettings.ProjectSettingsHandler;


namespace RuleBasedSystemEngine.Helper
{
    /// <summary>
    /// Holds no fields: every member is static and passes state only through its arguments, the ref
    /// type name and the typesUsed list it fills.
    /// </summary>
    public class LambaExpressionHelper
    {
        /// <summary>
        /// Wraps an already built condition body in a lambda whose delegate type is Func over
        /// typesUsed returning bool. Returns null when typesUsed has zero or more than nine
        /// entries.
        /// </summary>
        public static LambdaExpression CreateLambaExpression(Dictionary<string, ParameterExpression> dicParamters, Expression filterExpression, List<System.Type> types, List <System.Type> typesUsed )
        {
            // Null here means the type count is outside one to nine; no lambda is built in that
            // case.
            var delegateType = GetFuncTypeFromTypeList(typesUsed);
            if (delegateType != null)
            {
                var parameters = new List<ParameterExpression>();
                // Keeps only the parameters whose dictionary key equals the Name of some used
                // type. For example, with typesUsed [Order] and keys "Order" and "Customer", only
                // the Order parameter is kept, and the delegate becomes Func<Order, bool>.
                foreach(var paramKeyPair in dicParamters)
                    if( typesUsed.FirstOrDefault(type => type.Name == paramKeyPair.Key) != null)
                        parameters.Add(paramKeyPair.Value);

                // Expression.Lambda throws if the parameters differ from the delegate's argument
                // types in count or order. The list follows the dictionary's enumeration order,
                // while the delegate follows the order of typesUsed, so the two must line up.
                return Expression.Lambda(delegateType, filterExpression,parameters.ToArray());
            }
            return null;
        }

        /// <summary>
        /// Folds the rows left to right into one boolean expression. Rows whose NextOperator is
        /// "And (" or "Or (" open a group; ")" closes it. Example: rows A, B "Or", C "And (", D
        /// "Or", then ")". This gives expression = Or(A,B) and group = Or(C,D). At ")" the stack is
        /// empty and currentAndOr is "And", so the result is And(Or(A,B), Or(C,D)).
        /// </summary>
        public static Expression CreateExpression(Dictionary<string, ParameterExpression> dicParamters, List<Fact> facts, List<RuleExpression> expressions, List<System.Type> typesUsed)
        {
            // expression collects the top-level result. orExpression collects the partial result
            // of the group currently open, whatever its operator.
            Expression expression = null;
            Expression orExpression = null ;

            // Partial results of enclosing groups wait here while a nested group is built. They
            // are taken back with the most recently opened group first.
            Stack<Expression>And_Or_PreviousOrExpression = new Stack<Expression>();
            // True while inside a group, so new comparisons go to orExpression instead of
            // expression.
            bool UseAndOrPreviousOrExpression = false;
            // Remembers only the operator of the most recently opened group. It is used when that
            // group, or any later closing bracket, joins its result to the outer expression.
            string currentAndOr = "";

            for (int i = 0; i < expressions.Count; i++)
            {
                var ruleExpression = expressions[i];
                // A row with no NextOperator skips the group handling and goes straight to
                // building its comparison.
                if (ruleExpression.NextOperator != null)
                {
                    // Opening a group does not skip the row: its own comparison is still built
                    // below and becomes the group's first term.
                    if (ruleExpression.NextOperator.ToUpper() == "And (".ToUpper())
                    {
                        currentAndOr = "And";
                        // Already inside a group means this is a nested one, so the outer group's
                        // partial result is parked and a fresh group begins from null.
                        if (UseAndOrPreviousOrExpression)
                        {
                            And_Or_PreviousOrExpression.Push(orExpression);
                            orExpression = null;
                        }
                        UseAndOrPreviousOrExpression = true;
                    }
                    else if (ruleExpression.NextOperator.ToUpper() == "Or (".ToUpper())
                    {
                        currentAndOr = "Or";
                        if (UseAndOrPreviousOrExpression)
                        {
                            And_Or_PreviousOrExpression.Push(orExpression);
                            orExpression = null;
                        }
                        UseAndOrPreviousOrExpression = true;
                    }
                    else if (ruleExpression.NextOperator == ")")
                    {
                        // When groups are still parked, the closed group joins its parent.
                        // Otherwise it joins the top-level expression.
                        UseAndOrPreviousOrExpression = And_Or_PreviousOrExpression.Count > 0 && And_Or_PreviousOrExpression.Count > 0;
                        var mainExpression =  UseAndOrPreviousOrExpression ? And_Or_PreviousOrExpression.Pop() : expression;

                        // No outer term exists yet, as when a group opens the rule. The group's
                        // result becomes the top-level expression as it is. No continue follows,
                        // but the ")" row then yields null in the per-row builder, so nothing else
                        // changes.
                        if (mainExpression == null)
                        {
                            expression = orExpression;
                            orExpression = null;
                        }
                        else
                        {
                            // An outer term that is already an And or AndAlso node is extended
                            // with AndAlso; otherwise the first conjunction uses And. Or groups
                            // always use Or.
                            if (currentAndOr == "Or")
                                mainExpression = Expression.Or(mainExpression, orExpression);
                            else if (mainExpression.NodeType == ExpressionType.And || mainExpression.NodeType == ExpressionType.AndAlso)
                                mainExpression = Expression.AndAlso(mainExpression, orExpression);
                            else
                                mainExpression = Expression.And(mainExpression, orExpression);
                            // Still nested: the combined result becomes the parent group's partial
                            // result. At top level it replaces expression. Either way the ")" row
                            // builds no comparison of its own.
                            if(UseAndOrPreviousOrExpression)
                            { 
                                orExpression = mainExpression;
                                continue;
                            }
                            else
                            {
                                expression = mainExpression;
                                orExpression = null;
                                continue;
                            }
                        }
                    }
                }

                // The row's comparison is joined to whichever accumulator is active at this point,
                // and the joined result is returned.
                var exp = CreateExpression(facts, UseAndOrPreviousOrExpression ? orExpression : expression, ruleExpression, dicParamters, typesUsed);
                // A null result means the row could not be turned into a comparison. The
                // accumulator then stays as it was, so that row simply drops out of the condition.
                if (exp != null)
                {
                    if (UseAndOrPreviousOrExpression)
                        orExpression = exp;
                    else
                    { 
                        expression = exp;
                    }
                }
            }

            return expression;
        }

        /// <summary>
        /// Builds one row's comparison, negates it if the row's Not flag is set, and joins it to
        /// previousExpression. It returns the joined tree, or the bare comparison when
        /// previousExpression is null.
        /// </summary>
        private static Expression CreateExpression(List<Fact> facts, object previousExpression, object ruleExpr, Dictionary<string, ParameterExpression> dicParamters, List<System.Type> typesUsed)
        {
            var ruleExpression = (RuleExpression)ruleExpr;


            // Closing-bracket rows carry no comparison; the caller handles their grouping.
            if (ruleExpression.NextOperator == ")")
                return null;

            Expression exp = GetLambdaExpression( facts, ruleExpr, dicParamters, typesUsed);

            if (exp != null)
            {
                // Negation is applied before joining, so Not covers only this row and never the
                // terms before it.
                if (ruleExpression.Not)
                    exp = Expression.Not(exp);

                if (previousExpression == null)
                    previousExpression = exp;
                else
                {
                    // Only a NextOperator equal to "And" in any letter case produces a
                    // conjunction. Any other value, including "Or", "And (" and "Or (", joins with
                    // Or.
                    if (ruleExpression.NextOperator.ToUpper() == "And".ToUpper())
                    {
                        // Once the left side is an And or AndAlso node, later conjunctions use
                        // AndAlso. Example: A And B gives And(A,B); adding C gives
                        // AndAlso(And(A,B), C).
                        if (((Expression)previousExpression).NodeType == ExpressionType.And || ((Expression)previousExpression).NodeType == ExpressionType.AndAlso)
                            previousExpression = Expression.AndAlso((Expression)previousExpression, exp);
                        else
                            previousExpression = Expression.And((Expression)previousExpression, exp);
                    }
                    else
                        previousExpression = Expression.Or((Expression)previousExpression, exp);
                }
                return (Expression)previousExpression;
            }
            return null;
        }

       
        /// <summary>
        /// Produces a single boolean comparison for one row. The left side comes from
        /// GetLeftExpression, which also reports the tag type name through currentTypeuUsed. The
        /// right side is a constant converted to match the left side's type. The two sides are then
        /// joined by the row's Operator.
        /// </summary>
        private static  Expression GetLambdaExpression(  List<Fact> facts, object ruleExpr, Dictionary<string, ParameterExpression> dicParamters, List<System.Type> typesUsed)
        {
            string currentTypeuUsed = null;
            Expression leftExpression = GetLeftExpression(facts, ruleExpr, dicParamters, typesUsed, ref currentTypeuUsed);
            var ruleExpression = (RuleExpression)ruleExpr;
            string value = RuntimeHelper.ConvertExpressionValue(ruleExpression);
            // This call has no ref, so it goes to the overload that converts the text according to
            // the left expression's CLR type.
            Expression rightExpression = GetRightExpression(value, leftExpression, currentTypeuUsed);

            var lambaExression = GetConditionExpression(ruleExpression.Operator, leftExpression, rightExpression);

            // No comparison could be made: the operator is empty, or no constant came out for the
            // right side. If the value text is itself a parameter name, the property is compared
            // for equality with that whole fact parameter. Otherwise the row yields null.
            if (lambaExression == null)
            {
                if (dicParamters.TryGetValue(value, out ParameterExpression variableExpression))
                    lambaExression = Expression.Equal(leftExpression, variableExpression);
                else
                    return null;
            }

            // A between row adds a second bound. Example: OperatorBefore "<", ValueBefore "10",
            // Operator "<", value "20" gives And(x > 10, x < 20). The lower-bound test is on the
            // left.
            if (ruleExpression.ConditionExpression is IConditionBetween condition)
            {
                Expression rigthExpressionSetPoint2 = GetRightExpression(condition.ValueBefore, leftExpression, currentTypeuUsed);

                // Only "<" and "<=" are mirrored, because the bound is written before the
                // property. Any other operator is used unchanged.
                string oppositeConditionType = condition.OperatorBefore;
                if (oppositeConditionType == "<")
                    oppositeConditionType = ">";
                else if (oppositeConditionType == "<=")
                    oppositeConditionType = ">=";

                lambaExression = Expression.And(GetConditionExpression(oppositeConditionType, leftExpression, rigthExpressionSetPoint2), lambaExression);
            }

            return lambaExression;
        }

        /// <summary>
        /// Resolves the row's Property text into either a member access on a fact parameter or,
        /// when no fact matches, a constant. Along the way it sets currentTypeuUsed to the tag type
        /// name that GetRightExpression will use to convert the other side.
        /// </summary>
        private static Expression GetLeftExpression(List<Fact> facts, object ruleExpr, Dictionary<string, ParameterExpression> dicParamters, List<System.Type> typesUsed, ref string currentTypeuUsed)
        {
            var ruleExpression = (RuleExpression)ruleExpr;

            string leftOperator = ruleExpression.Property;
            // Text containing '@' is a tag reference. The Condition decides whether it is replaced
            // by the tag's quality text, an alarm type, or the converted tag value.
            if (leftOperator.Contains('@'))
            {
                if (ruleExpression.Condition == "Tag Quality")
                {
                    currentTypeuUsed = "Integer";
                    var tag = TagManager.GetRuntimeTagFromTagName(leftOperator) as ITag;
                    if (tag != null)
                        leftOperator = tag.Quality.ValueString;
                }
                else if (ruleExpression.Condition == "Tag Alarmed")
                {
                    currentTypeuUsed = "Integer";
                    var alarmType = RuntimeHelper.GetAlarmType(ruleExpression);
                    if (alarmType != null)
                        leftOperator =  alarmType;
                }
                else
                {
                    currentTypeuUsed = RuntimeHelper.GetFactTagType(leftOperator, true);
                    leftOperator = RuntimeHelper.ConvertTagValue(leftOperator);
                }
            }

            var factName = leftOperator;
            // A leading '#' marks an alternative fact name. It is stripped here and later decides
            // whether the fact list is consulted.
            var hasAlternativeName = leftOperator.StartsWith('#');
            if (hasAlternativeName)
                leftOperator = leftOperator.Substring(1);

            var propertyOfPropertyName = "";
            string[] props = null;
            // Only the first two dot segments are taken here: the fact name and its first
            // property. Deeper segments are walked by the loop below, and only on the
            // alternative-name path.
            if (leftOperator.Contains('.'))
            {
                props = leftOperator.Split('.');
                if (factName.Length > 0)
                {
                    factName = props[0];
                    propertyOfPropertyName = props[1];
                }
            }
            else
                factName = leftOperator;

            // No matching parameter leaves parameterExpression null, and the text is then treated
            // as a literal value at the end of the method.
            dicParamters.TryGetValue(factName, out ParameterExpression parameterExpression);

            if (parameterExpression != null)
            {
                var type = parameterExpression.Type;
                // This is where typesUsed is filled, in first-use order and without duplicates.
                // CreateLambaExpression later builds its delegate type from that list.
                if (typesUsed != null && !typesUsed.Contains(type))
                    typesUsed.Add(type);

                bool useFact = false;
                
                // For a '#' name whose fact is of type "Tag", the tag type is taken from the
                // fact's Tag text plus everything from the first dot of the operator onward.
                // Without a property segment, the Value property is read.
                if (hasAlternativeName)
                {
                    var fact = facts.FirstOrDefault(f => f.Name == factName);
                    if(fact != null && fact.Type == "Tag")
                    {
                        var ctxProperty = fact.Tag;
                        var firstIndexOfPointInLeftOperator = leftOperator.IndexOf('.');
                        if(firstIndexOfPointInLeftOperator >= 0)
                        {
                            var afterPoint = leftOperator.Substring(firstIndexOfPointInLeftOperator);
                            ctxProperty += afterPoint;
                        }
                        currentTypeuUsed = RuntimeHelper.GetFactTagType(ctxProperty, true);

                        if(string.IsNullOrEmpty(propertyOfPropertyName))
                            propertyOfPropertyName = "Value";

                        useFact = true;
                    }
                }

                // On paths other than the alternative-name one, propertyOfPropertyName must name a
                // public property or field of the parameter type. Expression.Property throws when
                // it does not.
                var leftExpression = (Expression)Expression.Property(parameterExpression, propertyOfPropertyName);
                // Walks the remaining segments. Example: "#Motor.Speed" gives Motor.Speed, then
                // Speed is not one of Name, Value, Quality or Timestamp, so it becomes
                // Motor.Speed.Value. "#Motor.Speed.Quality" gives Motor.Speed.Quality and stops
                // there.
                if(useFact && props != null && props.Length > 1)
                {
                    for(var i = 1; i < props.Length; i++)
                    {
                        if (props.Length > (i+1))
                        {
                            var prop = props[i + 1];
                            leftExpression = Expression.Property(leftExpression, prop);
                        }
                        else
                        {
                            var prop = props[i];
                            // Only the last segment reaches this branch. Unless it already names
                            // Name, Value, Quality or Timestamp, Value is appended, so a plain tag
                            // path compares the tag's value.
                            if (prop != "Name" && prop != "Value" && prop != "Quality" && prop != "Timestamp")
                                leftExpression = Expression.Property(leftExpression, "Value");
                        }
                    }
                    
                }
                // For string length checks, the comparison is made on the property's Length, and
                // the right side is then converted as an integer.
                if (ruleExpression.Condition == "String Length")
                {
                    leftExpression = Expression.Property(leftExpression, "Length");
                    currentTypeuUsed = "integer";
                }

                return leftExpression;
            }
            // No fact matched, so the left side becomes a constant parsed from the text itself,
            // for example a tag quality string produced above.
            return GetRightExpression(ref currentTypeuUsed, leftOperator, ruleExpression.Condition);
        }

        /// <summary>
        /// Turns a left-side literal into a constant. It first tries the reported type name and
        /// then falls back to guessing, and for string length rows it also updates that type name.
        /// </summary>
        private static Expression GetRightExpression(ref string currentTypeuUsed, object propertyValue, object conditionProperty)
        {

            Expression rightExpression = null;

            // For string length rows the constant is the length of the text itself. For example,
            // "abc" gives the int constant 3.
            if (((string)conditionProperty) == "String Length")
            {
                rightExpression = Expression.Constant(((string)propertyValue).Length);
                currentTypeuUsed = "integer";
                return rightExpression;
            }

            // If the type name equals one of the EnumTagType member names, the text is parsed as
            // that type with TryParse. A failed parse falls through to the guessing below instead
            // of throwing.
            if (!string.IsNullOrEmpty(currentTypeuUsed))
            {
                if (currentTypeuUsed == EnumTagType.tagString.ToString())
                    rightExpression = Expression.Constant(propertyValue);
                else if (currentTypeuUsed == EnumTagType.tagBool.ToString())
                {
                    if ((string)propertyValue == "0")
                        propertyValue = "false";
                    else if ((string)propertyValue == "1")
                        propertyValue = "true";

                    if (bool.TryParse((string)propertyValue, out var bTagValue))
                        rightExpression = Expression.Constant(bTagValue);
                }
                else if (currentTypeuUsed == EnumTagType.tagInteger.ToString())
                {
                    if (int.TryParse((string)propertyValue, out var intTagValue))
                        rightExpression = Expression.Constant(intTagValue);
                }
                else if (currentTypeuUsed == EnumTagType.tagDouble.ToString())
                {
                    if (double.TryParse((string)propertyValue, out var doubleTagValue))
                        rightExpression = Expression.Constant(doubleTagValue);
                }
                else if (currentTypeuUsed == EnumTagType.tagDateTime.ToString())
                {
                    if (DateTime.TryParseExact((string)propertyValue, DateFormat + ' ' + TimeFormat, Thread.CurrentThread.CurrentCulture, System.Globalization.DateTimeStyles.None, out DateTime dtTagValue))
                        rightExpression = Expression.Constant(dtTagValue);
                }

                if (rightExpression != null)
                    return rightExpression;
            }

            // The guesses run in a fixed order: int, then double (current culture), then bool,
            // then DateTime. So "42" becomes an int, "4.5" a double and "true" a bool. Text that
            // matches none of them stays a string.
            if (int.TryParse((string)propertyValue, out var intParkPlevel))
            {
                rightExpression = Expression.Constant(intParkPlevel);
                return rightExpression;
            }

            if (double.TryParse((string)propertyValue, out var doubleValue))
            {
                rightExpression = Expression.Constant(doubleValue);
                return rightExpression;
            }

            if (bool.TryParse((string)propertyValue, out var bValue))
            {
                rightExpression = Expression.Constant(bValue);
                return rightExpression;
            }

            // Dates must match the project's DateFormat and TimeFormat joined by one space, in the
            // current thread's culture.
            if (DateTime.TryParseExact((string)propertyValue, DateFormat + ' ' + TimeFormat, Thread.CurrentThread.CurrentCulture, System.Globalization.DateTimeStyles.None, out DateTime dtValue))
            {
                rightExpression = Expression.Constant(dtValue);
                return rightExpression;
            }

            // Não converteu: como string
            rightExpression = Expression.Constant(propertyValue);

            return rightExpression;
        }

        /// <summary>
        /// Builds the right-side constant so that its CLR type matches the left expression, because
        /// comparisons in Expression need both sides to have the same type. Unlike the literal
        /// overload, it uses Parse and Convert, so text that cannot be converted throws instead of
        /// falling back. It returns null when no branch applies.
        /// </summary>
        private static Expression GetRightExpression(object propertyValue, object currentExpression, object valueType)
        {
            Expression rightExpression= null;

            var property = propertyValue;
            // A value that refers to a tag is first replaced by that tag's converted value, then
            // typed like any literal.
            if(((string)property).Contains('@'))
                property = RuntimeHelper.ConvertTagValue((string)property);

            // The Guid and short checks come before the tag type name checks. For those property
            // types, the CLR type wins whatever type name was reported.
            if (((Expression)currentExpression).Type == typeof(Guid))
            {
                rightExpression = Expression.Constant(Guid.Parse((string)property));
                return rightExpression;
            }

            if (((Expression)currentExpression).Type == typeof(short))
            {
                rightExpression = Expression.Constant(Convert.ToInt16((string)property));
                return rightExpression;
            }

            // For a string, the constant keeps the runtime type of the value object, so the left
            // side must be a string for Equal or Contains to type-check.
            if ((string)valueType == EnumTagType.tagString.ToString() || ((Expression)currentExpression).Type == typeof(string))
            {
                rightExpression = Expression.Constant(property);
                return rightExpression;
            }

            // Editor values "0" and "1" are mapped to false and true before conversion. Any other
            // text must be "True" or "False" in some letter case.
            if ((string)valueType == EnumTagType.tagBool.ToString() || ((Expression)currentExpression).Type == typeof(bool))
            {
                if ((string)property == "0")
                    property = "false";
                else if ((string)property == "1")
                    property = "true";

                rightExpression = Expression.Constant(Convert.ToBoolean((string)property));
                return rightExpression;
            }

            if ((string)valueType == EnumTagType.tagInteger.ToString() || ((Expression)currentExpression).Type == typeof(int))
            {
                rightExpression = Expression.Constant(Convert.ToInt32((string)property));
                return rightExpression;
            }

            // The separator is swapped to the current culture's before conversion. Example: with a
            // "," culture, "3.5" becomes "3,5" and converts to 3.5m.
            if (((Expression)currentExpression).Type == typeof(decimal))
            {
                if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                {
                    if (((string)property).Contains(","))
                        property = ((string)property).Replace(",", ".");
                }
                else if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                {
                    if (((string)property).Contains("."))
                        property = ((string)property).Replace(".", ",");
                }

                rightExpression = Expression.Constant(Convert.ToDecimal((string)property));
                return rightExpression;
            }

            if ((string)valueType == EnumTagType.tagDouble.ToString() || ((Expression)currentExpression).Type == typeof(float) || ((Expression)currentExpression).Type == typeof(double))
            {
                if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                {
                    if (((string)property).Contains(","))
                        property = ((string)property).Replace(",", ".");
                }
                else if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                {
                    if (((string)property).Contains("."))
                        property = ((string)property).Replace(".", ",");
                }

                // Float and double share the separator handling. Only the final conversion depends
                // on whether the property is float or double.
                if (((Expression)currentExpression).Type == typeof(float))
                {
                    rightExpression = Expression.Constant(Convert.ToSingle((string)property));
                    return rightExpression;
                }

                rightExpression = Expression.Constant(Convert.ToDouble((string)property));
                return rightExpression;
            }

            // "Now" is read once, when the tree is built, and stored as a constant. The rule then
            // compares against that build-time moment, not the time of evaluation.
            if (((Expression)currentExpression).Type == typeof(DateTimeOffset))
            {
                DateTimeOffset dtOffsetvalue;
                if ((string)property == "Now")
                    dtOffsetvalue = DateTimeOffset.Now;
                else
                    dtOffsetvalue = DateTimeOffset.ParseExact((string)property, DateFormat + ' ' + TimeFormat, Thread.CurrentThread.CurrentCulture);

                rightExpression = Expression.Constant(dtOffsetvalue);
                return rightExpression;
            }

            if ((string)valueType == EnumTagType.tagDateTime.ToString() || ((Expression)currentExpression).Type == typeof(DateTime))
            {
                DateTime datetimeValue;
                if ((string)property == "Now")
                    datetimeValue = DateTime.Now;
                else
                    datetimeValue = DateTime.ParseExact((string)property, DateFormat + ' ' + TimeFormat, Thread.CurrentThread.CurrentCulture);

                rightExpression = Expression.Constant(datetimeValue);
                return rightExpression;
            }

            // Reaching here means the left type is none of the handled ones. The caller then tries
            // the fact parameter comparison or drops the row.
            return rightExpression;
        }

        /// <summary>
        /// Maps operator text, either spoken or symbolic, onto an Expression node. It returns null
        /// if the operator is missing or either side is null.
        /// </summary>
        private static Expression GetConditionExpression(object operatorProperty, object leftExpression, object rightExpression)
        {
            Expression expression = null;
            if (string.IsNullOrEmpty((string)operatorProperty) || leftExpression == null || rightExpression == null)
                return expression;

            switch (operatorProperty)
            {
                case "Greater Than":
                case ">":
                    expression = Expression.GreaterThan((Expression)leftExpression, (Expression)rightExpression);
                    break;
                case "Less Than":
                case "<":
                    expression = Expression.LessThan((Expression)leftExpression, (Expression)rightExpression);
                    break;
                case ">=":
                case "Greater or Equals To":
                    expression = Expression.GreaterThanOrEqual((Expression)leftExpression, (Expression)rightExpression);
                    break;
                case "<=":
                case "Less or Equals To":
                    expression = Expression.LessThanOrEqual((Expression)leftExpression, (Expression)rightExpression);
                    break;
                case "Different Than":
                case "!=":
                    expression = Expression.NotEqual((Expression)leftExpression, (Expression)rightExpression);
                    break;
                // Calls an instance method named Contains on the left value's type, such as
                // string.Contains(string). Expression.Call throws if that type has no matching
                // method.
                case "Contains":
                    expression = Expression.Call((Expression)leftExpression, "Contains", Type.EmptyTypes, (Expression)rightExpression);
                    break;
                case "Does not Contain":
                    expression = Expression.Not(Expression.Call((Expression)leftExpression, "Contains", Type.EmptyTypes, (Expression)rightExpression));
                    break;
                // Any operator text not listed above, including unknown ones, becomes an equality
                // test.
                case "Equals To":
                case "=":
                default:
                    expression = Expression.Equal((Expression)leftExpression, (Expression)rightExpression);
                    break;
            }
            return expression;
        }

        /// <summary>
        /// Picks the Func type with one to nine inputs and a bool result. For example, two types
        /// give Func&lt;T0, T1, bool&gt;. Any other count returns null.
        /// </summary>
        private static Type GetFuncTypeFromTypeList(List<Type> types)
        {
            var currentType = types.Count switch
            {
                1 => typeof(System.Func<,>).MakeGenericType(new Type[] { types[0], typeof(bool) }),
                2 => typeof(System.Func<,,>).MakeGenericType(new Type[] { types[0], types[1], typeof(bool) }),
                3 => typeof(System.Func<,,,>).MakeGenericType(new Type[] { types[0], types[1], types[2], typeof(bool) }),
                4 => typeof(System.Func<,,,,>).MakeGenericType(new Type[] { types[0], types[1], types[2], types[3], typeof(bool) }),
                5 => typeof(System.Func<,,,,,>).MakeGenericType(new Type[] { types[0], types[1], types[2], types[3], types[4], typeof(bool) }),
                6 => typeof(System.Func<,,,,,,>).MakeGenericType(new Type[] { types[0], types[1], types[2], types[3], types[4], types[5], typeof(bool) }),
                7 => typeof(System.Func<,,,,,,,>).MakeGenericType(new Type[] { types[0], types[1], types[2], types[3], types[4], types[5], types[6], typeof(bool) }),
                8 => typeof(System.Func<,,,,,,,,>).MakeGenericType(new Type[] { types[0], types[1], types[2], types[3], types[4], types[5], types[6], types[7], typeof(bool) }),
                9 => typeof(System.Func<,,,,,,,,,>).MakeGenericType(new Type[] { types[0], types[1], types[2], types[3], types[4], types[5], types[6], types[7], types[8], typeof(bool) }),
                _ => null,
            };

            return currentType;
        }

        /// <summary>
        /// Builds an action lambda over IContext, the action type and the given fact types. For
        /// example, two fact types select GetActionExpression3&lt;IContext, actionType, T0, T1&gt;
        /// and invoke it with "ExecuteAction2". The result calls ExecuteAction2(t0, t1) on the
        /// action instance. The highest builder is GetActionExpression8, so this covers zero to
        /// seven fact types.
        /// </summary>
        public static LambdaExpression CreateLambaExpressionAction( Type actionType, List<Type> types)
        {
            return (LambdaExpression)GetActionExpressionGeneric(typeof(LambaExpressionHelper).GetMethod("GetActionExpression" + (types.Count + 1).ToString()), actionType, types)
                .Invoke(null, new object[] { "ExecuteAction" + types.Count.ToString() });
        }

        /// <summary>
        /// Closes the open generic builder in this order: IContext first, then the action type,
        /// then each fact type.
        /// </summary>
        private static MethodInfo GetActionExpressionGeneric(object expression, Type actionType, List<Type> types)
        {
            return types.Count switch
            {
                0 => ((MethodInfo)expression).MakeGenericMethod(new Type[] { typeof(IContext), actionType }),
                1 => ((MethodInfo)expression).MakeGenericMethod(new Type[] { typeof(IContext), actionType, types[0] }),
                2 => ((MethodInfo)expression).MakeGenericMethod(new Type[] { typeof(IContext), actionType, types[0], types[1] }),
                3 => ((MethodInfo)expression).MakeGenericMethod(new Type[] { typeof(IContext), actionType, types[0], types[1], types[2] }),
                4 => ((MethodInfo)expression).MakeGenericMethod(new Type[] { typeof(IContext), actionType, types[0], types[1], types[2], types[3] }),
                5 => ((MethodInfo)expression).MakeGenericMethod(new Type[] { typeof(IContext), actionType, types[0], types[1], types[2], types[3], types[4] }),
                6 => ((MethodInfo)expression).MakeGenericMethod(new Type[] { typeof(IContext), actionType, types[0], types[1], types[2], types[3], types[4], types[5] }),
                7 => ((MethodInfo)expression).MakeGenericMethod(new Type[] { typeof(IContext), actionType, types[0], types[1], types[2], types[3], types[4], types[5], types[6] }),
                8 => ((MethodInfo)expression).MakeGenericMethod(new Type[] { typeof(IContext), actionType, types[0], types[1], types[2], types[3], types[4], types[5], types[6], types[7] }),
                _ => null,
            };
        }

        /// <summary>
        /// Declares a context parameter and an action parameter, looks up the named public method
        /// on the action type, and builds a call on the action instance.
        /// </summary>
        public static Expression<Action<T, T1>> GetActionExpression1<T, T1>(string methodName)
        {
            var declaringType = typeof(T);
            // The body never reads ctx; it fills the first slot of the Action signature.
            var context = Expression.Parameter(declaringType, "ctx");
            var addInstanceType = typeof(T1);
            var addParam1 = Expression.Parameter(addInstanceType, addInstanceType.Name);
            // GetMethod looks up a public method by name only. It returns null when there is none
            // and throws if the name is overloaded.
            var mc = addInstanceType.GetMethod(methodName);
            var methodCallParams = new[] { addParam1 };
            var call = Expression.Call(addParam1, mc, methodCallParams);

            var lambda = Expression.Lambda < Action< T, T1 >> (call, context, addParam1);

            return lambda;
        }

        /// <summary>
        /// Same pattern with one extra argument: the action instance calls the named method with
        /// the T2 value.
        /// </summary>
        public static Expression<Action<T, T1, T2>> GetActionExpression2<T, T1, T2>(string methodName)
        {
            var declaringType = typeof(T);
            var context = Expression.Parameter(declaringType, "ctx");

            var addInstanceType = typeof(T1);
            var addParam1 = Expression.Parameter(addInstanceType, addInstanceType.Name);

            var addInstanceParam2 = typeof(T2);
            var addParam2 = Expression.Parameter(addInstanceParam2, addInstanceParam2.Name);

            var mc = addInstanceType.GetMethod(methodName);
            var methodCallParams = new[] { addParam2 };
            // Only the parameters after the action instance are passed as arguments; the instance
            // itself is the call target.
            var call = Expression.Call(addParam1, mc, methodCallParams);

            var lambda = Expression.Lambda <Action<T, T1, T2>>(call, context, addParam1, addParam2);

            return lambda;
        }

        /// <summary>
        /// Same pattern as the smaller builders: the T1 instance calls the named method with the T2
        /// and T3 values in order.
        /// </summary>
        public static Expression<Action<T, T1, T2, T3>> GetActionExpression3<T, T1, T2, T3>(string methodName)
        {
            var declaringType = typeof(T);
            var context = Expression.Parameter(declaringType, "ctx");

            var addInstanceType = typeof(T1);
            var addParam1 = Expression.Parameter(addInstanceType, addInstanceType.Name);

            var addInstanceParam2 = typeof(T2);
            var addParam2 = Expression.Parameter(addInstanceParam2, addInstanceParam2.Name);

            var addInstanceParam3 = typeof(T3);
            var addParam3 = Expression.Parameter(addInstanceParam3, addInstanceParam3.Name);

            var mc = addInstanceType.GetMethod(methodName);
            var methodCallParams = new[] { addParam2, addParam3 };
            var call = Expression.Call(addParam1, mc, methodCallParams);

            var lambda = Expression.Lambda < Action<T, T1, T2, T3 >>(call, context, addParam1, addParam2, addParam3);

            return lambda;
        }

        /// <summary>
        /// The T1 instance calls the named method with the T2 to T4 values, and the method's
        /// signature must take those three types in this order.
        /// </summary>
        public static Expression<Action<T, T1, T2, T3, T4>> GetActionExpression4<T, T1, T2, T3, T4>(string methodName)
        {
            var declaringType = typeof(T);
            var context = Expression.Parameter(declaringType, "ctx");

            var addInstanceType = typeof(T1);
            var addParam1 = Expression.Parameter(addInstanceType, addInstanceType.Name);

            var addInstanceParam2 = typeof(T2);
            var addParam2 = Expression.Parameter(addInstanceParam2, addInstanceParam2.Name);

            var addInstanceParam3 = typeof(T3);
            var addParam3 = Expression.Parameter(addInstanceParam3, addInstanceParam3.Name);

            var addInstanceParam4 = typeof(T4);
            var addParam4 = Expression.Parameter(addInstanceParam4, addInstanceParam4.Name);

            var mc = addInstanceType.GetMethod(methodName);
            var methodCallParams = new[] { addParam2, addParam3, addParam4 };
            var call = Expression.Call(addParam1, mc, methodCallParams);

            var lambda = Expression.Lambda< Action<T, T1, T2, T3, T4>>(call, context, addParam1, addParam2, addParam3, addParam4);

            return lambda;
        }

        /// <summary>
        /// The named method receives the T2 to T5 values in order, and Expression.Call throws if
        /// its parameter types do not accept them.
        /// </summary>
        public static Expression<Action<T, T1, T2, T3, T4, T5>> GetActionExpression5<T, T1, T2, T3, T4, T5>(string methodName)
        {
            var declaringType = typeof(T);
            var context = Expression.Parameter(declaringType, "ctx");

            var addInstanceType = typeof(T1);
            var addParam1 = Expression.Parameter(addInstanceType, addInstanceType.Name);

            var addInstanceParam2 = typeof(T2);
            var addParam2 = Expression.Parameter(addInstanceParam2, addInstanceParam2.Name);

            var addInstanceParam3 = typeof(T3);
            var addParam3 = Expression.Parameter(addInstanceParam3, addInstanceParam3.Name);

            var addInstanceParam4 = typeof(T4);
            var addParam4 = Expression.Parameter(addInstanceParam4, addInstanceParam4.Name);

            var addInstanceParam5 = typeof(T5);
            var addParam5 = Expression.Parameter(addInstanceParam5, addInstanceParam5.Name);

            var mc = addInstanceType.GetMethod(methodName);
            var methodCallParams = new[] { addParam2, addParam3, addParam4, addParam5 };
            var call = Expression.Call(addParam1, mc, methodCallParams);

            var lambda = Expression.Lambda<Action<T, T1, T2, T3, T4, T5>>(call, context, addParam1, addParam2, addParam3, addParam4, addParam5);

            return lambda;
        }

        /// <summary>
        /// The named method receives the five values T2 to T6. Each parameter is named after its
        /// type, so two inputs of the same type share a name but remain distinct parameters.
        /// </summary>
        public static Expression<Action<T, T1, T2, T3, T4, T5, T6>> GetActionExpression6<T, T1, T2, T3, T4, T5, T6>(string methodName)
        {
            var declaringType = typeof(T);
            var context = Expression.Parameter(declaringType, "ctx");

            var addInstanceType = typeof(T1);
            var addParam1 = Expression.Parameter(addInstanceType, addInstanceType.Name);

            var addInstanceParam2 = typeof(T2);
            var addParam2 = Expression.Parameter(addInstanceParam2, addInstanceParam2.Name);

            var addInstanceParam3 = typeof(T3);
            var addParam3 = Expression.Parameter(addInstanceParam3, addInstanceParam3.Name);

            var addInstanceParam4 = typeof(T4);
            var addParam4 = Expression.Parameter(addInstanceParam4, addInstanceParam4.Name);

            var addInstanceParam5 = typeof(T5);
            var addParam5 = Expression.Parameter(addInstanceParam5, addInstanceParam5.Name);

            var addInstanceParam6 = typeof(T6);
            var addParam6 = Expression.Parameter(addInstanceParam6, addInstanceParam6.Name);

            var mc = addInstanceType.GetMethod(methodName);
            var methodCallParams = new[] { addParam2, addParam3, addParam4, addParam5, addParam6 };
            var call = Expression.Call(addParam1, mc, methodCallParams);

            var lambda = Expression.Lambda<Action<T, T1, T2, T3, T4, T5, T6>>(call, context, addParam1, addParam2, addParam3, addParam4, addParam5, addParam6);

            return lambda;
        }

        /// <summary>
        /// The named method receives the six values T2 to T7 in declaration order.
        /// </summary>
        public static Expression<Action<T, T1, T2, T3, T4, T5, T6, T7>> GetActionExpression7<T, T1, T2, T3, T4, T5, T6, T7>(string methodName)
        {
            var declaringType = typeof(T);
            var context = Expression.Parameter(declaringType, "ctx");

            var addInstanceType = typeof(T1);
            var addParam1 = Expression.Parameter(addInstanceType, addInstanceType.Name);

            var addInstanceParam2 = typeof(T2);
            var addParam2 = Expression.Parameter(addInstanceParam2, addInstanceParam2.Name);

            var addInstanceParam3 = typeof(T3);
            var addParam3 = Expression.Parameter(addInstanceParam3, addInstanceParam3.Name);

            var addInstanceParam4 = typeof(T4);
            var addParam4 = Expression.Parameter(addInstanceParam4, addInstanceParam4.Name);

            var addInstanceParam5 = typeof(T5);
            var addParam5 = Expression.Parameter(addInstanceParam5, addInstanceParam5.Name);

            var addInstanceParam6 = typeof(T6);
            var addParam6 = Expression.Parameter(addInstanceParam6, addInstanceParam6.Name);

            var addInstanceParam7 = typeof(T7);
            var addParam7 = Expression.Parameter(addInstanceParam7, addInstanceParam7.Name);

            var mc = addInstanceType.GetMethod(methodName);
            var methodCallParams = new[] { addParam2, addParam3, addParam4, addParam5, addParam6, addParam7 };
            var call = Expression.Call(addParam1, mc, methodCallParams);

            var lambda = Expression.Lambda<Action<T, T1, T2, T3, T4, T5, T6, T7>>(call, context, addParam1, addParam2, addParam3, addParam4, addParam5, addParam6, addParam7);

            return lambda;
        }

        /// <summary>
        /// Largest builder: nine type arguments, reached when CreateLambaExpressionAction gets
        /// seven fact types.
        /// </summary>
        public static Expression<Action<T, T1, T2, T3, T4, T5, T6, T7, T8>> GetActionExpression8<T, T1, T2, T3, T4, T5, T6, T7, T8>(string methodName)
        {
            var declaringType = typeof(T);
            var context = Expression.Parameter(declaringType, "ctx");

            var addInstanceType = typeof(T1);
            var addParam1 = Expression.Parameter(addInstanceType, addInstanceType.Name);

            var addInstanceParam2 = typeof(T2);
            var addParam2 = Expression.Parameter(addInstanceParam2, addInstanceParam2.Name);

            var addInstanceParam3 = typeof(T3);
            var addParam3 = Expression.Parameter(addInstanceParam3, addInstanceParam3.Name);

            var addInstanceParam4 = typeof(T4);
            var addParam4 = Expression.Parameter(addInstanceParam4, addInstanceParam4.Name);

            var addInstanceParam5 = typeof(T5);
            var addParam5 = Expression.Parameter(addInstanceParam5, addInstanceParam5.Name);

            var addInstanceParam6 = typeof(T6);
            var addParam6 = Expression.Parameter(addInstanceParam6, addInstanceParam6.Name);

            var addInstanceParam7 = typeof(T7);
            var addParam7 = Expression.Parameter(addInstanceParam7, addInstanceParam7.Name);

            var addInstanceParam8 = typeof(T8);
            var addParam8 = Expression.Parameter(addInstanceParam8, addInstanceParam8.Name);

            var mc = addInstanceType.GetMethod(methodName);
            // The seven values T2 to T8 are passed in order to the method found on T1.
            var methodCallParams = new[] { addParam2, addParam3, addParam4, addParam5, addParam6, addParam7, addParam8 };
            var call = Expression.Call(addParam1, mc, methodCallParams);

            var lambda = Expression.Lambda<Action<T, T1, T2, T3, T4, T5, T6, T7, T8>>(call, context, addParam1, addParam2, addParam3, addParam4, addParam5, addParam6, addParam7, addParam8);

            return lambda;
        }
    }
}
