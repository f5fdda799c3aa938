/*
 * Collects diagnostics while an OPC UA tree import runs, stores them in the shared
 * currentBrowseState, and writes them out as trace log lines. TraverseNode, RecordNodeKind,
 * LogSlowOperation and LogDecision return without doing anything when no browse state is active.
 * Between them they count visited nodes, track the deepest path, note wide branches, tally
 * repeated labels and keep operations that took 50 ms or more. WriteTraceReport then stops the
 * state's timer, logs a summary and the top entries of each list, and clears the state. It must
 * therefore run after the traversal, and it ends all further recording.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace OPCUAClientEditor.Dialogs
{
    public partial class OpcUaTagIntegrationDlg : Window, INotifyPropertyChanged
    {
        private void WriteTraceReport(int existingTagCount, int existingStructRowCount)
        {
            var state = currentBrowseState;
            if (state == null)
            {
                return;
            }
            state.GetTimer().Stop();
            // Rows added are the current counts minus the counts passed in from before the import;
            // for example, 12 tags now and 8 before gives 4.
            var simpleRowsAdded = Tags.Count - existingTagCount;
            var structRowsAdded = StructImports.Count - existingStructRowCount;
            // The state's generic slots are reused here: processed count holds visits, failed
            // count holds the deepest depth, and the error message holds that deepest path.
            WriteLog("summary elapsedMs=" + state.GetTimer().ElapsedMilliseconds.ToString() +
                     " nodesVisited=" + state.GetProcessedCount().ToString() +
                     " deepestPathDepth=" + state.GetFailedCount().ToString() +
                     " deepestPath=" + EscapeNewlines(state.GetErrorMessage()) +
                     " simpleRowsAdded=" + simpleRowsAdded.ToString() +
                     " structRowsAdded=" + structRowsAdded.ToString() +
                     " tracedSimpleRows=" + state.GetPriority().ToString() +
                     " tracedStructRows=" + state.GetTimeoutMs().ToString() +
                     " members=" + state.GetPollInterval().ToString() +
                     " leaves=" + state.GetAttemptCount().ToString() +
                     " traceLines=" + state.GetSkippedCount().ToString() +
                     " traceTruncated=" + state.IsCancelled().ToString(), true);
            // Only labels seen more than once are listed, highest count first, and at most 20 of
            // them.
            foreach (var row in state.GetTagIndex().Where(p => p.Value > 1).OrderByDescending(p => p.Value).Take(20).Select(p => p.Key + " count=" + p.Value.ToString()))
            {
                WriteLog("duplicateEnsure " + row, true);
            }
            // Branch warnings are ranked by the number after "count=", which ParseCount reads
            // back, and at most 20 are logged.
            foreach (var warning in state.GetWarnings().OrderByDescending(p => ParseCount(p)).Take(20))
            {
                WriteLog("largeBranch " + warning, true);
            }
            // Slow entries are ranked by elapsed milliseconds, which LogSlowOperation stored in
            // the entry's size, and at most 25 are logged.
            foreach (var slowNode in state.GetFileEntries().OrderByDescending(p => p.GetSize()).Take(25))
            {
                WriteLog("slowNode elapsedMs=" + slowNode.GetSize().ToString() +
                         " operation=" + EscapeNewlines(slowNode.GetRecordKey()) +
                         " path=" + EscapeNewlines(slowNode.Path), true);
            }
            WriteLog("===== end OPC UA import tree trace " + state.GetOperationId() + " =====", true);
            // Clearing the state makes every recording method a no-op until a new state is
            // assigned.
            currentBrowseState = null;
        }

        /// <summary>
        /// Reads the integer that follows the first "count=", matched case-insensitively, up to the
        /// next space; "count=14 path=A_B" gives 14. Empty input, a missing marker or text that
        /// does not parse gives 0.
        /// </summary>
        private int ParseCount(string traceEntry)
        {
            if (string.IsNullOrEmpty(traceEntry))
            {
                return 0;
            }
            const string marker = "count=";
            var markerPos = traceEntry.IndexOf(marker, StringComparison.OrdinalIgnoreCase);
            if (markerPos < 0)
            {
                return 0;
            }
            int value;
            return int.TryParse(traceEntry.Substring(markerPos + marker.Length).Split(' ').FirstOrDefault(), out value) ? value : 0;
        }

        private void RecordNodeKind(BrowseNode3 item)
        {
            var state = currentBrowseState;
            if (state == null)
            {
                return;
            }
            if (item == null)
            {
                return;
            }
            var path = NodeLabel(item);
            // The first sighting stores 0, so the increment below leaves the count at 1.
            if (!state.GetTagIndex().ContainsKey(path))
            {
                state.GetTagIndex()[path] = 0;
            }
            state.GetTagIndex()[path]++;
        }

        private void LogSlowOperation(string operation, BrowseNode3 item, TimeSpan elapsed)
        {
            var state = currentBrowseState;
            if (state == null)
            {
                return;
            }
            var elapsedMs = (long)elapsed.TotalMilliseconds;
            // The cast truncates, so 49.9 ms becomes 49 and is not kept as slow.
            if (elapsedMs >= 50)
            {
                var entry = new FileEntry();
                entry.SetFileName(operation);
                entry.Path = item == null ? "" : GetFlattenedName(item);
                entry.SetSize(elapsedMs);
                state.GetFileEntries().Add(entry);
            }
            // Every operation is logged, whether or not it crossed the slow threshold.
            WriteLog("operation=" + operation + " elapsedMs=" + elapsedMs.ToString() +
                     " node=" + DescribeNode(item), false);
        }

        private void LogDecision(BrowseNode3 item, string decision)
        {
            if (currentBrowseState == null)
            {
                return;
            }
            if (item == null)
            {
                return;
            }
            WriteLog("decision=" + decision + " " + DescribeNode(item), false);
        }

        private void TraverseNode(BrowseNode3 item)
        {
            var state = currentBrowseState;
            if (state == null)
            {
                return;
            }
            if (item == null)
            {
                return;
            }
            state.SetProcessedCount(state.GetProcessedCount() + 1);
            var path = GetFlattenedName(item);
            // Depth is the number of '_'-separated segments with empty ones dropped, so "A_B__C"
            // gives 3.
            var browseDepth = string.IsNullOrEmpty(path) ? 0 : path.Split(new[] { '_' }, StringSplitOptions.RemoveEmptyEntries).Length;
            // Only a strictly greater depth replaces the record, so the first path found at the
            // maximum depth is kept.
            if (browseDepth > state.GetFailedCount())
            {
                state.SetFailedCount(browseDepth);
                state.SetErrorMessage(path);
            }
            // Filtered children are counted separately as placeholders. Ten or more visible
            // children add a warning in the "count=" form that ParseCount reads.
            var displayChildCount = item.Children.Count(child => !child.IsFiltered);
            if (displayChildCount >= 10)
            {
                state.GetWarnings().Add("count=" + displayChildCount.ToString() + " path=" + EscapeNewlines(path));
            }
            WriteLog("visit " + DescribeNode(item) +
                     " depth=" + browseDepth +
                     " children=" + displayChildCount +
                     " placeholderChildren=" + item.Children.Count(child => child.IsFiltered), false);
        }
    }
}
