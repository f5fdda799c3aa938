namespace Editors {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Text.RegularExpressions;


    public partial class AbstractPropertyContainer: IPropertyContainer, INotifyPropertyChanged, INotifyPropertyChanging, IHelpIndex, IDisposable, WPFHelpers.Guide.IGuide {
        /// <summary>
        /// Splits at commas outside parentheses and quotes, so "f(a,b),'x,y',c" gives "f(a,b)",
        /// "'x,y'" and "c".
        /// </summary>
        private string[] dividStringInCode(string code) {
            List<string> parts = new List<string>();
            List<int> separators = new List<int>();
            int depth = 0;
            int doubleQuotes = 0;
            int singleQuotes = 0;
            for (int index = 0; index < code.Length; index++) {
                char current = code[index];
                if (current.ToString() == "\"") {
                    // A double quote right after a backslash is escaped and does not toggle
                    // quoting.
                    if ((index == 0 || code[index - 1].ToString() != "\\") && singleQuotes % 2 == 0) {
                        doubleQuotes++;
                    }
                }
                if (current.ToString() == "'") {
                    // Single quotes inside double-quoted text are plain characters.
                    if (doubleQuotes % 2 == 0) {
                        singleQuotes++;
                    }
                    continue;
                }
                if (current.ToString() == "(") {
                    if (doubleQuotes % 2 == 0 && singleQuotes % 2 == 0) {
                        depth++;
                    }
                    continue;
                }
                if (current.ToString() == ")") {
                    if (doubleQuotes % 2 == 0 && singleQuotes % 2 == 0) {
                        depth--;
                    }
                    continue;
                }
                if (current.ToString() == ",") {
                    if (depth == 0 && doubleQuotes % 2 == 0 && singleQuotes % 2 == 0) {
                        separators.Add(index);
                    }
                }
            }
            for (int i = 0; i < separators.Count; i++) {
                parts.Add(i == 0 ? code.Substring(0, separators[i]) : code.Substring(separators[i - 1] + 1, separators[i] - (separators[i - 1] + 1)));
            }
            // With no top-level comma the whole code is one part, and an empty string gives one
            // empty part.
            parts.Add(parts.Count > 0 ? code.Substring(separators[separators.Count - 1] + 1) : code);
            return parts.ToArray();
        }


        /// <summary>
        /// Returns the separator, opening bracket and closing bracket indexes, in that order.
        /// </summary>
        private int[] getIndexOfParenthesesAndComma(string code, int startIndex, string separator) {
            int remaining = 10;
            int separatorIndex = code.IndexOf(separator, startIndex);
            int openIndex = code.IndexOf('(', separatorIndex);
            int closeIndex = code.IndexOf(')', openIndex);
            closeIndex = indexOfEndQuotation(code, openIndex, closeIndex);
            int nextOpenIndex = code.IndexOf('(', openIndex + 1);
            while (remaining > 0) {
                // Each '(' before the current ')' moves the close to the next ')', for at most ten
                // steps.
                if (nextOpenIndex == -1 || closeIndex <= nextOpenIndex) {
                    break;
                }
                closeIndex = code.IndexOf(')', closeIndex + 1);
                nextOpenIndex = code.IndexOf('(', nextOpenIndex + 1);
                remaining--;
            }
            return new int[] { separatorIndex, openIndex, closeIndex };
        }


        private int indexOfEndQuotation(string code, int startIndex, int closeIndex) {
            int result = closeIndex;
            // A quoted run that starts before the ')' and ends after it means that ')' was quoted,
            // so the next ')' past the closing quote is used.
            int quoteStart = code.IndexOf('"', startIndex, result - startIndex);
            if (quoteStart == -1) {
                return result;
            }
            int quoteEnd = code.IndexOf('"', quoteStart + 1);
            while (quoteEnd != -1) {
                if (result < quoteEnd) {
                    result = code.IndexOf(')', quoteEnd + 1);
                }
                quoteStart = code.IndexOf('"', quoteEnd + 1, result - (quoteEnd + 1));
                quoteEnd = quoteStart == -1 ? -1 : code.IndexOf('"', quoteStart + 1);
            }
            return result;
        }


        protected string ClearParametersReferences(string code) {
            string result = code;
            // Drops prefixes such as "$a", "$$a" or "$1$a" before '(', so "$$sum(x)" becomes
            // "(x)".
            result = new System.Text.RegularExpressions.Regex(@"(\$?\$[a-zA-Z0-9]+|\$[0-9]*\$[a-zA-Z0-9]*)+\(").Replace(result, "(");
            return result;
        }
    }
}
