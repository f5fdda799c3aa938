/*
 * Provides the host editor framework with a driver worksheet editor: file extension, document
 * folder, icons, tree placement, folder-rename rules and version migration. UpgradeVersion runs up
 * to three migration stages, each gated by a Version.CompareVersion threshold. The last stage,
 * MigrateToDriverAsDevice, groups worksheets by driver type and device-level properties. It writes
 * one device document per group through CreateDeviceDocument, moves the worksheets beneath it and
 * removes their old DLLs. It then rewrites the communication group of matching tags and saves
 * their root tags.
 */
using Editors;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Media.Imaging;
using Kernel.Helpers;
using WPFHelpers;
using ConfigSuite.Configuration;
using ConfigSuite.Internationalization;
using WPFHelpers.Dialogs;
using DriverEditor.Objects;
using DriverEditor.Objects.Properties;
using Path = System.IO.Path;
using Version = ConfigSuite.Configuration.Version;
using DriverEditor.Util;

namespace DriverEditor
{
    #region Driver Editor

    /// <summary>
    /// The driver editor.
    /// </summary>
    public class DriverEditor : AbstractEditor, ICommunicationEditor
    {
        /// <summary>
        /// Supplies the document and dock-view factories the base editor uses to build documents
        /// and views.
        /// </summary>
        public DriverEditor() : base(new DriverFactories.DriverDocumentFactory(), new Factories.DriverDockViewFactory())
        {
        }

        #region Methods

        /// <inheritdoc />
        public override string Name => StringTable.DriverEditor_Name;

        /// <inheritdoc />
        public override string Extention { get; } = "drv";

        /// <inheritdoc />
        public override string Server => ServerType.None.ToString();

        /// <inheritdoc />
        public override string DocDirectory { get; } = "Driver";

        /// <inheritdoc />
        public override string ComboName => ServerType.None.ToString();

        /// <inheritdoc />
        public override bool IncludeInLogicalTree => true;

        /// <inheritdoc />
        public override bool IncludeDocsInLogicalTree => true;

        /// <inheritdoc />
        public override BitmapImage DocumentIcon => Res.LoadBmpPackedImage(@"\Icons\driverWorksheet.ico", nameof(DriverEditor));

        /// <inheritdoc />
        public override BitmapImage EditorIcon => Res.LoadBmpPackedImage(@"\Icons\DriverEditor.ico", nameof(DriverEditor));

        /// <inheritdoc />
        public override ELogicalTreeOrder getLogicalTreeOrder => ELogicalTreeOrder.Communication;

        /// <inheritdoc />
        public override Uri DocumentIconUri => Res.GetBmpPackedImageUri(@"\Icons\docDriver.ico", nameof(DriverEditor));

        /// <inheritdoc />
        public override Uri EditorIconUri => Res.GetBmpPackedImageUri(@"\Icons\DriverEditor.ico", nameof(DriverEditor));

        /// <inheritdoc />
        public override bool CheckVersion()
        {
            // Returns true when comparing the stored version with the executing assembly's file
            // version gives a negative result.
            return Version.CompareVersion(FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion) < 0;
        }

        /// <inheritdoc />
        public override void UpgradeVersion()
        {
            base.UpgradeVersion();

            // First stage: each document's DLL is rebuilt, but documents are not saved here.
            if (Version.CompareVersion("0.9") < 0)
            {
                var docs = LoadAllDocuments();
                if (docs != null && docs.Count > 0)
                {
                    foreach (var doc in docs)
                    {
                        OnUpdateMigratingDocument(doc.FullNameDocument);
                        doc.BuildDll(false);
                    }
                }
            }

            // Second stage: documents are reloaded and then rebuilt and saved. Both stages can run
            // in one upgrade, so the documents are loaded twice.
            if (Version.CompareVersion("0.11") < 0)
            {
                var docs = LoadAllDocuments();
                if (docs != null && docs.Count > 0)
                {
                    foreach (var doc in docs)
                    {
                        OnUpdateMigratingDocument(doc.FullNameDocument);
                        doc.BuildDll(false);
                        doc.Save();
                    }
                }
            }

            // Any exception from the device migration is swallowed, and its boolean result is
            // ignored. Errors caught inside MigrateToDriverAsDevice have already been shown to the
            // user.
            try
            {
                if (Version.CompareVersion("4.1.3.0") >= 0)
                    return;

                MigrateToDriverAsDevice();
            }
            catch
            {
                // ignored
            }
        }

        /// <inheritdoc />
        public override bool CanRenameFolder(string folderName, string parentPath)
        {
            // A null or empty parent path always refuses the rename.
            if (string.IsNullOrEmpty(parentPath))
                return false;

            // Only folders under the driver root can be renamed; this is a plain string prefix
            // test.
            if (parentPath.StartsWith(Paths.DriverPath))
            {
                var paths = new List<string>();

                if (Directory.Exists(Paths.DriverConfigPath))
                {
                    // Names of the JSON configuration files, without extension, count as allowed
                    // driver folder names alongside the built-in supported drivers.
                    var files = Directory.GetFiles(Paths.DriverConfigPath, "*.json");

                    for (var i = 0; i < files.Length; i++)
                    {
                        var path = files[i];
                        paths.Add(System.IO.Path.GetFileNameWithoutExtension(path));
                    }
                }

                // Takes the first segment after removing the driver root. For example, root
                // "D:\Drv\" and parent "D:\Drv\Modbus\Area" leave "Modbus\Area", which gives
                // "Modbus".
                var driverForFolder = parentPath.Replace(Paths.DriverPath, "").Split('\\').First();

                if (Constants.SupportedDrivers.Contains(driverForFolder))
                {
                    return true;
                }

                if (paths.Contains(System.IO.Path.GetFileName(driverForFolder)))
                {
                    return true;
                }

                return false;
            }

            return false;
        }

        /// <inheritdoc />
        public override void CreateDeviceDocument(string path, object info = null)
        {
            DriverDocument doc;

            // An existing file is never overwritten; the method returns without doing anything.
            if (!File.Exists(path))
            {
                doc = new DriverDocument
                {
                    Editor = new DriverEditor()
                };
            }
            else
            {
                return;
            }

            doc.Path = path;
            doc.Type = DriverTypes.Other;
            doc.IsDriverDevice = true;

            // When called from the migration, the device-level property list is copied into a new
            // list along with the first non-empty status of its worksheets.
            if (info is DriverDeviceMigrator driver)
            {
                if (driver.DocsConverted != null)
                {
                    doc.PropsDocument = new List<DriverDocumentProperty>(driver.PropsDocument);
                }

                if (!string.IsNullOrEmpty(driver.Status))
                {
                    doc.Status = driver.Status;
                }
            }


            doc.SaveForced();
        }
        /// <summary>
        /// Moves every driver worksheet under a per-device folder and updates the tags that point
        /// at those worksheets. Returns true on success or when no documents load. On any
        /// exception, returns false after showing an error box; work already done before the
        /// failure stays done.
        /// </summary>
        public bool MigrateToDriverAsDevice()
        {
            try
            {
                var docs = LoadAllDocuments();
                if (docs == null)
                    return true;

                // Caches worksheet-level property names per driver type, so DriverUtil is queried
                // only once per type.
                var dicPropsDrivers = new Dictionary<string, List<string>>();

                var drivers = new List<DriverDeviceMigrator>();

                foreach (var doc in docs)
                {
                    if (doc is DriverDocument driverDoc)
                    {
                        // Worksheets with no property list are skipped entirely and are neither
                        // moved nor retagged.
                        if (driverDoc.PropsDocument != null)
                        {
                            if (!dicPropsDrivers.TryGetValue(driverDoc.DriverType, out var propsDriver))
                            {
                                var properties = DriverUtil.GetWorksheetsProperties(driverDoc.DriverType);

                                dicPropsDrivers.Add(driverDoc.DriverType, properties);

                                propsDriver = properties;
                            }

                            // Device-level properties are whatever the worksheet has that is not a
                            // worksheet-level property name.
                            var docProperties = driverDoc.PropsDocument.Where(item => !propsDriver.Contains(item.Name)).ToList();

                            // Worksheets of the same type whose device-level properties match in the same order
                            // share one device. A new device is made only when no earlier one
                            // matches.
                            var driver = drivers.FirstOrDefault(item => item.Type == driverDoc.DriverType && item.PropsDocument != null && item.PropsDocument.SequenceEqual(docProperties));

                            if (driver == null)
                            {
                                // Device keys number from one within each type. For example, the
                                // third distinct property set of a type gets the device label
                                // followed by "3".
                                var count = drivers.Count(item => item.Type == driverDoc.DriverType);
                                driver = new DriverDeviceMigrator
                                {
                                    Type = driverDoc.DriverType,
                                    Key = StringTable.StudioTreeView_Device + (count + 1),
                                    PropsDocument = new List<DriverDocumentProperty>(docProperties),
                                    DocsConverted = new List<string>()
                                };

                                drivers.Add(driver);
                            }

                            driver.DocsConverted.Add(driverDoc.FullNameDocument);

                            // A device takes the status of the first worksheet in its group that
                            // has a non-empty status.
                            if (string.IsNullOrEmpty(driver.Status))
                            {
                                driver.Status = driverDoc.Status;
                            }
                        }
                    }
                }

                foreach (var driver in drivers)
                {
                    // Each device gets the folder DriverPath\Type\Key, holding its Key.chnl
                    // document.
                    var workSheetPath = System.IO.Path.Combine(driver.Type, driver.Key);
                    var fullPath = System.IO.Path.Combine(Paths.DriverPath, workSheetPath);

                    if (!Directory.Exists(fullPath))
                    {
                        Directory.CreateDirectory(fullPath);
                    }

                    CreateDeviceDocument(System.IO.Path.Combine(fullPath, driver.Key + ".chnl"), driver);

                    foreach (var startPath in driver.DocsConverted)
                    {
                        // Converted names are paths relative to the driver root with no extension,
                        // such as "Modbus\Area\Sheet1". Missing files are skipped.
                        var initPath = System.IO.Path.Combine(Paths.DriverPath, startPath + ".drv");

                        if (!File.Exists(initPath))
                        {
                            continue;
                        }

                        // Removes the type prefix, so "Modbus\Area\Sheet1" under key "Device1"
                        // moves to DriverPath\Modbus\Device1\Area\Sheet1.drv.
                        var workSheetKey = startPath.Replace(driver.Type + System.IO.Path.DirectorySeparatorChar, "");
                        var fullWorkSheetKey = System.IO.Path.Combine(fullPath, workSheetKey + ".drv");
                        var fileDir = System.IO.Path.GetDirectoryName(fullWorkSheetKey);
                        
                        if (!Directory.Exists(fileDir))
                        {
                            Directory.CreateDirectory(fileDir);
                        }

                        File.Move(initPath, fullWorkSheetKey);

                        var dirInitPath = System.IO.Path.GetDirectoryName(initPath);

                        // The old folder is deleted recursively, other files included, only once
                        // no .drv file remains anywhere below it. A type folder itself keeps the
                        // moved worksheets inside its device folders, so it survives.
                        if (Directory.GetFiles(dirInitPath, "*.drv", SearchOption.AllDirectories).Length == 0)
                        {
                            Directory.Delete(dirInitPath, true);
                        }

                        // The compiled DLL named after the old worksheet path is deleted.
                        var pathDll = System.IO.Path.Combine(Paths.DriverPath, $"SmartView.CustomLogic.{startPath}.dll");

                        if (File.Exists(pathDll))
                        {
                            File.Delete(pathDll);
                        }
                    }
                }

                // Tags are loaded here so their communication groups can be rewritten to the new
                // worksheet locations.
                TagManager.Init(false, true);

                var iTags = TagManager.RetrieveAllTags(false);

                var listTags = new List<TagManager>();

                foreach (var tag in iTags)
                {
                    // Only tags whose server is None, the same server value this editor reports,
                    // are considered.
                    if (tag.CommUri.Server != ServerType.None.ToString())
                    {
                        continue;
                    }

                    var group = tag.CommUri.Group;

                    // A tag is moved only when its group exactly equals one of the converted
                    // worksheet names.
                    var driverDevice = drivers.FirstOrDefault(item => item.DocsConverted.Contains(group));

                    if (driverDevice == null)
                    {
                        continue;
                    }

                    var split = group.Split(System.IO.Path.DirectorySeparatorChar);

                    // Single-segment groups have no type prefix to insert after, so they are left
                    // unchanged.
                    if (split.Length <= 1)
                    {
                        continue;
                    }

                    // Inserts the device key after the type segment: "Modbus\Area\Sheet1" becomes
                    // "Modbus\Device1\Area\Sheet1". The stored Comm value is then refreshed from
                    // the rebuilt URI.
                    tag.CommUri.Group = $@"{split.First()}{System.IO.Path.DirectorySeparatorChar}{driverDevice.Key}{System.IO.Path.DirectorySeparatorChar}{String.Join(System.IO.Path.DirectorySeparatorChar.ToString(), split.Skip(1).ToArray())}";
                    tag.Comm.Value = tag.CommUri.Uri;

                    var parent = tag.GetParent();

                    if (parent == null)
                    {
                        continue;
                    }

                    // Walks up to the root tag. Roots are collected without duplicates, so each
                    // tag tree is saved once even when many of its tags changed.
                    while (parent.GetParent() != null)
                    {
                        parent = parent.GetParent();
                    }

                    if (!listTags.Contains(parent))
                    {
                        listTags.Add(parent);
                    }
                }

                foreach (var tag in listTags)
                {
                    tag.Save();
                }

                // Tag state loaded for the migration is reset after the saves.
                TagManager.Reset();
                
                return true;
            }
            catch (Exception ex)
            {
                // The exception message is placed into the localized migration error text.
                CustomMessageBox.Show(string.Format(StringTable.DriverAsDevice_Migration_Error,ex.Message), StringTable.Error, MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
        }


        #endregion
    }

    #endregion
}
