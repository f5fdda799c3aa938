/*
 * Registers the OPC UA client document type with the editor framework and moves older
 * configurations to a layout where each client document sits under a device folder.
 * MigrateToDriverAsDevice groups the loaded documents by identical device info and writes one
 * channel document per group through CreateDeviceDocument. It then moves the document files into
 * that group's folder and rewrites the communication group of every OPC UA tag so the path
 * includes the device key. UpgradeVersion starts this migration depending on the stored
 * configuration version.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Editors;
using Editors.Migrator;
using Kernel.Helpers;
using Kernel.Tag;

namespace OPCUAClientEditor;

public class OPCUAEditor : AbstractEditor, ICommunicationEditor {
    public OPCUAEditor() : base(new OPCUADocumentFactory(), null) { }

    #region Public Properties

    public override string Name => ConfigSuite.Internationalization.StringTable.OPCUA_Editor;
    public override string Extention => "opcuacl";


    public override string Server => ServerType.OpcUA.ToString();

    /// <summary>
    /// On Linux the backslash separators become forward slashes; on other platforms the
    /// Windows-style path is returned unchanged.
    /// </summary>
    public override string DocDirectory => System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Linux) ? "Driver\\OPC UA Client".Replace("\\", "/") : @"Driver\OPC UA Client";

    public override string ComboName => ServerType.OpcUA.ToString();
    public override bool IncludeInLogicalTree => true;
    public override bool IncludeDocsInLogicalTree => true;
    public override ELogicalTreeOrder getLogicalTreeOrder => ELogicalTreeOrder.Groups;

    public override System.Collections.Generic.IList<string> Groups {
        get {
            var list = GetAllDocuments();
            var newList = new System.Collections.Generic.List<string>();
            foreach (var item in list) {
                // Documents whose upper-cased name starts with this fixed prefix are left out.
                // Every other name gets the editor's tree node in front, so "Plant" becomes "OPC
                // UA Client\Plant".
                if (item.ToUpper().StartsWith("TUN___F381D1D201A24018B6CD792B2A344A37"))
                    continue;
                newList.Add("OPC UA Client\\" + item);
            }
            return newList;
        }
    }


    public override void CreateDeviceDocument(string path, object info = null) {
        // An existing file is never overwritten, so running the migration again leaves earlier
        // device documents as they are.
        if (File.Exists(path)) {
            return;
        }

        var doc = new OPCUADocument();
        doc.Editor = new OPCUAEditor();
        doc.Path = path;
        doc.IsDriverDevice = true;
        System.Text.Json.Nodes.JsonObject? deviceInfo = null;
        var migrator = info as DeviceMigratorItem;

        // Without a migrator item the document is saved with default content. Device info and
        // status are copied only when the item carries non-empty values.
        if (migrator is null) {
            doc.SaveForced();
            return;
        }

        if (!string.IsNullOrEmpty(migrator.DeviceInfo)) {
            deviceInfo = System.Text.Json.JsonSerializer.Deserialize<System.Text.Json.Nodes.JsonObject>(migrator.DeviceInfo);
            doc.SetDeviceInfo(deviceInfo);
        }

        if (string.IsNullOrEmpty(migrator.Status)) {
            doc.SaveForced();
            return;
        }

        doc.Status = migrator.Status;
        doc.SaveForced();

    }

    public bool MigrateToDriverAsDevice() {
        try {
            IList<IDocument>? listDoc = LoadAllDocuments();
            if (listDoc is null)
                return true;

            List<DeviceMigratorItem> migratorList = new List<DeviceMigratorItem>();
            OPCUADocument? doc = null;
            string? deviceInfo;
            DeviceMigratorItem? newMigratorItem;
            foreach (var item in listDoc) {
                doc = item as OPCUADocument;
                if (doc is null)
                    continue;
                deviceInfo = doc.GetDeviceInfo();
                // Documents are grouped by exact string equality of their device info, so
                // documents with identical info share one device, and a null info matches another
                // null.
                newMigratorItem = migratorList.FirstOrDefault(migratorItem => migratorItem.DeviceInfo == deviceInfo);
                if (newMigratorItem == null) {
                    // Keys are numbered in creation order: the first distinct device gets the
                    // localized device label plus 1, the second plus 2, and so on.
                    newMigratorItem = new DeviceMigratorItem() {
                        Key = ConfigSuite.Internationalization.StringTable.StudioTreeView_Device +
                              (migratorList.Count + 1),
                        DeviceInfo = deviceInfo,
                        DocsConverted = new List<string>()
                    };
                    migratorList.Add(newMigratorItem);
                }

                newMigratorItem.DocsConverted.Add(doc.FullNameDocument);

                // The device takes the status of the first document in its group that has a
                // non-empty one.
                if (string.IsNullOrEmpty(newMigratorItem.Status)) {
                    newMigratorItem.Status = doc.Status;
                }
            }

            foreach (var item in migratorList) {
                string devicePath = System.IO.Path.Combine(Paths.OPCUAClientPath, item.Key);
                if (!Directory.Exists(devicePath)) {
                    Directory.CreateDirectory(devicePath);
                }

                CreateDeviceDocument(System.IO.Path.Combine(devicePath, item.Key + ".chnl"), item);

                // Documents not found at the old location are skipped. Moved documents keep their
                // relative name under the device folder.
                foreach (var docName in item.DocsConverted) {
                    string documentPath = System.IO.Path.Combine(Paths.OPCUAClientPath, docName + ".opcuacl");
                    if (!File.Exists(documentPath)) {
                        continue;
                    }

                    string newDocumentPath = System.IO.Path.Combine(devicePath, docName + ".opcuacl");
                    string documentParent = System.IO.Path.GetDirectoryName(newDocumentPath);
                    if (!Directory.Exists(documentParent)) {
                        Directory.CreateDirectory(documentParent);
                    }

                    File.Move(documentPath, newDocumentPath);

                    string oldParent = System.IO.Path.GetDirectoryName(documentPath);
                    // The old parent folder is deleted only when no .opcuacl file remains anywhere
                    // beneath it. The DLL in the driver folder named after that document is then
                    // removed as well.
                    if (Directory.GetFiles(oldParent, "*.opcuacl", System.IO.SearchOption.AllDirectories).Length == 0) {
                        Directory.Delete(oldParent, true);
                        string? dllFilename = System.IO.Path.Combine(Paths.DriverPath, "SmartView.CustomLogic." + docName + ".dll");
                        if (File.Exists(dllFilename)) {
                            File.Delete(dllFilename);
                        }
                    }
                }
            }

            // Tags are loaded fresh so the group rewrites below act on current data. Reset at the
            // end releases them.
            Kernel.Tag.TagManager.Init(false, true);

            List<TagManager> listTagManager = new List<TagManager>();
            foreach (var tag in TagManager.RetrieveAllTags(false)) {
                if (tag.CommUri.Server != ServerType.OpcUA.ToString())
                    continue;

                // A group such as "OPC UA Client\Plant" splits into the driver part "OPC UA
                // Client" and the rest "Plant". If "Plant" was moved to the first device, the
                // group becomes "OPC UA Client\<device label>1\Plant". Groups with a single
                // segment are skipped.
                string[] group = tag.CommUri.Group.Split(System.IO.Path.DirectorySeparatorChar, StringSplitOptions.None);
                if (group is null || group.Length <= 1)
                    continue;

                var driverString = group[0];
                var restGroup = string.Join(System.IO.Path.DirectorySeparatorChar.ToString(), group.Skip(1).ToArray());
                var migratorItem = migratorList.FirstOrDefault(migrator => migrator.DocsConverted.Contains(restGroup));
                if (migratorItem == null)
                    continue;

                var deviceString = migratorItem.Key;
                tag.CommUri.Group = driverString + System.IO.Path.DirectorySeparatorChar + deviceString + System.IO.Path.DirectorySeparatorChar + restGroup;
                // The stored communication value is refreshed from the rebuilt URI so that the new
                // group is saved.
                tag.Comm.Value = tag.CommUri.Uri;

                // Walks up to the root tag manager so that each root is saved only once, however
                // many of its tags changed.
                var tagManager = tag.GetParent();
                while (tagManager is not null && tagManager.GetParent() is not null) {
                    tagManager = tagManager.GetParent();
                }

                if (tagManager is not null && !listTagManager.Contains(tagManager)) {
                    listTagManager.Add(tagManager);
                }
            }

            foreach (TagManager tm in listTagManager)
                tm.Save();

            Kernel.Tag.TagManager.Reset();
            return true;

        } catch (Exception) {
            // Any exception ends the migration with false. Moves and saves done before the failure
            // stay in place.
            return false;
        }
    }

    #endregion

    #region Public Virtual Methods

    public override bool CheckVersion() {
        // Returns true when CompareVersion of the configuration version against this assembly's
        // file version is negative.
        return ConfigSuite.Configuration.Version.CompareVersion(FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion) < 0;
    }

    public override void UpgradeVersion() {
        base.UpgradeVersion();

        try {
            // Migration runs only when CompareVersion against the fixed version is negative. Its
            // boolean result is not checked.
            if (ConfigSuite.Configuration.Version.CompareVersion("4.1.3.0") < 0) {
                MigrateToDriverAsDevice();

            }
        } catch {
            //ignore.
        }
    }

    #endregion

}
