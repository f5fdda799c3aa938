/*
 * Resolves the tag named in a newly entered grid row and attaches it to the tag manager that owns
 * it. The row's text is looked up through a GeneralTagEnumerator, then through the manager's
 * GetTag. A real server tag is passed to lcE96CJ5rdJ. Otherwise the code either wires a dynamic
 * vector's comm URI from the row or walks the children of a sub-manager. The work reads and fills
 * the shared fields Gka96RrmBwe, UpdatedItems, oYT96QUg36G and IaH96AlaIWE, and it runs while
 * holding a lock on the manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Editors.Controls
{
    /// <summary>
    /// Interaction logic for TagsGrid.xaml
    /// </summary>
    public partial class TagsGrid : WPFHelpers.Controls.DataGridFix, IDisposable
    {

        /// <summary>
        /// Links a newly entered row to the tag manager holding its tag
        /// </summary>
        void InsertNewTagRow(TagsListItem row)
        {
            // A null row, or a row with no tag text, is ignored before any lookup is made.
            if (row == null) return;
            if (String.IsNullOrEmpty(row.Tag)) return;
            // The map is created on first use so that the dynamic-vector branch can register the
            // manager by name.
            if (Gka96RrmBwe == null)
                Gka96RrmBwe = new Dictionary<string, Kernel.Tag.TagManager>();

            // The lookup text gets an "@" prefix, so a row tag "Motor" is searched as "@Motor".
            Kernel.Tag.GeneralTagEnumerator symbolFind = new Kernel.Tag.GeneralTagEnumerator("@" + row.Tag, null);
            if (((Kernel.Tag.TagEnumerator)symbolFind).MoveNext())
            {
                Kernel.Tag.TagManager managerEnumeration = Kernel.Tag.TagManager.GetManagerFromTagName(((Kernel.Tag.TagEnumerator)symbolFind).Current.MainTag);
                // If no manager matches the main tag name as found, the lookup is tried again with
                // the leading "@" removed.
                if (managerEnumeration == null && ((Kernel.Tag.TagEnumerator)symbolFind).Current.MainTag.StartsWith("@"))
                    managerEnumeration = Kernel.Tag.TagManager.GetManagerFromTagName(((Kernel.Tag.TagEnumerator)symbolFind).Current.MainTag.Substring(1));

                try
                {
                    // The enumerator is disposed here because this early return skips the disposal
                    // at the end of the method.
                    if (managerEnumeration == null) { ((Kernel.Tag.TagEnumerator)symbolFind).Dispose(); return; }
                    // Every lookup and comm change below happens under a lock on the owning
                    // manager.
                    lock (managerEnumeration)
                    {
                        // The object found decides the path taken: a dynamic vector, another
                        // vector, a sub-manager, or some other object.
                        object found = symbolFind.FindTag(((Kernel.Tag.TagEnumerator)symbolFind).Current);

                        // plain vectors get the index of their first cell appended
                        if (!(found is Kernel.Tag.DynamicVector))
                        {
                            Kernel.Tag.AbstractVector vector = found as Kernel.Tag.AbstractVector;
                            if (vector != null && !row.Tag.EndsWith("]"))
                            {
                                // The matching UpdatedItems entry is found before the row text
                                // changes, because the comparison uses the old text.
                                TagsListItem listItem = UpdatedItems.Find(inspect => inspect.Tag == row.Tag);
                                // A name with no index is pointed at its first cell. For example,
                                // "Speeds" found as a Vector2Dim becomes "Speeds[0, 0]", and the
                                // UpdatedItems entry is renamed to match.
                                if (vector is Kernel.Tag.Vector1Dim)
                                    row.Tag += "[0]";
                                else if (vector is Kernel.Tag.Vector2Dim)
                                    row.Tag += "[0, 0]";
                                else if (vector is Kernel.Tag.Vector3Dim)
                                    row.Tag += "[0, 0, 0]";
                                listItem.Tag = row.Tag;
                            }
                        }

                        // If GetTag returns a dummy tag for an "@" name, the lookup is tried again
                        // without the prefix.
                        Kernel.Tag.ITag serverTag = managerEnumeration.GetTag(row.Tag, false);
                        if (Kernel.Tag.TagManager.IsDummyTag((Kernel.Tag.ITypeString)serverTag) && row.Tag.StartsWith("@"))
                            serverTag = managerEnumeration.GetTag(row.Tag.Substring(1), false);

                        if (!Kernel.Tag.TagManager.IsDummyTag((Kernel.Tag.ITypeString)serverTag))
                        {
                            // For a vector cell, the index is cut at the last "[". For example,
                            // "Speeds[3]" gives "Speeds". If that name resolves to a dynamic
                            // vector, the vector's own comm is emptied.
                            if (row.Tag.EndsWith("]"))
                            {
                                // a vector cell: clear the comm of the owning dynamic vector
                                String strippedSearch = row.Tag.Substring(0, row.Tag.LastIndexOf("["));
                                Kernel.Tag.GeneralTagEnumerator vectorFind = new Kernel.Tag.GeneralTagEnumerator("@" + strippedSearch, null);
                                if (((Kernel.Tag.TagEnumerator)vectorFind).MoveNext())
                                {
                                    Kernel.Tag.ITypeString foundTag = vectorFind.FindTag(((Kernel.Tag.TagEnumerator)vectorFind).Current);
                                    if (foundTag is Kernel.Tag.DynamicVector)
                                        ((Kernel.Tag.DynamicVector)foundTag).Comm = "";
                                }
                                ((Kernel.Tag.TagEnumerator)vectorFind).Dispose();
                            }
                            // A tag that resolved to a real server tag goes straight to
                            // lcE96CJ5rdJ, together with the row and its manager.
                            lcE96CJ5rdJ(row, serverTag, managerEnumeration);
                        }
                        else
                        {
                            // When GetTag only yields a dummy, only a dynamic vector or a
                            // sub-manager is handled. Any other object found is left alone.
                            Kernel.Tag.DynamicVector item1 = found as Kernel.Tag.DynamicVector;
                            if (item1 != null)
                            {
                                VT2964kO6tD(row, item1 as Kernel.Tag.ITag);
                                // When gps96gQqpQR returns true, an error entry with Action New
                                // and a formatted message is added to oYT96QUg36G. The vector is
                                // still configured after this.
                                if (gps96gQqpQR(row, serverTag))
                                {
                                    TagsListErrorItem item = new TagsListErrorItem();
                                    item.Tag = new TagsListItem() { Tag = row.Tag, Action = TGAction.New };
                                    item.Message = String.Format(ConfigSuite.Internationalization.StringTable.TagsGrid_CommConfiguredAnotherServer,
                                        row.Tag);
                                    oYT96QUg36G.Add(item);
                                }

                                // When the vector's sample is an ITag, every cell from 0 to
                                // Count-1 has its comm value and URI cleared before the vector
                                // gets its own URI.
                                if (item1.getSample() is Kernel.Tag.ITag)
                                {
                                    // empty the comm of every vector cell
                                    Kernel.Helpers.ICommURI emptyUri = new Kernel.Helpers.CommURI("");
                                    for (int i = 0; i < item1.Count; i++)
                                    {
                                        Kernel.Tag.ITag endOfVector = ((Kernel.Tag.Vector1Dim)item1)[i] as Kernel.Tag.ITag;
                                        endOfVector.Comm.Value = "";
                                        endOfVector.CommUri.Uri = emptyUri.Uri;
                                    }
                                    ((IDisposable)emptyUri).Dispose();
                                }

                                // The server, group and item from the URI built for the row are
                                // copied onto the vector's CommUri. The full URI string becomes
                                // the vector's Comm.
                                Kernel.Helpers.ICommURI commUri = BeS96YCGC6S(row);
                                item1.CommUri.Server = commUri.Server;
                                item1.CommUri.Group = commUri.Group;
                                item1.CommUri.Item = commUri.Item;
                                item1.Comm = commUri.Uri;

                                // The manager is keyed by its name, and the vector is added only
                                // if it is not already in the list, so repeated rows add no
                                // duplicates.
                                if (!Gka96RrmBwe.ContainsKey(managerEnumeration.Name))
                                    Gka96RrmBwe.Add(managerEnumeration.Name, managerEnumeration);
                                if (!IaH96AlaIWE.Contains((Kernel.Tag.ITypeString)item1))
                                    IaH96AlaIWE.Add((Kernel.Tag.ITypeString)item1);
                            }
                            else
                            {
                                Kernel.Tag.TagManager subManager = found as Kernel.Tag.TagManager;
                                if (subManager != null)
                                {
                                    // Each child of the sub-manager is handled by kind: an ITag is
                                    // passed on directly, and a non-dynamic vector is passed on
                                    // cell by cell. For a nested manager, only its direct ITag
                                    // children are passed on. Any child matching none of these is
                                    // skipped.
                                    for (int at = 0; at < subManager.Tags.Count; at++)
                                    {
                                        if (subManager.Tags[at] is Kernel.Tag.ITag)
                                        {
                                            lcE96CJ5rdJ(row, subManager.Tags[at] as Kernel.Tag.ITag, managerEnumeration);
                                        }
                                        else if (!(subManager.Tags[at] is Kernel.Tag.DynamicVector) && subManager.Tags[at] is Kernel.Tag.AbstractVector)
                                        {
                                            Kernel.Tag.AbstractVector vector = subManager.Tags[at] as Kernel.Tag.AbstractVector;
                                            // Reset makes the enumeration start at the first cell
                                            // even if this vector was walked before.
                                            vector.Reset();
                                            while (vector.MoveNext())
                                            {
                                                Kernel.Tag.ITag current = vector.Current as Kernel.Tag.ITag;
                                                lcE96CJ5rdJ(row, current, managerEnumeration);
                                            }
                                        }
                                        else
                                        {
                                            Kernel.Tag.TagManager nestedManager = subManager.Tags[at] as Kernel.Tag.TagManager;
                                            if (nestedManager != null)
                                            {
                                                foreach (Kernel.Tag.ITypeString refValue in nestedManager.Tags)
                                                {
                                                    Kernel.Tag.ITag nestedTag = refValue as Kernel.Tag.ITag;
                                                    if (nestedTag != null)
                                                        lcE96CJ5rdJ(row, nestedTag, managerEnumeration);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception is logged as an Error from the editor source and is not
                    // rethrown. The enumerator is still disposed afterwards.
                    Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Editor, "Driver Update communication -- ", ex);
                }
            }
            ((Kernel.Tag.TagEnumerator)symbolFind).Dispose();
        }

    }
}
