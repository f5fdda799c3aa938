/*
 * Registers the OPC DA client as a communication editor and gives the base editor its document and
 * view factories, icons, file extension and place in the logical tree. Groups lists stored
 * documents under a fixed display folder, CheckVersion reports whether a migration is due, and
 * UpgradeVersion runs the migration steps from oldest to newest.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ConfigSuite;
using Editors;
using Kernel.Helpers;
using WPFHelpers;
using ConfigSuite.Internationalization;
using System.Diagnostics;
using System.Windows.Media.Imaging;

namespace OPCDAClientEditor
{
    public class OPCDAEditor : AbstractEditor, ICommunicationEditor
    {
        /// <summary>
        /// The base class is handed the document and view factories it uses to build this editor's
        /// documents and views.
        /// </summary>
        public OPCDAEditor() : base(new OPCDADocumentFactory(), new OPCDAViewFactory())
        {
        }

        /// <summary>
        /// Both icons load from packed resources in the OPCDAClientEditor assembly, and the Uri
        /// properties below point at the same two files.
        /// </summary>
        public override BitmapImage DocumentIcon => Res.LoadBmpPackedImage("\\Icons\\Server.ico", "OPCDAClientEditor");
        public override BitmapImage EditorIcon => Res.LoadBmpPackedImage("\\Icons\\Comm.ico", "OPCDAClientEditor");
        public override string Server => ServerType.OpcDA.ToString();
        public override string DocDirectory => "Driver\\OPC DA Client";
        public override Uri DocumentIconUri => Res.GetBmpPackedImageUri("\\Icons\\Server.ico", "OPCDAClientEditor");
        public override Uri EditorIconUri => Res.GetBmpPackedImageUri("\\Icons\\Comm.ico", "OPCDAClientEditor");
        public override string ComboName => ServerType.OpcDA.ToString();
        public override string Name => StringTable.OPCDA_Editor;

        public override bool IncludeInLogicalTree => true;

        public override string Extention => "opcdacl";
        public override bool IncludeDocsInLogicalTree => true;

        public override ELogicalTreeOrder getLogicalTreeOrder => ELogicalTreeOrder.BetweenComAndOpcUa;

        public override IList<string> Groups
        {
            get
            {
                // Each group name gets the display folder in front of it, so a group named Line1
                // becomes OPC DA Client\Line1.
                var all = GetAllDocuments();
                IList<string> result = new List<string>();
                foreach (var group in all)
                {
                    // Groups whose upper-cased name starts with this fixed prefix are left out,
                    // and because the prefix is upper case the match ignores the group's case.
                    if (!group.ToUpper().StartsWith("TUN___F381D1D201A24018B6CD792B2A344A37"))
                        result.Add("OPC DA Client\\" + group);
                }

                return result;
            }
        }

        public override bool CheckVersion()
        {
            // This compares the running assembly's file version with the stored configuration
            // version and returns true when CompareVersion gives a negative result.
            var exeVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
            return ConfigSuite.Configuration.Version.CompareVersion(exeVersion) < 0;
        }

        public override void UpgradeVersion()
        {
            base.UpgradeVersion();
            try
            {
                // Both steps run in order, so a configuration below 0.9 goes through both of them;
                // this first step rebuilds each document's DLL without saving.
                if (ConfigSuite.Configuration.Version.CompareVersion("0.9") < 0)
                {
                    IList<IDocument> documents = LoadAllDocuments();
                    if (documents != null)
                    {
                        if (documents.Count > 0)
                        {
                            foreach (var doc in documents)
                            {
                                // The document's full name is reported before its DLL is rebuilt.
                                OnUpdateMigratingDocument(doc.FullNameDocument);
                                doc.BuildDll(false);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            try
            {
                // Below 0.11, each loaded document is rebuilt and then saved, and a null or empty
                // list skips the loop.
                if (ConfigSuite.Configuration.Version.CompareVersion("0.11") < 0)
                {
                    var documents = LoadAllDocuments();
                    if (documents != null)
                    {
                        if (documents.Count > 0)
                        {
                            foreach (var doc in documents)
                            {
                                OnUpdateMigratingDocument(doc.FullNameDocument);
                                doc.BuildDll(false);
                                doc.Save();
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

    }
}
