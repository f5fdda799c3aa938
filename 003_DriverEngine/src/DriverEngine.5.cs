/*
 * Keeps driver bookkeeping in step with a collection whose items are lists of tags. On Remove,
 * each tag served by Driver is detached from its driver document: its owning item leaves the
 * extern DLL's item map, tagsByItem, ConcurrentDlls and tagsByDocument. On Add, each such tag is
 * matched to a document found from its comm group, either cached or newly created, registered in
 * tagsByDocument and bound through BindDriverItem. Documents flagged IsTagChanged are resubscribed
 * in both paths.
 */
using DriverEditor;
using Editors;
using Kernel;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Tag;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Reflection;

namespace DriverEngine;

public partial class DriverEngine : Kernel.Engine.AbstractEngine
{
    private void OnItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs i)
    {
        if (i.Action == NotifyCollectionChangedAction.Remove && i.OldItems != null)
        {
            // The foreach casts each old item to IList<ITypeString>, so an item of any other type
            // throws InvalidCastException.
            foreach (IList<ITypeString> list in i.OldItems)
            {
                foreach (var o in list)
                {
                    if (o is not ITag tag)
                    {
                        continue;
                    }

                    // The removal path only acts on tags whose server is Driver; all others are
                    // skipped.
                    if (tag.CommUri.Server != ServerType.Driver.ToString())
                    {
                        continue;
                    }

                    var document = FindDocumentHoldingTypeString(tag);

                    if (document != null)
                    {
                        var driverKey = document.GetDriverKey();

                        // This continue also skips the TagTypes cleanup below for this tag.
                        if (!ExternDlls.ContainsKey(driverKey))
                        {
                            continue;
                        }

                        var externDll = ExternDlls[driverKey];

                        // Locking the DLL instance keeps its DriverItemsDic and the item maps
                        // consistent with any other code that locks the same object.
                        lock (externDll)
                        {
                            if (externDll.DriverItemsDic != null && externDll.DriverItemsDic.ContainsKey(document))
                            {
                                var id = FindOwnerForTagComm(tag, document);

                                if (id != null)
                                {
                                    externDll.DriverItemsDic[document].Remove(id);

                                    if (tagsByItem.ContainsKey(id))
                                    {
                                        tagsByItem.Remove(id);
                                    }

                                    ConcurrentDlls?.TryRemove(id, out _);
                                }
                            }
                        }

                        if (document.IsTagChanged)
                        {
                            SubscribeDriverTags(document, tag, document.Name, false, -1);
                        }

                        // The indexer throws KeyNotFoundException if the document was never
                        // registered in tagsByDocument.
                        tagsByDocument[document].Remove(tag);
                    }

                    if (TagTypes.Contains(o))
                    {
                        TagTypes.Remove(o);
                    }
                }
            }
        }

        // Replace, Move and Reset fall through the removal block and end here without any change.
        if (i.Action != NotifyCollectionChangedAction.Add)
        {
            return;
        }

        if (i.NewItems == null)
        {
            return;
        }

        foreach (IList<ITypeString> list in i.NewItems)
        {
            foreach (var o in list)
            {
                if (o is not ITag tag)
                {
                    continue;
                }

                if (tag.CommUri.Server != ServerType.Driver.ToString())
                {
                    continue;
                }

                var editor = new DriverEditor.DriverEditor();

                // The tag's comm group is resolved against WatchedDirectory to the compiled group
                // name, which also becomes the subscription name below.
                var name = Paths.ReturnCompiledGroupName(tag.CommUri.Group, WatchedDirectory, false);

                var fullPath = Paths.FormPath(Paths.DriverPath, name);

                // Backslashes become forward slashes so the key matches documentsByPath, e.g.
                // "a\b" is looked up as "a/b".
                var fullName = Paths.GetFullNameFromPath(fullPath).Replace('\\', '/');

                DriverDocument document;

                if (documentsByPath.ContainsKey(fullName))
                {
                    document = documentsByPath[fullName];
                }
                else
                {
                    // A document created here is not stored in documentsByPath, and the as-cast
                    // leaves it null if the editor returns another type, so the block below is
                    // skipped.
                    document = editor.CreateDocument(fullPath) as DriverDocument;
                }

                if (document != null)
                {
                    if (tagsByDocument.ContainsKey(document))
                    {
                        tagsByDocument[document].Add(tag);
                    }
                    else
                    {
                        tagsByDocument.Add(document, new List<ITypeString>() { tag });
                    }

                    var driverKey = document.GetDriverKey();

                    DriverExternDll driverDll;

                    if (ExternDlls.ContainsKey(driverKey))
                    {
                        driverDll = ExternDlls[driverKey];
                    }
                    else
                    {
                        // A new DLL wrapper is not put into ExternDlls by this method; it is only
                        // handed to BindDriverItem.
                        driverDll = new DriverExternDll();
                    }

                    var driverType = document.DriverType;

                    // For DriverType "X" the file is InstallPath/SvDriverX.dll; LoadFile throws if
                    // it is missing, which aborts the remaining items.
                    var memberAssembly = Assembly.LoadFile(System.IO.Path.Combine(Paths.InstallPath, "SvDriver" + driverType + ".dll"));

                    var propertiesOrder = JsonHelper.GetOrderOfItemsProperties(document.FullName);

                    BindDriverItem(document, tag, driverDll, memberAssembly, propertiesOrder);

                    if (document.IsTagChanged)
                    {
                        // Adding subscribes with true and the compiled group name, whereas removal
                        // passes false and document.Name.
                        SubscribeDriverTags(document, tag, name, true, -1);
                    }
                }

                if (!TagTypes.Contains(o))
                {
                    TagTypes.Remove(o);
                }
            }
        }
    }
}
