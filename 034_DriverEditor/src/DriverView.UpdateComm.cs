/*
 * Pushes a driver item's communication address into the matching tags, clearing each tag's old
 * Comm value first. UpdateComm enumerates the entries for the item's tag name prefixed with '@'
 * and finds a tag manager for each one. Entries whose main tag starts with '@' are handled under a
 * lock on the manager, with the first character stripped from both names; other entries are
 * resolved directly, and their errors are logged. Vector tags with no sample yet are queued in the
 * shared tagsToUpdateView list for later. Otherwise each element, or the scalar tag, gets the
 * CommURI parsed from the item's tag.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ConfigSuite;
using ConfigSuite.ProjectSettings;
using Kernel;
using Kernel.Helpers;
using Tag = Kernel.Tag;
using Helpers = Kernel.Helpers;

namespace DriverEditor
{
    /// <summary>
    /// Interaction logic for DriverView.xaml
    /// </summary>
    public partial class DriverView 
    {

        #region Method

        /// <summary>
        /// Update CommURI
        /// </summary>
        /// <param name="oItem"></param>
        public void UpdateComm(Kernel.Helpers.Drivers.IDriverItem oItem)
        {
            // Any exception that escapes the inner handling ends the method silently through the
            // empty catch at the bottom.
            try
            {

                // A null item, or an item with no tag, leaves every tag untouched.
                if (oItem == null)
                    return;

                if (string.IsNullOrEmpty(oItem.Tag))
                    return;



                // The item's tag is prefixed with '@' before enumeration, so for an item tag "T"
                // the enumerator is given "@T".
                var enumerator = new Tag.GeneralTagEnumerator("@" + oItem.Tag, null);
   
                // PrefixString is "@" and decides which branch handles each enumerated main tag.
                const char mainPrefix = '@';
                string PrefixString = mainPrefix.ToString();

                Tag.TagManager currentManager = null;

                // The loop ends when the enumerator runs out or when one of the break statements
                // is reached.
                while (enumerator.MoveNext())
                {
                    // An entry whose main tag has no manager is skipped entirely.
                    currentManager = Kernel.Tag.TagManager.GetManagerFromTagName(enumerator.Current.MainTag);

                    if (currentManager != null)
                    {
                      

                        if (enumerator.Current.MainTag.StartsWith(PrefixString))
                        {
                            


                            // The manager is looked up again without the leading '@'. If none is
                            // found, the unbraced if skips the whole locked block and the loop
                            // moves on.
                            currentManager = Kernel.Tag.TagManager.GetManagerFromTagName(enumerator.Current.MainTag.Substring(1));

                            if (currentManager != null)

                                lock (currentManager)

                                {

                                    Tag.ITag tag;

                                    // The item's tag loses its first character here, so an item
                                    // tag "xA" is looked up as "A".
                                    tag = currentManager.GetTag(oItem.Tag.Substring(1), false);

                                    if (currentManager != null)
                                        tag = currentManager.GetTag(oItem.Tag.Substring(1), false);

                                    // For a tag ending in "]", the vector is taken from the
                                    // enumerator's current entry rather than from the tag just
                                    // resolved.
                                    if (oItem.Tag.EndsWith("]"))
                                    {
                                        var tagRef = enumerator.FindTag(enumerator.Current);
                                        if(tagRef is Tag.AbstractVector)
                                        {
                                            // A null sample means the vector's dimensions are
                                            // unknown. The Contains check keeps the vector from
                                            // being queued twice, and nothing is queued when
                                            // tagsToUpdateView is null.
                                            if ((tagRef as Tag.AbstractVector).getSample() == null) // Not initialized yet, wait atleast one communication to get dimensions 
                                            {
                                                if (tagsToUpdateView != null && !tagsToUpdateView.Contains(tagRef))
                                                    tagsToUpdateView.Add(tagRef);

                                                continue;
                                            }
                                            // When the elements are tags, each one has its Comm
                                            // value cleared and its Uri reset to that of a CommURI
                                            // built from an empty string. That CommURI is disposed
                                            // after the loop.
                                            if ((tagRef as Tag.AbstractVector).getSample() is Tag.ITag)
                                            {
                                                CommURI tmpUri = new CommURI("");

                                                for (int i = 0; i < (tagRef as Tag.AbstractVector).Count; i++)
                                                {
                                                    (((tagRef as Tag.AbstractVector).GetTags()[i]) as Tag.ITag).Comm.Value = "";
                                                    (((tagRef as Tag.AbstractVector).GetTags()[i]) as Tag.ITag).CommUri.Uri = tmpUri.Uri;
                                                }

                                                tmpUri.Dispose();
                                                continue;
                                            }

                                            // Any other element-addressed vector only has its own
                                            // Comm cleared.
                                            var aux_tagRef = (tagRef as Tag.DynamicVector);
                                            aux_tagRef.Comm = "";
                                            continue;
                                        }
                                    }

                                    if (tag is Tag.DynamicVector)
                                    {
                                        var aux_tag = tag as Tag.DynamicVector;

                                        // A vector named without an index gets a zero index
                                        // appended to oItem.Tag itself, so the caller's item is
                                        // changed. For example, "Level" on a Vector2Dim becomes
                                        // "Level[0, 0]", and anything that is neither 1-D nor 2-D
                                        // gets three zeros. Later iterations then see a name
                                        // ending in "]".
                                        if (!oItem.Tag.EndsWith("]"))
                                        {
                                            if (tag is Tag.Vector1Dim)
                                            {
                                                oItem.Tag += "[0]";

                                                // Only tag is reassigned here. The element loop
                                                // below still works on aux_tag, the whole vector.
                                                tag = currentManager.GetTag(oItem.Tag, false);
                                            }
                                            else
                                            {
                                                if (tag is Tag.Vector2Dim)
                                                {
                                                    oItem.Tag += "[0, 0]";
                                                    tag = currentManager.GetTag(oItem.Tag, false);
                                                }
                                                else
                                                {
                                                    oItem.Tag += "[0, 0, 0]";
                                                    tag = currentManager.GetTag(oItem.Tag, false);
                                                }
                                            }

                                        }

                                        // This is checked after the index is appended, so even a
                                        // deferred vector leaves oItem.Tag changed.
                                        if (aux_tag.getSample() == null) // Not initialized yet, wait atleast one communication to get dimensions 
                                        {
                                            if (tagsToUpdateView != null && !tagsToUpdateView.Contains(aux_tag))
                                                tagsToUpdateView.Add(aux_tag);

                                            continue;
                                        }
                                        // The URI is parsed from the possibly indexed item tag.
                                        CommURI uri = new CommURI(oItem.Tag);

                                        Tag.ITag tagOut;
                                        int i = 0;

                                        // The finally block disposes the URI even if updating an
                                        // element throws.
                                        try
                                        {
                                        while (i < aux_tag.Count)
                                        {
                                            tagOut = aux_tag[i] as Tag.ITag;

                                            // The vector's own Comm is set on every pass,
                                            // including passes where the element is not a tag and
                                            // is therefore skipped.
                                            aux_tag.Comm = uri.Uri;

                                            if (tagOut != null)
                                            {
                                                tagOut.Comm.Value = "";
                                                tagOut.CommUri.Uri = uri.Uri;
                                            }
                                            i++;
                                        }
                                        }
                                        finally
                                        {
                                            uri.Dispose();
                                        }

                                    }
                                    else
                                    {
                                        // Only an unindexed AbstractTag is updated here. Each URI
                                        // part is copied before the whole Uri, and then Comm.Value
                                        // is set to signal the driver.
                                        if (tag is Tag.AbstractTag && !oItem.Tag.EndsWith("]"))
                                        {
                                            var uri = new CommURI(oItem.Tag);

                                            tag.CommUri.Server = uri.Server;
                                            tag.CommUri.Group = uri.Group;
                                            tag.CommUri.Item = uri.Item;
                                            tag.CommUri.Transformation = uri.Transformation;
                                            tag.CommUri.TransformationParams = uri.TransformationParams;
                                            tag.CommUri.Uri = uri.Uri;

                                            tag.Comm.Value = uri.Uri; // to inform driver of changed comm

                                            uri.Dispose();

                                            // After a scalar update the loop continues, so later
                                            // entries can be updated too.
                                            continue;
                                        }
                                    }
      

                                    // This is reached after a vector's elements were updated, or
                                    // when the tag matched no case. Either way, enumeration stops
                                    // and no further entries are touched.
                                    break;

                                }
                        }
                        else
                        {
                            
                            // Errors in this branch are logged as critical and the loop moves on
                            // to the next entry.
                            try
                            {
                                
                                currentManager = Kernel.Tag.TagManager.GetManagerFromTagName(enumerator.Current.MainTag);

                                // Unlike the '@' branch, the full item tag is used with no
                                // character removed.
                                var tmp = currentManager.GetTag(oItem.Tag, false);


                                // Dummy tags returned by the manager are skipped without any
                                // change.
                                if (Kernel.Tag.TagManager.IsDummyTag(tmp))
                                    continue;



                                if (tmp is Tag.DynamicVector)
                                {
                                    var aux_tag = tmp as Tag.DynamicVector;

                                    if (aux_tag.getSample() == null) // Not initialized yet, wait atleast one communication to get dimensions 
                                    {
                                        if (tagsToUpdateView != null && !tagsToUpdateView.Contains(aux_tag))
                                            tagsToUpdateView.Add(aux_tag);

                                        continue;
                                    }

                                    // Here each element receives the Uri and all of its parts, not
                                    // just the Uri as in the '@' branch.
                                    CommURI uri = new CommURI(oItem.Tag);

                                    for (int i = 0; i < aux_tag.Count; i++)
                                    {

                                        var tag = aux_tag[i] as Tag.ITag;

                                        // The vector's Comm is set before the null check, so it is
                                        // updated even when an element is not a tag.
                                        aux_tag.Comm = uri.Uri;

                                        if (tag == null)
                                            continue;

                                        tag.Comm.Value = "";
                                        tag.CommUri.Uri = uri.Uri;
                                        tag.CommUri.Server = uri.Server;
                                        tag.CommUri.Group = uri.Group;
                                        tag.CommUri.Item = uri.Item;
                                        tag.CommUri.Transformation = uri.Transformation;
                                        tag.CommUri.TransformationParams = uri.TransformationParams;

                                    }

                                    uri.Dispose();


                                }
                                else
                                {
                                    if (tmp is Tag.AbstractTag && !oItem.Tag.EndsWith("]"))
                                    {
                                        var uri = new CommURI(oItem.Tag);

                                        // The Comm value is cleared first and only set again at
                                        // the end, after every URI part has been copied.
                                        tmp.Comm.Value = ""; // to force comm clean

                                        tmp.CommUri.Uri = uri.Uri;
                                        tmp.CommUri.Uri = uri.Uri;
                                        tmp.CommUri.Server = uri.Server;
                                        tmp.CommUri.Group = uri.Group;
                                        tmp.CommUri.Item = uri.Item;
                                        tmp.CommUri.Transformation = uri.Transformation;
                                        tmp.CommUri.TransformationParams = uri.TransformationParams;

                                        tmp.Comm.Value = uri.Uri; // to inform driver of changed comm


                                        uri.Dispose();

                                        // After a scalar update the enumeration continues with the
                                        // next entry.
                                        continue;
                                    }
                                }
                                // This is reached after a vector update or a non-matching tag, and
                                // it stops the enumeration.
                                break;
                            }
                            catch (Exception ex)
                            {
                                Kernel.Helpers.RuntimeLogger.Log(LogLevel.MessageSeverity.CriticalError, Kernel.Messages.RuntimeSource.Driver, "Driver Update communication -- ", ex);
                            }
                        }
                    }
                }

                // The enumerator is disposed once the loop has ended, whether it ran out or broke
                // early.
                enumerator.Dispose();

                return;
            }
            catch
            { }
        }
    
            #endregion
        }
    
}
