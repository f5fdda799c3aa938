/*
 * Brings a driver item's tag reference in line with the tag it names, and records tags whose
 * communication address changed so they can be saved and refreshed. ValidateUpdateItem resolves
 * the item's tag through an enumerator and its tag manager, then appends a zero index when the
 * target is a fixed-size vector referenced without brackets. RegisterCommUri rewrites a tag's
 * communication URI from the item and queues its manager and the tag, each only once.
 */
using System.ComponentModel;
using System.Windows.Controls;
using Editors;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Tag;

namespace DriverEditor;

/// <summary>
/// Editor for drivers
/// </summary>
public partial class DriverView : ScrollViewer, IView, ICommunicationView, INotifyPropertyChanged
{
    #region Methods
    /// <summary>
    /// Validation of IO tag or vector when an change happened on a driver
    /// </summary>
    /// <param name="oItem">Driver Item where the modification happened</param>
    public void ValidateUpdateItem(IDriverItem oItem)
    {
        // The "@" prefix is added here and stripped again (Substring(1)) before full-name lookups.
        GeneralTagEnumerator enumerator = new GeneralTagEnumerator("@" + oItem.Tag, null);

        if (enumerator.MoveNext())
        {
            TagManager? oManagerInputOutput = TagManager.GetManagerFromTagName(enumerator.Current.MainTag);
            char number = '@';
            string uppertag = number.ToString();

            // If the main tag keeps its "@" prefix and no manager matches, the lookup is retried
            // without it.
            if (oManagerInputOutput == null && enumerator.Current.MainTag.StartsWith(uppertag))
            {
                oManagerInputOutput = TagManager.GetManagerFromTagName(enumerator.Current.MainTag.Substring(1));
            }
            if (oManagerInputOutput == null)
            {
                enumerator.Dispose();
                return;
            }

            AbstractVector? OutputVectorOperation = (oManagerInputOutput.GetTagByFullName(enumerator.Current.TagFull.Substring(1)) as AbstractVector);
            // Only a fixed-size vector referenced without any bracket gets an index; dynamic
            // vectors are left unindexed. For example, "Motor" naming a Vector2Dim becomes
            // "Motor[0, 0]".
            if (!oItem.Tag.Contains("[") && OutputVectorOperation != null
                && !(oManagerInputOutput.GetTagByFullName(enumerator.Current.TagFull.Substring(1)) is DynamicVector))
            {
                // The flag is raised only around this automatic edit.
                oItem.InUndoRedo = true;
                if (OutputVectorOperation is Vector1Dim)
                {
                    oItem.Tag = oItem.Tag + "[0]";
                }
                else if (OutputVectorOperation is Vector2Dim)
                {
                    oItem.Tag = oItem.Tag + "[0, 0]";
                }
                else if (OutputVectorOperation is Vector3Dim)
                {
                    oItem.Tag = oItem.Tag + "[0, 0, 0]";
                }
                oItem.InUndoRedo = false;
            }

            ITypeString? IOtag = enumerator.FindTag(enumerator.Current);
            // After the block above appends brackets, this check fails, so it only adds "[0]" when
            // that block did not.
            if (IOtag != null && !oItem.Tag.Contains("[") && IOtag is Vector1Dim && !(IOtag is DynamicVector))
            {
                oItem.Tag = oItem.Tag + "[0]";
            }
        }
        enumerator.Dispose();
    }

    #endregion Methods
    /// <summary>
    /// Modifiy the IO's tag and the IO's comuri when the plugin is changed or a modification is happended
    /// </summary>
    /// <param name="oItem">item where the modification happended</param>
    /// <param name="oTag">IO tag</param>
    /// <param name="oManager">Tag manager</param>
    private void RegisterCommUri(IDriverItem oItem, ITag oTag, TagManager oManager)
    {
        // The URI is first cleared by copying the value of a new empty CommURI.
        CommURI? oNewUri = new CommURI("");
        oTag.CommUri.Uri = oNewUri.Uri;
        oNewUri.Dispose();
        oNewUri = null;
        ICommURI oItemUri = BuildCommUri(oItem);
        oTag.CommUri.Server = oItemUri.Server;
        oTag.CommUri.Group = oItemUri.Group;
        oTag.CommUri.Item = oItemUri.Item;
        oTag.Comm.Value = oItemUri.Uri;
        // Managers are keyed by name, so a manager is added once however many tags change.
        if (!(this.managersToSave.ContainsKey(oManager.Name)))
        {
            this.managersToSave.Add(oManager.Name, oManager);
        }
        // A tag is queued for a view refresh only once.
        if (this.tagsToUpdateView.Contains(oTag))
        {
            return;
        }
        this.tagsToUpdateView.Add(oTag);
    }
}
