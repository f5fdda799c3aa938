/*
 * Re-keys the pending update-event table after the source lines change. Each entry's line is
 * recomputed by ExtractLineForPrio, raised to the latest line of any parameter it lists, then
 * moved or merged under that line. A final pass drops entries matching the first one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Kernel.Interfaces;

namespace Kernel.Logic
{
    public partial class LogicalUnit : ILogicalUnit, IDisposable
    {
        protected void UpdateLinesToUpdateEvents(string[] lines)
        {
            // With no table there is nothing to re-key.
            if (m_dLinesToUpdateEvents == null)
                return;

            int i = 0;
            while (i < m_dLinesToUpdateEvents.Count)
            {
                bool isPrio = true;
                var pair = m_dLinesToUpdateEvents.ElementAt(i);
                int newIndex = ExtractLineForPrio(lines, pair.Key, ref isPrio);
                var l = pair.Value;

                // An entry whose line and priority flag are both unchanged stays where it is, and
                // the scan moves on.
                if (newIndex == pair.Key && l.Key == isPrio)
                {
                    i++;
                    continue;
                }

                var varOfPair = l.Value.ToList();

                foreach (var par in varOfPair)
                {
                    int parLine = m_lParametersLines[m_lParametersNames.IndexOf(par)];
                    if (parLine > newIndex)
                        newIndex = parLine;
                }

                m_dLinesToUpdateEvents.Remove(pair.Key);

                if (!m_dLinesToUpdateEvents.ContainsKey(newIndex))
                {
                    m_dLinesToUpdateEvents.Add(newIndex, new KeyValuePair<bool, List<string>>(isPrio, varOfPair));
                    i++;
                    continue;
                }

                // Merging keeps the union of both parameter lists but takes the moved entry's
                // flag. i is not advanced, since the removed entry no longer sits at position i.
                foreach (var _ in varOfPair)
                {
                    var existing = m_dLinesToUpdateEvents[newIndex];
                    var merged = existing.Value.Union(varOfPair).ToList();
                    m_dLinesToUpdateEvents[newIndex] = new KeyValuePair<bool, List<string>>(isPrio, merged);
                }
            }

            if (m_dLinesToUpdateEvents.Count <= 1)
                return;

            var first = m_dLinesToUpdateEvents.ElementAt(0);
            i = 1;
            // i advances only when nothing was removed, so the entry that shifts into position i
            // is also checked.
            while (i < m_dLinesToUpdateEvents.Count)
            {
                var other = m_dLinesToUpdateEvents.ElementAt(i);
                if (first.Key == other.Key
                    && first.Value.Key == other.Value.Key
                    && first.Value.Value.SequenceEqual(other.Value.Value))
                {
                    m_dLinesToUpdateEvents.Remove(other.Key);
                    continue;
                }
                i++;
            }
        }

        /// <summary>
        /// Read-only access to _retType.
        /// </summary>
        public string RetType { get { return _retType; } }

    }
}
