/*
 * Rewrites script text by scanning strings by hand, with no parser. JSCodeDateToStringTreatment
 * turns each new Date(...) that is followed by .toString(...) into one FormatDate(...) call whose
 * last argument is the format. It uses temporary names so that each occurrence is handled once,
 * then restores them. CsToJsFormat walks backward from a given index to pull out the expression
 * that ends there and, when " = " comes before it, the name it is assigned to. Neither method
 * keeps state between calls.
 */
using System;

using System.Text.RegularExpressions;

namespace WPFHelpers.Compilers
{
    public partial class CsToJsObject : IDisposable
    {
        /// <summary>
        /// Example: new Date(x).toString('d') becomes FormatDate(x, 'd'), and new
        /// Date().toString('d') becomes FormatDate(new Date(), 'd') so the formatter still gets a
        /// date. A new Date that is not followed by .toString is left as it was.
        /// </summary>
        public string JSCodeDateToStringTreatment(string codeToTreat)
        {
            string finalResult = codeToTreat;
            int dateLenght = "new Date".Length;
            int toStringLenght = ".toString(".Length;
            int formatDateLenght = "FormatDate".Length;
            // Placeholder for new Date that no longer matches the search text. Every placeholder
            // is turned back into new Date once the first loop ends.
            string dateMarker = "new\u0001Date";

            // Each pass either rewrites one "new Date" or renames it to a marker, so
            // the loop always ends.
            while (finalResult.IndexOf("new Date") >= 0)
            {
                int indexInit = finalResult.IndexOf("new Date");
                int indexEnd = 0;
                int parentheses = 0;
                bool isStartingFormat = false;
                // Walks forward from new Date to the parenthesis that closes its constructor call,
                // counting nesting depth as it goes.
                for (int indexDateToStringInt = 0; indexDateToStringInt < finalResult.Length - indexInit; indexDateToStringInt++)
                {
                    string currentChar = finalResult[indexDateToStringInt + indexInit].ToString();
                    if (currentChar == "(")
                    {
                        parentheses++;
                        isStartingFormat = true;
                    }
                    if (currentChar == ")")
                    {
                        parentheses--;
                        isStartingFormat = true;
                    }
                    if (parentheses == 0 && isStartingFormat)
                    {
                        indexEnd = indexInit + indexDateToStringInt;
                        break;
                    }
                }

                string temp;
                // The text after the closing parenthesis decides the branch. For new
                // Date(x).toString('d') the closing parenthesis is at index 10, and the text from
                // index 11 starts with .toString.
                if (finalResult.Substring(indexEnd + 1).StartsWith(".toString"))
                {
                    int indexDateInit = indexInit + dateLenght;
                    int lenght = indexEnd - indexDateInit;
                    // Takes the opening parenthesis and the arguments but not the closing
                    // parenthesis, e.g. "(x", so the format can be added as one more argument.
                    string dateArguments = finalResult.Substring(indexDateInit, lenght);
                    // With no arguments the date would be lost, so a fresh date expression is put
                    // in as the first argument. It is written with the placeholder so that this
                    // loop does not pick it up again.
                    if (dateArguments.Trim() == "(")
                    {
                        dateArguments += dateMarker + "()";
                    }
                    // Skips the closing parenthesis and the ten characters of .toString( and keeps
                    // what follows, so the format argument and its closing parenthesis finish the
                    // FormatDate call.
                    temp = string.Concat(finalResult.Substring(0, indexInit), "FormatDate", dateArguments, ", ", finalResult.Substring(indexEnd + toStringLenght + 1));
                }
                else
                {
                    temp = string.Concat(finalResult.Substring(0, indexInit), dateMarker, finalResult.Substring(indexInit + dateLenght));
                }
                finalResult = temp;
            }

            finalResult = finalResult.Replace(dateMarker, "new Date");

            // Second pass over FormatDate calls, including any that were already in the input. A
            // call directly followed by .toString(...) takes that argument as one more parameter,
            // e.g. FormatDate(x, 'a').toString('b') becomes FormatDate(x, 'a', 'b'). FormaDate is
            // the temporary name that marks a handled call so the loop moves on to the next one.
            while (finalResult.IndexOf("FormatDate") >= 0)
            {
                int indexInitDateToString = finalResult.IndexOf("FormatDate");
                int indexInitDateToStringEnd = 0;
                int parentheses = 0;
                bool isStartingFormat = false;
                for (int indexDateToStringInt = 0; indexDateToStringInt < finalResult.Length - indexInitDateToString; indexDateToStringInt++)
                {
                    string currentChar = finalResult[indexDateToStringInt + indexInitDateToString].ToString();
                    if (currentChar == "(")
                    {
                        parentheses++;
                        isStartingFormat = true;
                    }
                    if (currentChar == ")")
                    {
                        parentheses--;
                        isStartingFormat = true;
                    }
                    if (parentheses == 0 && isStartingFormat)
                    {
                        indexInitDateToStringEnd = indexInitDateToString + indexDateToStringInt;
                        break;
                    }
                }

                if (finalResult.Substring(indexInitDateToStringEnd + 1).StartsWith(".toString"))
                {
                    int indexFormatInit = indexInitDateToString + formatDateLenght;
                    finalResult = string.Concat(finalResult.Substring(0, indexInitDateToString), "FormaDate", finalResult.Substring(indexFormatInit, indexInitDateToStringEnd - indexFormatInit), ", ", finalResult.Substring(indexInitDateToStringEnd + toStringLenght + 1));
                }
                else
                {
                    finalResult = string.Concat(finalResult.Substring(0, indexInitDateToString), "FormaDate", finalResult.Substring(indexInitDateToString + formatDateLenght));
                }
            }

            // Restores every temporary name to FormatDate.
            finalResult = finalResult.Replace("FormaDate", "FormatDate");
            return finalResult;
        }

        /// <summary>
        /// Looks backward from position, the index just past the end of an expression, and returns
        /// that expression. newFormat gets the variable assigned just before it, or stays empty.
        /// Example: for code "x = (a + b)" and position 11, the result is "(a + b)" and newFormat
        /// is "x".
        /// </summary>
        private string CsToJsFormat(string code, int position, out string newFormat)
        {
            // Matches exactly one word character, since it is only ever applied to single
            // characters.
            Regex regexEspecialChar = new Regex(@"^\w+$");
            int parenthesis = 0;
            int quotes = 0;
            string isCorrectReponse = "";
            newFormat = "";

            int startTreatment = 1;
            // First try: a plain name or dotted member chain, such as obj.Value, directly before
            // position.
            while (position - startTreatment >= 0)
            {
                char xChar = code[position - startTreatment];
                if (!regexEspecialChar.IsMatch(xChar.ToString()) && xChar != '.')
                {
                    break;
                }
                isCorrectReponse = isCorrectReponse.Insert(0, xChar.ToString());
                startTreatment++;
            }

            // When nothing sits directly before position but " = " does, the name on the left of
            // the assignment is returned instead. For example, code "total = " with position 8
            // returns "total". newFormat stays empty on this path.
            if (isCorrectReponse == "" && position >= 3 && code.Substring(position - 3, 3) == " = ")
            {
                position -= 3;
                int startAssign = 1;
                while (position - startAssign >= 0)
                {
                    char xChar = code[position - startAssign];
                    if (!regexEspecialChar.IsMatch(xChar.ToString()) && xChar != '.')
                    {
                        break;
                    }
                    isCorrectReponse = isCorrectReponse.Insert(0, xChar.ToString());
                    startAssign++;
                }
                return isCorrectReponse;
            }

            if (isCorrectReponse != "")
            {
                return isCorrectReponse;
            }

            // Anything other than a closing parenthesis before position gives an empty result.
            if (position <= 0 || code[position - 1].ToString() != ")")
            {
                return isCorrectReponse;
            }

            // Scans backward through a parenthesized expression, adding each character to the
            // front of the result. Double quotes not preceded by a backslash switch between inside
            // and outside a string, and parentheses count only outside strings. A closing
            // parenthesis raises the depth because the scan runs backward.
            int startCompare = 1;
            while (position - startCompare - 1 >= 0)
            {
                char jachar = code[position - startCompare];
                isCorrectReponse = isCorrectReponse.Insert(0, jachar.ToString());

                if (jachar.ToString() == "\"")
                {
                    if (code[position - startCompare - 1].ToString() != "\\")
                    {
                        quotes++;
                    }
                }
                else if (jachar.ToString() == ")")
                {
                    if (quotes % 2 == 0)
                    {
                        parenthesis++;
                    }
                }
                else if (jachar.ToString() == "(")
                {
                    if (quotes % 2 == 0)
                    {
                        parenthesis--;
                    }
                }

                // Once the parentheses balance outside a string, this step decides whether the
                // expression goes on further to the left.
                if (parenthesis == 0 && quotes % 2 == 0)
                {
                    if (position - startCompare - 1 <= 0 || jachar.ToString() == " ")
                    {
                        isCorrectReponse = isCorrectReponse.TrimStart(' ');
                        break;
                    }

                    char previousChar = code[position - startCompare - 1];
                    if (!regexEspecialChar.IsMatch(previousChar.ToString()))
                    {
                        // A balanced opening parenthesis with a non-word character before it is a
                        // grouping, so the expression ends there. With a word character before it,
                        // it is a call, and the scan goes on into the function name.
                        if (jachar.ToString() == "(")
                        {
                            break;
                        }

                        // A previous character from this list keeps the scan going. A space stops
                        // it on the next step, and that space is left out of the result.
                        bool isOperator = false;
                        switch (previousChar.ToString())
                        {
                            case ".":
                            case ")":
                            case " ":
                            case "+":
                            case "-":
                            case "*":
                            case "/":
                                isOperator = true;
                                break;
                        }
                        if (!isOperator)
                        {
                            break;
                        }
                    }
                }
                startCompare++;
            }

            // Steps back over the found expression and three more characters to test for " = " in
            // front of it. In the example above, 11 - 7 - 3 = 1, and code.Substring(1, 3) is " =
            // ".
            position = position - isCorrectReponse.Length - 3;
            if (position >= 0 && code.Substring(position, 3) == " = ")
            {
                int startVariable = 1;
                // Collects only word characters, so a dotted target such as a.b gives just b.
                while (position - startVariable >= 0)
                {
                    char variableChar = code[position - startVariable];
                    if (!regexEspecialChar.IsMatch(variableChar.ToString()))
                    {
                        break;
                    }
                    newFormat = newFormat.Insert(0, variableChar.ToString());
                    startVariable++;
                }
            }
            return isCorrectReponse;
        }
    }
}
