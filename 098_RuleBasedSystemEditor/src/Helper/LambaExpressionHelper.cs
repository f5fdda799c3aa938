using ConfigSuite;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using RuleBasedSystemEditor.Objects;
using RuleBasedSystemEditor.Properties;
using RuleBasedSystemEditor.Properties.ConditionExpression;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace RuleBasedSystemEditor.Helper
{
    /// <summary>
    /// Funciones que hacen uso de las librerias System.Linq.Expressions para la creación de expreciones lanba.
    /// </summary>
    public class LambaExpressionHelper
    {
        /// <summary>
        /// Crea una expresión lambda para la evaluación de reglas.
        /// </summary>
        public static LambdaExpression CreateLambaExpression(Dictionary<string, ParameterExpression> dicParamters, Expression filterExpression, List<Type> types, List<Type> typesUsed)
        {
            // GetType is called before the loop, so typesUsed must already be complete. The
            // condition is built first, and building it adds each fact type it touches.
            Type type = GetType(typesUsed);

            if (type != null)
            {
                List<ParameterExpression> vars = new List<ParameterExpression>();
                foreach (Type varType in typesUsed)
                {
                    // Parameters are matched by the type name of each used type, in typesUsed
                    // order. A type with no parameter of that name is left out, and
                    // Expression.Lambda then throws if the parameter count does not match the Func
                    // type.
                    KeyValuePair<string, ParameterExpression> paramExp = dicParamters?.FirstOrDefault(k => k.Key == varType.Name) ?? default;
                    if (paramExp.Key != null)
                        vars.Add(paramExp.Value);
                }

                return Expression.Lambda(type, filterExpression, vars.ToArray());
            }

            return null;
        }

        /// <summary>
        /// Crea un bloque de expresiones LAMBA a partir de una expresion actual de la regla.
        /// </summary>
        /// <param name="dicParamters">Lista de Parámetros con los que se realiza la evaluación (fakct_1, fact_2) usado para el filtro.</param>
        /// <param name="facts">Lista de Hechos que aparecen en el if de la regla.</param>
        /// <param name="expressions">Lista de expresiones que aparecen en el if de la regla (Fact_0.Value <> 5 and Fact_0.Quality = "0").</param>
        /// <param name="typesUsed">Lista de Parámetros usado.</param>
        /// <param name="svConnectors">Lista de conexiones del plan actual.</param>
        /// <param name="aggregateFunctions">Lisa de Funciones de agragacion del plan actual.</param>
        /// <param name="isBasicRule">Indica si la regla se compone de expresiones básicas.</param>
        /// <param name="oParam">Parámetros de Salida.</param>
        public static Expression CreateExpressionBlock(Dictionary<string, ParameterExpression> dicParamters, List<Fact> facts, List<RuleExpression> expressions, List<Type> typesUsed, List<SvConnectorsTo> svConnectors, List<AggregateFunction> aggregateFunctions, bool isBasicRule, object[] oParam)
        {
            Expression resultExpression = null;
            
            //Recorrer todas las expresiones
            foreach (RuleExpression expression in expressions)
            {
                // The previous accumulated result is passed in so each new condition is joined
                // onto it. A null result leaves the chain unchanged, which skips conditions that
                // could not be converted.
                Expression newResultExpression = CreateExpressionBlock(facts, resultExpression, expression, dicParamters, typesUsed, svConnectors, aggregateFunctions, isBasicRule, oParam);
                
                if(newResultExpression != null)
                    resultExpression = newResultExpression;
            }

            return resultExpression;
        }

        /// <summary>
        /// Crea un bloque de expresiones de forma recursiva a partir de una expresion básica.
        /// </summary>
        /// <param name="facts">Lista de Hechos que aparecen en el if de la regla.</param>
        /// <param name="parentExpression">Bloque de expresiones para asociar.</param>
        /// <param name="expression">Expresion básica a traducir en expresiones lamba (Fact_0.Value <> 5).</param>
        /// <param name="dicParamters">Lista de Parámetros con los que se realiza la evaluación (fakct_1, fact_2) usado para el filtro.</param>
        /// <param name="typesUsed">Lista de Parámetros usado.</param>
        /// <param name="svConnectors">Lista de conexiones del plan actual.</param>
        /// <param name="aggregateFunctions">Lisa de Funciones de agragacion del plan actual.</param>
        /// <param name="isBasicRule">Indica si la regla se compone de expresiones básicas.</param>
        /// <param name="oParam">Parámetros de Salida.</param>
        private static Expression CreateExpressionBlock(List<Fact> facts, Object parentExpression, Object expression, Dictionary<string, ParameterExpression> dicParamters, List<Type> typesUsed, List<SvConnectorsTo> svConnectors, List<AggregateFunction> aggregateFunctions, bool isBasicRule, object[] oParam)
        {
            Expression newExpression = ConvertRuleToExpression(facts, expression, dicParamters, typesUsed, aggregateFunctions, isBasicRule, oParam);
            return CreateExpressionBlock(newExpression, (Expression)parentExpression, (RuleExpression)expression, svConnectors);
        }

        /// <summary>
        /// Crea un bloque de expresiones de forma recursiva a partir de una expresion básica asociados a una expresiones existente.
        /// </summary>
        /// <param name="newExpression">Expresión básica a agregar en expresiones lamba (Fact_0.Value <> 5).</param>
        /// <param name="parentExpression">Bloque de expresiones para asociar.</param>
        /// <param name="expression">Expresion actual a traducir en expresiones lamba (Fact_0.Value <> 5).</param>
        /// <param name="svConnectors">Lista de conexiones del plan actual.</param>
        public static Expression CreateExpressionBlock(Expression newExpression, Expression parentExpression, RuleExpression expression, List<SvConnectorsTo> svConnectors)
        {
            if (newExpression != null)
            {
                // Not applies to the single condition before it is joined, not to the chain built
                // so far.
                if (expression.Not)
                    newExpression = Expression.Not(newExpression);

                if (parentExpression == null)
                    parentExpression = newExpression;
                else
                {
                    // The operator comes from the first connector whose ItemsConnecting holds this
                    // expression, not from the expression itself.
                    var con = svConnectors.FirstOrDefault(c => c.ItemsConnecting.Contains(expression));
                    if (con != null && con.NextOperator != null && con.NextOperator.ToUpper() == "And".ToUpper())
                    {
                        // Once the chain already starts with And/AndAlso, later "And" links use
                        // AndAlso, which short-circuits. The first link uses the non-short-circuit
                        // And, and on bool operands both give the same result.
                        if (parentExpression.NodeType == ExpressionType.And || parentExpression.NodeType == ExpressionType.AndAlso)
                            parentExpression = Expression.AndAlso(parentExpression, newExpression);
                        else
                            parentExpression = Expression.And(parentExpression, newExpression);
                    }
                    else
                        parentExpression = Expression.Or(parentExpression, newExpression);
                }

                return parentExpression;
            }

            return null;
        }

        /// <summary>
        /// Crea un bloque de expresiones a partir de una expresion básica asociados a una expresiones existente.
        /// </summary>
        /// <param name="newExpression">Expresión básica a agregar en expresiones lamba (Fact_0.Value <> 5).</param>
        /// <param name="parentExpression">Bloque de expresiones para asociar.</param>
        /// <param name="expression">Expresion actual a traducir en expresiones lamba (Fact_0.Value <> 5).</param>
        public static Expression CreateExpression(Expression newExpression, Expression parentExpression, RuleExpression expression)
        {
            if (newExpression != null)
            {
                if (expression.Not)
                    newExpression = Expression.Not(newExpression);

                if (parentExpression == null)
                    parentExpression = newExpression;
                else
                {
                    // Unlike the connector-based overload, the joining operator is read from this
                    // expression's own NextOperator.
                    String lastOperation = expression.NextOperator;

                    if (lastOperation != null && lastOperation.ToUpper() == "And".ToUpper())
                    {
                        if (parentExpression.NodeType == ExpressionType.And || parentExpression.NodeType == ExpressionType.AndAlso)
                            parentExpression = Expression.AndAlso(parentExpression, newExpression);
                        else
                            parentExpression = Expression.And(parentExpression, newExpression);
                    }
                    else
                        parentExpression = Expression.Or(parentExpression, newExpression);
                }

                return parentExpression;
            }

            return null;
        }

        /// <summary>
        /// Crea una lista de expresiones lambda (Bloque), partiendo de un array básico, que permite un mayor número de conexiones.
        /// </summary>
        /// <param name="dicParamters">Lista de parámetros usados en las expresiones.</param>
        /// <param name="facts">Lista de hechos usados en las expresiones.</param>
        /// <param name="expressions">Lista de expresiones (Expresiones, And, Or).</param>
        /// <param name="typesUsed">Lista de tipos/parámetros usados.</param>
        /// <param name="aggregateFunctions">Lista de funciones de agregación.</param>
        /// <param name="isBasicRule">Indicador que indica si la regla es una regla básica.</param>
        /// <param name="oParam">Parámetros a pasar en las expresiones.</param>
        /// <returns>Devuelve una expresión lamba.</returns>
        public static Expression CreateExpression(Dictionary<string, ParameterExpression> dicParamters, List<Fact> facts, List<RuleExpression> expressions, List<Type> typesUsed, List<AggregateFunction> aggregateFunctions, bool isBasicRule, object[] oParam)
        {
            // The stack holds the partial expressions of enclosing groups. Pop returns the most
            // recently opened one, so the groups close in reverse order of opening.
            Stack<Expression> parentExpressionQueue = new Stack<Expression>();//cola con las expresiones anteriores
            Expression resultExpression = null;
            Expression parentExpression = null;
            // Every item between "And (" or "Or (" and the matching ")" accumulates into
            // parentExpression. Items outside any bracket accumulate into resultExpression.
            bool isInBracket = false;
            String lastOperation = "";
            Stack<String> lastOperationStack = new Stack<String>();


            foreach (RuleExpression expression in expressions)
            {
                if (expression.NextOperator != null)
                {
                    // "And (" and "Or (" open a group. If a group is already open, its partial
                    // expression is queued and the new group starts from null, so each level
                    // builds its own sub-expression.
                    if (expression.NextOperator.ToUpper() == "And (".ToUpper())
                    {
                        lastOperation = "And";
                        lastOperationStack.Push(lastOperation);
                        
                        if (isInBracket)
                        {
                            parentExpressionQueue.Push(parentExpression);
                            parentExpression = null;
                        }

                        isInBracket = true;
                    }
                    else if (expression.NextOperator.ToUpper() == "Or (".ToUpper()) //Si es una conexion or
                    {
                        lastOperation = "Or";
                        lastOperationStack.Push(lastOperation);

                        if (isInBracket)
                        {
                            parentExpressionQueue.Push(parentExpression);
                            parentExpression = null;
                        }

                        isInBracket = true;
                    }
                    else if (expression.NextOperator.ToUpper() == ")")//Si es un fin de parentesis
                    {
                        // A closing bracket pops the most recently queued outer group; with none
                        // queued, the group is merged into the top-level result and bracket mode
                        // ends.
                        isInBracket = parentExpressionQueue.Count > 0;
                        Expression bracketExpression = isInBracket ? parentExpressionQueue.Pop() : resultExpression;
                        if (lastOperationStack.Count > 0)
                            lastOperation = lastOperationStack.Pop();

                        if (bracketExpression != null)
                        {
                            // lastOperation holds the operator of the "And (" or "Or (" that
                            // opened the group being closed.
                            if (lastOperation == "Or")
                                bracketExpression = Expression.Or(bracketExpression, parentExpression);
                            else if (bracketExpression.NodeType == ExpressionType.And || bracketExpression.NodeType == ExpressionType.AndAlso)
                                bracketExpression = Expression.AndAlso(bracketExpression, parentExpression);
                            else
                                bracketExpression = Expression.And(bracketExpression, parentExpression);

                            if (isInBracket)
                            {
                                parentExpression = bracketExpression;
                                continue;
                            }
                            else
                            {
                                resultExpression = bracketExpression;
                                parentExpression = null;
                                continue;
                            }
                        }
                        else
                        {
                            // No outer group and no top-level result yet, so the bracket's content
                            // becomes the result as it stands, with no operator applied.
                            resultExpression = parentExpression;
                            parentExpression = null;
                            continue;
                        }
                    }
                }

                // The same expression item that carries an opening operator is still converted
                // here and becomes the first term of the new group. A ")" item is never converted,
                // because GetExpression returns null for it.
                Expression newExpression = GetExpression(facts, isInBracket ? parentExpression : resultExpression, expression, dicParamters, typesUsed, aggregateFunctions, isBasicRule, oParam);
                if(newExpression != null)
                {
                    if(isInBracket)
                        parentExpression = newExpression;
                    else
                        resultExpression = newExpression;
                }
            }

            return resultExpression;
        }

        private static Expression GetExpression(List<Fact> facts, Object parentExpression, Object expression, Dictionary<string, ParameterExpression> dicParamters, List<Type> typesUsed, List<AggregateFunction> aggregateFunctions, bool isBasicRule, object[] oParam)
        {
            // A ")" item only closes a group and has no condition of its own, so it adds nothing.
            if (((RuleExpression)expression).NextOperator == ")")
                return null;

            Expression newExpression = ConvertRuleToExpression(facts, expression, dicParamters, typesUsed, aggregateFunctions, isBasicRule, oParam);
            if (newExpression != null)
            {
                if (((RuleExpression)expression).Not)
                    newExpression = Expression.Not(newExpression);

                if (parentExpression == null)
                    parentExpression = newExpression;
                else
                {
                    // NextOperator is dereferenced without a null check here, and this branch is
                    // reached only when a parent expression already exists.
                    if (((RuleExpression)expression).NextOperator.ToUpper() == "And".ToUpper())
                    {
                        if (((Expression)parentExpression).NodeType == ExpressionType.And || ((Expression)parentExpression).NodeType == ExpressionType.AndAlso)
                            parentExpression = Expression.AndAlso((Expression)parentExpression, newExpression);
                        else
                            parentExpression = Expression.And((Expression)parentExpression, newExpression);
                    }
                    else
                        parentExpression = Expression.Or((Expression)parentExpression, newExpression);
                }
                
                return (Expression)parentExpression;
            }

            return null;
        }

        private static Expression ConvertRuleToExpression(List<Fact> facts, Object expression, Dictionary<string, ParameterExpression> dicParamters, List<Type> typesUsed, List<AggregateFunction> aggregateFunctions, bool isBasicRule, object[] oParam)
        {
            // An assertion condition holds for a fact AssertionValue whose words one of its AssertionValues has (the
            // assertions of the rule set that read as its parts, RuntimeHelper.ExecuteAssertionsExpressions); a negated
            // one, for any fact, while none is held.
            if (((RuleExpression)expression).ConditionExpression is AssertionConditionalExpression assertionCondition)
            {
                if (!dicParamters.TryGetValue(nameof(AssertionValue), out ParameterExpression assertionValue))
                    dicParamters[nameof(AssertionValue)] = assertionValue = Expression.Parameter(typeof(AssertionValue), nameof(AssertionValue));
                if (typesUsed != null && !typesUsed.Contains(typeof(AssertionValue)))
                    typesUsed.Add(typeof(AssertionValue));
                return Expression.Call(typeof(RuntimeHelper), nameof(RuntimeHelper.IsAssertionHeld), null, Expression.Constant(assertionCondition.AssertionValues),
                    ((RuleExpression)expression).Not ? Expression.Constant(null, typeof(AssertionValue)) : assertionValue);
            }

            string type = null;
            Expression left = GetExpressionSelector(facts, expression, dicParamters, typesUsed, ref type);
            String expressionValueConverted = RuntimeHelper.ConvertExpressionValue(((RuleExpression)expression), aggregateFunctions, oParam, isBasicRule ? RuntimeSource.RuleBasedSystemBasic : RuntimeSource.RuleBasedSystemAdvanced);
            // The right side is converted to match the left side's CLR type or its tag type, so
            // both operands of the comparison share a type.
            Expression rigth = GetExpressionSelectorValue(expressionValueConverted, left, type, isBasicRule);
            
            Expression exp = Convert(((RuleExpression)expression).Operator, left, rigth, isBasicRule);
            if(exp == null)
            {
                // If Convert yields nothing, for example because the value could not be parsed
                // into the left side's type, the value is tried as the name of another fact
                // parameter, so "Fact_0 = Fact_1" compares the two parameters directly.
                if (dicParamters?.TryGetValue(expressionValueConverted, out ParameterExpression param) == true)  
                    exp = Convert(((RuleExpression)expression).Operator, left, param, isBasicRule) ?? Expression.Equal(left, param);
                else
                    return null;
            }

            //Si la expresion tiene un valor 2 utilizado en la condición 'Between'
            if (((RuleExpression)expression).ConditionExpression is IConditionBetween)
            {
                IConditionBetween conditionBetween = (IConditionBetween)((RuleExpression)expression).ConditionExpression;

                Expression leftConditionBetween = GetExpressionSelectorValue(conditionBetween.ValueBefore, left, type, isBasicRule);
                string operation = conditionBetween.OperatorBefore;

                // Invert Operator
                if (operation == "<")
                    operation = ">";
                
                else if (operation == "<=")
                    operation = ">=";

                Expression conditionBeetweenExp = Expression.And(Convert(operation, left, leftConditionBetween, isBasicRule), exp);
                return conditionBeetweenExp;
            }

            return exp;
        }

        /// <summary>
        /// Obtiene el elemento izquierdo de una comparacion: Fact_0.Value
        /// </summary>
        private static Expression GetExpressionSelector(List<Fact> facts, Object expression, Dictionary<string, ParameterExpression> dicParamters, List<Type> typesUsed, ref string type)
        {
            string propertyName = ((RuleExpression)expression).Property;

            // if not fact GET tag type
            if (propertyName.Contains('@'))
            {
               // For tag conditions the tag name is replaced by the property text that is actually
               // compared: the runtime quality string, the alarm string, or the converted tag
               // value path.
               if (((RuleExpression)expression).Condition == "Tag Quality")
                {
                    type = "Integer";

                    // If the tag is not found at runtime, the property name stays as the tag
                    // reference.
                    if (TagManager.GetRuntimeTagFromTagName(propertyName) is ITag runtimeTag)
                        propertyName = runtimeTag.Quality.ValueString;

                }
                else if (((RuleExpression)expression).Condition == "Tag Alarmed")
                {
                    type = "Integer";

                    if(RuntimeHelper.GetAlarmType((RuleExpression)expression) is string alarmNumString)
                        propertyName = alarmNumString;

                }
                else
                {
                    type = RuntimeHelper.GetFactTagType(propertyName, true);
                    propertyName = RuntimeHelper.ConvertTagValue(propertyName);
                }
            }

            string factName = propertyName;
            ParameterExpression fc;

            string[] dotArray = null;
            string prop = "";
            // ej: fact_1.Value
            bool isFactTag = false;
            // A leading '#' marks a reference to a fact of type Tag. It is removed before the name
            // is split on dots.
            if (propertyName.StartsWith('#'))
            {
                propertyName = propertyName.Substring(1);
                isFactTag = true;
            }

            if (propertyName.Contains('.'))
            {
                dotArray = propertyName.Split('.');

                // factName still holds the unstripped name here, so this length test passes for
                // any non-empty name, and the dotted form always splits into fact name and first
                // property.
                if (factName.Length > 0)
                {
                    factName = dotArray[0];
                    prop = dotArray[1];
                }
            }
            else
                factName = propertyName;

            // ej: Fact_1
            dicParamters.TryGetValue(factName, out fc);

            if(fc != null){
                Type nType = fc.Type;

                // LOAD PARAMETER FOR THE COMPILATION
                if (typesUsed != null && !typesUsed.Contains(nType))
                    typesUsed.Add(nType);

                bool isTagFact = false;
                if (isFactTag)
                {
                    // The tag path is rebuilt from the fact's tag plus everything after the first
                    // dot, so its type can be resolved. Example: fact tag "T1" with "Fact_0.Value"
                    // gives "T1.Value".
                    Fact fact = facts.FirstOrDefault(f => f.Name == factName);
                    if (fact != null && fact.Type == "Tag") {
                        string tagName = fact.Tag;
                        int firstDotIndex = propertyName.IndexOf('.');
                        if (firstDotIndex >= 0)
                            tagName += propertyName.Substring(firstDotIndex);

                        type = RuntimeHelper.GetFactTagType(tagName, true);
                        if (string.IsNullOrEmpty(prop))
                            prop = "Value";

                        isTagFact = true;
                    }
                }

                // ej: Value
                Expression left = Expression.Property(fc, prop);

                // The dotted tail is walked as nested properties. Example: for "F.A.B.C", A comes
                // from the property access above, and this loop adds B, then C. On the last
                // segment ".Value" is appended unless that segment is already Name, Value, Quality
                // or Timestamp.
                if (isTagFact && dotArray != null && dotArray.Length > 1)
                {
                    for (int i = 1; i < dotArray.Length; i++)
                    {
                        if (dotArray.Length > i + 1)
                        {
                            string param = dotArray[i + 1];
                            left = Expression.Property(left, param);
                        }
                        else
                        {
                            if (dotArray[i] != "Name" && dotArray[i] != "Value" && dotArray[i] != "Quality" && dotArray[i] != "Timestamp")
                                left = Expression.Property(left, "Value");
                        }
                    }
                }

                // "String Length" compares the length of the value, so the left side becomes its
                // Length property and the type becomes integer.
                if (((RuleExpression)expression).Condition == "String Length")
                {
                    left = Expression.Property(left, "Length");
                    type = "integer";
                }

                return left;
            }
            else
                return GetExpressionSelectorValue(ref type, propertyName, ((RuleExpression)expression).Condition);
        }

        // si la expresión está comparada con un valor que no es un hecho se convierte según su tipo.
        private static Expression GetExpressionSelectorValue(ref string type, object expression, object property)
        {
            Expression returnExpression = null;

            // For a literal left side with "String Length", the constant is the length of the
            // literal text itself.
            if ((string)property == "String Length")
            {
                returnExpression = Expression.Constant(((string)expression).Length);
                type = "integer";
                return returnExpression;
            }

            if (!string.IsNullOrEmpty(type))
            {
                if (type == EnumTagType.String.ToString())
                    returnExpression = Expression.Constant(expression);
                else if (type == EnumTagType.Boolean.ToString())
                {
                    if ((string)expression == "0")
                        expression = "false";
                    else if ((string)expression == "1")
                        expression = "true";

                    if (bool.TryParse((string)expression, out bool bl))
                        returnExpression = Expression.Constant(bl);
                }
                else if (type == EnumTagType.Integer.ToString())
                {
                    if (int.TryParse((string)expression, out int resInt))
                        returnExpression = Expression.Constant(resInt);
                }
                else if (type == EnumTagType.Float.ToString())
                {
                    if (double.TryParse((string)expression, out double db))
                        returnExpression = Expression.Constant(db);
                }
                else if (type == EnumTagType.DateTime.ToString())
                {
                    if (DateTime.TryParseExact((string)expression, ProjectSettingsHandler.DateFormat + " " + ProjectSettingsHandler.TimeFormat, System.Threading.Thread.CurrentThread.CurrentCulture, System.Globalization.DateTimeStyles.None, out DateTime dt))
                        returnExpression = Expression.Constant(dt);
                }
            }

            // If no type was given, or the typed parse failed, the value is tried as int, then
            // double, then bool, then date, and otherwise kept as text. For example, "5" becomes
            // int 5 and "5,5" becomes a double.
            if (returnExpression == null)
            {
                if (int.TryParse((string)expression, out int resInt))
                    returnExpression = Expression.Constant(resInt);
                else if (double.TryParse(ToCurrentDecimalSeparator(expression), out double db))
                    returnExpression = Expression.Constant(db);
                else if (bool.TryParse((string)expression, out bool bl))
                    returnExpression = Expression.Constant(bl);
                else if (DateTime.TryParseExact((string)expression, ProjectSettingsHandler.DateFormat + " " + ProjectSettingsHandler.TimeFormat, System.Threading.Thread.CurrentThread.CurrentCulture, System.Globalization.DateTimeStyles.None, out DateTime dt))
                    returnExpression = Expression.Constant(dt);
                else
                    returnExpression = Expression.Constant(expression);
            }

            return returnExpression;
        }

        /// <summary>
        /// Convierte el valor recibido como una expresión del tipo del elemento izquierdo.
        /// </summary>
        private static Expression GetExpressionSelectorValue(String expressionValue, Expression left, String leftType, bool isBasicRule)
        {
            //"Transformación" de la expresion '@Tag.Name' en un valor válido para la lectura del mismo
            if (expressionValue.Contains('@'))
                expressionValue = RuntimeHelper.ConvertTagValue(expressionValue);

            Expression returnExpression = null;

            try
            {
                // Guid and short are checked first because they come only from the CLR type of the
                // left side, not from the tag type name.
                if (left.Type == typeof(Guid))
                    returnExpression = Expression.Constant(Guid.Parse(expressionValue));
                else if (left.Type == typeof(short))
                    returnExpression = Expression.Constant(System.Convert.ToInt16(expressionValue));
                else if (leftType == EnumTagType.String.ToString() || left.Type == typeof(string))
                    returnExpression = Expression.Constant(expressionValue);
                else if (leftType == EnumTagType.Boolean.ToString() || left.Type == typeof(bool))
                {
                    bool bl;

                    // "0" and any casing of "false" mean false, and "1" means true. Any other text
                    // that is not a bool literal also becomes true.
                    if (expressionValue == "0" || expressionValue.ToUpper() == "FALSE")
                        bl = false;
                    else if (expressionValue == "1")
                        bl = true;
                    else if (!bool.TryParse(expressionValue, out bl))
                        bl = true;

                    returnExpression = Expression.Constant(bl);
                }
                else if (leftType == EnumTagType.Integer.ToString() || left.Type == typeof(int))
                {
                    try
                    {
                        returnExpression = Expression.Constant(System.Convert.ToInt32(expressionValue));
                    }
                    catch (Exception)
                    {
                        // A value such as "3.7" fails ToInt32. It is retried as a double and
                        // rounded by Convert.ToInt32, so it becomes 4. If the double parse also
                        // fails, the original exception is rethrown.
                        expressionValue = ToCurrentDecimalSeparator(expressionValue);

                        if (double.TryParse(expressionValue, out double db))
                            returnExpression = Expression.Constant(System.Convert.ToInt32(db));
                        else
                            throw;
                    }
                }
                else if (left.Type == typeof(decimal))
                {
                    expressionValue = ToCurrentDecimalSeparator(expressionValue);
                    returnExpression = Expression.Constant(System.Convert.ToDecimal(expressionValue));
                }
                else if (leftType == EnumTagType.Float.ToString() || left.Type == typeof(float) || left.Type == typeof(double))
                {
                    expressionValue = ToCurrentDecimalSeparator(expressionValue);

                    if (left.Type == typeof(float))
                        returnExpression = Expression.Constant(System.Convert.ToSingle(expressionValue));
                    else
                        returnExpression = Expression.Constant(System.Convert.ToDouble(expressionValue));
                }
                else if (left.Type == typeof(DateTimeOffset))
                {
                    DateTimeOffset dto;

                    // "Now" is read once when the expression is built and stored as a constant. It
                    // is not re-read each time the rule is evaluated.
                    if (expressionValue == "Now")
                        dto = DateTimeOffset.Now;
                    else
                        dto = DateTimeOffset.ParseExact(expressionValue, ProjectSettingsHandler.DateFormat + " " + ProjectSettingsHandler.TimeFormat, System.Threading.Thread.CurrentThread.CurrentCulture);

                    returnExpression = Expression.Constant(dto);
                }
                else if (leftType == EnumTagType.DateTime.ToString() || left.Type == typeof(DateTime))
                {
                    DateTime dt;

                    if (expressionValue == "Now")
                        dt = DateTime.Now;
                    else
                        dt = DateTime.ParseExact(expressionValue, ProjectSettingsHandler.DateFormat + " " + ProjectSettingsHandler.TimeFormat, System.Threading.Thread.CurrentThread.CurrentCulture);

                    returnExpression = Expression.Constant(dt);
                }
            }
            catch (Exception ex)
            {
                RuntimeSource src = isBasicRule ? RuntimeSource.RuleBasedSystemBasic : RuntimeSource.RuleBasedSystemAdvanced;
                String message = String.Format(StringTable.Rbs_Parse_Error, expressionValue, left.Type, ex.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, src, message);
            }

            return returnExpression;
        }

        private static String ToCurrentDecimalSeparator(object expression)
        {
            string value = (string)expression;

            // Both separators are mapped to the culture's decimal separator, so "1,5" and "1.5"
            // parse alike. Under a culture with "." as the separator, thousands groups written
            // with "," are changed as well.
            if (value == "" || value == null)
                return "";
            else if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
            {
                if (value.Contains(','))
                    value = value.Replace(',', '.');
            }
            else if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
            {
                if (value.Contains('.'))
                    value = value.Replace('.', ',');
            }
            
            return value;
        }

        /// <summary>
        /// Crear la comparación de la expresión lamba  de la regla
        /// </summary>
        private static Expression Convert(Object condition, Object left, Object rigth, bool isBasicRule = false)
        {
            if (rigth == null || left == null || condition == null)
                return null;

            if (((String)condition) == String.Empty)
                return null;

            Expression result = null;
            
            try
            {
                Expression leftExpression = (Expression)left;
                Expression rigthExpression = (Expression)rigth;

                // Las cadenas se comparan con String.Compare(left, rigth) contra 0
                bool isStringComparison = leftExpression.Type.Name == "String" && rigthExpression.Type.Name == "String";
                Expression leftCompare = isStringComparison ? CompareStrings(leftExpression, rigthExpression) : leftExpression;
                Expression rigthCompare = isStringComparison ? Expression.Constant(0) : rigthExpression;

                string operation = (string)condition;
                int exChar = operation.Length;
                // Symbolic operators are matched by their length first, and spoken operators fall
                // to the default branch. Any unmatched operator, such as "=", ends up as Equal
                // below.
                switch (exChar)
                {
                    case 1:
                        switch (operation[0])
                        {
                            case '>': return Expression.GreaterThan(leftCompare, rigthCompare);
                            case '<': return Expression.LessThan(leftCompare, rigthCompare);
                        }
                        break;
                    case 2:
                        switch (operation)
                        {
                            case "!=": return Expression.NotEqual(leftExpression, rigthExpression);
                            case "<=": return Expression.LessThanOrEqual(leftCompare, rigthCompare);
                            case ">=": return Expression.GreaterThanOrEqual(leftCompare, rigthCompare);
                        }
                        break;
                    default:
                        switch (operation)
                        {
                            // Contains is resolved on the runtime type of the left side, so the
                            // left side must expose a Contains method that accepts the right
                            // side's type.
                            case "Contains": return Expression.Call(leftExpression, "Contains", Type.EmptyTypes, rigthExpression);
                            case "Does not Contain": return Expression.Not(Expression.Call(leftExpression, "Contains", Type.EmptyTypes, rigthExpression));
                            case "Greater Than": return Expression.GreaterThan(leftCompare, rigthCompare);
                            case "Greater or Equals To": return Expression.GreaterThanOrEqual(leftCompare, rigthCompare);
                            case "Less or Equals To": return Expression.LessThanOrEqual(leftCompare, rigthCompare);
                            case "Less Than": return Expression.LessThan(leftCompare, rigthCompare);
                            case "Different Than": return Expression.NotEqual(leftExpression, rigthExpression);
                        }
                        break;
                }

                result = Expression.Equal(leftExpression, rigthExpression);
            }
            catch (Exception ex) 
            {
                RuntimeSource src = isBasicRule ? RuntimeSource.RuleBasedSystemBasic : RuntimeSource.RuleBasedSystemAdvanced;
                String message = String.Format("Error creating comparison of property '{0}': '{1}'", left, ex.Message);

                RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, src, message);
            }

            return result;
        }

        private static Expression CompareStrings(Expression left, Expression rigth)
        {
            MethodInfo compareMethod = typeof(string).GetMethod("Compare", new Type[] { typeof(string), typeof(string) });
            return Expression.Call(null, compareMethod, left, rigth);
        }

        /// <summary>
        /// Obtiene el TIPO genérico de una lista de tipos.
        /// </summary>
        private static Type GetType(List<Type> listType)
        {
            // The lambda type is Func with one parameter per used fact type, returning bool. Zero
            // types, or more than nine, give null, and CreateLambaExpression then returns null.
            switch (listType.Count)
            {
                case 1:
                    return typeof(Func<,>).MakeGenericType(listType[0], typeof(bool));
                case 2:
                    return typeof(Func<,,>).MakeGenericType(listType[0], listType[1], typeof(bool));
                case 3:
                    return typeof(Func<,,,>).MakeGenericType(listType[0], listType[1], listType[2], typeof(bool));
                case 4:
                    return typeof(Func<,,,,>).MakeGenericType(listType[0], listType[1], listType[2], listType[3], typeof(bool));
                case 5:
                    return typeof(Func<,,,,,>).MakeGenericType(listType[0], listType[1], listType[2], listType[3], listType[4], typeof(bool));
                case 6:
                    return typeof(Func<,,,,,,>).MakeGenericType(listType[0], listType[1], listType[2], listType[3], listType[4], listType[5], typeof(bool));
                case 7:
                    return typeof(Func<,,,,,,,>).MakeGenericType(listType[0], listType[1], listType[2], listType[3], listType[4], listType[5], listType[6], typeof(bool));
                case 8:
                    return typeof(Func<,,,,,,,,>).MakeGenericType(listType[0], listType[1], listType[2], listType[3], listType[4], listType[5], listType[6], listType[7], typeof(bool));
                case 9:
                    return typeof(Func<,,,,,,,,,>).MakeGenericType(listType[0], listType[1], listType[2], listType[3], listType[4], listType[5], listType[6], listType[7], listType[8], typeof(bool));
                default:
                    return null;
            }
        }

        #region NDT

        /// <summary>
        /// Expesion para el llamado de método de una clase instanciada 1 Parámetro (LambdaExpression).
        /// </summary>
        /// <typeparam name="T">Delegate de la lanba expression.</typeparam>
        /// <typeparam name="T1"></typeparam>
        /// <param name="methodName">Nombre de la función.</param>
        /// <returns>LambdaExpression para el llamado de la función.</returns>
        public static Expression<Action<T, T1>> GetActionExpression1<T, T1>(string methodName)
        {
            // create ParameterExpression
            ParameterExpression ctxExpression = Expression.Parameter(typeof(T), "ctx");
            // The target parameter is named after its type. The method is called on the target
            // with no extra arguments, so a one-parameter method is not matched by GetMethod and
            // the call fails.
            ParameterExpression trgExpression = Expression.Parameter(typeof(T1), typeof(T1).Name);

            // create Method
            MethodInfo mInfo = typeof(T1).GetMethod(methodName);

            // create arguments
            Expression[] arguments = new Expression[0];

            // create Lamda
            return Expression.Lambda<Action<T, T1>>(Expression.Call(trgExpression, mInfo, arguments), ctxExpression, trgExpression);
        }

        /// <summary>
        /// Expesion para el llamado de método de una clase instanciada con 2 Parámetros (LambdaExpression).
        /// </summary>
        /// <typeparam name="T">Delegate de la lanba expression.</typeparam>
        /// <typeparam name="T1">Tipo de la clase que contienen el método.</typeparam>
        /// <typeparam name="T2">Tipo del segundo arguemento.</typeparam>
        /// <param name="methodName">Nombre de la función.</param>
        /// <returns>LambdaExpression para el llamado de la función.</returns>
        public static Expression<Action<T, T1, T2>> GetActionExpression2<T, T1, T2>(string methodName)
        {
            // create ParameterExpression
            ParameterExpression ctxExpression = Expression.Parameter(typeof(T), "ctx");
            // The method runs on the T1 target with the remaining parameters as arguments. The ctx
            // parameter is part of the signature but is never passed to the call.
            ParameterExpression trgExpression = Expression.Parameter(typeof(T1), typeof(T1).Name);
            ParameterExpression val2Expression = Expression.Parameter(typeof(T2), typeof(T2).Name);

            // create Method
            MethodInfo mInfo = typeof(T1).GetMethod(methodName);

            // create arguments
            Expression[] arguments = new Expression[] { val2Expression };

            // create Lamda
            return Expression.Lambda<Action<T, T1, T2>>(Expression.Call(trgExpression, mInfo, arguments), ctxExpression, trgExpression, val2Expression);
        }

        /// <summary>
        /// Expesion para el llamado de método de una clase instanciada con 3 Parámetros (LambdaExpression).
        /// </summary>
        /// <typeparam name="T">Delegate de la lanba expression.</typeparam>
        /// <typeparam name="T1">Tipo de la clase que contienen el método.</typeparam>
        /// <typeparam name="T2">Tipo del segundo arguemento.</typeparam>
        /// <typeparam name="T3">Tipo del tercer arguemento.</typeparam>
        /// <param name="methodName">Nombre de la función.</param>
        /// <returns>LambdaExpression para el llamado de la función.</returns>
        public static Expression<Action<T, T1, T2, T3>> GetActionExpression3<T, T1, T2, T3>(string methodName)
        {
            // create ParameterExpression
            ParameterExpression ctxExpression = Expression.Parameter(typeof(T), "ctx");
            ParameterExpression trgExpression = Expression.Parameter(typeof(T1), typeof(T1).Name);
            ParameterExpression val2Expression = Expression.Parameter(typeof(T2), typeof(T2).Name);
            ParameterExpression val3Expression = Expression.Parameter(typeof(T3), typeof(T3).Name);

            // create Method
            MethodInfo mInfo = typeof(T1).GetMethod(methodName);

            // create arguments
            Expression[] arguments = new Expression[] { val2Expression, val3Expression };

            // create Lamda
            return Expression.Lambda<Action<T, T1, T2, T3>>(Expression.Call(trgExpression, mInfo, arguments), ctxExpression, trgExpression, val2Expression, val3Expression);
        }

        /// <summary>
        /// Expesion para el llamado de método de una clase instanciada con 4 Parámetros (LambdaExpression).
        /// </summary>
        /// <typeparam name="T">Delegate de la lanba expression.</typeparam>
        /// <typeparam name="T1">Tipo de la clase que contienen el método.</typeparam>
        /// <typeparam name="T2">Tipo del segundo arguemento.</typeparam>
        /// <typeparam name="T3">Tipo del tercer arguemento.</typeparam>
        /// <typeparam name="T4">Tipo del cuarto arguemento.</typeparam>
        /// <param name="methodName">Nombre de la función.</param>
        /// <returns>LambdaExpression para el llamado de la función.</returns>
        public static Expression<Action<T, T1, T2, T3, T4>> GetActionExpression4<T, T1, T2, T3, T4>(string methodName)
        {
            // create ParameterExpression
            ParameterExpression ctxExpression = Expression.Parameter(typeof(T), "ctx");
            ParameterExpression trgExpression = Expression.Parameter(typeof(T1), typeof(T1).Name);
            ParameterExpression val2Expression = Expression.Parameter(typeof(T2), typeof(T2).Name);
            ParameterExpression val3Expression = Expression.Parameter(typeof(T3), typeof(T3).Name);
            ParameterExpression val4Expression = Expression.Parameter(typeof(T4), typeof(T4).Name);

            // create Method
            MethodInfo mInfo = typeof(T1).GetMethod(methodName);

            // create arguments
            Expression[] arguments = new Expression[] { val2Expression, val3Expression, val4Expression };

            // create Lamda
            return Expression.Lambda<Action<T, T1, T2, T3, T4>>(Expression.Call(trgExpression, mInfo, arguments), ctxExpression, trgExpression, val2Expression, val3Expression, val4Expression);
        }

        /// <summary>
        /// Expesion para el llamado de método de una clase instanciada con 5 Parámetros (LambdaExpression).
        /// </summary>
        /// <typeparam name="T">Delegate de la lanba expression.</typeparam>
        /// <typeparam name="T1">Tipo de la clase que contienen el método.</typeparam>
        /// <typeparam name="T2">Tipo del segundo arguemento.</typeparam>
        /// <typeparam name="T3">Tipo del tercer arguemento.</typeparam>
        /// <typeparam name="T4">Tipo del cuarto arguemento.</typeparam>
        /// <typeparam name="T5">Tipo del quinto arguemento.</typeparam>
        /// <param name="methodName">Nombre de la función.</param>
        /// <returns>LambdaExpression para el llamado de la función.</returns>
        public static Expression<Action<T, T1, T2, T3, T4, T5>> GetActionExpression5<T, T1, T2, T3, T4, T5>(string methodName)
        {
            // create ParameterExpression
            ParameterExpression ctxExpression = Expression.Parameter(typeof(T), "ctx");
            ParameterExpression trgExpression = Expression.Parameter(typeof(T1), typeof(T1).Name);
            ParameterExpression val2Expression = Expression.Parameter(typeof(T2), typeof(T2).Name);
            ParameterExpression val3Expression = Expression.Parameter(typeof(T3), typeof(T3).Name);
            ParameterExpression val4Expression = Expression.Parameter(typeof(T4), typeof(T4).Name);
            ParameterExpression val5Expression = Expression.Parameter(typeof(T5), typeof(T5).Name);

            // create Method
            MethodInfo mInfo = typeof(T1).GetMethod(methodName);

            // create arguments
            Expression[] arguments = new Expression[] { val2Expression, val3Expression, val4Expression, val5Expression };

            // create Lamda
            return Expression.Lambda<Action<T, T1, T2, T3, T4, T5>>(Expression.Call(trgExpression, mInfo, arguments), ctxExpression, trgExpression, val2Expression, val3Expression, val4Expression, val5Expression);
        }

        /// <summary>
        /// Expesion para el llamado de método de una clase instanciada con 6 Parámetros (LambdaExpression).
        /// </summary>
        /// <typeparam name="T">Delegate de la lanba expression.</typeparam>
        /// <typeparam name="T1">Tipo de la clase que contienen el método.</typeparam>
        /// <typeparam name="T2">Tipo del segundo arguemento.</typeparam>
        /// <typeparam name="T3">Tipo del tercer arguemento.</typeparam>
        /// <typeparam name="T4">Tipo del cuarto arguemento.</typeparam>
        /// <typeparam name="T5">Tipo del quinto arguemento.</typeparam>
        /// <typeparam name="T6">Tipo del sexto arguemento.</typeparam>
        /// <param name="methodName">Nombre de la función.</param>
        /// <returns>LambdaExpression para el llamado de la función.</returns>
        public static Expression<Action<T, T1, T2, T3, T4, T5, T6>> GetActionExpression6<T, T1, T2, T3, T4, T5, T6>(string methodName)
        {
            // create ParameterExpression
            ParameterExpression ctxExpression = Expression.Parameter(typeof(T), "ctx");
            ParameterExpression trgExpression = Expression.Parameter(typeof(T1), typeof(T1).Name);
            ParameterExpression val2Expression = Expression.Parameter(typeof(T2), typeof(T2).Name);
            ParameterExpression val3Expression = Expression.Parameter(typeof(T3), typeof(T3).Name);
            ParameterExpression val4Expression = Expression.Parameter(typeof(T4), typeof(T4).Name);
            ParameterExpression val5Expression = Expression.Parameter(typeof(T5), typeof(T5).Name);
            ParameterExpression val6Expression = Expression.Parameter(typeof(T6), typeof(T6).Name);

            // create Method
            MethodInfo mInfo = typeof(T1).GetMethod(methodName);

            // create arguments
            Expression[] arguments = new Expression[] { val2Expression, val3Expression, val4Expression, val5Expression, val6Expression };

            // create Lamda
            return Expression.Lambda<Action<T, T1, T2, T3, T4, T5, T6>>(Expression.Call(trgExpression, mInfo, arguments), ctxExpression, trgExpression, val2Expression, val3Expression, val4Expression, val5Expression, val6Expression);
        }

        /// <summary>
        /// Expesion para el llamado de método de una clase instanciada con 7 Parámetros (LambdaExpression).
        /// </summary>
        /// <typeparam name="T">Delegate de la lanba expression.</typeparam>
        /// <typeparam name="T1">Tipo de la clase que contienen el método.</typeparam>
        /// <typeparam name="T2">Tipo del segundo arguemento.</typeparam>
        /// <typeparam name="T3">Tipo del tercer arguemento.</typeparam>
        /// <typeparam name="T4">Tipo del cuarto arguemento.</typeparam>
        /// <typeparam name="T5">Tipo del quinto arguemento.</typeparam>
        /// <typeparam name="T6">Tipo del sexto arguemento.</typeparam>
        /// <typeparam name="T7">Tipo del séptimo arguemento.</typeparam>
        /// <param name="methodName">Nombre de la función.</param>
        /// <returns>LambdaExpression para el llamado de la función.</returns>
        public static Expression<Action<T, T1, T2, T3, T4, T5, T6, T7>> GetActionExpression7<T, T1, T2, T3, T4, T5, T6, T7>(string methodName)
        {
            // create ParameterExpression
            ParameterExpression ctxExpression = Expression.Parameter(typeof(T), "ctx");
            ParameterExpression trgExpression = Expression.Parameter(typeof(T1), typeof(T1).Name);
            ParameterExpression val2Expression = Expression.Parameter(typeof(T2), typeof(T2).Name);
            ParameterExpression val3Expression = Expression.Parameter(typeof(T3), typeof(T3).Name);
            ParameterExpression val4Expression = Expression.Parameter(typeof(T4), typeof(T4).Name);
            ParameterExpression val5Expression = Expression.Parameter(typeof(T5), typeof(T5).Name);
            ParameterExpression val6Expression = Expression.Parameter(typeof(T6), typeof(T6).Name);
            ParameterExpression val7Expression = Expression.Parameter(typeof(T7), typeof(T7).Name);

            // create Method
            MethodInfo mInfo = typeof(T1).GetMethod(methodName);

            // create arguments
            Expression[] arguments = new Expression[] { val2Expression, val3Expression, val4Expression, val5Expression, val6Expression, val7Expression };

            // create Lamda
            return Expression.Lambda<Action<T, T1, T2, T3, T4, T5, T6, T7>>(Expression.Call(trgExpression, mInfo, arguments), ctxExpression, trgExpression, val2Expression, val3Expression, val4Expression, val5Expression, val6Expression, val7Expression);
        }

        /// <summary>
        /// Expesion para el llamado de método de una clase instanciada con 8 Parámetros (LambdaExpression).
        /// </summary>
        /// <typeparam name="T">Delegate de la lanba expression.</typeparam>
        /// <typeparam name="T1">Tipo de la clase que contienen el método.</typeparam>
        /// <typeparam name="T2">Tipo del segundo arguemento.</typeparam>
        /// <typeparam name="T3">Tipo del tercer arguemento.</typeparam>
        /// <typeparam name="T4">Tipo del cuarto arguemento.</typeparam>
        /// <typeparam name="T5">Tipo del quinto arguemento.</typeparam>
        /// <typeparam name="T6">Tipo del sexto arguemento.</typeparam>
        /// <typeparam name="T7">Tipo del séptimo arguemento.</typeparam>
        /// <typeparam name="T8">Tipo del octavo arguemento.</typeparam>
        /// <param name="methodName">Nombre de la función.</param>
        /// <returns>LambdaExpression para el llamado de la función.</returns>
        public static Expression<Action<T, T1, T2, T3, T4, T5, T6, T7, T8>> GetActionExpression8<T, T1, T2, T3, T4, T5, T6, T7, T8>(string methodName)
        {
            // create ParameterExpression
            ParameterExpression ctxExpression = Expression.Parameter(typeof(T), "ctx");
            ParameterExpression trgExpression = Expression.Parameter(typeof(T1), typeof(T1).Name);
            ParameterExpression val2Expression = Expression.Parameter(typeof(T2), typeof(T2).Name);
            ParameterExpression val3Expression = Expression.Parameter(typeof(T3), typeof(T3).Name);
            ParameterExpression val4Expression = Expression.Parameter(typeof(T4), typeof(T4).Name);
            ParameterExpression val5Expression = Expression.Parameter(typeof(T5), typeof(T5).Name);
            ParameterExpression val6Expression = Expression.Parameter(typeof(T6), typeof(T6).Name);
            ParameterExpression val7Expression = Expression.Parameter(typeof(T7), typeof(T7).Name);
            ParameterExpression val8Expression = Expression.Parameter(typeof(T8), typeof(T8).Name);

            // create Method
            MethodInfo mInfo = typeof(T1).GetMethod(methodName);

            // create arguments
            Expression[] arguments = new Expression[] { val2Expression, val3Expression, val4Expression, val5Expression, val6Expression, val7Expression, val8Expression };

            // create Lamda
            return Expression.Lambda<Action<T, T1, T2, T3, T4, T5, T6, T7, T8>>(Expression.Call(trgExpression, mInfo, arguments), ctxExpression, trgExpression, val2Expression, val3Expression, val4Expression, val5Expression, val6Expression, val7Expression, val8Expression);
        }
        #endregion
    }
}
