/*
 * Checks and normalizes script lines for a logical unit. ParseZentaDexLine rewrites library and
 * method calls in a line to the spelling stored in ZentaDexHelper.ZentaDexDictionary.
 * ValidateLineExpr finds an assignment to a tag in an expression and passes its right side to
 * ValidateRightSideContent. That method compares string and char literals, declared variables,
 * numeric constants and referenced tags against the kind of the target tag, using
 * GetInvalidPrimitives and GetValidTypes. A non-empty warning message is added to jxYOt7XDPN.
 */
using ConfigSuite.Internationalization;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Kernel.Helpers;
using Kernel.Tag;

namespace Kernel.Logic
{
    public partial class LogicalUnit : ILogicalUnit, IDisposable
    {
        /// <summary>
        /// Passes this unit's FunctionName along with the line to
        /// ParserHelper.ParseInvalidsCharacter.
        /// </summary>
        protected string ParseInvalidsCharacter(string line)
        {
            return ParserHelper.ParseInvalidsCharacter(FunctionName, line);
        }

        /// <summary>
        /// Each pass takes the next "PHI" match, the following '.', and the first '(' after that.
        /// For "a = PHIMATH.round(b);" with key "PhiMath" and method "Round", the key loop turns it
        /// into "a = PhiMath.round(b);". Library is Substring(4, 7) = "PhiMath", method is
        /// Substring(12, 5) = "round", and the line ends as "a = PhiMath.Round(b);". The loop stops
        /// once any of the three markers is missing.
        /// </summary>
        protected string ParseZentaDexLine(string line)
        {
            bool hasVerification = false;
            int firstParenthesis, i, varFunctionParentesis, startIndex = 0;
            string methodName, librayName, beforeMethodName, varInvocationName;

            const string patternInvocationName = ".";

            const string matchLibName = "PHI";

            // vai buscando as classes chamadas e verifica se ela está no dicionario, se estiver faz 
            // todos os replaces necessarios, caso não esteja ele apenas retorna a linha passada

            while (!hasVerification)
            {
                //pega a posição do inicio da chamada PHI 
                varFunctionParentesis = line.ToUpper().IndexOf(matchLibName, startIndex);

                // No further "PHI" from startIndex on, so every call has been handled.
                if (varFunctionParentesis < 0)
                {
                    hasVerification = true;
                    continue;
                }

                // pega o inicio de cada chamada 
                i = line.IndexOf(patternInvocationName, varFunctionParentesis);

                if (i < 0)
                {
                    hasVerification = true;
                    continue;
                }

                // The text replaced here is key.Length characters long and equals the key ignoring
                // case. The line keeps its length, so the indexes found above stay valid.
                foreach (var libraryKey in ZentaDexHelper.ZentaDexDictionary.Keys)
                {
                    if (line.ToUpper().Contains(libraryKey.ToUpper()))
                    {
                        var keyIndex = line.ToUpper().IndexOf(libraryKey.ToUpper());
                        varInvocationName = line.Substring(keyIndex, libraryKey.Length);
                        line = line.Replace(varInvocationName, libraryKey);
                    }
                }

                // pega a posição do parentese da invocação do código "(" 
                firstParenthesis = line.IndexOf("(", i);

                if (firstParenthesis < 0)
                {
                    hasVerification = true;
                    continue;
                }

                // The library name runs from the "PHI" match up to the dot.
                librayName = line.Substring(varFunctionParentesis, i - varFunctionParentesis);
                methodName = line.Substring(i + 1, firstParenthesis - i - 1);
                beforeMethodName = "";
                // The next search starts at this '(', which lies after the current "PHI" match.
                // The loop therefore always moves forward and ends.
                startIndex = firstParenthesis;

                // The library name is looked up as it appears in the line. Only the method name is
                // compared ignoring case.
                if (ZentaDexHelper.ZentaDexDictionary.ContainsKey(librayName))
                {
                    foreach (var varMethodName in ZentaDexHelper.ZentaDexDictionary[librayName])
                    {
                        if (varMethodName.ToUpper() == methodName.ToUpper())
                        {
                            beforeMethodName = varMethodName;
                            break;
                        }
                    }
                }

                if (!string.IsNullOrEmpty(beforeMethodName))
                {
                    // Replace swaps every occurrence of the method text in the line, not only the
                    // one at this call.
                    line = line.Replace(methodName, beforeMethodName);
                }
            }
            return line;
        }

        /// <summary>
        /// The line parameter is a position. The warning records it one higher.
        /// </summary>
        protected void ValidateLineExpr(ITagItem tagItem, string expr, int line)
        {
            string tagName;

            tagName = tagItem.TagFull;

            // Square brackets in the tag name are escaped so they match literally in the pattern
            // built below.
            tagName = tagName.Replace("[", "\\[");
            tagName = tagName.Replace("]", "\\]");

            var _warning = new ExpressionWarning();
            _warning.Line = line + 1;

            // Tags without Prop are resolved by following their Member chain. If the chain ends
            // without a Prop there is nothing to check.
            if (tagItem.Prop == null)
                tagItem = GetTagItem(tagItem);

            if (tagItem == null)
                return;

            // String tags accept any right side, so they are never checked.
            if (tagItem.Prop.Type == EnumTagType.String)
                return;

            // Matches the tag, optional spaces, "=", "+=" or "-=", then a run with no ';', '|',
            // ')' or '=' that ends at ';', '|' or ')'. For example "Level = 5;".
            var varNameAfterTagRegex = new Regex(string.Format(@"{0}\s*[+-]?=([^;|\)|==]+)[;|\)]", tagName));

            var validTypes = GetValidTypes(tagItem);

            // Despite the variable name, this is the pipe-separated list of primitive type names
            // that must not be assigned to the tag.
            var expectedType = GetInvalidPrimitives(tagItem);

            if (!varNameAfterTagRegex.IsMatch(expr))
                return;

            var matchVarName = varNameAfterTagRegex.Match(expr);

            _warning.Message =
                ValidateRightSideContent(RegularExpressions.CompleteRightSideSintax.Match(matchVarName.Value).Value,
                matchVarName.Value, expectedType, validTypes, tagItem);

            if (!string.IsNullOrEmpty(_warning.Message))
            {
                jxYOt7XDPN.Add(_warning);
            }
        }

        /// <summary>
        /// Returns the first warning found, or "" when the right side passes every check.
        /// expectedType is the pipe list of forbidden primitive names.
        /// </summary>
        private string ValidateRightSideContent(string text, string matchText, string expectedType, List<Type> validTypes, ITagItem tagItem)
        {
            if (text != null)
            {
                if (text.StartsWith("="))
                {
                    text = text.Substring(1);
                }

                if (text.EndsWith(";"))
                {
                    text = text.Substring(0, text.Length - 1);
                }
            }

            // Method-call text is removed first, so only literals, variables and tags are checked.
            if (RegularExpressions.MethodSintax.IsMatch(text))
            {
                text = RegularExpressions.MethodSintax.Replace(text, "");
            }
            var isStringText = RegularExpressions.IsStringSintax.IsMatch(text);
            var isCharText = RegularExpressions.CharConstantSintax.IsMatch(text);

            if (isStringText)
            {
                if (expectedType.Contains("string"))
                {
                    return string.Format(StringTable.Script_AssociatingStringType, tagItem.Prop.Type, matchText);
                }

                if (tagItem.Prop.Type == EnumTagType.Boolean && !RegularExpressions.BooleanStringSintax.IsMatch(text))
                {
                    return string.Format(StringTable.Script_AssociatingIncorrectStringToBool, matchText);
                }

                // A Boolean tag set from a string of boolean form also rejects numeric variables
                // and constants, so numeric names are added to the forbidden list.
                if (tagItem.Prop.Type == EnumTagType.Boolean)
                {
                    expectedType += "|short|int|float|double|long|ushort|uint|udouble|ulong";
                }

                // Literals are removed so that their contents are not read as variables or
                // constants below.
                text = RegularExpressions.IsStringSintax.Replace(text, "");
            }

            if (isCharText)
            {
                if (expectedType.Contains("char"))
                {
                    return string.Format(StringTable.Script_AssociatingCharType, tagItem.Prop.Type, matchText);
                }

                text = RegularExpressions.CharConstantSintax.Replace(text, "");
            }

            // Each variable name is checked against the declarations in _code. The first one
            // declared with a forbidden type gives the warning.
            if (RegularExpressions.VariableSintax.IsMatch(text))
            {
                foreach (Match variable in RegularExpressions.VariableSintax.Matches(text))
                {                   
                    string previousValidType;

                    if (IsVariableInvalid(expectedType, RegularExpressions.VariableNameSintax.Match(variable.Value).Value,
                            out previousValidType))
                    {
                        return string.Format(StringTable.Script_AssociatingDifferentTypes, previousValidType,
                            tagItem.Prop.Type, matchText);
                    }
                }
            }

            // Contains("int") is true for the DateTime list and for the extended Boolean list. It
            // is false for the numeric-tag list, so numeric constants are allowed there.
            if (expectedType.Contains("int") && RegularExpressions.NumericConstantSintax.IsMatch(text))
            {
                return string.Format(StringTable.Script_AssociatingNumericType, tagItem.Prop.Type, matchText);
            }

            if (RegularExpressions.ScriptTagSintax.IsMatch(text))
            {
                return ValidateScriptTag(text, matchText, validTypes, tagItem);
            }

            return "";
        }

        /// <summary>
        /// Only the first tag found in the text is checked. A warning is produced only when that
        /// tag is valid and its runtime type is not in validTypes.
        /// </summary>
        private string ValidateScriptTag(string text, string matchText, List<Type> validTypes, ITagItem tagItem)
        {
            var warning = "";
            // The null is cast to pick the TagEnumerator constructor that takes a dictionary. The
            // using block disposes the enumerator.
            using (var tagEnumerator = new TagEnumerator(text, (Dictionary<string, string>)null))
            {
                if (tagEnumerator.MoveNext())
                {
                    var tagTest = tagEnumerator.Current;
                    if (tagTest.IsValid)
                    {
                        if (tagTest.Prop == null)
                        {
                            tagTest = GetTagItem(tagTest);
                        }

                        if (!IsTagValid(tagTest, validTypes))
                        {
                            warning = string.Format(StringTable.Script_AssociatingDifferentTypes, tagTest.Prop.Type, tagItem.Prop.Type, matchText);
                        }
                    }
                }
            }
            return warning;
        }

        /// <summary>
        /// The pipe list type becomes a regex alternation. Each declaration in _code that starts
        /// with one of those type names and runs to ';' is searched for name after its right-hand
        /// sides are removed. On the first hit, variableType holds the matched type name and the
        /// result is true.
        /// </summary>
        protected bool IsVariableInvalid(string type, string name, out string variableType)
        {
            Regex variableDeclarationRegex;
            bool typeValidated = false;
            variableType = "";

            variableDeclarationRegex = new Regex(string.Format(@"({0})[^;]+;", type));

            // The name must follow whitespace or a comma, as in "int a, b;".
            var nameRegex = new Regex(string.Format(@"[\s,]+{0}[\s,=;]?", name));

            var variableTypeRegex = new Regex(string.Format(@"({0})", type));

            if (!variableDeclarationRegex.IsMatch(_code))
                return false;

            foreach (Match declaration in variableDeclarationRegex.Matches(_code))
            {
                var value = RegularExpressions.RightSideSintax.Replace(declaration.Value, "");
                typeValidated = nameRegex.IsMatch(value);

                if (typeValidated)
                {
                    var validType = variableTypeRegex.Match(value);
                    if (!string.IsNullOrEmpty(validType.Value))
                    {
                        variableType = validType.Value;
                    }
                    break;
                }
            }

            return typeValidated;
        }

        /// <summary>
        /// This compares the exact runtime type of the tag, so a subclass of a listed type does not
        /// count as valid.
        /// </summary>
        protected bool IsTagValid(ITagItem tagItem, List<Type> validTypes)
        {
            return validTypes.Contains(tagItem.Prop.Tag.GetType());
        }

        /// <summary>
        /// Numeric tags are tested first. A tag of any other kind gets an empty list, so any tag
        /// assigned to it fails IsTagValid.
        /// </summary>
        protected List<Type> GetValidTypes(ITagItem tagItem)
        {
            List<Type> validTypes = new List<Type>();

            if (tagItem.Prop.Tag is ITagNumeric)
            {
                validTypes.Add(typeof(TagInt));
                validTypes.Add(typeof(TagFloat));
                validTypes.Add(typeof(TagBool));
            }
            else if (tagItem.Prop.Tag is TagBool)
            {
                validTypes.Add(typeof(TagInt));
                validTypes.Add(typeof(TagFloat));
                validTypes.Add(typeof(TagBool));
                validTypes.Add(typeof(TagString));
            }
            else if (tagItem.Prop.Tag is TagDateTime)
            {
                validTypes.Add(typeof(TagDateTime));
                validTypes.Add(typeof(TagString));
            }
            return validTypes;
        }

        /// <summary>
        /// The returned list is used both for substring tests and as a regex alternation in
        /// IsVariableInvalid. Other tag kinds get "".
        /// </summary>
        protected string GetInvalidPrimitives(ITagItem tagItem)
        {
            string invalidPrimitives = "";

            if (tagItem.Prop.Tag is ITagNumeric)
            {
                invalidPrimitives = "string|char|DateTime|byte";
            }
            else if (tagItem.Prop.Tag is TagBool)
            {
                invalidPrimitives = "DateTime|char|byte";
            }
            else if (tagItem.Prop.Tag is TagDateTime)
            {
                invalidPrimitives = "short|int|float|double|long|ushort|uint|udouble|ulong|bool|char|byte";
            }

            return invalidPrimitives;
        }

        /// <summary>
        /// Follows Member links until an item with Prop is found. Returns null if the chain ends
        /// first.
        /// </summary>
        private ITagItem GetTagItem(ITagItem tagItem)
        {
            while (tagItem != null && tagItem.Prop == null)
            {
                tagItem = tagItem.Member;
            }
            return tagItem;
        }
    }
}
