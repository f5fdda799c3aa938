/*
 * Keeps a group name and uses it to clear the communication settings of tags in that group.
 * ForceUpdateGroup stores the name in tpt96loJTAD, and ReplaceTagInList compares each tag's
 * CommUri.Group with it. Cleared tags go into IaH96AlaIWE and their managers into Gka96RrmBwe.
 * DeleteTagFromGrid removes the selected rows except the grid's last row.
 */
using System;
using System.Collections.Generic;
using Kernel.Helpers;
using ServiceCommonTypes;

namespace Editors.Controls
{
    public partial class TagsGrid:WPFHelpers.Controls.DataGridFix,IDisposable
    {

        /// <summary>
        /// Force update a group.
        /// </summary>
        /// <param name="documentName">Group </param>
        public void ForceUpdateGroup(string documentName)
        {
            // Text up to the first "/" (or "\" if there is none) is dropped, so "PLC/Area/Group"
            // gives "Area/Group" and then "Area\Group". With a separator at index 0 the whole name
            // is kept.
            string nameDoc = "";
            int index = documentName.IndexOf("/");
        
            if(index<0)
                index = documentName.IndexOf("\\");

            if(index>0)
                nameDoc = documentName.Substring(index+1);
            else
                nameDoc = documentName;

            // The result is later compared with CommUri.Group in ReplaceTagInList.
            nameDoc = nameDoc.Replace("/", "\\");
            tpt96loJTAD = nameDoc;
        }

        void ReplaceTagInList(TagsListItem updateTag, Kernel.Tag.ITag newTag = null)
        {
            // If "@" plus the tag name matches nothing, an error naming the tag is shown and the
            // method returns.
            Kernel.Tag.GeneralTagEnumerator enumerator = new Kernel.Tag.GeneralTagEnumerator("@" + updateTag.Tag);
            if (!enumerator.MoveNext())
            {
                string message = string.Format(ConfigSuite.Internationalization.StringTable.TagsGrid_TagPropertyError, newTag != null ? (object)((Kernel.Tag.ITypeString)newTag).AtomicName : updateTag.Tag);
                // AL296TwfGQC is true only while the modal message box is open.
                AL296TwfGQC = true;
                WPFHelpers.Dialogs.CustomMessageBox.Show(message, "Tag is UDT");
                AL296TwfGQC = false;

                enumerator.Dispose();
                enumerator = null;
                return;
            }

            // A missing manager ends the method without changing anything.
            Kernel.Tag.TagManager manager
                = Kernel.Tag.TagManager.GetManagerFromTagName(enumerator.Current.MainTag);

            if (manager == null)
            {
                enumerator.Dispose();
                return;
            }

            // When no tag is passed in, it is fetched by name from the manager.
            if (newTag == null)
                newTag = manager.GetTag(updateTag.Tag, false);

            if (Kernel.Tag.TagManager.IsDummyTag((Kernel.Tag.ITypeString)newTag))
            { 
                // Only a DynamicVector gets its Comm reset and recorded; other dummy tags are left
                // alone.
                Kernel.Tag.DynamicVector vectorTag = enumerator.FindTag(enumerator.Current) as Kernel.Tag.DynamicVector; 
                if(vectorTag != null)
                {
                    ICommURI comm = new Kernel.Helpers.CommURI("");
                    vectorTag.Comm = comm.Uri;

                    // Managers are keyed by name, so each is added once.
                    if (!Gka96RrmBwe.ContainsKey(manager.Name))
                        Gka96RrmBwe.Add(manager.Name, manager);

                    if (!IaH96AlaIWE.Contains(vectorTag))
                        IaH96AlaIWE.Add(vectorTag);

                    ((IDisposable)comm).Dispose();
                    comm = null;
                }
            }
            else if (tpt96loJTAD == newTag.CommUri.Group)
            {
                // Clears the comm value and group, sets the server to None and sets the URI to
                // that of an empty CommURI.
                ICommURI comm = new Kernel.Helpers.CommURI("");
                newTag.Comm.Value = "";
                newTag.CommUri.Group = "";
                newTag.CommUri.Server = Kernel.Helpers.ServerType.None.ToString();
                newTag.CommUri.Uri = comm.Uri;
                ((IDisposable)comm).Dispose();
                comm = null;

                // The dictionary is created here if it is still null.
                if (Gka96RrmBwe == null)
                    Gka96RrmBwe = new Dictionary<string, Kernel.Tag.TagManager>();

                if (!Gka96RrmBwe.ContainsKey(manager.Name))
                    Gka96RrmBwe.Add(manager.Name, manager);

                if (!IaH96AlaIWE.Contains((Kernel.Tag.ITypeString)newTag))
                    IaH96AlaIWE.Add((Kernel.Tag.ITypeString)newTag);
            }

            // The enumerator is also disposed on both early returns.
            enumerator.Dispose();
            enumerator = null;
        }


        /// <summary>
        /// Function to delete synonyms from grid. 
        /// </summary>
        /// <param name="dataGrid">Grid</param>
        void DeleteTagFromGrid(System.Windows.Controls.DataGrid dataGrid)
        {
            // Rows are gathered first and removed afterward, so the selection is not changed while
            // it is being enumerated.
            List<TagsListItem> itemsDel = new List<TagsListItem>();
            foreach (var item in dataGrid.SelectedItems)
            {
                // Only TagsListItem rows are taken, and never the last row: with 5 items, index 4
                // is skipped.
                if (item is TagsListItem && Items.IndexOf(item) < Items.Count - 1)
                {
                    itemsDel.Add(item as TagsListItem);
                }
            }
            RemoveItemsList(itemsDel);
        }
    }
}
