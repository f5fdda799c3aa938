/*
 * Models one VXL communication document: a server address and port, plus an Enable condition whose
 * text is kept in step with a logical expression made by a factory that every instance shares.
 * Changing Enable rebinds that expression. BuildDll, which Save runs before the base save, drops
 * any previous compiler, adds the expression to a new one, and then either compiles it or, at
 * runtime, loads a DLL already in the document folder. Tag search and rename touch only the Enable
 * text: SearchTags scans it line by line, and GetTagReferences uses LastReferenceLineStart to
 * rewrite one match and then saves. The document also gathers the tags bound to it from every
 * TagManager, and it browses the server over TCP through a hidden WinForms control.
 */
using Kernel;
using Kernel.Messages;
using OPCBrowser;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Editors;
using System.Runtime.Serialization;
using Kernel.Tag;
using System.Windows;
using System.Windows.Media.Imaging;
using WPFHelpers;
using ConfigSuite.Internationalization;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Forms.Integration;
using Kernel.Logic;
using Kernel.Helpers;

namespace VXLEditor
{

    /// <summary>
    /// Clase VXLDocument que es la especialización de AbstractDocument
    /// </summary>
    [DataContract(Name = "VXLDocument", Namespace = "VXLEditor")]
    [KnownType(typeof(LogicalExpr))]
    public class VXLDocument : AbstractDocument, IReferencedObject
    {
        #region Variables

        #region Serialize variables

        /// <summary>
        /// Variable local representativa del ServerIP
        /// </summary>
        [DataMember(Name = "ServerIP")]
        string serverIP;

        /// <summary>
        /// Variable local representativa del ServerPort
        /// </summary>
        [DataMember(Name = "ServerPort")]
        ushort serverPort;

        /// <summary>
        /// Variable local de la enable
        /// </summary>
        [DataMember(Name = "Enable")]
        string enable;

        /// <summary>
        /// Variable local de la expresión enable
        /// </summary>
        [DataMember(Name = "EnableLogic")]
        ILogicalExpr enableLogic;

        #endregion

        #region None serialize variables

        /// <summary>
        /// Variable local del foreground de edición
        /// </summary>
        private Brush foreground;

        /// <summary>
        /// Variable estática de la clase logicfactory
        /// </summary>
        static LogicalFactory logicFactory = new LogicalFactory();

        /// <summary>
        /// Variable local de la interfaz de Compiler de logica
        /// </summary>
        ILogicalCompiler compiler;

        /// <summary>
        /// Indica cuando el objeto ha sido liberado
        /// </summary>
        bool disposed;

        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor por defecto de la clase VXLDocument
        /// </summary>
        public VXLDocument() : base()
        {
            // A new document starts at port 1 and enabled by the literal "TRUE". This constructor
            // leaves HasFile at whatever the base sets.
            serverPort = 1;

            enable = "TRUE";

            foreground = Brushes.Black;
        }

        /// <summary>
        /// Constructor indicando si el objeto ha sido cargado desde fichero
        /// </summary>
        public VXLDocument(bool hasFile) : base()
        {
            // Same defaults as the parameterless constructor, plus the HasFile flag given by the
            // caller.
            serverPort = 1;

            enable = "TRUE";

            foreground = Brushes.Black;

            HasFile = hasFile;
        }

        #endregion

        #region Propiedades

        #region Serializable properties

        /// <summary>
        /// Propiedad representante del ServerIP
        /// </summary>
        public string ServerIP
        {
            get
            {
                // A null or empty field reads as "localhost", so ServerFullAddress never starts
                // with an empty host.
                if (string.IsNullOrEmpty(serverIP))
                    return "localhost";

                return serverIP;
            }
            set
            {
                // Notifications are raised only on a real change; assigning the same string raises
                // neither SetChanging nor SetChanged.
                if (serverIP != value)
                {
                    SetChanging("ServerIP");
                    serverIP = value;
                    SetChanged("ServerIP");
                }
            }
        }

        /// <summary>
        /// Propiedad representante del ServerPort
        /// </summary>
        public ushort ServerPort
        {
            get
            {
                return serverPort;
            }
            set
            {
                if (serverPort != value)
                {
                    SetChanging("ServerPort");
                    serverPort = value;
                    SetChanged("ServerPort");
                }
            }
        }

        /// <summary>
        /// Propiedad del foreground de edición
        /// </summary>
        public Brush Foreground
        {
            get
            {
                return foreground;
            }
            set
            {
                if (foreground != value)
                {
                    // Foreground is editing display state with no DataMember. The dirty flag is
                    // saved and restored around SetChanged, so recolouring never marks the
                    // document as modified. No SetChanging is raised for it.
                    bool isDirty = this.IsDirty;
                    foreground = value;
                    SetChanged("Foreground");
                    IsDirty = isDirty;
                }
            }
        }

        public string ServerFullAddress
        {
            get
            {
                // Combines the ServerIP getter, with its localhost fallback, and the raw port
                // field. With serverIP null and the default port this gives "localhost:1".
                return this.ServerIP + ":" + this.serverPort.ToString();
            }
        }

        /// <summary>
        /// Propiedad del codigo de habilitación
        /// </summary>
        public string Enable
        {
            get
            {
                // The field becomes null after Dispose; callers such as GetTagReferences then see
                // "" instead of null.
                if (enable != null)
                    return enable;
                else
                    return "";
            }
            set
            {
                if (enable != value)
                {
                    SetChanging("Enable");
                    enable = value;
                    // The expression is rebound before SetChanged, so listeners notified of the
                    // change already find enableLogic carrying the new source.
                    BindValueWithEnable();
                    SetChanged("Enable");
                }
            }
        }

        /// <summary>
        /// Enlaza el valor de enable con su expresión lógica
        /// </summary>
        private void BindValueWithEnable()
        {
            // Created lazily on first bind. Its name is the compiled group name of FullName under
            // the editor's document directory, plus "_Enable".
            if (enableLogic == null)
                enableLogic = logicFactory.CreateExpr(Paths.ReturnCompiledGroupName(FullName, Editor.DocDirectory) + "_Enable", false);

            bool b;
            // bool.TryParse ignores case and surrounding whitespace, so "TRUE" or "False" reach
            // the expression lowercased as "true" or "false". Any other text, such as a tag
            // formula, is passed unchanged.
            if (bool.TryParse(this.Enable, out b))
                enableLogic.SourceCode = this.Enable.ToLower();
            else
                enableLogic.SourceCode = this.Enable;
        }

        /// <summary>
        /// Propiedad que devuelve el codigo logico de habilitación
        /// </summary>
        public ILogicalExpr EnableLogic
        {
            get
            {
                // Null until Enable has been assigned with a different value or BuildDll has run,
                // because only BindValueWithEnable creates it.
                return enableLogic;
            }
        }

        #endregion

        #endregion

        #region Funciones internas

        /// <summary>
        /// Guarda el fichero actual
        /// </summary>
        public override void Save()
        {
            // The DLL is rebuilt from the current Enable text first. The base save runs whatever
            // BuildDll returns.
            BuildDll();

            base.Save();
        }

        #endregion

        #region Interfaz IReferencedObject

        public override System.Collections.Generic.IList<object> getLogicalObjects()
        {
            // Keeps a tag only when its CommUri server equals the editor's server and its group
            // equals this document's FullNameDocument. Any exception thrown while scanning ends
            // the scan, and the tags gathered so far are returned.
            List<object> list = new List<object>();

            Dictionary<string, TagManager> managers = TagManager.Managers;

            try
            {
                foreach (TagManager manager in managers.Values)
                {
                    IList<object> tags = manager.Tags;
                    for (int i = 0; i < tags.Count; i++)
                    {
                        ITag tag = tags[i] as ITag;
                        if (tag.CommUri.Server == Editor.Server && tag.CommUri.Group == FullNameDocument)
                        {
                            list.Add(tag);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return list;
        }

        public override string getLogicalObjectDescription(object logicalObject)
        {
            // Tags are described by the string value of their Name. Other objects are described by
            // ToString.
            if (logicalObject is ITag)
                return (logicalObject as ITag).Name.ValueString;
            else
                return logicalObject.ToString();
        }

        public override BitmapImage getLogicalObjectIcon(object logicalObject)
        {
            // Every logical object gets the same embedded Comm icon; the argument is not used.
            return Res.LoadBmpPackedImage("/Icons/Comm.ico", "VXLEditor");
        }

        public override Uri getLogicalObjectIconUri(object logicalObject)
        {
            // Gives the pack URI of the same icon that getLogicalObjectIcon loads.
            return Res.GetBmpPackedImageUri("/Icons/Comm.ico", "VXLEditor");
        }

        public override string BrowseItem(Window parent, string item)
        {
            string result;
            System.Windows.Forms.Integration.WindowsFormsHost windowsFormsHost = null;
            try
            {
                // The WinForms browser is hosted in a WindowsFormsHost and added, hidden, to the
                // parent's content. This needs the parent to be a ContentControl whose Content is
                // a Panel; otherwise a cast throws, and the catch leads to returning the original
                // item.
                BrowserControl browserControl = new BrowserControl();
                windowsFormsHost = new System.Windows.Forms.Integration.WindowsFormsHost();
                windowsFormsHost.Child = browserControl;
                ((Panel)((ContentControl)parent).Content).Children.Add(windowsFormsHost);
                windowsFormsHost.Visibility = Visibility.Hidden;
                int maxItemsToAdd = 0;
                double maxLoadTime = 0.0;
                double timeOut = 0.0;
                // Browses ServerIP at ServerPort, starting from the given item, with zero passed
                // for the item limit, load time and timeout.
                BrowseData browseData = browserControl.BrowseTCP(ServerIP, ServerPort.ToString(), item, maxItemsToAdd, maxLoadTime, timeOut);
                ((Panel)((ContentControl)parent).Content).Children.Remove(windowsFormsHost);
                windowsFormsHost.Dispose();
                windowsFormsHost = null;
                // A non-empty selection is returned. An empty selection falls through to return
                // the original item. A null SelectedItem throws here, and since the host is
                // already null the catch has nothing to clean up.
                if (browseData.SelectedItem.Length > 0)
                {
                    result = browseData.SelectedItem;
                    return result;
                }
            }
            catch (Exception)
            {
                if (windowsFormsHost != null)
                {
                    // On failure the host is detached from whichever panel holds it and is
                    // disposed, so no hidden control is left in the window.
                    Panel hostPanel = windowsFormsHost.Parent as Panel;
                    if (hostPanel != null)
                        hostPanel.Children.Remove(windowsFormsHost);
                    windowsFormsHost.Dispose();
                }
            }
            // Reached when nothing was selected or the browse failed: the item passed in is
            // returned unchanged.
            result = item;
            return result;
        }

        public override List<MessageData> GetTagReferences(string searchEntry, bool isCaseSensitive, bool isMatchWholeWord, bool replace, string newName)
        {
            // Only the Enable text is searched for tag references here. preCount tells whether
            // this search added anything, which is what allows a replace.
            List<MessageData> list = new List<MessageData>();
            bool replaced = false;
            int preCount = 0;

            if (Enable.Contains('@'))
            {
                preCount = list.Count;
                // The -1 arguments leave line, column and table positions unset. The reference is
                // tagged "Enabled".
                SearchTags(searchEntry, Enable, list, GetEditorReference("Enabled"), isCaseSensitive, isMatchWholeWord, -1, -1, -1, -1, -1, -1, -1);
                if (replace && list.Count > preCount)
                {
                    replaced = true;
                    // SearchTags builds every reference as a VXLEditorReference, so this cast
                    // holds for any item it added. Its Column is the tag's position within its own
                    // line.
                    VXLEditorReference lastItemIndex = (VXLEditorReference)(list[list.Count - 1].m_Reference);
                    // Only the last reference that SearchTags just added is rewritten, so one call
                    // renames at most one occurrence in Enable. Removing Length - 1 characters
                    // from Column + 1 of the tag's line keeps the character at Column and replaces the rest. For
                    // Enable "@A.B OR x" with Column 0 and Length 4 it yields "@" + newName + " OR
                    // x".
                    int lineStart = LastReferenceLineStart(searchEntry, isCaseSensitive, isMatchWholeWord);
                    Enable = Enable.Remove(lineStart + lastItemIndex.Column + 1, lastItemIndex.Length - 1);
                    // Each assignment goes through the Enable setter, so the remove and the insert
                    // each rebind enableLogic and raise their own change notifications.
                    Enable = Enable.Insert(lineStart + lastItemIndex.Column + 1, newName);
                }
            }

            SearchLogicalExpressions(list, searchEntry, isCaseSensitive, isMatchWholeWord);

            if (replaced)
            {
                // Save runs once after all searching, and only if a replacement happened. It
                // rebuilds the DLL from the rewritten Enable text before saving.
                System.Windows.Threading.Dispatcher.CurrentDispatcher.Invoke(() => { Save(); });
            }

            return list;
        }

        private int LastReferenceLineStart(string searchEntry, bool isCaseSensitive, bool isMatchWholeWord)
        {
            // Finds the offset in Enable where the last line containing a match begins, or 0 if no
            // line matches. For Enable "a\n@X" the lines start at 0 and 2, so a match of X returns
            // 2. Each line adds its length plus one for the removed '\n'. Any '\r' stays in the
            // line and is counted, so offsets still line up with the full string.
            int lineStart = 0;
            int result = 0;
            foreach (string line in Enable.Split('\n'))
            {
                List<MessageData> lineList = new List<MessageData>();
                SearchTags(searchEntry, line, lineList, GetEditorReference("Enabled"), isCaseSensitive, isMatchWholeWord, -1, -1, -1, -1, -1, -1, -1);
                if (lineList.Count > 0)
                    result = lineStart;
                lineStart += line.Length + 1;
            }
            return result;
        }

        private void SearchLogicalExpressions(List<MessageData> list, string searchEntry, bool isCaseSensitive, bool isMatchWholeWord)
        {
        }

        public override void SearchTags(string searchEntry, string property, List<MessageData> list, EditorReference ed, bool isCaseSensitive, bool isMatchWholeWord, int line = -1, int column = -1, int rowGroup = -1, int tableLine = -1, int tableColumn = -1, int Inline = -1, int TableCellInline = -1)
        {
            // Text that is null, empty or has no '@' holds no tags, so nothing is added.
            if (string.IsNullOrEmpty(property) || !property.Contains('@'))
                return;

            foreach (string cadena in property.Split('\n').ToList())
            {
                // Tags are enumerated one line at a time, so each match's Position is relative to
                // its line, not to the whole property.
                TagEnumerator tagEnumerator = new TagEnumerator(cadena, null);
                while (tagEnumerator.MoveNext())
                {

                    string item_comp = "";
                    string searchEntry_comp = "";

                    if (isCaseSensitive)
                    {
                        // For case-sensitive searches, concatenating "" gives the raw TagFull as a
                        // string. The other branch uppercases both sides.
                        item_comp = tagEnumerator.Current.TagFull + "";
                        searchEntry_comp = searchEntry;
                    }
                    else
                    {
                        item_comp = tagEnumerator.Current.TagFull.ToUpper();
                        searchEntry_comp = searchEntry.ToUpper();
                    }

                    // One leading '@' is dropped from both sides, so "@AB" and "AB" compare alike.
                    if (item_comp.StartsWith('@'.ToString()))
                        item_comp = item_comp.Substring(1);

                    if (searchEntry_comp.StartsWith('@'.ToString()))
                        searchEntry_comp = searchEntry_comp.Substring(1);

                    if (isMatchWholeWord)
                    {
                        // Whole-word mode needs exact equality after normalising, or a raw entry
                        // of "*". Only this mode records the full tag length.
                        if (item_comp.Equals(searchEntry_comp) || searchEntry == "*")
                            // Equals the text
                            list.Add(CreateTagReference(tagEnumerator.Current.TagFull,
                                new VXLEditorReference(((VXLEditorReference)ed).GetReferenceInfo(),
                                tagEnumerator.Current.Position,
                                tagEnumerator.Current.TagFull.Length,
                                item_comp)));
                    }
                    else if (searchEntry_comp.StartsWith('@'.ToString()))// start with @, tags of this type
                    {
                        // Reached only when the entry began with two '@' characters, since one was
                        // already stripped. For example, "@@AB" matches tags starting with AB.
                        searchEntry_comp = searchEntry_comp.Substring(1);

                        if (item_comp.StartsWith(searchEntry_comp) || searchEntry == "@*")
                            // Start with the text
                            list.Add(CreateTagReference(tagEnumerator.Current.TagFull,
                                new VXLEditorReference(((VXLEditorReference)ed).GetReferenceInfo(),
                                tagEnumerator.Current.Position,
                                searchEntry.Length + 1,
                                item_comp)));
                    }
                    else if (searchEntry_comp.StartsWith("*") && searchEntry_comp.EndsWith("*"))
                    {
                        // Every '*' is removed, so "*AB*" matches any tag containing AB.
                        searchEntry_comp = searchEntry_comp.Replace("*", "");
                        if (item_comp.Contains(searchEntry_comp))
                            list.Add(CreateTagReference(tagEnumerator.Current.TagFull,
                                new VXLEditorReference(((VXLEditorReference)ed).GetReferenceInfo(),
                                tagEnumerator.Current.Position,
                                searchEntry.Length + 1,
                                item_comp)));
                    }
                    else if (searchEntry_comp.StartsWith("*"))
                    {
                        // A leading '*' means a suffix match: "*AB" matches tags ending in AB.
                        searchEntry_comp = searchEntry_comp.Substring(1);

                        if (item_comp.EndsWith(searchEntry_comp))
                            list.Add(CreateTagReference(tagEnumerator.Current.TagFull,
                                new VXLEditorReference(((VXLEditorReference)ed).GetReferenceInfo(),
                                tagEnumerator.Current.Position,
                                searchEntry.Length + 1,
                                item_comp)));
                    }
                    else if (searchEntry_comp.EndsWith("*"))
                    {
                        // Every '*' is removed before the prefix test, so "AB*" matches tags
                        // starting with AB.
                        searchEntry_comp = searchEntry_comp.Replace("*", "");

                        if (item_comp.StartsWith(searchEntry_comp))
                            list.Add(CreateTagReference(tagEnumerator.Current.TagFull,
                                new VXLEditorReference(((VXLEditorReference)ed).GetReferenceInfo(),
                                tagEnumerator.Current.Position,
                                searchEntry.Length + 1,
                                item_comp)));
                    }
                    else if (item_comp.Contains(searchEntry_comp))
                    {
                        // With no wildcard, any tag containing the entry matches. Outside
                        // whole-word mode, Length is the raw entry length plus one. For entry "AB"
                        // in tag "@ABCD" the Length is 3, so the rename in GetTagReferences
                        // replaces just "AB" and leaves "@newCD".
                        list.Add(CreateTagReference(tagEnumerator.Current.TagFull,
                            new VXLEditorReference(((VXLEditorReference)ed).GetReferenceInfo(),
                            tagEnumerator.Current.Position,
                            searchEntry.Length + 1,
                            item_comp)));
                    }
                }
                // The enumerator is disposed after each line, before the next one is created.
                tagEnumerator.Dispose();
                tagEnumerator = null;
            }
        }

        public override EditorReference GetEditorReference()
        {
            // Makes a reference with no info string. The overload below records a property label,
            // such as "Enabled" or "Enable".
            return new VXLEditorReference();
        }

        public EditorReference GetEditorReference(string info)
        {
            return new VXLEditorReference(info);
        }

        public override bool Validate(ref List<MessageData> errors, bool detailedValition)
        {
            // Base validation runs first, and its result is carried through. An empty Enable field
            // adds no errors.
            bool result = base.Validate(ref errors, detailedValition);

            if (!string.IsNullOrEmpty(enable))
            {
                // A literal TRUE or FALSE in any case needs no tag parsing, so the base result is
                // returned at once.
                if (Enable.ToUpper().Equals("TRUE") || Enable.ToUpper().Equals("FALSE"))
                    return result;

                TagEnumerator enumerator = new TagEnumerator(Enable, null);

                //Syntax erros
                while (enumerator.MoveNext())
                {
                    if (enumerator.Current != null)
                    {
                        // Each tag the enumerator reports with an error code adds one localized
                        // message, pointing at the Enable property, and makes the result false.
                        // Scanning continues, so every faulty tag is listed.
                        if (enumerator.Current.ErrorCode.Key != EnumTagStringErrors.NoError)
                        {
                            errors.Add(new MessageData(string.Format(
                                ConfigSuite.Internationalization.StringTable.GeneralValidation_Error,
                                string.Format("{0} - {1}", enumerator.Current.ErrorCode.Key, enumerator.Current.ErrorCode.Value),
                                Name, "Enable"), FullNameDocument, GetEditorReference("Enable")));
                            result = false;
                        }
                    }
                }

                enumerator.Dispose();
            }


            return result;
        }

        public override bool BuildDll(bool isRuntime = false)
        {
            // The units are taken out first: disposing a compiler disposes its units, and
            // enableLogic is reused by the next compiler.
            if (compiler != null)
            {
                compiler.Units.Clear();
                compiler.Dispose();
            }
            // A new compiler is made on every call, set to produce a DLL file.
            compiler = logicFactory.CreateCompiler(true);
            compiler.GenerateDll = true;

            // Makes sure enableLogic exists and holds the current Enable text before it is added
            // as a unit.
            BindValueWithEnable();

            compiler.Units.Add(enableLogic);

            // The compiler is named after the compiled group name of Name under the document
            // directory, and it writes into the document folder.
            string nameSpaceGroup = Paths.ReturnCompiledGroupName(Name, this.Editor.DocDirectory);
            compiler.Name = nameSpaceGroup;
            compiler.Path = this.Folder;

            if (isRuntime)
            {
                // At runtime an already-built DLL for this document in Folder is loaded instead of
                // being recompiled. Without that file, or when not at runtime, the expression is
                // compiled.
                if (File.Exists(System.IO.Path.Combine(Folder, "SmartView.CustomLogic." + Name) + ".dll"))
                    return compiler.Load();
            }

            return compiler.Compile(true);
        }

        protected override void Dispose(bool disposing)
        {
            // The disposed flag makes repeated calls do nothing after the first.
            if (!disposed)
            {
                if (disposing)
                {
                    //Dealoc managed objects
                    if (enableLogic != null)
                    {
                        // enableLogic is released before the compiler that still lists it as a
                        // unit.
                        enableLogic.Dispose();
                        enableLogic = null;
                    }

                    if (compiler != null)
                    {
                        compiler.Dispose();
                        compiler = null;
                    }

                    // With these fields nulled, Enable reads "" and ServerIP reads "localhost" on
                    // a disposed document.
                    enable = null;
                    foreground = null;
                    serverIP = null;
                }

                // The base class is disposed on both the managed and the finalizer path, before
                // the flag is set.
                base.Dispose(disposing);
                disposed = true;
            }
        }

        #endregion
    }
}
