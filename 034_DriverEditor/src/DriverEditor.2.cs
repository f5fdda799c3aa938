/*
 * Registers the driver editor with the host editor framework by supplying its display name, the
 * "drv" extension, the "Driver" document directory, icons and its place in the logical tree under
 * communication. CheckVersion and UpgradeVersion work as a pair: the first reports whether the
 * stored configuration version is behind the running assembly's file version, and the second
 * migrates every document by rebuilding its DLL. CanRenameFolder limits folder renames below the
 * driver path to folders belonging to a recognised driver.
 */
using System;
using System.Linq;
using ConfigSuite.Configuration;
using ConfigSuite.Internationalization;
using Configuration = Editors.Configuration;
using DriverEditor.Objects;
using Editors;
using Kernel.Devices;
using Kernel.Helpers;
using Container = Editors.Container;
using Properties = Kernel.Properties;
using WPFHelpers;
using System.Collections.Generic;
using DriverEditor.Helpers;
using System.IO;
using DriverEditor.Objects.Builder;
using System.Reflection;
using System.Runtime.Loader;
using System.Diagnostics;

namespace DriverEditor
{
	public class DriverEditor : AbstractEditor, ICommunicationEditor
    {
        public override string Name
        {
            get
            {
                return StringTable.DriverEditor_Name;
            }
        }
        public override string Extention
        {
            get
            {
                return "drv";
            }
        }
        public override string Server
        {
            get
            {
                return ServerType.Driver.ToString();
            }
        }
        public override string DocDirectory
        {
            get
            {
                return "Driver";
            }
        }
        public override string ComboName
        {
            get
            {
                return ServerType.Driver.ToString();
            }
        }
        public override bool IncludeInLogicalTree
        {
            get
            {
                return true;
            }
        }
        public override bool IncludeDocsInLogicalTree
        {
            get
            {
                return true;
            }
        }
        public override System.Windows.Media.Imaging.BitmapImage DocumentIcon
        {
            get
            {
                return Res.LoadBmpPackedImage("\\Icons\\docDriver.ico", "DriverEditor");
            }
        }
        public override System.Windows.Media.Imaging.BitmapImage EditorIcon
        {
            get
            {
                return Res.LoadBmpPackedImage("\\Icons\\DriverEditor.ico", "DriverEditor");
            }
        }
        public override ELogicalTreeOrder getLogicalTreeOrder
        {
            get
            {
                return ELogicalTreeOrder.Communication;
            }
        }
        public override Uri DocumentIconUri
        {
            get
            {
                return Res.GetBmpPackedImageUri("\\Icons\\docDriver.ico", "DriverEditor");
            }
        }
        public override Uri EditorIconUri
        {
            get
            {
                return Res.GetBmpPackedImageUri("\\Icons\\DriverEditor.ico", "DriverEditor");
            }
        }
        /// <summary>
        /// Compares the stored configuration version against the file version of the executing
        /// assembly; a negative comparison result is the same test UpgradeVersion uses to decide a
        /// migration step is still pending.
        /// </summary>
        public override bool CheckVersion()
        {
            return ConfigSuite.Configuration.Version.CompareVersion(FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion) < 0;
        }

        /// <summary>
        /// The base upgrade runs first, and then the version-gated steps run in ascending order.
        /// </summary>
        public override void UpgradeVersion()
        {
            base.UpgradeVersion();
            try
            {
                // Configurations older than 0.9 only get their DLLs rebuilt. These documents are
                // not saved here.
                if (ConfigSuite.Configuration.Version.CompareVersion("0.9") < 0)
                {
                    IList<IDocument> documents = LoadAllDocuments();
                    // A null or empty document list skips the step without error.
                    if (documents != null && documents.Count > 0)
                        foreach (IDocument document in documents)
                        {
                            this.OnUpdateMigratingDocument(document.FullNameDocument);
                            document.BuildDll(false);
                        }
                }
                // Both conditions can hold together: a configuration older than 0.9 passes this
                // block as well, so its documents are loaded and rebuilt a second time and then
                // saved.
                if (ConfigSuite.Configuration.Version.CompareVersion("0.11") < 0)
                {
                    //Is necessary rebuild all dlls
                    IList<IDocument> documents = LoadAllDocuments();
                    if (documents != null && documents.Count > 0)
                        foreach (IDocument document in documents)
                        {
                            // Reports each document's full name before its rebuild, so progress is
                            // shown per document.
                            this.OnUpdateMigratingDocument(document.FullNameDocument);
                            document.BuildDll(false);
                            document.Save();
                        }
                }
            }            
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// An empty or null parentPath means the root, where renaming is always allowed. Any other
        /// parent must lie under the driver path, and its first folder below that path must name a
        /// recognised driver.
        /// </summary>
        public override bool CanRenameFolder(string folderName, string parentPath)
        {
            if (!string.IsNullOrEmpty(parentPath)) //If is root, is allowed the renaming
            {
                if (!parentPath.StartsWith(Paths.DriverPath)) // the path is not valid!
                    return false;

                // Recognised drivers are either built-in or defined by a JSON file in the driver
                // config folder. Here the file names are collected without their extension, so
                // "X.json" counts as "X". When that folder is missing, only built-in drivers
                // qualify.
                List<string> filenames = new List<string>();
                if (Directory.Exists(Paths.DriverConfigPath))
                {
                    string[] files = Directory.GetFiles(Paths.DriverConfigPath, "*.json");
                    for (int i = 0; i < files.Length; i++)
                    {
                        string file = files[i];
                        filenames.Add(Path.GetFileNameWithoutExtension(file));
                    }
                }
                // Strips the driver path and keeps the first backslash-separated segment; for
                // example, a parent of the driver path followed by "X\Sub" yields "X".
                string driver = parentPath.Replace(Paths.DriverPath, "").Split('\\').First();
                if (Kernel.Helpers.Constants.SupportedDrivers.Contains(driver)
                    || filenames.Contains(Path.GetFileName(driver)))
                        return true;
                return false;
            }
            return true;
        }

    }
}
