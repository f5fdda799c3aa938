/*
 * Moves pending event-update entries, keyed by program line, to the line where the enclosing block
 * or block keyword begins, then merges entries that end up on the same line.
 * UpdateLinesToUpdateEvents reads and rewrites the shared m_dLinesToUpdateEvents map; for each
 * entry it calls GetOperatorLine, which scans backwards and uses IsOperatorMultiline to recognise
 * block keywords. The target line is then pushed down to the line of the latest parameter the
 * entry names, looked up through m_lParametersNames and m_lParametersLines. RetType exposes the
 * stored _retType value.
 */
using Kernel.Helpers;
using System.Collections.Generic;
using System.Linq;

namespace Kernel.Logic
{
    public partial class LogicalUnit : ILogicalUnit, System.IDisposable
    {
        private int GetOperatorLine(string[] m_lProgramLines, int nLine, ref bool rbProcessed)
        {
            int nOperatorStart;
            // Index 0 is never inspected, because the loop stops at 1.
            for (nOperatorStart = nLine - 1; nOperatorStart >= 1; nOperatorStart--)
            {
                string sOperatorLine = m_lProgramLines[nOperatorStart];
                // Empty pieces are dropped, so a line made only of separators produces no tokens
                // and is skipped entirely.
                var asSplittedLine = sOperatorLine.Split(Constants.OperatorsWithoutOpenCloseBrace,
                                                         System.StringSplitOptions.RemoveEmptyEntries);

                for (int n = 0; n < asSplittedLine.Length; n++)
                {
                    var sActual = asSplittedLine[n];
                    var sActualUpper = sActual.Trim();
                    if (sActualUpper == "{")
                    {
                        return nOperatorStart;
                    }

                    // This test sits inside the token loop, so it only runs for lines that
                    // produced at least one token.
                    if (sOperatorLine.TrimEnd().EndsWith('{'))
                    {
                        return nOperatorStart;
                    }

                    // The raw token is matched, not the trimmed one, so a keyword with surrounding
                    // whitespace is not recognised.
                    if (IsOperatorMultiline(sActual))
                    {
                        if (nOperatorStart > 2)
                        {
                            if (!string.IsNullOrEmpty(m_lProgramLines[nOperatorStart - 1]))
                            {
                                if (m_lProgramLines[nOperatorStart - 1].TrimEnd().EndsWith('{'))
                                {
                                    return nOperatorStart + 1;
                                }
                            }
                        }

                        // A keyword without a brace line directly above reports not processed, but
                        // still returns the line after the keyword.
                        rbProcessed = false;
                        return nOperatorStart + 1;
                    }
                }
            }

            // No brace or keyword was found above nLine, so the line stays where it was.
            rbProcessed = false;
            return nLine;
        }

        /// <summary>
        /// Returns true when the whole string, compared case-insensitively, is one of DO, IF, FOR,
        /// TRY, CASE, ELSE, LOCK, CATCH, USING, WHILE, SWITCH, FINALLY or FOREACH. Null input
        /// returns false.
        /// </summary>
        private bool IsOperatorMultiline(string sLine)
        {
            string OPERATOR;
            byte bLetter;
            byte bLength;

            if (sLine == null)
            {
                return false;
            }

            var UPPER_LINE = sLine.ToUpper();

            if (UPPER_LINE == null)
            {
                return false;
            }

            OPERATOR = UPPER_LINE;
            bLength = (byte)OPERATOR.Length;

            // The length is checked first, then one letter, so most non-keywords are rejected
            // before any full string comparison.
            switch (bLength)
            {
                case 2:
                    bLetter = (byte)OPERATOR[0];
                    switch (bLetter)
                    {
                        case (byte)'D':
                            if (OPERATOR == "DO")
                            {
                                return true;
                            }
                            break;
                        case (byte)'I':
                            if (OPERATOR == "IF")
                            {
                                return true;
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                case 3:
                    switch ((byte)OPERATOR[0])
                    {
                        case (byte)'F':
                            if (OPERATOR == "FOR")
                            {
                                return true;
                            }
                            break;
                        case (byte)'T':
                            if (OPERATOR == "TRY")
                            {
                                return true;
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                case 4:
                    switch ((byte)OPERATOR[0])
                    {
                        case (byte)'C':
                            if (OPERATOR == "CASE")
                            {
                                return true;
                            }
                            break;
                        case (byte)'E':
                            if (OPERATOR == "ELSE")
                            {
                                return true;
                            }
                            break;
                        case (byte)'L':
                            if (OPERATOR == "LOCK")
                            {
                                return true;
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                case 5:
                    switch ((byte)OPERATOR[0])
                    {
                        case (byte)'C':
                            if (OPERATOR == "CATCH")
                            {
                                return true;
                            }
                            break;
                        case (byte)'U':
                            if (OPERATOR == "USING")
                            {
                                return true;
                            }
                            break;
                        case (byte)'W':
                            if (OPERATOR == "WHILE")
                            {
                                return true;
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                case 6:
                    if (OPERATOR == "SWITCH")
                    {
                        return true;
                    }
                    break;
                case 7:
                    // FINALLY and FOREACH share the letter F, so the second letter tells them
                    // apart.
                    bLetter = (byte)OPERATOR[1];
                    switch (bLetter)
                    {
                        case (byte)'I':
                            if (OPERATOR == "FINALLY")
                            {
                                return true;
                            }
                            break;
                        case (byte)'O':
                            if (OPERATOR == "FOREACH")
                            {
                                return true;
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }

            return false;
        }

        /// <summary>
        /// Rewrites m_dLinesToUpdateEvents in place; it does nothing if the map is null. Each entry
        /// maps a line to a prepend flag and a list of parameter names.
        /// </summary>
        protected void UpdateLinesToUpdateEvents(string[] lines)
        {
            if (m_dLinesToUpdateEvents == null)
            {
                return;
            }

            int i = 0;
            while (i < m_dLinesToUpdateEvents.Count)
            {
                // Starts as true so that GetOperatorLine can clear it; this becomes the entry's
                // new flag.
                bool addPrepend = true;
                KeyValuePair<int, KeyValuePair<bool, List<string>>> kvpi = m_dLinesToUpdateEvents.ElementAt(i);

                int lineToAdd = GetOperatorLine(lines, kvpi.Key, ref addPrepend);

                // If the entry already sits at its computed line with the same flag, it is left
                // alone and the scan moves on.
                if (lineToAdd == kvpi.Key && kvpi.Value.Key == addPrepend)
                {
                    i++;
                    continue;
                }

                // The names are copied before the entry is removed, so the list stays usable after
                // the removal.
                List<string> lToAdd = kvpi.Value.Value.ToList();
                foreach (string parameterName in lToAdd)
                {
                    int parameterLine = m_lParametersLines[m_lParametersNames.IndexOf(parameterName)];
                    if (parameterLine > lineToAdd)
                    {
                        lineToAdd = parameterLine;
                    }
                }

                // The old key is removed first so that the entry can be re-inserted or merged
                // under its new line.
                m_dLinesToUpdateEvents.Remove(kvpi.Key);

                // When the target line is taken, the name lists are joined without duplicates and
                // the flag is overwritten. i is not advanced, because the removal shrank the map.
                if (m_dLinesToUpdateEvents.ContainsKey(lineToAdd))
                {
                    foreach (string parameterName in lToAdd)
                    {
                        var currSent = m_dLinesToUpdateEvents[lineToAdd];
                        var list = currSent.Value.Union(lToAdd).ToList();
                        m_dLinesToUpdateEvents[lineToAdd] = new KeyValuePair<bool, List<string>>(addPrepend, list);
                    }
                }
                else
                {
                    // Otherwise the entry is re-added under its new line and the scan moves to the
                    // next index.
                    m_dLinesToUpdateEvents.Add(lineToAdd, new KeyValuePair<bool, List<string>>(addPrepend, lToAdd));
                    i++;
                }
            }

            // With at most one entry there is nothing left to compare.
            if (m_dLinesToUpdateEvents.Count <= 1)
            {
                return;
            }

            KeyValuePair<int, KeyValuePair<bool, List<string>>> kvpFirst = m_dLinesToUpdateEvents.ElementAt(0);

            int j = 1;
            while (j < m_dLinesToUpdateEvents.Count)
            {
                KeyValuePair<int, KeyValuePair<bool, List<string>>> kvpj = m_dLinesToUpdateEvents.ElementAt(j);

                // Each later entry is compared with the first on line, flag and the order of
                // names.
                if (kvpFirst.Key == kvpj.Key &&
                    kvpFirst.Value.Key == kvpj.Value.Key &&
                    kvpFirst.Value.Value.SequenceEqual(kvpj.Value.Value))
                {
                    // j stays put after a removal, because the next entry shifts into that index.
                    m_dLinesToUpdateEvents.Remove(kvpj.Key);
                }
                else
                {
                    j++;
                }
            }
        }

        /// <summary>
        /// Exposes _retType read-only.
        /// </summary>
        public string RetType => _retType;
    }
}
