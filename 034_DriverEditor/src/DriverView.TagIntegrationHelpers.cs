/*
 * These helpers connect tag-integration items to the driver view. EnsureParentArrayTag reads
 * "__ParentArray*" entries from a child item's comm values, builds a parent array item from them
 * and passes it to ResolveTag when no real parent tag exists yet. AddTagToGrid builds an OpcUA
 * comm URI from the item's comm values and puts a grid entry for the tag in driverItems, replacing
 * any entry for the same tag name. It then records an undo memento and marks the document dirty.
 * LogTagIntegration appends timestamped lines to a file in the temp folder, but only when
 * isDesignTime is true.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Loader;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DatabaseEditor;
using Editors;
using Kernel;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Tag;
using Memento;
using RemoveDriverUndo;
using WPFHelpers;
using WPFHelpers.Collections;
using WPFHelpers.Controls;
using Clipboard = System.Windows.Clipboard;
using IDataObject = System.Windows.IDataObject;
using Size = System.Windows.Size;

namespace DriverEditor
{
    /// <summary>
    /// Interaction logic for DriverView.xaml
    /// </summary>
    public partial class DriverView : ScrollViewer, Editors.IView, ISelectable, IDisposable, Editors.ICommunicationView, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Stops without creating anything when the parent is null, has no parent name, has a
        /// dimension of zero or less, or a non-dummy runtime tag with that name already exists.
        /// </summary>
        private void EnsureParentArrayTag(TagIntegrationItem oParent, string sDriverPath)
        {
            if (oParent == null)
            {
                return;
            }

            var sParentTagName = GetCommValue(oParent, "__ParentArrayTagName");
            var iParentTagDimension = GetIntProperty(oParent, "__ParentArrayDimension");

            if (string.IsNullOrEmpty(sParentTagName) || iParentTagDimension <= 0)
            {
                return;
            }

            var oParentTag = TagManager.GetRuntimeTagFromTagName(sParentTagName);
            if (oParentTag != null && !TagManager.IsDummyTag(oParentTag))
            {
                return;
            }

            var sParentTagType = GetCommValue(oParent, "__ParentArrayTagType");
            if (string.IsNullOrEmpty(sParentTagType))
            {
                // Uses the child's own tag type when no parent type is stored.
                sParentTagType = oParent.TagType;
            }

            var oParentComm = new Dictionary<string, string> { { "__ArrayDimension", iParentTagDimension.ToString() } };

            // Each size is raised to at least 1, and sizes beyond the dimension become empty
            // strings. For example, dimension 2 with ParentArraySize1 = 0 and ParentArraySize2 = 5
            // gives "1", "5" and "".
            oParentComm["__ArraySize1"] = Math.Max(GetIntProperty(oParent, "__ParentArraySize1"), 1).ToString();
            oParentComm["__ArraySize2"] = iParentTagDimension > 1 ? Math.Max(GetIntProperty(oParent, "__ParentArraySize2"), 1).ToString() : string.Empty;
            oParentComm["__ArraySize3"] = iParentTagDimension > 2 ? Math.Max(GetIntProperty(oParent, "__ParentArraySize3"), 1).ToString() : string.Empty;

            LogTagIntegration("EnsureParentArrayTagFromChildComm create parentTag=" + sParentTagName + " type=" + sParentTagType + " dimension=" + iParentTagDimension);

            var oParentItem = new TagIntegrationItem
            {
                TagName = sParentTagName,
                TagType = sParentTagType,
                Comm = oParentComm
            };

            ResolveTag(oParentItem, sDriverPath);
        }

        private void LogTagIntegration(string message)
        {
            // Nothing is written when isDesignTime is false.
            if (!isDesignTime)
            {
                return;
            }

            var text = "[ADSV-7531] " + message;

            // Any failure while writing the log is swallowed, so logging cannot interrupt tag
            // integration.
            try
            {
                var logPath = Path.Combine(Path.GetTempPath(), "ADSV-7531-tree-tag-integration.log");
                var timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                File.AppendAllText(logPath, timestamp + " DriverEditor.View " + text + Environment.NewLine);
            }
            catch
            {
            }
        }

        private string GetCommValue(TagIntegrationItem oItem, string sKey)
        {
            if (oItem == null || oItem.Comm == null || string.IsNullOrEmpty(sKey))
            {
                return null;
            }

            // Scans every pair and compares keys ignoring case, whatever comparer the dictionary
            // uses. The first match wins, and null comes back when no key matches.
            foreach (var oPair in oItem.Comm)
            {
                if (string.Equals(oPair.Key, sKey, StringComparison.OrdinalIgnoreCase))
                {
                    return oPair.Value;
                }
            }

            return null;
        }

        private void AddTagToGrid(Kernel.Tag.ITagComm oTagComm, TagIntegrationItem oItem)
        {
            if (oTagComm == null || oItem == null)
            {
                return;
            }

            ICommURI oRuntimeCommURI = new CommURI("");

            // The server is always OpcUA, and the group is the document's full name.
            oRuntimeCommURI.Server = ServerType.OpcUA.ToString();
            oRuntimeCommURI.Group = m_oDocument.FullNameDocument;

            // Builds a '¨'-separated item string with one slot per key in errorMessages, in that
            // order. A missing key leaves an empty slot, so keys A and B with only A="x" give
            // "¨x¨¨".
            var sMementoItem = "¨";

            foreach (var sKey in errorMessages)
            {
                if (oItem.Comm.ContainsKey(sKey))
                {
                    sMementoItem += oItem.Comm[sKey];
                }

                sMementoItem += "¨";
            }

            oRuntimeCommURI.Item = sMementoItem;

            string sName = null;

            if (oTagComm is ITag oTag)
            {
                var sIDRuntimeName = oTag.Name.ValueString;
                // Keeps only the text after the last '/', so "a/b/c" gives "c". A name without '/'
                // gets LastIndexOf = -1, which removes nothing.
                sName = sIDRuntimeName.Remove(0, sIDRuntimeName.LastIndexOf('/') + 1);
            }
            else if (oTagComm is TagManager oTagManager)
            {
                sName = Paths.GetParcialPath(oTagManager.Name);
            }

            // An item with a parent array tag keeps its own TagName instead of the name taken from
            // oTagComm.
            if (HasParentArrayTag(oItem))
            {
                sName = oItem.TagName;
            }

            // No grid entry is added when no name was found, for example when oTagComm is neither
            // an ITag nor a TagManager.
            if (String.IsNullOrEmpty(sName))
            {
                return;
            }

            IDriverItem oItemTag = null;

            // An existing grid entry whose Tag equals the item's TagName is removed and disposed
            // first, so repeated calls for one tag do not pile up duplicates.
            oItemTag = driverItems.FirstOrDefault((item) => item is TagsGridDriverItem && ((TagsGridDriverItem)item).Tag == oItem.TagName);

            if (oItemTag != null)
            {
                RemoveItems(new List<int>() { driverItems.IndexOf(oItemTag) }, true);
                ((IDisposable)oItemTag).Dispose();
            }

            oItemTag = new TagsGridDriverItem(oRuntimeCommURI.Uri, sName);

            driverItems.Add(oItemTag);
            // The memento stores the grid's position in documentIndexes together with the new
            // item, so the addition goes into the undo history.
            undoHistory.Do(new RemoveDriverMemento(documentIndexes.IndexOf(gridTags), oItemTag));
            m_oDocument.IsDirty = true;
        }
    }
}
