/*
 * Registers the driver document type with the editor framework and upgrades stored driver
 * documents when the saved configuration version is behind this assembly. The upgrade path
 * rebuilds each document's DLL and regroups driver documents into per-device folders. During
 * regrouping it deletes stale DLLs, writes a device document for each group and rewrites the group
 * path of every matching driver tag. Folder renames are allowed only for device folders under a
 * supported driver type.
 */
using ConfigSuite.Internationalization;
using DriverEditor.Objects;
using DriverEditor.Util;
using Editors;
using Kernel.Helpers;
using Kernel.Tag;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Formatting = Newtonsoft.Json.Formatting;

namespace DriverEditor
{
    public class DriverEditor : AbstractEditor, ICommunicationEditor
    {
        public DriverEditor() : base(new DriverDocumentFactories.DriverDocumentFactory(), null)
        {
        }

        public override string Name => StringTable.DriverEditor_Name;
        public override string Extention => "drv";
        public override string Server => ServerType.Driver.ToString();
        public override string DocDirectory => "Driver";
        public override string ComboName => ServerType.Driver.ToString();
        public override bool IncludeInLogicalTree => true;
        public override bool IncludeDocsInLogicalTree => true;
        public override ELogicalTreeOrder getLogicalTreeOrder => ELogicalTreeOrder.Communication;

        public override bool CheckVersion()
        {
            // A negative comparison between the stored configuration version and this assembly's
            // file version is what marks the configuration as needing UpgradeVersion.
            return ConfigSuite.Configuration.Version.CompareVersion(FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion) < 0;
        }

        public override void UpgradeVersion()
        {
            try
            {
                // Each gate compares the stored version against a fixed threshold, so one run can
                // apply several steps in the order written.
                if (ConfigSuite.Configuration.Version.CompareVersion("0.9") < 0)
                {
                    var docsOPCUA = LoadAllDocuments();

                    if (docsOPCUA != null)
                    {
                        if (docsOPCUA.Count > 0)
                        {
                            foreach (var doc in docsOPCUA)
                            {
                                doc.BuildDll(false);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {

                // Rethrowing lets a failure here skip every later step, including
                // base.UpgradeVersion.
                throw;
            }

            try
            {
                // Failures here are swallowed by the empty catch, so the rebuild and base upgrade
                // still run. MigrateToDriverAsDevice also reports its own failures only through
                // its return value.
                if (ConfigSuite.Configuration.Version.CompareVersion("4.1.3.0") < 0)
                {
                    MigrateToDriverAsDevice();
                }
            }
            catch { }

            try
            {
                if (ConfigSuite.Configuration.Version.CompareVersion("0.11") < 0)
                {
                    // Documents are loaded again after the migration, so this step sees the files
                    // at their moved locations.
                    IList<IDocument> docs = LoadAllDocuments();
                    if (docs != null)
                    {
                        if (docs.Count > 0)
                        {
                            foreach (var doc in docs)
                            {
                                try
                                {
                                    // Each document is rebuilt, saved, then reported by full name.
                                    // The first failure stops the loop and propagates out of
                                    // UpgradeVersion.
                                    doc.BuildDll(false);

                                    doc.Save();

                                    OnUpdateMigratingDocument(doc.FullNameDocument);
                                }
                                catch (Exception)
                                {

                                    throw;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {

                throw;
            }

            // Reached only when neither rethrowing block failed.
            base.UpgradeVersion();
        }

        public override bool CanRenameFolder(string folderName, string parentPath)
        {
            // A rename is allowed only inside the driver tree, in a supported driver type folder,
            // for a folder named exactly like a device config file.
            if (string.IsNullOrEmpty(parentPath))
                return false;

            if (!parentPath.StartsWith(Paths.DriverPath))
                return false;

            var devices = new List<string>();

            // Device names are the json file names without extension. A missing config directory
            // leaves the list empty, so the result is false.
            if (Directory.Exists(Paths.DriverConfigPath))
            {
                var files = Directory.GetFiles(Paths.DriverConfigPath, "*.json");

                for (var i = 0; i < files.Length; i++)
                {
                    var file = files[i];

                    devices.Add(System.IO.Path.GetFileNameWithoutExtension(file));
                }
            }

            // Removes every occurrence of DriverPath and takes the first backslash segment. With
            // DriverPath X\ and parentPath X\Modbus\Sub, firstFolder is Modbus.
            var firstFolder = parentPath.Replace(Paths.DriverPath, "").Split('\\').First();

            if (Constants.SupportedDrivers.Contains(firstFolder))
            {
                // Only the last segment of folderName is compared, using case-sensitive string
                // equality.
                if (devices.Contains(System.IO.Path.GetFileName(folderName)))
                    return true;
                else
                    return false;
            }

            return false;
        }

        public override void CreateDeviceDocument(string path, object info = null)
        {
            var doc = new DriverDocument();

            // An existing file is never overwritten. The document is built first but is discarded
            // in that case.
            if (File.Exists(path))
                return;

            doc.Editor = new DriverEditor();

            doc.Path = path;

            doc.Type = DriverTypes.Other;

            doc.IsDriverDevice = true;

            // When called from the migration, the device document inherits the group's shared
            // non-device properties and the first document's status.
            if (info is DriverDeviceMigrator)
            {
                var objeto = info as DriverDeviceMigrator;

                if (objeto.DocsConverted != null)
                    doc.PropsDocument = new List<Objects.Properties.DriverDocumentProperty>(objeto.PropsDocument);

                if (!string.IsNullOrEmpty(objeto.Status))
                    doc.Status = objeto.Status;
            }

            doc.SaveForced();
        }

        /// <summary>
        /// Groups driver documents by type and by their property list with device properties
        /// removed. It moves each group into DriverPath\Type\DeviceN, creates a device document per
        /// group and updates the matching tags. Any exception returns false, and files already
        /// moved stay moved.
        /// </summary>
        public bool MigrateToDriverAsDevice()
        {
            bool result = false;

            try
            {
                var doc = LoadAllDocuments();

                var migrator = new List<DriverDeviceMigrator>();

                var driverDeviceProperties = new Dictionary<string, List<string>>();

                if (doc != null)
                {
                    foreach (var documentDrv in doc)
                    {
                        var driverName = documentDrv as DriverDocument;

                        if (driverName == null)
                            continue;

                        // Caches device property names per driver type, so DriverUtil is queried
                        // once per type.
                        if (!driverDeviceProperties.TryGetValue(driverName.DriverType, out var propsDevice))
                        {
                            propsDevice = DriverUtil.GetWorksheetsProperties(driverName.DriverType);

                            driverDeviceProperties.Add(driverName.DriverType, propsDevice);
                        }

                        // Documents without properties are not grouped, moved or referenced by
                        // tags afterwards.
                        if (driverName.PropsDocument == null)
                            continue;

                        // Key numbering counts existing groups of the same type. The third
                        // distinct Modbus group gets the device label plus 3. A candidate is built
                        // for every document even when an existing group absorbs it.
                        var keyMigration = new DriverDeviceMigrator()
                        {
                            Type = driverName.DriverType,
                            Key = StringTable.StudioTreeView_Device + (migrator.Where(item => item.Type == driverName.DriverType).Count() + 1),
                            PropsDocument = new List<Objects.Properties.DriverDocumentProperty>(driverName.PropsDocument.Where(item => !propsDevice.Contains(item.Name))),
                            DocsConverted = new List<string>()
                        };

                        // Drivers of the same type whose non-device properties match element by element, in the
                        // same order, share one device folder; SequenceEqual uses the property
                        // type's equality, so order matters.
                        var docMigration = migrator.FirstOrDefault(item => item.Type == keyMigration.Type && item.PropsDocument != null && item.PropsDocument.SequenceEqual(keyMigration.PropsDocument));

                        if (docMigration == null)
                        {
                            // A new group takes the status of its first document. Later members'
                            // statuses are ignored.
                            docMigration = keyMigration;

                            if (!string.IsNullOrEmpty(driverName.Status))
                            {
                                docMigration.Status = driverName.Status;
                            }

                            migrator.Add(docMigration);
                        }

                        // FullNameDocument is used as a path relative to DriverPath that starts
                        // with the type folder.
                        docMigration.DocsConverted.Add(driverName.FullNameDocument);
                    }
                }

                if (migrator.Count > 0)
                {
                    foreach (var item in migrator)
                    {
                        // The device folder is DriverPath\Type\Key. Creation errors are swallowed
                        // here because the per-document CreateDirectory below also creates missing
                        // parents.
                        var path = System.IO.Path.Combine(Paths.DriverPath, System.IO.Path.Combine(item.Type, item.Key));

                        try
                        {
                            if (!Directory.Exists(path))
                                Directory.CreateDirectory(path);
                        }
                        catch
                        {

                        }

                        foreach (var path1 in item.DocsConverted)
                        {
                            // Strips the type prefix, so Modbus\Line1\PLC becomes Line1\PLC and
                            // lands at DriverPath\Modbus\Device1\Line1\PLC.drv.
                            var nameDrv = path1.Replace(item.Type + System.IO.Path.DirectorySeparatorChar.ToString(), "");

                            var nameDrvFolder = System.IO.Path.Combine(path, nameDrv + ".drv");

                            var nameDrvFolderDir = System.IO.Path.GetDirectoryName(nameDrvFolder);

                            if (!Directory.Exists(nameDrvFolderDir))
                            {
                                Directory.CreateDirectory(nameDrvFolderDir);
                            }

                            var pathComDll = System.IO.Path.Combine(Paths.DriverPath, path1 + ".drv");

                            var pathDirDll = System.IO.Path.GetDirectoryName(pathComDll);

                            // The compiled DLL for the old name is deleted before the existence
                            // check, even when the source file turns out to be missing.
                            var dll = System.IO.Path.Combine(Paths.DriverPath, "SmartView.CustomLogic." + path1 + ".dll");

                            if (File.Exists(dll))
                                File.Delete(dll);

                            if (!File.Exists(pathComDll))
                                continue;

                            File.Move(pathComDll, nameDrvFolder);

                            // The old folder is deleted recursively only when no .drv remains
                            // anywhere under it. For Modbus\PLC the old folder is the type folder,
                            // which now holds Device1, so it is kept.
                            var dllfiles = Directory.GetFiles(pathDirDll, "*.drv", SearchOption.AllDirectories);

                            if (dllfiles.Length == 0)
                                Directory.Delete(pathDirDll, true);
                        }

                        // The device document is named after the key and sits inside its own
                        // device folder.
                        CreateDeviceDocument(System.IO.Path.Combine(path, item.Key + ".chnl"), item);
                    }

                    TagManager.Init(false, true);

                    var tags = TagManager.RetrieveAllTags(false);

                    var parents = new List<TagManager>();

                    foreach (var tag in tags)
                    {
                        // Only tags bound to the driver server can point at a moved document.
                        if (tag.CommUri.Server != ServerType.Driver.ToString())
                            continue;

                        var group = tag.CommUri.Group;

                        // A tag matches when its group equals a converted document's full name
                        // exactly.
                        var device = migrator.FirstOrDefault(item => item.DocsConverted.Contains(group));

                        if (device == null)
                            continue;

                        var groupParts = group.Split(System.IO.Path.DirectorySeparatorChar);

                        // Single-segment groups have no type prefix to insert the key after.
                        if (groupParts.Length <= 1)
                            continue;

                        var groupRest = string.Join(System.IO.Path.DirectorySeparatorChar.ToString(), groupParts.Skip(1).ToArray());

                        // Inserts the key after the first segment, so Modbus\Line1\PLC becomes
                        // Modbus\Device1\Line1\PLC.
                        tag.CommUri.Group = groupParts[0] + System.IO.Path.DirectorySeparatorChar.ToString() + device.Key + System.IO.Path.DirectorySeparatorChar.ToString() + groupRest;

                        // The stored comm value is refreshed from the rebuilt URI, otherwise the
                        // saved tag would keep the old group.
                        tag.Comm.Value = tag.CommUri.Uri;

                        var parent = tag.GetParent();

                        // Walks up to the root manager, since saving happens per root and not per
                        // tag.
                        while (parent != null && parent.GetParent() != null)
                        {
                            parent = parent.GetParent();
                        }

                        // Roots are collected once each, so a file shared by many tags is saved
                        // once.
                        if (parent != null && !parents.Contains(parent))
                            parents.Add(parent);
                    }

                    foreach (var parent in parents)
                    {
                        parent.Save();
                    }

                    // Reset runs only on success; an exception before it leaves the manager
                    // initialised.
                    TagManager.Reset();
                }

                result = true;
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }
    }
}
