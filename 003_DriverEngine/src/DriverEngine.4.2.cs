/*
 * Keeps the external-driver bookkeeping in step with a tag collection. When lists of tags are
 * added, each External tag is matched to a driver document, either reused from documentsByPath or
 * created from the driver path, recorded in documentTypeStrings, bound to a driver item through
 * the driver-type assembly, and optionally subscribed. When lists are removed, tags whose server
 * is None are unbound from their document's item dictionary and from tagsByItem, unsubscribed, and
 * dropped from documentTypeStrings. A handled tag then leaves typeStrings; other collection
 * actions are ignored.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Reflection;
using DriverEditor;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Tag;

namespace DriverEngine
{
    public partial class DriverEngine : AbstractEngine
    {
        /// <summary>
        /// Обработка изменений коллекции тегов
        /// </summary>
        private void OnItemsChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                // Each entry of NewItems is cast to a list of ITypeString, so an entry of another
                // type throws in the foreach.
                if (e.NewItems != null)
                    foreach (IList<ITypeString> driverTags in e.NewItems)
                        foreach (ITypeString driverTag in driverTags)
                        {
                            ITag? tag = driverTag as ITag;
                            if (tag == null)
                                continue;

                            // A tag that is not an ITag or not routed to External is skipped with
                            // continue, so it also skips the typeStrings removal at the end and
                            // stays there.
                            string DlText = tag.CommUri.Server;
                            if (DlText != ServerType.External.ToString())
                                continue;

                            DriverEditor.DriverEditor drvr = new DriverEditor.DriverEditor();

                            string groupName = Paths.ReturnCompiledGroupName(tag.CommUri.Group, WatchedDirectory, false);

                            string pathToStraightDl = Paths.FormPath(Paths.DriverPath, groupName);

                            // Backslashes become forward slashes, and that form is the key looked
                            // up in documentsByPath.
                            string fullNameOfDriver = Paths.GetFullNameFromPath(pathToStraightDl).Replace('\\', '/');

                            DriverDocument? doc = null;

                            if (documentsByPath.ContainsKey(fullNameOfDriver))
                                doc = documentsByPath[fullNameOfDriver];
                            else
                                doc = drvr.CreateDocument(pathToStraightDl) as DriverDocument;

                            if (doc != null)
                            {
                                if (!documentTypeStrings.ContainsKey(doc))
                                    documentTypeStrings.Add(doc, new List<ITypeString> { tag });
                                else
                                    documentTypeStrings[doc].Add(tag);

                                string keyDoc = doc.GetDriverKey();

                                DriverExternDll drv;
                                // A new DriverExternDll is not stored in externDlls here; it is
                                // only handed to BindDriverItem.
                                if (!externDlls.ContainsKey(keyDoc))
                                    drv = new DriverExternDll();
                                else
                                    drv = externDlls[keyDoc];

                                string drvType = doc.DriverType;

                                // The file name comes from the document's DriverType: a type "X"
                                // loads SvDriverX.dll from the install path, and LoadFile throws
                                // if the file is missing.
                                Assembly assembly = Assembly.LoadFile(Path.Combine(Paths.InstallPath, "SvDriver" + drvType + ".dll"));

                                List<string> orderOfPropForItems = JsonHelper.GetOrderOfItemsProperties(doc.FullName);

                                BindDriverItem(doc, tag, drv, assembly, orderOfPropForItems);

                                // The add path subscribes with true; the removal path below passes
                                // false.
                                if (doc.IsTagChanged)
                                    SubscribeDriverTag(doc, tag, groupName, true);
                            }

                            if (typeStrings.Contains(driverTag))
                                typeStrings.Remove(driverTag);
                        }
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                if (e.OldItems != null)
                    foreach (IList<ITypeString> driverTags in e.OldItems)
                        foreach (ITypeString driverTag in driverTags)
                        {
                            ITag? tag = driverTag as ITag;
                            if (tag == null)
                                continue;

                            // Removal acts only on tags whose server is None, not on External
                            // ones.
                            if (tag.CommUri.Server != ServerType.None.ToString())
                                continue;

                            DriverDocument chooseDocument = FindDocumentByTypeString(tag);
                            if (chooseDocument != null)
                            {
                                string key = chooseDocument.GetDriverKey();
                                // With no DLL for this key, continue skips the documentTypeStrings
                                // and typeStrings cleanup for this tag.
                                if (!externDlls.ContainsKey(key))
                                    continue;

                                DriverExternDll dll = externDlls[key];
                                if (dll.DriverItemsDic.ContainsKey(chooseDocument))
                                {
                                    // The same item key is removed from the DLL's per-document
                                    // dictionary and from tagsByItem.
                                    object keyItems = FindTagOwnerKey(tag, chooseDocument);
                                    if (keyItems != null)
                                    {
                                        dll.DriverItemsDic[chooseDocument].Remove(keyItems);

                                        if (tagsByItem.ContainsKey(keyItems))
                                            tagsByItem.Remove(keyItems);
                                    }
                                }

                                if (chooseDocument.IsTagChanged)
                                    SubscribeDriverTag(chooseDocument, tag, chooseDocument.Name, false);

                                // The indexer needs the document to have an entry in
                                // documentTypeStrings; otherwise it throws KeyNotFoundException.
                                documentTypeStrings[chooseDocument].Remove(tag);
                            }

                            if (typeStrings.Contains(driverTag))
                                typeStrings.Remove(driverTag);
                        }
            }
        }
    }
}
