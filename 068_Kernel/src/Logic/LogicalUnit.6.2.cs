using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Kernel.Helpers;

namespace Kernel.Logic
{
    public partial class LogicalUnit : ILogicalUnit, IDisposable
    {
        /// <summary>
        /// Getter maps a null backing field to an empty string, so callers never see null; the
        /// setter clears _parsedCode so any cached parse of the old text is not reused for the new
        /// text.
        /// </summary>
        public virtual string SourceCode
        {
            get
            {
                if (_code is null)
                {
                    return string.Empty;
                }

                return _code;
            }
            set
            {
                _code = value;
                _parsedCode = null;
            }
        }

        /// <summary>Contains the error message in case the unit generated an exception while parsing the parameters</summary>
        public virtual string ErrorMessage
        {
            get => xhpOjFDTnh;
            set => xhpOjFDTnh = value;
        }

        /// <summary>Contains the error line number of the main function in case the Unit generated an exception while parsing the parameters</summary>
        public virtual int Line
        {
            get => HTyONoQYXG;
            set => HTyONoQYXG = value;
        }

        /// <summary>
        /// Returns the current code inside an appropriate function.
        /// If the code is already inside a function it is not wrapped again.
        /// </summary>
        /// <returns>The encapsulated code.</returns>
        protected virtual string GetFunctionFromCode(string code, bool addUpdateCode = false)
        {
            List<string> linesOfCode;
            StringBuilder result;

            if (!string.IsNullOrEmpty(code))
            {
                linesOfCode = code.Split('\n').ToList();
            }
            else
            {
                linesOfCode = new List<string>();
            }

            int i;

            for (i = 0; i < linesOfCode.Count; i++)
            {
                linesOfCode[i] = linesOfCode[i].Replace("\r", "");
            }

            if (addUpdateCode)
            {
                // One array slot per parameter, filled in parameter-name order; it is built once
                // and refilled for each entry of m_dLinesToUpdateEvents.
                string[] sParameters = new string[m_lParametersNames.Count];
                // Counts lines already inserted, so each entry's original line index (entry.Key)
                // is shifted past earlier insertions.
                int offset = 0;

                foreach (var entry in m_dLinesToUpdateEvents)
                {
                    bool insertUpdate = true;
                    var entryValue = entry.Value;

                    foreach (string param in entryValue.Value)
                    {
                        sParameters[m_lParametersNames.IndexOf(param)] = param;

                        // An entry that comes before the line where one of its parameters was
                        // found gets no update call.
                        if (entry.Key < m_lParametersLines[m_lParametersNames.IndexOf(param)])
                        {
                            insertUpdate = false;
                        }
                    }

                    if (entryValue.Value.Count < m_lParametersNames.Count)
                    {
                        foreach (string paramName in m_lParametersNames.Except(entryValue.Value))
                        {
                            // Parameters the entry does not list become the literal 0 if they were
                            // found on a nonzero line, and stay as their own name if their
                            // recorded line is 0.
                            if (m_lParametersLines[m_lParametersNames.IndexOf(paramName)] != 0)
                            {
                                sParameters[m_lParametersNames.IndexOf(paramName)] = "0";

                                continue;
                            }

                            sParameters[m_lParametersNames.IndexOf(paramName)] = paramName;
                        }
                    }

                    if (!insertUpdate)
                    {
                        continue;
                    }

                    bool indexOnly = sParameters.Length == 1 && sParameters[0] == "index";

                    // When the flag is false and the parameters are not just the single name
                    // index, the update call and the following code line are wrapped in a new
                    // brace block.
                    if (!entryValue.Key && !indexOnly)
                    {
                        linesOfCode.Insert(entry.Key + offset++, "{");
                    }

                    // Inserts at the later of the first parameter line and entry.Key; a true flag
                    // pre-increments offset so the call lands one line below. Example: entry.Key
                    // 5, offset 0, flag true inserts at 6 and leaves offset 1; flag false puts "{"
                    // at 5 and the call at 6, leaving offset 2.
                    linesOfCode.Insert(
                        Math.Max(
                            m_lParametersLines.Min(), entry.Key
                        )
                        + (entryValue.Key ? ++offset : offset++),
                        "sender.UpdateRegisteredEvents(new object[] {"
                        + string.Join(", ", sParameters) + " }, true); sender.UpdateRegisteredScreenTags(new object[] {"
                        + string.Join(", ", sParameters) + " }, true);"
                    );

                    if (entryValue.Key || indexOnly)
                    {
                        continue;
                    }

                    while (linesOfCode.Count > offset + entry.Key && string.IsNullOrEmpty(linesOfCode[offset + entry.Key]))
                    {
                        offset++;
                    }

                    offset++;

                    linesOfCode.Insert(entry.Key + offset, "}");
                }
            }

            // Code that already contains FunctionPrototype gets no FunctionHeader or
            // FunctionFooter.
            if (code.Contains(FunctionPrototype))
            {
                result = new StringBuilder();
            }
            else
            {
                result = new StringBuilder(FunctionHeader);
            }

            foreach (string line in linesOfCode)
            {
                result.AppendLine(line);
            }

            if (!code.Contains(FunctionPrototype))
            {
                result.AppendLine(FunctionFooter);
            }

            return result.ToString();
        }

        /// <summary>
        /// Returns the field's own list, so callers see later changes made by ParseIdentifiers.
        /// </summary>
        public List<string> ParametersNames
        {
            get => m_lParametersNames;
        }

        public List<string> ParametersTypes
        {
            get => m_lParametersTypes;
        }

        public List<int> ParametersLines
        {
            get => m_lParametersLines;
        }

        /// <summary>
        /// Finds the parameters of the function and the lines that contain them.
        /// </summary>
        /// <param name="code">The code to get the parameters from.</param>
        protected virtual void ParseIdentifiers(string code)
        {
            if (m_lParametersNames is null)
            {
                return;
            }

            if (m_lParametersNames.Count == 0)
            {
                return;
            }

            string[] codeLines = code.Split('\n');
            int i, i2;
            string[] lineWords;
            string[] csTypes = Constants.CSharpTypes;

            for (i = 0; i < codeLines.Length; i++)
            {
                // Tokens come from splitting on Constants.Operators with empty entries dropped; a
                // token counts as a parameter declaration only if the token before it is in
                // Constants.CSharpTypes.
                lineWords = codeLines[i].Split(Constants.Operators, System.StringSplitOptions.RemoveEmptyEntries);

                for (i2 = 0; i2 < lineWords.Length; i2++)
                {
                    string word = lineWords[i2];
                    string prevWord;

                    if (m_lParametersNames.Contains(word))
                    {
                        // A parameter name that is the first token on its line is never recorded,
                        // since it has no type token before it.
                        if (i2 > 0)
                        {
                            prevWord = lineWords[i2 - 1];

                            if (prevWord == null)
                            {
                                continue;
                            }

                            prevWord = prevWord.Trim();

                            if (!csTypes.Contains(prevWord))
                            {
                                continue;
                            }

                            // Records the type and the zero-based line; if a later line matches
                            // the same name, it overwrites the earlier one.
                            m_lParametersTypes[m_lParametersNames.IndexOf(word)] = prevWord;

                            m_lParametersLines[m_lParametersNames.IndexOf(word)] = i;
                        }
                    }
                }
            }

            // Hands the same split lines to UpdateLinesToUpdateEvents after all parameter lines
            // are known.
            UpdateLinesToUpdateEvents(codeLines);

            return;
        }
    }
}
