/*
 * Builds the one-line diagnostic messages the tag integration dialog emits while browsing an OPC
 * UA address space and importing simple tag rows and structure rows, and holds the small naming
 * and index helpers used to order browsed nodes. Each Log method reads the shared
 * currentBrowseState, returns at once when no browse is running, and otherwise bumps one counter
 * on that state before passing a formatted message to WriteLog. DescribeNode and EscapeNewlines
 * shape every node and string value so a message stays on a single line. The nested BrowsedNode
 * part carries the type, quantity and position data set on a browsed item.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Kernel.Helpers.Drivers;
using LibUA.Core;

namespace OPCUAClientEditor.Dialogs
{
    public partial class OpcUaTagIntegrationDlg : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// The handler is copied to a local first, so a subscriber removed between the null check
        /// and the call cannot turn the invoke into a null dereference.
        /// </summary>
        protected void NotifyPropertyChanged(string prop)
        {
            var ev = propertyChanged;
            if (ev == null)
                return;
            ev.Invoke(this, new PropertyChangedEventArgs(prop));
        }

        partial class BrowsedNode
        {
            public string VariableType
            {
                get => variableTypeValue;
                set
                {
                    variableTypeValue = value;
                }
            }
            string variableTypeValue;

            public string TagType
            {
                get => tagTypeValue;
                set
                {
                    tagTypeValue = value;
                }
            }
            string tagTypeValue;

            public int Quantity
            {
                get => quantity;
                set
                {
                    quantity = value;
                }
            }
            int quantity;

            /// <summary>
            /// These fields are exposed through Get/Set methods rather than properties; GetSize
            /// returns firstValue.
            /// </summary>
            int positionValue;
            int indexValue;
            int firstValue;
            int countValue;

            public int GetPosition() => positionValue;

            public void SetPosition(int value) { positionValue = value; }

            public int GetIndex() => indexValue;

            public void SetIndex(int value) { indexValue = value; }

            public int GetSize() => firstValue;
        }

        /// <summary>
        /// Logs an imported simple tag row; a null row or no active browse state writes nothing and
        /// leaves the counters alone.
        /// </summary>
        void LogTagRow(TagIntegrationOpcUaItem row)
        {
            var state = currentBrowseState;
            if (state == null || row == null)
                return;

            state.SetPriority(state.GetPriority() + 1);
            WriteLog($"simpleRow tag={EscapeNewlines(row.TagName)} item={EscapeNewlines(row.Item)} type={EscapeNewlines(row.TagType)} opcType={EscapeNewlines(row.VariableType)}", false);
        }

        /// <summary>
        /// Logs one structure import row together with its definition's member, leaf and dimension
        /// figures, passing forced as true.
        /// </summary>
        void LogStructRow(StructImportRow row, StructDefinition def, TimeSpan elapsed)
        {
            var state = currentBrowseState;
            if (state == null || row == null || def == null)
                return;

            state.SetTimeoutMs(state.GetTimeoutMs() + 1);
            // The long cast drops the fraction of a millisecond, so an elapsed 12.7 ms is logged
            // as 12.
            WriteLog($"structRow tag={EscapeNewlines(row.InstanceTagName)} address={EscapeNewlines(row.Address)} dataType={EscapeNewlines(def.Name)} plcType={EscapeNewlines(def.SourceDataTypeName)} members={def.GetTags().Count} leaves={def.GetMappings().Count} dim={def.GetPosition()} size1={def.GetLevel()} elapsedMs={(long)elapsed.TotalMilliseconds}", true);
        }

        /// <summary>
        /// Unlike the other Log methods, this one changes no counter on the browse state; it only
        /// needs the state to exist.
        /// </summary>
        void LogDefinition(BrowseNode3 node, StructDefinition def, string operation)
        {
            if (currentBrowseState == null || node == null || def == null)
                return;

            WriteLog($"definition operation={operation} node={DescribeNode(node)} name={EscapeNewlines(def.Name)} plcType={EscapeNewlines(def.SourceDataTypeName)} members={def.GetTags().Count} leaves={def.GetMappings().Count} dim={def.GetPosition()} size1={def.GetLevel()} size2={def.GetOrder()} size3={def.GetTimeout()}", true);
        }

        /// <summary>
        /// A null definition is allowed here: def?.Name gives null, which EscapeNewlines turns into
        /// an empty string.
        /// </summary>
        void LogMember(StructDefinition def, BrowseNode3 node, string operation)
        {
            var state = currentBrowseState;
            if (state == null)
                return;

            state.SetPollInterval(state.GetPollInterval() + 1);
            WriteLog($"member path={EscapeNewlines(operation)} definition={EscapeNewlines(def?.Name)} node={DescribeNode(node)}", false);
        }

        void LogLeaf(BrowseNode3 node, string path)
        {
            var state = currentBrowseState;
            if (state == null)
                return;

            state.SetAttemptCount(state.GetAttemptCount() + 1);
            WriteLog($"leaf path={EscapeNewlines(path)} node={DescribeNode(node)}", false);
        }

        /// <summary>
        /// Used inside log messages, so it returns the marker "&lt;null&gt;" instead of throwing on
        /// a missing node.
        /// </summary>
        string DescribeNode(BrowseNode3 node)
        {
            if (node == null)
                return "<null>";

            // Every free-text value goes through EscapeNewlines so a name containing a line break
            // cannot split the log entry; size prints three values joined by commas.
            return $"path={EscapeNewlines(GetFlattenedName(node))} name={EscapeNewlines(node.Name)} stable={EscapeNewlines(GetTagName(node))} id={EscapeNewlines(node.GetDocumentation())} class={node.GetNodeClass()} ref={EscapeNewlines(FormatNodeId(node.GetNodeId()))} variableType={EscapeNewlines(node.VariableType)} svType={EscapeNewlines(node.GetServerVariableType())} dim={node.GetDepth()} qty={node.Quantity} size={node.GetSortOrder()},{node.GetAccessLevel()},{node.GetValueRank()} shapeLoaded={node.GetIsReadable()} childrenLoaded={node.GetIsWritable()}";
        }

        string NodeLabel(BrowseNode3 node)
        {
            if (node == null)
                return "<null>";

            // Prefers the node's documentation text as its label and falls back to the flattened
            // name when that text is null or empty.
            return EscapeNewlines(string.IsNullOrEmpty(node.GetDocumentation()) ? GetFlattenedName(node) : node.GetDocumentation());
        }

        void WriteLog(string msg, bool forced = false)
        {
        }

        string EscapeNewlines(string s)
        {
            // Null input yields an empty string, so callers can pass missing names straight into
            // interpolated messages.
            if (s == null)
                return "".Replace("\r", "\\r").Replace("\n", "\\n");

            return s.Replace("\r", "\\r").Replace("\n", "\\n");
        }

        void LogWarning(string msg)
        {
        }

        void LogError(string msg)
        {
        }

        bool ContainsNodeAtFirstLevel(BrowseNode3 node)
        {
            return ContainsNodeWithinDepth(node, 1);
        }

        bool MatchesStableName(BrowseNode3 node)
        {
            // Expanded nodes and null nodes never match, whatever their tag name looks like.
            if (node == null || node.GetIsExpanded())
                return false;

            return IsIndexedName(GetTagName(node));
        }

        int GetSortKey(BrowseNode3 node)
        {
            // Nodes whose tag name gives no bracketed index get int.MaxValue, which sorts them
            // after every node that has one.
            return ParseBracketedIndex(GetTagName(node)).GetValueOrDefault(int.MaxValue);
        }

        string GetStableName(BrowseNode3 node)
        {
            return GetTagName(node);
        }

        int GetIndexOrDefault(BrowseNode3 node)
        {
            // Returns -1 when the tag name yields no index, which keeps it apart from any parsed
            // index of zero or more.
            return ParseBracketedIndex(GetTagName(node)).GetValueOrDefault(-1);
        }

        bool HasMultipleQuantity(TagIntegrationOpcUaItem row)
        {
            // A quantity of 0 or 1 counts as single, so only 2 or more returns true.
            return GetCommInt(row, "Quantity") > 1;
        }

        int ParseIndex(string text)
        {
            // Index text is parsed by ParseCount, so an index is read under the same rules as a
            // count.
            return ParseCount(text);
        }
    }
}
