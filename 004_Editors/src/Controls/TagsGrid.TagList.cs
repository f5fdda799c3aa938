/*
 * Keeps the grid's tag list in step with the current document: ForceUpdateGroup derives the
 * CurrentDocument group from a document name, and MakeTagList compares each tag's communication
 * group against that value. When a tag belongs to the current document, MakeTagList clears its
 * communication binding and records both the tag and its TagManager in the shared hashApplication
 * and oTagTypeStrings collections. RemoveTagsFromGrid collects the selected rows, leaving out the
 * last row, and passes them to RemoveItemsList.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using ConfigSuite.Internationalization;
using Kernel.Helpers;
using Kernel.Tag;
using WPFHelpers.Dialogs;

namespace Editors.Controls
{
	public partial class TagsGrid
	{
        /// <summary>
        /// Sets the document group from the document name
        /// </summary>
        /// <param name="documentName">Document name</param>
		public void ForceUpdateGroup(string documentName)
		{
			// Only the text after the first separator is kept, and a forward slash is searched for
			// before a backslash; e.g. "Project/Screens/Main" becomes "Screens/Main", then
			// "Screens\Main" after the replace.
			string result = "";
			int separatorIndex = documentName.IndexOf("/");
            if (separatorIndex < 0)
            {
                separatorIndex = documentName.IndexOf("\\");
            }
            // A separator at index 0 or no separator keeps the whole name, so "/Main" is stored
            // unchanged apart from slash conversion.
            if (separatorIndex > 0)
            {
                result = documentName.Substring(separatorIndex + 1);
            }
            else
            {
                result = documentName;
            }
            result = result.Replace("/", "\\");
            CurrentDocument = result;
        }

        /// <summary>
        /// Search for the tag with the same name, create the list of Tags that could be assigned to Communication.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="tag"></param>
        private void MakeTagList(TagsListItem item, ITag tag = null)
        {
            using (var mainTagEnumerator = new GeneralTagEnumerator("@" + item.Tag, null))
            {
                // An enumerator with no first element means the tag could not be resolved, so a
                // message is shown and nothing is collected.
                if (!mainTagEnumerator.MoveNext())
                {
                    var message = string.Format(StringTable.TagsGrid_TagPropertyError, tag?.AtomicName ?? item.Tag);
                    // The flag stays set only while the modal message box is open, so other code
                    // can tell the error dialog is showing.
                    isShowingTagListError = true;
                    CustomMessageBox.Show(message, "Tag is UDT");
                    isShowingTagListError = false;
                    return;
                }

                var currentTagManager = TagManager.GetManagerFromTagName(mainTagEnumerator.Current.MainTag);
                if (currentTagManager is null)
                {
                    return;
                }

                // A caller may pass the tag already resolved; otherwise it is looked up by name in
                // the manager found from the main tag.
                if (tag == null)
                {
                    tag = currentTagManager.GetTag(item.Tag, false);
                }

                if (TagManager.IsDummyTag(tag))
                {
                    // Dummy tags have no binding to clear, so the matching DynamicVector has its
                    // Comm reset to the URI of an empty CommURI instead.
                    var dynamicVar = mainTagEnumerator.FindTag(mainTagEnumerator.Current) as DynamicVector;
                    if (dynamicVar is not null)
                    {
                        using var tempUri = new CommURI("");
                        dynamicVar.Comm = tempUri.Uri;
                        // The ContainsKey and Contains checks keep each manager and each tag from
                        // being recorded twice across repeated calls.
                        if (!hashApplication.ContainsKey(currentTagManager.Name))
                        {
                            hashApplication.Add(currentTagManager.Name, currentTagManager);
                        }
                        if (!oTagTypeStrings.Contains(dynamicVar))
                        {
                            oTagTypeStrings.Add(dynamicVar);
                        }
                    }
                }
                else if (CurrentDocument == tag.CommUri.Group)
                {
                    using (var tempUri = new CommURI(""))
                    {
                        tag.Comm.Value = string.Empty;
                        tag.CommUri.Group = string.Empty;
                        tag.CommUri.Server = ServerType.None.ToString();
                        tag.CommUri.Uri = tempUri.Uri;
                    }

                    if (hashApplication == null)
                    {
                        hashApplication = new Dictionary<string, TagManager>();
                    }
                    if (!hashApplication.ContainsKey(currentTagManager.Name))
                    {
                        hashApplication.Add(currentTagManager.Name, currentTagManager);
                    }
                    if (!oTagTypeStrings.Contains(tag))
                    {
                        oTagTypeStrings.Add(tag);
                    }
                }
            }
        }

        private void RemoveTagsFromGrid(System.Windows.Controls.DataGrid control)
        {
            var list = new List<TagsListItem>();
            System.Collections.IEnumerator enumerator = null;
            try
            {
                enumerator = control.SelectedItems.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    var obj = enumerator.Current;
                    // The last row is always skipped; e.g. with 5 items, rows at indices 0 to 3
                    // qualify and index 4 is excluded.
                    if (obj is TagsListItem && Items.IndexOf(obj) < Items.Count - 1)
                    {
                        list.Add(obj as TagsListItem);
                    }
                }
            }
            finally
            {
                // The non-generic enumerator is disposed only if it implements IDisposable, and
                // the finally block runs even when enumeration throws.
                if (enumerator is IDisposable disposable)
                {
                    disposable.Dispose();
                }
            }
            RemoveItemsList(list);
        }
    }
}
