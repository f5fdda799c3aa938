/*
 * Imports tags picked in a dialog into the driver grid. TagIntegration opens the dialog, or takes
 * a separate editor path for Snmp drivers. Inside one compound undo step it creates missing parent
 * tags first. It then resolves each chosen item through a chain of lookups (by name, as an indexed
 * element, as a structured member), creates a tag only for plain items, and adds the result to the
 * grid. GetStructuredMemberTag serves that chain by splitting a dotted name and looking the member
 * up under its parent tag, and lookups and decisions are logged along the way.
 */
using Editors;
using DriverEditor.Dialogs;
using DriverEditor.Utilities;
using Kernel.Helpers.Drivers;
using Kernel.Tag;
using System;
using System.Collections.Concurrent;
using System.Windows;
using System.Windows.Controls;
using Newtonsoft.Json;
using Memento;
using System.Collections.Generic;
using System.Linq;
using WPFHelpers.Info;
using System.ComponentModel;
using MibBrowser;
using Kernel.IO;
using Kernel.Diagnostics;
using Kernel.Diagnostics.Models;
using Kernel.DatabaseManagement;

namespace DriverEditor {
    /// <summary>
    /// Interaktionslogik f√ºr DriverView.xaml
    /// </summary>
    public partial class DriverView : ScrollViewer, IView, ISelectable, IDisposable, ICommunicationView, INotifyPropertyChanged {

        public void TagIntegration() {
            // Nothing happens without a loaded document; Snmp drivers go to EditTagIntegration
            // instead of the dialog.
            if (this.m_oDocument == null) {
                return;
            }

            if (this.m_oDocument.DriverType == "Snmp") {
                EditTagIntegration();
                return;
            }

            TagIntegrationDlg oDlg = new TagIntegrationDlg(this.m_oDocument.DriverType, this.m_oDocument.PropsDocument, integrationActive);
            bool? bResult = oDlg.ShowDialog();

            // A null result (dialog closed without a choice) and false (cancelled) both end the
            // method without any change.
            if (!bResult.HasValue) {
                return;
            }

            if (!bResult.Value) {
                return;
            }

            string sDriverType = this.m_oDocument.DriverType;
            string sDocumentPath = this.m_oDocument.FullNameDocument;
            string sTagsDocument = oDlg.TagsDocument;
            LogTagIntegration("TagIntegration confirmed driver=" + sDriverType + " document=" + sDocumentPath + " tagsDocument=" + sTagsDocument);

            List<TagIntegrationItem> lstTags = oDlg.Tags;
            // A null list returns before BeginCompoundDo, so no undo group is opened.
            if (lstTags == null) {
                return;
            }

            LogTagIntegration("TagIntegration tags=" + string.Join(" | ", lstTags.Select(FormatTagLabel)));
            LogTagIntegration("TagIntegration parentTags=" + string.Join(" | ", (oDlg.ParentTags ?? new List<TagIntegrationItem>()).Select(item => item.TagName + ":" + item.TagType)));
            // Every tag creation and grid change up to EndCompoundDo is grouped into a single undo
            // step; the skips in the loop use continue, so the group is still closed at the end.
            undoHistory.BeginCompoundDo();

            // Parents are created before the items so that later element and member lookups can
            // find them; a dummy tag counts as missing.
            foreach (TagIntegrationItem item in oDlg.ParentTags ?? new List<TagIntegrationItem>()) {
                ITypeString parent = TagManager.GetRuntimeTagFromTagName(item.TagName);
                LogTagIntegration("Parent tag check name=" + item.TagName + " type=" + item.TagType + " exists=" + (parent != null && !TagManager.IsDummyTag(parent)));
                if (parent == null || TagManager.IsDummyTag(parent)) {
                    LogTagIntegration("Parent tag create name=" + item.TagName + " type=" + item.TagType);
                    ResolveTag(item, oDlg.TagsDocument);
                }
            }

            foreach (TagIntegrationItem item in lstTags) {
                // The dialog may map an item to a tree-structured member name; otherwise the
                // item's own TagName is used.
                string sResolvedTagName = oDlg.GetTreeStructuredMemberTagName(item) ?? item.TagName;
                bool bStructuredMemberTag = oDlg.IsTreeStructuredMemberTag(item);
                bool bParentArrayElementTag = HasParentArrayTag(item);
                LogTagIntegration("Item start originalTag=" + item.TagName + " resolvedTag=" + sResolvedTagName + " type=" + item.TagType + " address=" + GetCommValue(item, "Address") + " structured=" + bStructuredMemberTag.ToString() + " parentArrayElement=" + bParentArrayElementTag.ToString());

                ITagComm tag = TagManager.GetRuntimeTagFromTagName(sResolvedTagName) as ITagComm;
                LogTagIntegration("Item GetRuntimeTagFromTagName resolvedTag=" + sResolvedTagName + " found=" + (tag != null && !TagManager.IsDummyTag(tag)));

                // Lookup order is by name, then as an indexed element such as "Arr[3]", then as a
                // member such as "Motor.Speed", the last only for structured items.
                if (tag == null || TagManager.IsDummyTag(tag)) {
                    tag = ResolveIndexedTag(sResolvedTagName);
                    LogTagIntegration("Item GetArrayElementTag resolvedTag=" + sResolvedTagName + " found=" + (tag != null && !TagManager.IsDummyTag(tag)));
                }

                if ((tag == null || TagManager.IsDummyTag(tag)) && bStructuredMemberTag) {
                    tag = GetStructuredMemberTag(sResolvedTagName);
                    LogTagIntegration("Item GetStructuredMemberTag resolvedTag=" + sResolvedTagName + " found=" + (tag != null && !TagManager.IsDummyTag(tag)));
                }

                if ((tag == null || TagManager.IsDummyTag(tag))) {
                    // Structured members that could not be resolved are skipped and never created
                    // as standalone tags.
                    if (bStructuredMemberTag) {
                        LogTagIntegration("Item skip create because structured member unresolved originalTag=" + item.TagName + " resolvedTag=" + sResolvedTagName);
                        continue;
                    }

                    if (bParentArrayElementTag) {
                        // An element name must end in "]": "Arr[2]" goes on, while "Arr" or an
                        // empty name is skipped.
                        if (string.IsNullOrEmpty(sResolvedTagName) || !sResolvedTagName.EndsWith("]", StringComparison.Ordinal)) {
                            LogTagIntegration("Item skip create because parent array element name is invalid originalTag=" + item.TagName + " resolvedTag=" + sResolvedTagName);
                            continue;
                        }

                        // Makes sure the parent array exists, then retries the indexed lookup
                        // once; if that still fails the item is skipped.
                        EnsureParentArrayTag(item, oDlg.TagsDocument);
                        tag = ResolveIndexedTag(sResolvedTagName);
                        LogTagIntegration("Item retry parent array element after parent ensure originalTag=" + item.TagName + " resolvedTag=" + sResolvedTagName + " found=" + (tag != null && !TagManager.IsDummyTag(tag)));
                        if (tag == null || TagManager.IsDummyTag(tag)) {
                            LogTagIntegration("Item skip create because parent array element unresolved originalTag=" + item.TagName + " resolvedTag=" + sResolvedTagName);
                            continue;
                        }
                    } else {
                        // Only items that are neither structured members nor parent array elements
                        // reach ResolveTag and are created as new tags.
                        LogTagIntegration("Item create regular tag originalTag=" + item.TagName + " type=" + item.TagType);
                        tag = ResolveTag(item, oDlg.TagsDocument);
                    }
                }

                LogTagIntegration("Item modify tag originalTag=" + item.TagName + " resolvedTag=" + sResolvedTagName + " hasTag=" + (tag != null).ToString());
                AddTagToGrid(tag, item);
            }

            Application oApplication = Application.Current;
            // Application.Current or its MainWindow may be missing or not an IViewContainer, in
            // which case the tag count refresh is skipped.
            IViewContainer container = oApplication == null ? null : oApplication.MainWindow as IViewContainer;
            if (container != null) {
                container.UpdateNumberOfTags();
            }

            // Cleanup and the driver item update run before EndCompoundDo, so they belong to the
            // same undo step.
            RemoveEmptyItems();
            AddDriverItem(true);
            undoHistory.EndCompoundDo();
        }

        /// <summary>
        /// Splits at the first dot: "Motor.Speed" gives parent "Motor" and member "Speed", and
        /// "A.B.C" gives parent "A" and member "B.C".
        /// </summary>
        private ITagComm GetStructuredMemberTag(string tagName)
        {
            if (string.IsNullOrEmpty(tagName)) {
                return null;
            }

            int separatorIndex = tagName.IndexOf('.');
            // Rejects names without a dot (index -1) or starting with one (index 0).
            if (separatorIndex <= 0) {
                return null;
            }

            // A trailing dot would leave an empty member name, so "Motor." returns null.
            if (separatorIndex >= tagName.Length - 1) {
                return null;
            }

            string sParentName = tagName.Substring(0, separatorIndex);
            string sMemberName = tagName.Substring(separatorIndex + 1);

            ITypeString oParentTag = TagManager.GetRuntimeTagFromTagName(sParentName);
            // A parent such as "Arr[1]" that is not found by name is tried as an array element.
            if ((oParentTag == null || TagManager.IsDummyTag(oParentTag)) && sParentName.EndsWith("]", StringComparison.Ordinal)) {
                oParentTag = ResolveIndexedTag(sParentName) as ITypeString;
            }

            // Members can only be looked up under a parent that is a TagManager; any other parent
            // type gives null.
            TagManager oManager = oParentTag as TagManager;
            if (oManager == null) {
                LogTagIntegration("GetStructuredMemberTag parent not found tagName=" + tagName + " parentName=" + sParentName);
                return null;
            }

            object oMemberTag = ResolveTagValue(oManager, sMemberName);
            ITagComm oResult = oMemberTag as ITagComm;
            // A dummy member counts as not found.
            if (oResult != null && !TagManager.IsDummyTag(oMemberTag as ITag)) {
                LogTagIntegration("GetStructuredMemberTag resolved tagName=" + tagName + " parentName=" + sParentName + " memberName=" + sMemberName);
                return oResult;
            }

            LogTagIntegration("GetStructuredMemberTag member not found tagName=" + tagName + " parentName=" + sParentName + " memberName=" + sMemberName);
            return null;
        }
    }
}
