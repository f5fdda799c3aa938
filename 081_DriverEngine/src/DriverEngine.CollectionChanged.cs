/*
 * Keeps the engine's driver bookkeeping in step with a collection whose items are lists of type
 * strings. On Remove, each driver tag's owning driver item is found through its driver document.
 * That item is dropped from the extern DLL's item map and from tagsByObject, tag-change
 * subscription is turned off, and the tag leaves the document's list. On Add, the tag's group is
 * resolved to a driver file, a document is reused from documentsByPath or created, the tag is
 * recorded under it, the driver's assembly is loaded and a driver item is built. Replace, Move and
 * Reset actions are ignored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Reflection;
using Editors;
using Kernel;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Tag;

namespace DriverEngine
{
    public partial class DriverEngine : AbstractEngine
    {
        /// <summary>
        /// Each entry of OldItems and NewItems is cast to IList&lt;ITypeString&gt; by the foreach,
        /// so an entry of any other type throws InvalidCastException.
        /// </summary>
        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Remove && e.OldItems != null)
            {
                foreach (IList<ITypeString> tagStrings in e.OldItems)
                {
                    foreach (ITypeString tagString in tagStrings)
                    {
                        ITag tag = tagString as ITag;
                        // Non-tag type strings and tags whose CommUri server is not the Driver
                        // server name are skipped, so they also stay in typeStrings.
                        if (tag == null || tag.CommUri.Server != ServerType.Driver.ToString())
                            continue;

                        DriverEditor.DriverDocument driverDocument = FindDocumentByTypeString(tag);
                        if (driverDocument != null)
                        {
                            string key = driverDocument.GetDriverKey();
                            // With no extern DLL registered under the document's driver key, the
                            // tag is skipped entirely, before unsubscribing and before leaving
                            // typeStrings.
                            if (!externDlls.ContainsKey(key))
                                continue;

                            DriverExternDll driverExternDll = externDlls[key];
                            if (driverExternDll.DriverItemsDic.ContainsKey(driverDocument))
                            {
                                // FindTagOwner returns the driver item object holding this tag,
                                // and that object is then removed from both the document's item
                                // list and tagsByObject.
                                object dvi = FindTagOwner(tag, driverDocument);
                                if (dvi != null)
                                {
                                    driverExternDll.DriverItemsDic[driverDocument].Remove(dvi);
                                    if (tagsByObject.ContainsKey(dvi))
                                    {
                                        tagsByObject.Remove(dvi);
                                    }
                                }
                            }

                            if (driverDocument.IsTagChanged)
                            {
                                // The false flag here mirrors the true passed when a tag is added;
                                // removal passes the document name where addition passes the group
                                // name.
                                SubscribeTagChanges(driverDocument, tag, driverDocument.Name, false, -1);
                            }

                            typeStringsByDocument[driverDocument].Remove(tagString);
                        }

                        if (typeStrings.Contains(tagString))
                        {
                            typeStrings.Remove(tagString);
                        }
                    }
                }
            }
            if (e.Action == NotifyCollectionChangedAction.Add && e.NewItems != null)
            {
                foreach (IList<ITypeString> tagStrings in e.NewItems)
                {
                    foreach (ITypeString tagString in tagStrings)
                    {
                        ITag tag = tagString as ITag;
                        if (tag == null || tag.CommUri.Server != ServerType.Driver.ToString())
                            continue;

                        // The tag's group is compiled against WatchedDirectory and placed under
                        // the driver path, and the full name uses forward slashes for the
                        // documentsByPath lookup.
                        string groupName = Paths.ReturnCompiledGroupName(tag.CommUri.Group, WatchedDirectory, false);
                        string fileName = Paths.FormPath(Paths.DriverPath, groupName);
                        string fullName = Paths.GetFullNameFromPath(fileName).Replace('\\', '/');
                        DriverEditor.DriverDocument driverDocument;
                        if (documentsByPath.ContainsKey(fullName))
                            driverDocument = documentsByPath[fullName];
                        else
                            driverDocument = new DriverEditor.DriverEditor().CreateDocument(fileName) as DriverEditor.DriverDocument;

                        if (driverDocument != null)
                        {
                            // The first tag seen for a document creates its list; later tags
                            // append to it.
                            if (!typeStringsByDocument.ContainsKey(driverDocument))
                            {
                                typeStringsByDocument.Add(driverDocument, new List<ITypeString> { tagString });
                            }
                            else
                            {
                                typeStringsByDocument[driverDocument].Add(tagString);
                            }

                            string key = driverDocument.GetDriverKey();
                            DriverExternDll driverExternDll;
                            // When no DLL is registered under the key, a fresh DriverExternDll is
                            // used for this call.
                            if (!externDlls.ContainsKey(key))
                                driverExternDll = new DriverExternDll();
                            else
                                driverExternDll = externDlls[key];

                            string dviType = driverDocument.DriverType;
                            // The assembly file name is built from the document's driver type, so
                            // type "X" loads SvDriverX.dll from the install path; the load happens
                            // for every added tag.
                            Assembly dll = Assembly.LoadFile(System.IO.Path.Combine(Paths.InstallPath, "SvDriver" + dviType + ".dll"));

                            // The property order read from the document's file is handed to
                            // CreateDriverItem along with the loaded assembly.
                            List<string> OrederPropertyList = JsonHelper.GetOrderOfItemsProperties(driverDocument.FullName);
                            CreateDriverItem(driverDocument, tag, driverExternDll, dll, OrederPropertyList);

                            if (driverDocument.IsTagChanged)
                            {
                                SubscribeTagChanges(driverDocument, tag, groupName, true, -1);
                            }
                        }

                        // A handled tag string is removed from typeStrings on both the add and
                        // remove paths.
                        if (typeStrings.Contains(tagString))
                        {
                            typeStrings.Remove(tagString);
                        }
                    }
                }
            }
        }
    }
}
