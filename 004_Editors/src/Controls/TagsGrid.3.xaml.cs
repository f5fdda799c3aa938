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
            vpypboPPx2(tagsListItem, tag);

            // Checked before the URI is overwritten below, so the error is recorded while the tag
            // still holds its previous configuration.
            if (RyNpH3KepK(tagsListItem, tag))
            {
                TagsListErrorItem tagsListErrorItem = new TagsListErrorItem
                {
                    Tag = new TagsListItem { Tag = tag.AtomicName, Action = TGAction.New },
                    Message = string.Format(StringTable.TagsGrid_CommConfiguredAnotherServer,
                        tagsListItem.Tag)
                };
                SKcMfDN8K1.Add(tagsListErrorItem);
            }

            // Clears the tag's whole URI before server, group and item are assigned.
            ICommURI emptyUri = new CommURI("");
            tag.CommUri.Uri = emptyUri.Uri;
            ((IDisposable)emptyUri).Dispose();
            emptyUri = null;

            ICommURI commUri = CreateCommUri(tagsListItem);
            tag.CommUri.Server = commUri.Server;
            tag.CommUri.Group = commUri.Group;
            tag.CommUri.Item = commUri.Item;
            tag.Comm.Value = commUri.Uri;

            // Keyed by name, so the first manager seen under a name is kept and later duplicates
            // are ignored.
            if (!HX6M5Q6VFy.ContainsKey(oldManager.Name))
                HX6M5Q6VFy.Add(oldManager.Name, oldManager);

            // Each changed tag is recorded once, however often it is updated.
            if (!HCvMAg2k1f.Contains(tag))
                HCvMAg2k1f.Add(tag);
        }

        private ICommURI CreateCommUri(TagsListItem tagsListItem)
        {
            ICommURI commUri = new CommURI("");
            commUri.Server = MspMlEDPHc;
            commUri.Group = ddGMNNeMrR;
            commUri.Item = tagsListItem.Item;
            return commUri;
        }
    }
}
