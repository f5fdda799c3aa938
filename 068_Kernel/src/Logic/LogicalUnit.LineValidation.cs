/*
 * Checks script lines that assign a value to a tag and records a warning when the right side's
 * type cannot go into that tag. It also cleans raw script source line by line before parsing.
 * Parse splits the code into lines, stores quoted texts around comment processing and hands each
 * line to ParseLine. ValidateLineExpr finds an assignment to the tag, takes its right side and
 * passes it to VerifyExtensions. VerifyExtensions tests string, char, declared-variable, numeric
 * and tag operands against the pipe-separated list from GetInvalidPrimitives and the tag classes
 * from GetValidTypes. The first failing check supplies the message, which goes into the shared
 * _Warnings list that Parse clears on each run.
 */
using Kernel.Helpers;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Kernel.Logic
{
    public partial class LogicalUnit : ILogicalUnit, IDisposable
    {
        /// <summary>
        /// Delegates to ParserHelper, passing this unit's FunctionName along with the line.
        /// </summary>
        protected string ParseInvalidsCharacter(string line)
        {
            return ParserHelper.ParseInvalidsCharacter(FunctionName, line);
        }

        /// <summary>
        /// Walks each occurrence of PHI, in any case, from left to right and rewrites the library
        /// and function names to the spelling stored in ZentaDexDictionary. For example, if the
        /// dictionary held key PhiMath with function Abs, "y = phimath.abs(x)" would become "y =
        /// PhiMath.Abs(x)". The loop stops at the first PHI with no following dot or no following
        /// opening parenthesis, so later calls on that line are left unchanged.
        /// </summary>
        protected string ParseZentaDexLine(string line)
        {
            bool exit = false;
            var index = 0;

            while (!exit)
            {
                //Obtengo el indice de la función que busco
                var startIndex = line.ToUpper().IndexOf("PHI", index);

                //Indice menor a cero
                if (startIndex < 0)
                {
                    exit = true;
                    continue;
                }

                //Obtengo el índice del punto
                var pointIndex = line.IndexOf(".", startIndex);

                //No se encontró el punto
                if (pointIndex < 0)
                {
                    exit = true;
                    continue;
                }

                // Normalises every dictionary key found anywhere in the line, not only in the
                // current call. The text at the key's first case-insensitive occurrence is
                // replaced at every exact-case occurrence, which lets the case-sensitive
                // ContainsKey below find the library.
                foreach (string key in ZentaDexHelper.ZentaDexDictionary.Keys)
                {
                    if (line.ToUpper().Contains(key.ToUpper()))
                    {
                        //Se obtiene el índice de la librería encontrada
                        var keyIndex = line.ToUpper().IndexOf(key.ToUpper());

                        //Se obtiene el texto que se debe reemplazar
                        var s = line.Substring(keyIndex, key.Length);

                        //Se reemplaza el texto
                        line = line.Replace(s, key);
                    }
                }

                //Obtengo el inicio del paréntesis
                var startBracketIndex = line.IndexOf("(", pointIndex);

                //No se encontró el paréntesis de apertura
                if (startBracketIndex < 0)
                {
                    exit = true;
                    continue;
                }

                //Obtengo el nombre de la librería
                var libraryName = line.Substring(startIndex, pointIndex - startIndex);

                //Obtengo el nombre de la función
                var functionName = line.Substring(pointIndex + 1, startBracketIndex - pointIndex - 1);

                // Stays empty when the library is unknown or the function is not listed, and then
                // the function name keeps its original casing.
                var variableToFind = "";

                //La librería existe dentro del diccionario
                if (ZentaDexHelper.ZentaDexDictionary.ContainsKey(libraryName))
                {
                    // Function names are compared case-insensitively, and the first listed match
                    // supplies the spelling used.
                    foreach (var key in ZentaDexHelper.ZentaDexDictionary[libraryName])
                    {
                        //Verifico que el nombre de la función esté dentro de la librería
                        if (key.ToUpper() == functionName.ToUpper())
                        {
                            variableToFind = key;
                            break;
                        }
                    }
                }

                if (!string.IsNullOrEmpty(variableToFind))
                {
                    //Se reemplaza el texto de la función
                    line = line.Remove(pointIndex + 1, functionName.Length).Insert(pointIndex + 1, variableToFind);
                }

                // Resuming at the opening parenthesis guarantees progress, because it lies after
                // startIndex, and keeps the PHI just handled from being found again.
                index = startBracketIndex;
            }

            return line;
        }

        /// <summary>
        /// Only assignments to non-string tags are checked. The warning line is stored one-based
        /// from the zero-based line argument, and the warning is recorded only if VerifyExtensions
        /// produced a message.
        /// </summary>
        protected void ValidateLineExpr(ITagItem tagItem, string expr, int line)
        {
            // Brackets in the full tag name are escaped so that an indexed tag such as Data[2] is
            // matched literally inside the regex.
            var prop = tagItem.TagFull.Replace("[", "\\[");

            var leftSidePattern = prop.Replace("]", "\\]");

            var warningLeftSideVarInvalid = new ExpressionWarning();

            warningLeftSideVarInvalid.Line = line + 1;

            // A tag without properties is resolved through its Member chain. If no item has Prop,
            // tagItem becomes null and no check runs.
            if (tagItem.Prop == null)
            {
                tagItem = GetTag(tagItem);
            }

            if (tagItem != null)
            {
                if (tagItem.Prop.Type != EnumTagType.String)
                {
                    // Matches the tag, optional spaces, then =, += or -=, followed by text up to a
                    // semicolon or closing parenthesis. The character class excludes '=', ';', '|'
                    // and ')', so a comparison such as tag == 5 does not match and is not treated
                    // as an assignment.
                    var regexleftSideVarInvalid = new Regex(string.Format(@"{0}\s*[+-]?=([^;|\)|==]+)[;|\)]", leftSidePattern));

                    var valid = GetValidTypes(tagItem);

                    var invalid = GetInvalidPrimitives(tagItem);

                    if (regexleftSideVarInvalid.IsMatch(expr))
                    {
                        // Only the first assignment to this tag in expr is validated.
                        var assignmentMatch = regexleftSideVarInvalid.Match(expr);

                        var textLeftNative = RegularExpressions.CompleteRightSideSintax.Match(assignmentMatch.Value);

                        warningLeftSideVarInvalid.Message = VerifyExtensions(textLeftNative.Value, assignmentMatch.Value, invalid, valid, tagItem);
                    }
                }
            }

            if (!string.IsNullOrEmpty(warningLeftSideVarInvalid.Message))
            {
                _Warnings.Add(warningLeftSideVarInvalid);
            }
        }

        /// <summary>
        /// Normalises the right side, then runs checks in a fixed order: string literal, char
        /// literal, declared variables, numeric constant and script tag. It returns the first
        /// message produced, or an empty string when all checks pass. invalid is used both for
        /// substring tests and as a regex alternation.
        /// </summary>
        private string VerifyExtensions(string rightSide, string assignment, string invalid, List<Type> valid, ITagItem tagItem)
        {
            var message = "";

            if (rightSide != null)
            {
                // Strips the leading '=' and trailing ';' left over from the assignment match.
                if (rightSide.StartsWith("="))
                {
                    rightSide = rightSide.Substring(1);
                }

                if (rightSide.EndsWith(";"))
                {
                    rightSide = rightSide.Substring(0, rightSide.Length - 1);
                }
            }

            // Method calls are removed first so that their names and arguments are not taken for
            // variables or constants below.
            if (RegularExpressions.MethodSintax.IsMatch(rightSide))
            {
                rightSide = RegularExpressions.MethodSintax.Replace(rightSide, "");
            }

            var isString = RegularExpressions.IsStringSintax.IsMatch(rightSide);

            var isChar = RegularExpressions.CharConstantSintax.IsMatch(rightSide);

            if (isString)
            {
                // The numeric-tag list contains "string", so assigning a string literal to a
                // numeric tag is reported at once.
                if (invalid.Contains("string"))
                {
                    return string.Format(ConfigSuite.Internationalization.StringTable.Script_AssociatingStringType, tagItem.Prop.Type, assignment);
                }
                else
                {
                    if (tagItem.Prop.Type == EnumTagType.Boolean && !RegularExpressions.BooleanStringSintax.IsMatch(rightSide))
                    {
                        return string.Format(ConfigSuite.Internationalization.StringTable.Script_AssociatingIncorrectStringToBool, assignment);
                    }
                    else
                    {
                        if (tagItem.Prop.Type == EnumTagType.Boolean)
                        {
                            // A Boolean tag given an accepted boolean string also rejects numeric
                            // variables and numeric constants later on, because the extended list
                            // now contains "int".
                            invalid = invalid + "|short|int|float|double|long|ushort|uint|udouble|ulong";
                        }
                    }
                }

                // Literals are stripped after their check so that their contents are not read as
                // variables, numbers or tags by the later checks.
                rightSide = RegularExpressions.IsStringSintax.Replace(rightSide, "");
            }

            if (isChar)
            {
                if (invalid.Contains("char"))
                {
                    return string.Format(ConfigSuite.Internationalization.StringTable.Script_AssociatingCharType, tagItem.Prop.Type, assignment);
                }

                // The same stripping is applied to char literals.
                rightSide = RegularExpressions.CharConstantSintax.Replace(rightSide, "");
            }


            if (RegularExpressions.VariableSintax.IsMatch(rightSide))
            {
                var varSintax = RegularExpressions.VariableSintax.Matches(rightSide);

                // Each variable-like token is looked up among declarations in _code whose type is
                // in the invalid list, and the first hit returns a message naming that declared
                // type.
                foreach (Match item in varSintax)
                {
                    var variableName = RegularExpressions.VariableNameSintax.Match(item.Value);

                    if (IsVariableInvalid(invalid, variableName.Value, out string variableType))
                    {
                        return string.Format(ConfigSuite.Internationalization.StringTable.Script_AssociatingDifferentTypes,
                            variableType, tagItem.Prop.Type, assignment);
                    }
                }
            }

            var isNumeric = RegularExpressions.NumericConstantSintax.IsMatch(rightSide);

            // Numeric constants are rejected only when the list contains "int" as a substring.
            // This holds for the DateTime list from GetInvalidPrimitives and for a Boolean list
            // extended above.
            if (invalid.Contains("int"))
            {
                if (isNumeric)
                {
                    return string.Format(ConfigSuite.Internationalization.StringTable.Script_AssociatingNumericType, tagItem.Prop.Type, assignment);
                }
            }

            // Any remaining tag reference is compared by tag class instead of by primitive name.
            if (RegularExpressions.ScriptTagSintax.IsMatch(rightSide))
            {
                message = VerifyExtensions2(rightSide, assignment, valid, tagItem);
            }

            return message;
        }

        /// <summary>
        /// Only the first tag the enumerator yields from the right side is checked. A tag whose
        /// Member chain has no properties counts as valid, so no warning is raised for it.
        /// </summary>
        private string VerifyExtensions2(string rightSide, string assignment, List<Type> validTypes, ITagItem tagItem)
        {
            var message = "";

            var tagsEnumerator = new TagEnumerator(rightSide, null);

            if (tagsEnumerator.MoveNext())
            {
                var tag = tagsEnumerator.Current;

                if (tag.IsValid)
                {
                    if (tag.Prop == null)
                    {
                        tag = GetTag(tag);
                    }

                    var isValid = tag == null || IsTagValid(tag, validTypes);

                    if (!isValid)
                    {
                        message = string.Format(ConfigSuite.Internationalization.StringTable.Script_AssociatingDifferentTypes,
                            tag.Prop.Type, tagItem.Prop.Type, assignment);
                    }
                }
                tag = null;
            }
            // The enumerator is disposed explicitly once the single tag has been examined.
            tagsEnumerator.Dispose();
            tagsEnumerator = null;

            return message;
        }

        /// <summary>
        /// type is inserted as a regex alternation, so a declaration is any text that starts with
        /// one of those names and runs to the next semicolon. Text matched by RightSideSintax is
        /// removed before the name search. For example, with type "string|char" and _code
        /// containing "string label;", the name label gives true and variableType "string". When no
        /// match ends the loop early, the flag reflects the last declaration examined.
        /// </summary>
        protected bool IsVariableInvalid(string type, string name, out string variableType)
        {
            var isVariable = false;

            variableType = "";

            var regexDeclaration = new Regex($"({type})[^;]+;");

            // The name must follow whitespace or a comma and must not be followed by a word
            // character, so label does not match inside labels or mylabel.
            var regexVarName = new Regex($@"[\s,]+{name}(?!\w)");

            var regexValidTypes = new Regex($"({type})");

            if (regexDeclaration.IsMatch(_code))
            {
                foreach (Match matchVar in regexDeclaration.Matches(_code))
                {
                    var declaration = RegularExpressions.RightSideSintax.Replace(matchVar.Value, "");

                    isVariable = regexVarName.IsMatch(declaration);

                    if (isVariable)
                    {
                        var typeMatch = regexValidTypes.Match(declaration);

                        if (typeMatch != null)
                        {
                            if (!string.IsNullOrEmpty(typeMatch.Value))
                            {
                                variableType = typeMatch.Value;

                                break;
                            }
                        }
                    }

                    continue;
                }
            }

            return isVariable;
        }

        /// <summary>
        /// Compares the exact runtime class of the Tag object, so a subclass of a listed type is
        /// not accepted.
        /// </summary>
        protected bool IsTagValid(ITagItem tagItem, List<Type> validTypes)
        {
            return validTypes.Contains(tagItem.Prop.Tag.GetType());
        }

        /// <summary>
        /// Branches are tested in order, so a tag matching ITagNumeric gets the first list even if
        /// it is also one of the later classes. Any other tag gets an empty list, which makes every
        /// resolved right-side tag fail IsTagValid.
        /// </summary>
        protected List<Type> GetValidTypes(ITagItem tagItem)
        {
            List<Type> types = new List<Type>();

            if (tagItem.Prop.Tag is ITagNumeric)
            {
                types.Add(typeof(TagInteger));
                types.Add(typeof(TagFloat));
                types.Add(typeof(TagBool));
            }
            else
            {
                if (tagItem.Prop.Tag is TagBool)
                {
                    types.Add(typeof(TagInteger));
                    types.Add(typeof(TagFloat));
                    types.Add(typeof(TagBool));
                    types.Add(typeof(TagString));
                }
                else
                {
                    if (tagItem.Prop.Tag is TagDateTime)
                    {
                        types.Add(typeof(TagDateTime));
                        types.Add(typeof(TagString));
                    }
                }
            }

            return types;
        }

        /// <summary>
        /// Returns the type names that cannot be assigned to the tag, joined with pipes so that
        /// IsVariableInvalid can also use the list as a regex alternation. Branch order matches
        /// GetValidTypes.
        /// </summary>
        protected string GetInvalidPrimitives(ITagItem tagItem)
        {
            var invalid = "";

            var invalidPrimitives = "short|int|float|double|long|ushort|uint|udouble|ulong|bool|char|byte";

            if (tagItem.Prop.Tag is ITagNumeric)
            {
                invalid = "string|char|DateTime|byte";
            }
            else
            {
                if (tagItem.Prop.Tag is TagBool)
                {
                    invalid = "DateTime|char|byte";
                }
                else
                {
                    if (tagItem.Prop.Tag is TagDateTime)
                    {
                        invalid = invalidPrimitives;
                    }
                }
            }

            return invalid;
        }

        /// <summary>
        /// Get Tag individual
        /// </summary>
        private ITagItem GetTag(ITagItem component)
        {
            // Follows Member links until an item with Prop is found. It returns component itself
            // when that item already has Prop, and null when the chain ends without one.
            while (component != null)
            {
                if (component.Prop != null)
                    return component;
                else
                    component = component.Member;
            }

            return component;
        }

        /// <summary>
        /// Aquí se obtiene la expresión que se envía por código
        /// </summary>
        /// <param name="code">Texto fuente</param>
        /// <returns>Retorna el subtexto limpio</returns>
        protected virtual string Parse(string code)
        {
            // Warnings from any earlier run are discarded, so _Warnings holds only results for
            // this code.
            if (_Warnings == null)
            {
                _Warnings = new List<ExpressionWarning>();
            }
            else
            {
                _Warnings.Clear();
            }

            var parseKey = new StringBuilder();

            // Shared across all lines, so quoted texts collected on earlier lines stay available
            // to NormalizeQuotes on later ones.
            var textsToEscape = new List<TextToEscape>();

            var reader = new StringReader(code);

            // Carried between lines through ProcessLineComments, so comment state can span line
            // breaks.
            var readLine = false;

            int line = 0;

            string result = null;

            while ((result = reader.ReadLine()) != null)
            {
                if (result.Contains("\""))
                {
                    //Proceso que guarda todos lo textos de la unidad lógica entre comillas
                    result = LogicalHelper.CleanQuotes(result, ref textsToEscape);
                }

                // Runs after CleanQuotes has stored the line's quoted texts and before
                // NormalizeQuotes is applied.
                result = ProcessLineComments(result, ref readLine);

                if (textsToEscape.Count > 0)
                {
                    result = LogicalHelper.NormalizeQuotes(result, textsToEscape);
                }

                // Each line gets its zero-based number and then a "\n". ReadLine drops "\r\n" or
                // "\n" endings, so the output uses "\n" throughout and ends with one, and empty
                // code gives an empty string.
                result = ParseLine(result, line++, 0, false) + "\n";

                parseKey.Append(result);
            }

            return parseKey.ToString();
        }
    }
}
