/*
 * Registers the OPC HDA client document type with the editor framework, giving a base built from
 * the document factory and dock view factory, fixed icons, names, file extension and storage
 * directory, and flags that place documents in the logical tree. Deleting a document walks its
 * serialized items and detaches each bound tag from communication, then saves the tag's manager
 * and refreshes views. Groups lists stored documents under one path prefix. The version members
 * compare version strings and rebuild documents when a threshold check is negative.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Security.Cryptography;
using System.Windows.Media.Imaging;
using ConfigSuite.Configuration;
using Editors;
using Kernel;
using Kernel.Helpers;
using Kernel.Tag;
using WPFHelpers;
using ConfigSuite.Internationalization;

namespace OPCHDAClientEditor
{
    public class OPCHDAEditor : AbstractEditor, ICommunicationEditor
    {
        public OPCHDAEditor() : base(new OPCHDADocumentFactory(), new DockViewFactories.DockViewFactory())
        {
        }

        #region ICommunicationEditor Members

        public override BitmapImage DocumentIcon
        {
            get
            {
                return Res.LoadBmpPackedImage("\\Icons\\docOPCHDAClient.ico", "OPCHDAClientEditor");
            }
        }

        public override BitmapImage EditorIcon
        {
            get
            {
                return Res.LoadBmpPackedImage("\\Icons\\OPCHDAEditor.ico", "OPCHDAClientEditor");
            }
        }

        public override string Name
        {
            get { return StringTable.OPCHDAEngine_Name; }
        }

        public override string Extention
        {
            get { return "opchda"; }
        }

        public override String Server
        {
            get { return ServerType.OpcHDA.ToString(); }
        }

        public override String DocDirectory
        {
            get { return "Driver\\OPC HDA Client"; }
        }

        public override bool IncludeInLogicalTree
        {
            get { return true; }
        }

        public override bool IncludeDocsInLogicalTree
        {
            get { return true; }
        }

        public override ELogicalTreeOrder getLogicalTreeOrder
        {
            get { return ELogicalTreeOrder.DOCUMENT; }
        }

        public override Uri DocumentIconUri
        {
            get { return Res.GetBmpPackedImageUri("\\Icons\\docOPCHDAClient.ico", "OPCHDAClientEditor"); }
        }

        public override Uri EditorIconUri
        {
            get { return Res.GetBmpPackedImageUri("\\Icons\\OPCHDAEditor.ico", "OPCHDAClientEditor"); }
        }

        public override string ComboName
        {
            get { return ServerType.OpcHDA.ToString(); }
        }

        /// <summary>
        /// The document is reached through CreateView to read its item list, and one empty CommURI
        /// is shared by every ITag reset and disposed after the loop.
        /// </summary>
        public override void DeleteDocument(string sPath)
        {
            var opcHDADocument = CreateView(sPath).Document as OPCHDADocument;
            ICommURI commUri = new CommURI("");
            foreach (var opcHDAItem in opcHDADocument.contract.OPCHDASerialization.ItemsList)
            {
                // The item's tag name is prefixed with "@" before enumeration, and only the first
                // enumerated result is used.
                var tagEnumerator = new GeneralTagEnumerator("@" + opcHDAItem.Tag, (Dictionary<string, string>)null);

                if (tagEnumerator.MoveNext())
                {
                    var tagManager = TagManager.GetManagerFromTagName(tagEnumerator.Current.MainTag);
                    // Items whose main tag has no manager are skipped, and the enumerator is
                    // disposed here because continue bypasses the disposal at the end of the loop
                    // body.
                    if (tagManager == null)
                    {
                        tagEnumerator.Dispose();
                        continue;
                    }

                    var varWatched = tagManager.GetTagByFullName(opcHDAItem.Tag);

                    // Plain tags get their Comm text cleared and their URI replaced with the
                    // shared empty one, while dynamic vectors get a fresh URI whose server is set
                    // to None; a tag of any other kind is left unchanged but its manager is still
                    // saved and views are still refreshed.
                    if (varWatched is ITag)
                    {
                        (varWatched as ITag).Comm.Value = "";
                        (varWatched as ITag).CommUri.Uri = commUri.Uri;
                    }
                    else
                    {
                        if (varWatched is DynamicVector)
                        {
                            ICommURI commURI = new CommURI("");
                            commURI.Server = ServerType.None.ToString();
                            (varWatched as DynamicVector).Comm = commURI.Uri;
                            ((IDisposable)commURI).Dispose();
                        }
                    }

                    // The manager is saved once per item, so several items under one manager cause
                    // repeated saves.
                    tagManager.Save();
                    Editors.Controls.ViewUpdater.OnUpdateView(varWatched as ITypeString, null);
                }

                tagEnumerator.Dispose();
            }
            ((IDisposable)commUri).Dispose();
        }

        public override IList<String> Groups
        {
            get
            {
                var docs = GetAllDocuments();
                IList<String> list = new List<String>();
                foreach (String doc in docs)
                {
                    // Documents whose upper-cased name starts with this fixed prefix are left out,
                    // and every other name is listed under the OPC HDA Client group path.
                    if(!doc.ToUpper().StartsWith("TUN___F381D1D201A24018B6CD792B2A344A37"))
                        list.Add(@"OPC HDA Client\" + doc);
                }
                return list;
            }
        }

        /// <summary>
        /// Returns true only when Version.CompareVersion gives a negative result for this
        /// assembly's file version string.
        /// </summary>
        public override Boolean CheckVersion()
        {
            String version = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
            if (ConfigSuite.Configuration.Version.CompareVersion(version) < 0)
                return true;
            return false;
        }

        public override void UpgradeVersion()
        {
            // The base upgrade runs first, then each threshold is checked on its own, so when both
            // comparisons are negative every document is built twice.
            base.UpgradeVersion();

            if (ConfigSuite.Configuration.Version.CompareVersion("0.9") < 0)
            {
                var documents = LoadAllDocuments();
                if (documents != null)
                {
                    if (documents.Count > 0)
                    {
                        foreach (var document in documents)
                        {
                            // Each document is announced as migrating before its build, and this
                            // pass does not save.
                            base.OnUpdateMigratingDocument(document.FullNameDocument);
                            document.BuildDll(false);
                        }
                    }
                }
            }

            if (ConfigSuite.Configuration.Version.CompareVersion("0.11") < 0)
                {
                    var documents = LoadAllDocuments();
                    if (documents != null)
                    {
                        if (documents.Count > 0)
                        {
                            foreach (var aDocument in documents)
                            {
                                // Here every document is built and then saved, while a null or
                                // empty list skips the work.
                                aDocument.BuildDll(false);
                                aDocument.Save();
                            }
                        }
                    }
                }

        }

        #endregion

    }
}
