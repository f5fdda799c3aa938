/*
 * Keeps driver items and tag communication links consistent. ValidateUpdateItem resolves an item's
 * tag through a tag enumerator and its TagManager, then appends default zero indices when a
 * fixed-size vector tag has no brackets. UpdateCommAndTags clears a tag's communication link, and
 * EvleVelUriFromItem fills it from a URI built for the item. Both record the owning manager in
 * managersToSave and string tags in tagsToUpdateView, each at most once.
 */
using System;
using System.Linq;
using Editors;
using Kernel;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Tag;

namespace DriverEditor
{
    /// <summary>
    /// Interação lógica para DriverView.xaml
    /// </summary>

    public partial class DriverView : IView, ICommunicationView
    {
        /// <summary>
        /// The tag is prefixed with "@" before enumeration, and the method returns unchanged if
        /// nothing is enumerated or no manager resolves. For example, a tag "Vec" naming a
        /// Vector2Dim becomes "Vec[0, 0]".
        /// </summary>
        public void ValidateUpdateItem(IDriverItem oItem)
        {
            GeneralTagEnumerator generalTagEnumerator = null;

            generalTagEnumerator = new GeneralTagEnumerator("@" + oItem.Tag, null);
            try
            {
                if (!generalTagEnumerator.MoveNext())
                {
                    return;
                }

                var tagEnumerador = generalTagEnumerator.Current;
                TagManager manager = TagManager.GetManagerFromTagName(tagEnumerador.MainTag);

                char oChar = '@';
                string sChar = oChar.ToString();
                // If lookup by the main tag name fails and it starts with '@', the lookup is
                // retried without that first character.
                if (manager == null && tagEnumerador.MainTag.StartsWith(sChar))
                {
                    manager = TagManager.GetManagerFromTagName(tagEnumerador.MainTag.Substring(1));
                }

                if (manager == null)
                {
                    return;
                }

                // Substring(1) drops the first character of the full name before the lookup; a tag
                // that is not an AbstractVector yields null here and skips the indexing branch.
                AbstractVector objeto = manager.GetTagByFullName(tagEnumerador.TagFull.Substring(1)) as AbstractVector;
                if (!oItem.Tag.Contains('[') && objeto != null)
                {
                    if (!(manager.GetTagByFullName(tagEnumerador.TagFull.Substring(1)) is DynamicVector))
                    {
                        oItem.InUndoRedo = true;

                        if (objeto is Vector1Dim)
                        {
                            oItem.Tag += "[0]";
                        }
                        else if (objeto is Vector2Dim)
                        {
                            oItem.Tag += "[0, 0]";
                        }
                        else if (objeto is Vector3Dim)
                        {
                            oItem.Tag += "[0, 0, 0]";
                        }

                        oItem.InUndoRedo = false;
                    }
                }

                // This second check catches a one-dimensional, non-dynamic vector found by
                // FindTag; the bracket test stops "[0]" being appended after the earlier branch
                // already indexed the tag.
                var oItemVector = generalTagEnumerator.FindTag(tagEnumerador);

                if (oItemVector == null)
                {
                    return;
                }

                if (!oItem.Tag.Contains('['))
                {
                    if (oItemVector is Vector1Dim && !(oItemVector is DynamicVector))
                    {
                        oItem.Tag += "[0]";
                    }
                }
            }
            finally
            {
                // Runs on every early return too, so the enumerator is always disposed.
                generalTagEnumerator.Dispose();
            }
        }

        private void UpdateCommAndTags(ITagComm tagComm, TagManager manager)
        {
            if (tagComm == null) { return; }

            if (manager == null) { return; }

            // A CommURI built from an empty string supplies the blank Uri, and the using block
            // disposes it after the value is copied.
            using (var _URI = new CommURI(""))
            {
                tagComm.Comm.Value = "";
                tagComm.CommUri.Uri = _URI.Uri;
            }

            // Managers are keyed by name, so one manager is queued once however many tags change.
            if (!managersToSave.ContainsKey(manager.Name))
            {
                managersToSave.Add(manager.Name, manager);
            }

            var stringOBJ = tagComm as ITypeString;

            if (stringOBJ != null)
            {
                if (!tagsToUpdateView.Contains(stringOBJ))
                {
                    tagsToUpdateView.Add(stringOBJ);
                }
            }
        }

        /// <summary>
        /// Unlike UpdateCommAndTags, this method has no null checks, so tagComm and manager must be
        /// non-null. The link is blanked first, then Server, Group and Item are copied from
        /// CreateCommUri and the full URI string is stored in Comm.Value.
        /// </summary>
        private void EvleVelUriFromItem(IDriverItem item, ITagComm tagComm, TagManager manager, bool addTag = false)
        {
            using (var _URI = new CommURI(""))
            {
                tagComm.CommUri.Uri = _URI.Uri;
            }

            var uri = CreateCommUri(item);

            tagComm.CommUri.Server = uri.Server;
            tagComm.CommUri.Group = uri.Group;
            tagComm.CommUri.Item = uri.Item;
            tagComm.Comm.Value = uri.Uri;

            if (!managersToSave.ContainsKey(manager.Name))
            {
                managersToSave.Add(manager.Name, manager);
            }

            var stringOBJ = tagComm as ITypeString;

            if (stringOBJ != null)
            {
                if (!tagsToUpdateView.Contains(stringOBJ))
                {
                    tagsToUpdateView.Add(stringOBJ);
                }
            }
        }
    }
}
