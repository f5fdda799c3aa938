/*
 * Moves a tag's communication address to the grid's current server and document. UpdateTag adds an
 * error entry when SearchTag returns true, resets the tag's address, then copies server, group and
 * item from an address built by CreateCommUri. It then records the previous manager and the tag in
 * shared collections, each only once.
 */
using ConfigSuite.Internationalization;
using Kernel;
using Kernel.Helpers;
using Kernel.Tag;
using Microsoft.Win32;
using System;
using System.Linq;
using System.Windows.Controls;
using StringTable = ConfigSuite.Internationalization.StringTable;

namespace Editors.Controls
{
    public partial class TagsGrid
    {
        /// <summary>
        /// Updates the comm configuration of one specific tag
        /// </summary>
        private void UpdateTag(TagsListItem tagsListItem, ITag tag, TagManager oldManager)
        {
            MakeTagList(tagsListItem, tag);

            if (SearchTag(tagsListItem, tag))
            {
                TagsListErrorItem tagsListErrorItem = new TagsListErrorItem
                {
                    Tag = new TagsListItem { Tag = tag.AtomicName, Action = TGAction.New },
                    Message = string.Format(StringTable.TagsGrid_CommConfiguredAnotherServer,
                        tagsListItem.Tag)
                };
                oTagErrors.Add(tagsListErrorItem);
            }

            // The address is reset to that of an empty CommURI before the new server, group and
            // item are assigned.
            ICommURI emptyUri = new CommURI("");
            tag.CommUri.Uri = emptyUri.Uri;
            emptyUri.Dispose();
            emptyUri = null;

            ICommURI commUri = CreateCommUri(tagsListItem);
            tag.CommUri.Server = commUri.Server;
            tag.CommUri.Group = commUri.Group;
            tag.CommUri.Item = commUri.Item;
            // Comm.Value receives the combined Uri of the temporary address, which is disposed
            // once its parts are copied.
            tag.Comm.Value = commUri.Uri;
            commUri.Dispose();
            commUri = null;

            // Each manager name and each tag is added once, however many tags are updated.
            if (!hashApplication.ContainsKey(oldManager.Name))
                hashApplication.Add(oldManager.Name, oldManager);

            if (!oTagTypeStrings.Contains(tag))
                oTagTypeStrings.Add(tag);
        }

        private ICommURI CreateCommUri(TagsListItem tagsListItem)
        {
            // Server comes from serverTypeName, Group from CurrentDocument and Item from the list
            // row; the caller must dispose the result.
            ICommURI commUri = new CommURI("");
            commUri.Server = serverTypeName;
            commUri.Group = CurrentDocument;
            commUri.Item = tagsListItem.Item;
            return commUri;
        }
    }
}
