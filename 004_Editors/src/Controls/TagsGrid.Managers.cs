/*
 * Binds the communication settings of a grid row's tag to the matching tags held by the tag
 * managers. UpdateManagers resolves the row's name with GeneralTagEnumerator and TagManager,
 * retrying without a leading '@'. Under a lock on the manager, it then does one of three things:
 * updates a single tag, rebinds a dynamic vector's comm URI, or walks a folder and calls UpdateTag
 * on each tag it finds. Dynamic vectors it rebinds are collected in oTagTypeStrings and their
 * managers in hashApplication. Exceptions inside the lookup are logged as warnings instead of
 * being thrown.
 */
using WPFHelpers.Controls;
using ConfigSuite;
using ConfigSuite.ProjectSettings;
using Kernel;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.TextFormatting;
using System.Windows.Threading;
using ConfigSuite.Internationalization;

namespace Editors.Controls
{
    /// <summary>
    /// Interaction logic for TagsGrid.xaml
    /// </summary>
    public partial class TagsGrid : DataGridFix
    {
        private void UpdateManagers(TagsListItem item)
        {
            // Rows without an object or without a tag name are ignored, so nothing is registered
            // for them.
            if (item == null) return;

            if (string.IsNullOrEmpty(item.Tag)) return;
            // hashApplication is created on first use and then gathers managers across calls.
            if (hashApplication == null)
            {
                hashApplication = new Dictionary<string, TagManager>();
            }
            // The name is searched with an '@' prefix, and only the first match is used because
            // MoveNext is called once.
            GeneralTagEnumerator keys = new GeneralTagEnumerator("@" + item.Tag, null);
            if (keys.MoveNext())
            {
                var k = keys.Current;
                TagManager manager = TagManager.GetManagerFromTagName(k.MainTag);
                char c = '@';
                var st = c.ToString();
                // If no manager matches, the leading '@' is dropped and the lookup is retried, so
                // "@Motor" is also tried as "Motor".
                if (manager == null && k.MainTag.StartsWith(st))
                {
                    manager = TagManager.GetManagerFromTagName(k.MainTag.Substring(1));
                }

                try
                {
                    if (manager == null)
                    {
                        // The return leaves before the Dispose call at the end of the method, so
                        // the enumerator is released here.
                        keys.Dispose();
                        return;
                    }

                    lock (manager)
                    {
                        object found = keys.FindTag(k);

                        // A fixed-size array named without an index is pointed at its first
                        // element; for example "Speeds" on a Vector2Dim becomes "Speeds[0, 0]".
                        if (!(found is DynamicVector) && found is AbstractVector arrayVector && !item.Tag.EndsWith("]"))
                        {
                            // The matching UpdatedItems entry is found before the rename because
                            // Find compares against the old name; it then receives the same
                            // indexed name.
                            var updatedItem = UpdatedItems.Find(u => u.Tag == item.Tag);
                            if (arrayVector is Vector1Dim)
                            {
                                item.Tag = item.Tag + "[0]";
                            }
                            else if (arrayVector is Vector2Dim)
                            {
                                item.Tag = item.Tag + "[0, 0]";
                            }
                            else if (arrayVector is Vector3Dim)
                            {
                                item.Tag = item.Tag + "[0, 0, 0]";
                            }
                            updatedItem.Tag = item.Tag;
                        }

                        ITag tag = manager.GetTag(item.Tag, false);
                        // When the lookup yields a dummy tag, the name is retried without its
                        // leading '@'.
                        if (TagManager.IsDummyTag(tag) && item.Tag.StartsWith(st))
                        {
                            tag = manager.GetTag(item.Tag.Substring(1), false);
                        }

                        if (!TagManager.IsDummyTag(tag))
                        {
                            if (item.Tag.EndsWith("]"))
                            {
                                // For an element name such as "List[3]", the text before the last
                                // '[' gives "List", and the Comm of that parent dynamic vector is
                                // cleared.
                                string nonIndexedTag = item.Tag.Substring(0, item.Tag.LastIndexOf("["));

                                var commTagsEnumerator = new GeneralTagEnumerator("@" + nonIndexedTag, null);
                                if (commTagsEnumerator.MoveNext())
                                {
                                    var ctag = commTagsEnumerator.FindTag(commTagsEnumerator.Current);
                                    if (ctag is DynamicVector list)
                                    {
                                        list.Comm = "";
                                    }
                                }
                                commTagsEnumerator.Dispose();
                            }
                            UpdateTag(item, tag, manager);
                        }
                        else if (found is DynamicVector dynamicVector)
                        {
                            // A name that is no real tag but resolves to a dynamic vector binds
                            // the whole vector instead.
                            MakeTagList(item, dynamicVector as ITag);
                            // A clash with another server is added to oTagErrors as an error
                            // entry, but the rebinding still goes ahead.
                            if (SearchTag(item, tag))
                            {
                                var errorTag = new TagsListErrorItem();
                                errorTag.Tag = new TagsListItem { Tag = item.Tag, Action = TGAction.New };
                                errorTag.Message = String.Format(StringTable.TagsGrid_CommConfiguredAnotherServer, item.Tag);
                                oTagErrors.Add(errorTag);
                            }

                            // When the vector holds ITag samples, each element's Comm and URI are
                            // blanked so that only the vector carries the binding.
                            if (dynamicVector.getSample() is ITag)
                            {
                                ICommURI emptyUri = new CommURI("");
                                for (var t = 0; t < dynamicVector.Count; t++)
                                {
                                    var element = ((Vector1Dim)dynamicVector)[t] as ITag;
                                    element.Comm.Value = "";
                                    element.CommUri.Uri = emptyUri.Uri;
                                }
                                emptyUri.Dispose();
                            }

                            // The row's URI is split into server, group and item on the vector,
                            // and the full URI is stored in Comm.
                            ICommURI commUri = CreateCommUri(item);
                            dynamicVector.CommUri.Server = commUri.Server;
                            dynamicVector.CommUri.Group = commUri.Group;
                            dynamicVector.CommUri.Item = commUri.Item;
                            dynamicVector.Comm = commUri.Uri;

                            // Each manager is registered once under its name, and each dynamic
                            // vector is added once.
                            if (!hashApplication.ContainsKey(manager.Name))
                            {
                                hashApplication.Add(manager.Name, manager);
                            }
                            if (!oTagTypeStrings.Contains(dynamicVector))
                            {
                                oTagTypeStrings.Add(dynamicVector);
                            }
                        }
                        else if (found is TagManager folder)
                        {
                            // For a folder, plain tags are updated directly, non-dynamic arrays
                            // are enumerated element by element, and sub-managers are searched
                            // only one level deep. Every update is passed the outer manager.
                            var entries = (IList<object>)folder.Tags;
                            for (var h = 0; h < entries.Count; h++)
                            {
                                var entry = entries[h];
                                if (entry is ITag iTag)
                                {
                                    UpdateTag(item, iTag, manager);
                                }
                                else if (!(entry is DynamicVector) && entry is AbstractVector vector)
                                {
                                    vector.Reset();
                                    while (vector.MoveNext())
                                    {
                                        UpdateTag(item, vector.Current as ITag, manager);
                                    }
                                }
                                else if (entry is TagManager subManager)
                                {
                                    // Only the direct ITag children of a sub-manager are updated;
                                    // deeper managers are not visited.
                                    foreach (ITypeString sub in (IList<object>)subManager.Tags)
                                    {
                                        if (sub is ITag subTag)
                                        {
                                            UpdateTag(item, subTag, manager);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // After logging, control falls through to the Dispose below.
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Driver, "Driver Update communication -- ", ex);
                }
            }
            // This releases the enumerator on every path that reaches the end of the method,
            // including after a caught exception.
            keys.Dispose();
        }
    }
}
