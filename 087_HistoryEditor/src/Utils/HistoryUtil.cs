/*
 * Static runtime helpers over history documents. They list documents through one shared editor
 * instance and find a document by file name or by configured tag. They also create and delete
 * documents and edit their tag lists, deadbands, storage type, retention, save modes and database
 * table layout. Each editing method loads the document with GetHistoryDocument, changes the
 * default item and, for settings, copies the value onto every item, then saves and raises the
 * matching static delegate for subscribers. The editing methods report failures through
 * RuntimeLogger and a false or empty result instead of throwing. Subscribers attach through the
 * Register methods, which do nothing while the application is being validated.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors;
using Kernel.DataBaseHelper;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.Linq;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace HistoryEditor.Utils
{
    /// <summary>
    /// All members are static, so the delegates and the editor instance below are shared by every
    /// caller in the process; there is no per-instance state.
    /// </summary>
    public class HistoryUtil
    {
        #region Declaraciones
        /// <summary>
        /// Raised with the short file name after Create saves a new document; Create is the only
        /// method here that invokes it.
        /// </summary>
        public delegate void UpdateHistoryRuntime(string docName);
        public static UpdateHistoryRuntime UpdateHistoryRuntimeEvent;
        /// <summary>
        /// Registration is skipped entirely while LogicalCompiler.ValidatingApplication is set.
        /// Otherwise every subscription with the same method is removed first and then handler is
        /// added, so registering OnUpdate twice leaves an invocation list of length one. Only
        /// Method is compared, so the same method on another object instance is replaced too. The
        /// other Register methods below follow this same guard-and-replace rule.
        /// </summary>
        public static void RegisterUpdateHistoryRuntimeEvent(UpdateHistoryRuntime handler)
        {
            if (Kernel.Logic.LogicalCompiler.ValidatingApplication)
            {
                return;
            }
            // The removal pass runs only when something is subscribed; it is what makes a repeated
            // registration replace the old entry instead of stacking a second one.
            if (UpdateHistoryRuntimeEvent != null)
            {
                UnregisterUpdateHistoryRuntimeEvent(handler);
            }
            UpdateHistoryRuntimeEvent += handler;
        }
        /// <summary>
        /// Walks the array returned by GetInvocationList, so removing from the field during the
        /// loop does not disturb the iteration. Every entry whose MethodInfo equals handler's is
        /// removed, whatever its Target. Nothing happens when the field is null. The other
        /// Unregister methods below work the same way.
        /// </summary>
        public static void UnregisterUpdateHistoryRuntimeEvent(UpdateHistoryRuntime handler)
        {
            if (UpdateHistoryRuntimeEvent != null)
            {
                foreach (Delegate tempDb in UpdateHistoryRuntimeEvent.GetInvocationList())
                {
                    if (tempDb.Method == handler.Method)
                    {
                        UpdateHistoryRuntimeEvent -= (UpdateHistoryRuntime)tempDb;
                    }
                }
            }
        }

        /// <summary>
        /// appended is true when AppendTags adds tags, and false when RemoveTags or Delete drop
        /// them; tags carries the affected tag names.
        /// </summary>
        public delegate void UpdateTagsHistory(string docName, bool appended, List<string> tags);
        public static UpdateTagsHistory UpdateTagsHistoryEvent;
        public static void RegisterUpdateTagsHistoryEvent(UpdateTagsHistory handler)
        {
            if (Kernel.Logic.LogicalCompiler.ValidatingApplication)
            {
                return;
            }
            if (UpdateTagsHistoryEvent != null)
            {
                UnregisterUpdateTagsHistoryEvent(handler);
            }
            UpdateTagsHistoryEvent += handler;
        }
        public static void UnregisterUpdateTagsHistoryEvent(UpdateTagsHistory handler)
        {
            if (UpdateTagsHistoryEvent != null)
            {
                foreach (Delegate tempDb in UpdateTagsHistoryEvent.GetInvocationList())
                {
                    if (tempDb.Method == handler.Method)
                    {
                        UpdateTagsHistoryEvent -= (UpdateTagsHistory)tempDb;
                    }
                }
            }
        }

        /// <summary>
        /// Raised by UpdateTagsDeadband with the caller's whole tag-to-deadband map, including keys
        /// that matched no item.
        /// </summary>
        public delegate void UpdateHistTagsDeadband(Dictionary<string, double> tags);
        public static UpdateHistTagsDeadband UpdateTagsDeadbandEvent;
        public static void RegisterUpdateTagsDeadbandEvent(UpdateHistTagsDeadband handler)
        {
            if (Kernel.Logic.LogicalCompiler.ValidatingApplication)
            {
                return;
            }
            if (UpdateTagsDeadbandEvent != null)
            {
                UnregisterUpdateTagsDeadbandEvent(handler);
            }
            UpdateTagsDeadbandEvent += handler;
        }
        public static void UnregisterUpdateTagsDeadbandEvent(UpdateHistTagsDeadband handler)
        {
            if (UpdateTagsDeadbandEvent != null)
            {
                foreach (Delegate tempDb in UpdateTagsDeadbandEvent.GetInvocationList())
                {
                    if (tempDb.Method == handler.Method)
                    {
                        UpdateTagsDeadbandEvent -= (UpdateHistTagsDeadband)tempDb;
                    }
                }
            }
        }

        /// <summary>
        /// Raised by ChangeType with the TagName of every item; isProperty true means the document
        /// moved to storage type 0, and connectionItem is passed through as the caller gave it.
        /// </summary>
        public delegate void UpdateHistType(List<string> tags, bool isProperty, string connectionItem);
        public static UpdateHistType UpdateHistTypeEvent;
        public static void RegisterUpdateHistTypeEvent(UpdateHistType handler)
        {
            if (Kernel.Logic.LogicalCompiler.ValidatingApplication)
            {
                return;
            }
            if (UpdateHistTypeEvent != null)
            {
                UnregisterUpdateHistTypeEvent(handler);
            }
            UpdateHistTypeEvent += handler;
        }
        public static void UnregisterUpdateHistTypeEvent(UpdateHistType handler)
        {
            if (UpdateHistTypeEvent != null)
            {
                foreach (Delegate tempDb in UpdateHistTypeEvent.GetInvocationList())
                {
                    if (tempDb.Method == handler.Method)
                    {
                        UpdateHistTypeEvent -= (UpdateHistType)tempDb;
                    }
                }
            }
        }

        /// <summary>
        /// Raised by ChangeSettings with every item's TagName and the retention values exactly as
        /// requested.
        /// </summary>
        public delegate void UpdateHistSettings(List<string> tags, bool neverDelete, int daysToKeep);
        public static UpdateHistSettings UpdateHistSettingsEvent;
        public static void RegisterUpdateHistSettingsEvent(UpdateHistSettings handler)
        {
            if (Kernel.Logic.LogicalCompiler.ValidatingApplication)
            {
                return;
            }
            if (UpdateHistSettingsEvent != null)
            {
                UnregisterUpdateHistSettingsEvent(handler);
            }
            UpdateHistSettingsEvent += handler;
        }
        public static void UnregisterUpdateHistSettingsEvent(UpdateHistSettings handler)
        {
            if (UpdateHistSettingsEvent != null)
            {
                foreach (Delegate t in UpdateHistSettingsEvent.GetInvocationList())
                {
                    if (t.Method == handler.Method)
                    {
                        UpdateHistSettingsEvent -= (UpdateHistSettings)t;
                    }
                }
            }
        }

        /// <summary>
        /// Raised by AddSaveMode with added true and by RemoveSaveMode with added false; type uses
        /// their 0, 1 and other codes, and param is empty on removal.
        /// </summary>
        public delegate void UpdateSaveMode(string docName, bool added, int type, string param);
        public static UpdateSaveMode UpdateSaveModeEvent;
        public static void RegisterUpdateSaveModeEvent(UpdateSaveMode handler)
        {
            if (Kernel.Logic.LogicalCompiler.ValidatingApplication)
            {
                return;
            }
            if (UpdateSaveModeEvent != null)
            {
                UnregisterUpdateSaveModeEvent(handler);
            }
            UpdateSaveModeEvent += handler;
        }
        public static void UnregisterUpdateSaveModeEvent(UpdateSaveMode handler)
        {
            if (UpdateSaveModeEvent != null)
            {
                foreach (Delegate tempDb in UpdateSaveModeEvent.GetInvocationList())
                {
                    if (tempDb.Method == handler.Method)
                    {
                        UpdateSaveModeEvent -= (UpdateSaveMode)tempDb;
                    }
                }
            }
        }

        /// <summary>
        /// Raised by ChangeTableType after tables are dropped and the document saved, carrying the
        /// document's resulting TableName and StoreQuality rather than the raw optional arguments.
        /// </summary>
        public delegate void UpdateTableType(string docName, int type, string tableName, bool storeQuality);
        public static UpdateTableType UpdateTableTypeEvent;
        public static void RegisterUpdateTableTypeEvent(UpdateTableType handler)
        {
            if (Kernel.Logic.LogicalCompiler.ValidatingApplication)
            {
                return;
            }
            if (UpdateTableTypeEvent != null)
            {
                UnregisterUpdateTableTypeEvent(handler);
            }
            UpdateTableTypeEvent += handler;
        }
        public static void UnregisterUpdateTableTypeEvent(UpdateTableType handler)
        {
            if (UpdateTableTypeEvent != null)
            {
                foreach (Delegate tempDb in UpdateTableTypeEvent.GetInvocationList())
                {
                    if (tempDb.Method == handler.Method)
                    {
                        UpdateTableTypeEvent -= (UpdateTableType)tempDb;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        ///   Retorna la lista de archivos historicos existentes.
        /// </summary>
        private static readonly HistEditor _histEditor = new HistEditor();
        /// <summary>
        /// Calls GetAllDocuments on every read; nothing is cached here, so each foreach below
        /// fetches a fresh list once.
        /// </summary>
        public static IList<string> HistoryDocs
        {
            get
            {
                return _histEditor.GetAllDocuments();
            }
        }

        /// <summary>
        /// Returns the first document, in HistoryDocs order, whose items include the tag, comparing
        /// item.Tag case-insensitively through ToUpper; a null name returns null at once. A
        /// document is created for each file in turn until a match is found, so the cost grows with
        /// the number of files and items.
        /// </summary>
        public static HistoryDocument GetHistoryDocumentOfTag(string tagName)
        {
            if (tagName == null)
            {
                return null;
            }
            foreach (var file in HistoryDocs)
            {
                // The as cast gives null for documents that are not a HistoryDocument, and those
                // are skipped.
                var doc = _histEditor.CreateDocument(file) as HistoryDocument;
                if (doc != null)
                {
                    foreach (var item in doc.Items)
                    {
                        if (item.Tag != null && item.Tag.ToUpper() == tagName.ToUpper())
                        {
                            return doc;
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        ///   Retorna el documento cuyo nombre de archivo es "FileName"
        /// </summary>
        public static HistoryDocument GetHistoryDocument(string historyFile)
        {
            // Null or empty input returns null without fetching the document list.
            if (string.IsNullOrEmpty(historyFile))
            {
                return null;
            }
            // The editor extension, when present, is dropped, so "Line1.v2.hist" becomes
            // "Line1.v2". Other dots in the name are kept.
            if (historyFile.EndsWith("." + _histEditor.Extention, StringComparison.CurrentCultureIgnoreCase))
            {
                historyFile = historyFile.Substring(0, historyFile.Length - _histEditor.Extention.Length - 1);
            }
            // Each entry is matched in two ways after backslashes become slashes, both ignoring
            // case: by its last path segment, or whole against the whole argument. For an entry
            // "Area\Line1" the arguments "line1" and "area/LINE1" both match. The first matching
            // entry wins, and the editor creates a document for it on every call.
            foreach (var file in HistoryDocs)
            {
                var name = file.Replace("\\", "/");
                // Takes the last slash-separated segment; an entry without slashes is compared
                // whole.
                name = name.Split('/')[name.Split('/').Length - 1];
                if (name.Equals(historyFile, StringComparison.CurrentCultureIgnoreCase)
                    || file.Replace("\\", "/").Equals(historyFile.Replace("\\", "/"), StringComparison.CurrentCultureIgnoreCase))
                {
                    return _histEditor.CreateDocument(file) as HistoryDocument;
                }
            }
            return null;
        }

        #region FUNCIONES AUXILIARES
        /// <summary>
        ///   Verifica que el nombre de la carpeta no contenga caracteres invalidos.
        /// </summary>
        private static bool ValidateName(object input)
        {
            // Rejects a trailing separator, then splits on the platform separator if present, else
            // on '/', and requires every segment to pass IsValidNamePart. Because empty segments
            // fail, "a//b" and "/a" are rejected, while "Area/Line1" passes when neither part
            // holds an invalid folder character. When the platform separator is present, '/' is
            // not split on and stays inside the segments.
            var name = input as string;
            string[] histParts;
            if (name.EndsWith(System.IO.Path.DirectorySeparatorChar))
            {
                return false;
            }
            if (name.Contains(System.IO.Path.DirectorySeparatorChar))
            {
                histParts = ((string)input).Split(System.IO.Path.DirectorySeparatorChar);
            }
            else if (name.Contains('/'))
            {
                if (name.EndsWith('/'))
                {
                    return false;
                }
                histParts = ((string)input).Split('/');
            }
            else
            {
                // With no separator at all the whole name is checked as a single segment.
                return IsValidNamePart(input);
            }
            foreach (var part in histParts)
            {
                if (!IsValidNamePart(part))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        ///   Verifica que el nombre del archivo no contenga caracteres inválidos.
        /// </summary>
        /// <returns>
        ///   True: El archivo puede crearse;
        ///   false: El nombre contiene caracteres inválidos, no corresponde a un nombre de archivo valido.
        /// </returns>
        private static bool IsValidNamePart(object part)
        {
            // Null or empty gives false; otherwise the result is false as soon as any character
            // appears in Constants.InvalidFolderChars, and true when none does.
            if (!string.IsNullOrEmpty((string)part))
            {
                if (((string)part).Any(_ => Kernel.Helpers.Constants.InvalidFolderChars.Contains(_)))
                {
                    return false;
                }
                return true;
            }
            return false;
        }
        #endregion

        #region CREAR UN ARCHIVO HISTORICO VACIO
        /// <summary>
        ///   Crea el archivo historico vacio con los datos que se le pasan por parametro.
        /// </summary>
        /// <param name="historyName"> Debe contener la ruta relativa desde la carpeta Historicos, debe excluir la extension </param>
        /// <param name="connectionItem"> Opcional, es el IIdentification de un IDatabaseConnection para historicos en base de datos </param>
        /// <param name="tags"> Lista de tags que configurara el historico </param>
        /// <returns> True en caso de haberse ejecutado con exito; false en caso contrerio </returns>
        public static bool Create(string historyName, string connectionItem, List<string> tags)
        {
            // Any exception from validation, lookup or SaveAs is logged with the
            // "SVHistory.Create" label and turned into false, so callers see only the boolean.
            try
            {
                // Verifica la exixtencia del nombre del archivo
                //  y la del item de conexion
                if (!ValidateName(historyName))
                {
                    RuntimeLogger.Log(MessageSeverity.Error,
                                      RuntimeSource.History,
                                      string.Format(StringTable.SVHistory_Create_Error, "history name"));
                    return false;
                }
                // A connection item is optional; when one is given, it must contain no character
                // from the same invalid-folder set used for name parts.
                if (!string.IsNullOrEmpty(connectionItem) && connectionItem.Any(_ => Kernel.Helpers.Constants.InvalidFolderChars.Contains(_)))
                {
                    RuntimeLogger.Log(MessageSeverity.Error,
                                      RuntimeSource.History,
                                      string.Format(StringTable.SVHistory_Create_Error, "connection item"));
                    return false;
                }

                // Verifica la existencia de datos invalidos en
                // la lista de tags
                if (tags.Any(c => c.Replace("[", "")
                                    .Replace("]", "")
                                    .Replace(".", "")
                                    .Any(d => !Kernel.Tag.TagManager.IsValidTagChar(d))))
                {
                    // Reached when any tag, after its brackets and dots are removed, still holds a
                    // character TagManager rejects; "[Area].Pump1" is judged as "AreaPump1". A
                    // single bad tag rejects the whole call before anything is written.
                    RuntimeLogger.Log(MessageSeverity.Error,
                                  RuntimeSource.History,
                                  string.Format(StringTable.SVHistory_Create_Error, "tag name"));
                    return false;
                }

                // Verifica si ya existe el documento o no
                HistoryDocument doc = Utils.HistoryUtil.GetHistoryDocument(historyName);
                // A match found by either of GetHistoryDocument's rules makes Create fail and log,
                // leaving the existing document untouched.
                if (doc != null)
                {
                    var message = string.Format(StringTable.SVHIstory_Create_DocumentExits, historyName);
                    RuntimeLogger.Log(MessageSeverity.Error,
                                      RuntimeSource.History,
                                      message);
                    return false;
                }

                // El documento no existe, se crea uno nuevo con sus propiedades por defecto
                doc = new HistoryDocument();
                // The new document is bound to the shared editor, the same instance used to list
                // and load documents.
                doc.Editor = _histEditor;

                // The path is Paths.HistoryPath joined with the relative name. The extension is
                // appended only when the path does not already end with it, and this check is
                // case-sensitive.
                doc.Path = System.IO.Path.Combine(Kernel.Helpers.Paths.HistoryPath, historyName);
                if (!doc.Path.EndsWith("." + _histEditor.Extention))
                {
                    doc.Path += "." + _histEditor.Extention;
                }
                // Crea el item por defecto
                doc.DefaultItem = new HistoryItem();
                // Passing a connection item sets the default item to HistoryType 1, which
                // GetHistoryHeader reports as "Database"; without one the default item keeps the
                // type HistoryItem's constructor gives it.
                if (!string.IsNullOrEmpty(connectionItem))
                {
                    doc.DefaultItem.HistoryType = 1;
                    doc.DefaultItem.DatabaseConnection = connectionItem;
                }
                //Una vez que se ha verificado el Item de Conexion correcto, se crean los items de Historico
                if (tags.Count > 0)
                {
                    // Items are cleared and rebuilt only when tags were passed. Null or empty
                    // entries are skipped, so ["A", "", "B"] yields two items. Each item is built
                    // with the document, and only its TagName is set here.
                    doc.Items.Clear();
                    foreach (var tagS in tags)
                    {
                        if (!string.IsNullOrEmpty(tagS))
                        {
                            HistoryItem item = new HistoryItem(doc);
                            item.TagName = tagS;
                            doc.Items.Add(item);
                        }
                    }
                }

                // SaveAs, the runtime event and the debug log all receive only the last path
                // segment, so "Area/Line1" becomes "Line1".
                historyName = System.IO.Path.GetFileName(historyName);
                doc.SaveAs(historyName);
                UpdateHistoryRuntimeEvent?.Invoke(historyName);
                var okMsg = string.Format(StringTable.SVHistory_Create_Debug, historyName);
                RuntimeLogger.Log(MessageSeverity.Debug,
                                  RuntimeSource.History,
                                  okMsg);

            }
            catch (Exception e)
            {
                string msg = string.Format(StringTable.SVHistory_Exception, "SVHistory.Create", e.Message);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msg);
                return false;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Returns [full document name, tag deadband] for the first document holding the tag, or an
        /// empty list for an empty name or when no document holds it. The inner loop repeats
        /// GetHistoryDocumentOfTag's comparison on item.Tag, so once a document is found its first
        /// matching item supplies the deadband, formatted with the current culture.
        /// </summary>
        public static List<string> GetHistoryInfo(string tagName)
        {
            var result = new List<string>();
            if (!string.IsNullOrEmpty(tagName))
            {
                var doc = GetHistoryDocumentOfTag(tagName);
                if (doc != null)
                {
                    result.Add(doc.FullNameDocument);
                    foreach (var item in doc.Items)
                    {
                        if (item.Tag != null && item.Tag.ToUpper() == tagName.ToUpper())
                        {
                            result.Add(item.TagChangeDeadBand.ToString());
                            break;
                        }
                    }
                }
            }
            return result;
        }

        #region BORRAR UN ARCHIVO HISTORICO
        /// <summary>
        ///   Borra del runtime el archivo historico «fileName» (devuelve true si todo fue bien).
        /// </summary>
        /// <param name="historyName"> Nombre del documento historico. </param>
        public static bool Delete(string historyName)
        {
            try
            {
                // An empty name logs an invalid-parameter error, and a name that matches no
                // document logs not-found; both paths return false.
                if (!string.IsNullOrEmpty(historyName))
                {
                    var doc = GetHistoryDocument(historyName);
                    if (doc != null)
                    {
                        var tagsList = new List<string>();
                        foreach (HistoryItem item in doc.Items)
                        {
                            tagsList.Add(item.TagName);
                        }
                        // The removal event gets every item's TagName with appended false and is
                        // raised before the file is deleted, so the file is still on disk while
                        // handlers run.
                        if (UpdateTagsHistoryEvent != null)
                        {
                            UpdateTagsHistoryEvent(historyName, false, tagsList);
                        }
                        // A missing file is not treated as an error: the method still logs success
                        // and returns true.
                        if (System.IO.File.Exists(doc.Path))
                        {
                            System.IO.File.Delete(doc.Path);
                        }
                        var messageE = string.Format(StringTable.SVHistory_Delete_Debug,
                                                    historyName);
                        RuntimeLogger.Log(MessageSeverity.Debug,
                                          RuntimeSource.History,
                                          messageE);
                        return true;
                    }
                    var msg = string.Format(StringTable.SVHistory_DocumentNotFound,
                                            "SVHistory.Delete",
                                            historyName);
                    RuntimeLogger.Log(MessageSeverity.Error,
                                      RuntimeSource.History,
                                      msg);
                    return false;
                }
                var message = string.Format(StringTable.SVHistory_InvalidParameter, "SVHistory.Delete");
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, message);
            }
            catch (Exception e)
            {
                var tempDb = string.Format(StringTable.SVHistory_Exception, "SVHistory.Delete", e.Message);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, tempDb);
            }
            return false;
        }
        #endregion

        #region AGREGAR TAGS A HISTORICOS EXISTENTES
        /// <summary>
        ///   Agrega en los datos de ejecución un tag asociado al historico indicado por «pFile».
        /// </summary>
        /// <param name="historyName"> Nombre del archivo historico a agregar los tags. </param>
        /// <param name="tags"> Lista de tags a agregar en el historico. </param>
        public static bool AppendTags(string historyName, List<string> tags)
        {
            try
            {
                // Rejects a null or empty tag list or a blank history name. A list holding a
                // single empty string is rejected separately, while blanks mixed with real names
                // are skipped later in the loop.
                if (tags == null || tags.Count == 0 || string.IsNullOrEmpty(historyName))
                {
                    var message = string.Format(StringTable.SVHistory_InvalidParameter,
                                                "SVHistory.AppendTags");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, message);
                    return false;
                }
                if (tags.Count == 1 && tags.First() == "")
                {
                    string messageE = string.Format(StringTable.SVHistory_InvalidParameter,
                                                 "SVHistory.AppendTags");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, messageE);
                    return false;
                }
                var doc = GetHistoryDocument(historyName);
                if (doc == null)
                {
                    string messageE = string.Format(StringTable.SVHistory_DocumentNotFound,
                                                 "SVHistory.AppendTags",
                                                 historyName);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, messageE);
                    return false;
                }
                var repeated = new List<string>();
                // The scan covers every other document; a tag already configured in the target
                // is reported below.
                foreach (var file in HistoryDocs)
                {
                    // Each other document is loaded by name and told apart from the target by
                    // Path. Every requested tag found in it, compared case-insensitively on
                    // TagName, is logged and added to repeated, once for each document that holds
                    // it.
                    var d = GetHistoryDocument(file);
                    if (d != null && d.Path != doc.Path)
                    {
                        foreach (var tagToAdd in tags)
                        {
                            if (!string.IsNullOrEmpty(tagToAdd))
                            {
                                if (d.Items.FirstOrDefault(h => h.TagName.ToUpper() == tagToAdd.ToUpper()) != null)
                                {
                                    var message2 = string.Format(StringTable.SVHistory_AppendTags_AlreadyConfiguredAnotherDoc,
                                                                 tagToAdd,
                                                                 historyName,
                                                                 file);
                                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, message2);
                                    repeated.Add(tagToAdd);
                                }
                            }
                        }
                    }
                }
                // Except removes the repeated names and also collapses duplicates, because it
                // returns a distinct sequence: ["A","B","B","C"] with repeated ["C"] becomes
                // ["A","B"]. Its comparison is case-sensitive, but repeated holds the caller's own
                // spellings, so they still match.
                tags = tags.Except(repeated).ToList();
                var appendNewItem = false;
                var added = new List<string>();
                foreach (var tagToAdd in tags)
                {
                    if (!string.IsNullOrEmpty(tagToAdd))
                    {
                        // A tag already in the target document, compared case-insensitively, is
                        // logged and skipped; it does not fail the call.
                        var item = doc.Items.FirstOrDefault(t => t.TagName.ToUpper() == tagToAdd.ToUpper());
                        if (item != null)
                        {
                            var message2 = string.Format(StringTable.SVHistory_AppendTags_AlreadyConfigured,
                                                         tagToAdd,
                                                         historyName);
                            RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, message2);
                            continue;
                        }
                        // The tag must resolve to a runtime tag that is not a dummy; otherwise it
                        // is logged as missing and skipped.
                        var tag = Kernel.Tag.TagManager.GetRuntimeTagFromTagName(tagToAdd);
                        if (tag == null || Kernel.Tag.TagManager.IsDummyTag(tag))
                        {
                            var message2 = string.Format(StringTable.SVHistory_AppendTags_TagNotExist,
                                                         tagToAdd,
                                                         historyName);
                            RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, message2);
                            continue;
                        }
                        item = new HistoryItem(doc);
                        item.TagName = tagToAdd;
                        // New items are inserted at Count - 1, just before the current last item:
                        // into [A, B] a new C gives [A, C, B]; into an empty list it goes at index
                        // 0.
                        var index = doc.Items.Count > 0 ? doc.Items.Count - 1 : 0;
                        doc.Items.Insert(index, item);
                        added.Add(tagToAdd);
                        appendNewItem = true;
                        var tempDb = string.Format(StringTable.SVHistory_AppendTags_Debug,
                                                   tagToAdd,
                                                   historyName);

                        RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.History, tempDb);
                    }
                }
                // Saving and the event happen only if at least one tag was added; when every tag
                // was skipped nothing is written and false is returned.
                if (appendNewItem)
                {
                    doc.Save();
                    // The event receives only the tags that were added.
                    UpdateTagsHistoryEvent?.Invoke(historyName, true, added);
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                string message = string.Format(StringTable.SVHistory_Exception,
                                               "SVHistory.AppendTags",
                                               e.Message);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, message);
                return false;
            }
        }
        #endregion

        #region QUITAR TAGS A HISTORICOS EXISTENTES
        /// <summary>
        ///   Quita de los datos de ejecución el tag «tagName» asociado al historico indicado por «pFile».
        /// </summary>
        /// <param name="historyName"> Nombre del documento al que se quitaran lso tags.  </param>
        /// <param name="tags"> Lista de tags a eliminar de la configuración del historico. </param>
        public static bool RemoveTags(string historyName, List<string> tags)
        {
            try
            {
                // Same parameter check as AppendTags, but without the single-empty-string case;
                // blank names are skipped inside the loop instead.
                if (tags == null || tags.Count == 0 || string.IsNullOrEmpty(historyName))
                {
                    var message = string.Format(StringTable.SVHistory_InvalidParameter,
                                                "SVHistory.RemoveTags");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, message);
                    return false;
                }
                var doc = GetHistoryDocument(historyName);
                if (doc == null)
                {
                    var tempDb2 = string.Format(StringTable.SVHistory_DocumentNotFound,
                                                "SVHistory.RemoveTags",
                                                historyName);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, tempDb2);
                    return false;
                }
                var removed = new List<string>();
                foreach (var tagToRemove in tags)
                {
                    if (!string.IsNullOrEmpty(tagToRemove))
                    {
                        // Only the first item whose TagName matches case-insensitively is removed.
                        // The name recorded for the event is the caller's spelling, not the stored
                        // one.
                        var item = doc.Items.FirstOrDefault(t => t.TagName.ToUpper() == tagToRemove.ToUpper());
                        if (item != null)
                        {
                            doc.Items.Remove(item);
                            removed.Add(tagToRemove);
                            var tempDb = string.Format(StringTable.SVHistory_RemoveTags_Debug,
                                                       tagToRemove,
                                                       historyName);
                            RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.History, tempDb);
                        }
                        else
                        {
                            var message2 = string.Format(StringTable.SVHistory_RemoveTags_NotConfigured,
                                                         tagToRemove,
                                                         historyName);
                            RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, message2);
                        }
                    }
                }
                if (removed.Count > 0)
                {
                    // Here the event is raised before Save, the reverse of AppendTags. The result
                    // is true if any tag was removed, even when other requested tags were not
                    // configured.
                    UpdateTagsHistoryEvent?.Invoke(historyName, false, removed);
                    doc.Save();
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                string message = string.Format(StringTable.SVHistory_Exception, "SVHistory.RemoveTags", e.Message);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, message);
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Sets TagChangeDeadBand on each item whose TagName is a key of tags, using exact
        /// case-sensitive matching: {"Pump1": 0.5} updates item Pump1 but not PUMP1. The document
        /// is saved only when some item matched, but the deadband event fires with the full map
        /// whenever the document was found. A missing document returns false without logging, and
        /// exceptions are logged and return false.
        /// </summary>
        public static bool UpdateTagsDeadband(string historyName, Dictionary<string, double> tags)
        {
            try
            {
                var doc = GetHistoryDocument(historyName);
                bool res = false;
                if (doc != null && doc.Items != null)
                {
                    var keys = tags.Keys.ToList();
                    foreach (HistoryItem item in doc.Items)
                    {
                        if (keys.Contains(item.TagName))
                        {
                            item.TagChangeDeadBand = tags[item.TagName];
                            res = true;
                        }
                    }
                    if (res)
                    {
                        doc.Save();
                    }
                    UpdateTagsDeadbandEvent?.Invoke(tags);
                }
                return res;
            }
            catch (Exception e)
            {
                string message = string.Format(StringTable.SVHistory_Exception,
                                               "SVHistory.UpdateTagsDeadband",
                                               e.Message);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, message);
                return false;
            }
        }

        #region CAMBIAR EL TIPO DE UN ARCHIVO HISTORICO
        /// <summary>
        ///   Cambia el tipo del archivo historico.
        /// </summary>
        /// <param name="historyName"> Nombre del archivo historico. </param>
        /// <param name="isProperty"> Indica si el historico pasa a ser propietario en lugar de base de datos. </param>
        /// <param name="connectionItem"> Nueva conexion a base de datos. </param>
        public static bool ChangeType(string historyName, bool isProperty, string connectionItem)
        {
            // result becomes true whenever the document is found, whether or not anything changed;
            // it stays false for a blank name, a missing document or an exception.
            var result = false;
            try
            {
                if (!string.IsNullOrEmpty(historyName))
                {
                    var doc = GetHistoryDocument(historyName);
                    if (doc != null)
                    {
                        // A document without a default item gets a fresh one, so the comparisons
                        // below have values to read.
                        if (doc.DefaultItem == null)
                        {
                            doc.DefaultItem = new HistoryItem();
                        }
                        var success = false;
                        List<string> list = new List<string>();
                        // Moving to type 0 happens only when the default item is not already 0.
                        // Item connections are left as they are, and connectionItem is ignored on
                        // this branch.
                        if (isProperty)
                        {
                            if (doc.DefaultItem.HistoryType != 0)
                            {
                                doc.DefaultItem.HistoryType = 0;
                                foreach (var item in doc.Items)
                                {
                                    item.HistoryType = doc.DefaultItem.HistoryType;
                                    list.Add(item.TagName);
                                }
                                success = true;
                            }
                        }
                        else if (doc.DefaultItem.HistoryType != 1
                                 || doc.DefaultItem.DatabaseConnection != connectionItem)
                        {
                            // This branch runs when the type is not 1 or the connection differs,
                            // such as a type-1 document moved to another connection. The default
                            // item and every item get type 1 and the new connection.
                            doc.DefaultItem.HistoryType = 1;
                            doc.DefaultItem.DatabaseConnection = connectionItem;
                            foreach (var item in doc.Items)
                            {
                                item.HistoryType = doc.DefaultItem.HistoryType;
                                item.DatabaseConnection = doc.DefaultItem.DatabaseConnection;
                                list.Add(item.TagName);
                            }
                            success = true;
                        }
                        if (success)
                        {
                            doc.Save();
                            // Saving and the type event happen only when a branch changed
                            // something; list holds every item's TagName.
                            var updateHistType = UpdateHistTypeEvent;
                            updateHistType?.Invoke(list, isProperty, connectionItem);
                        }
                        result = true;
                    }
                    else
                    {
                        string msg = string.Format(StringTable.SVHistory_DocumentNotFound,
                                                    "SVHistory.CjangeType",
                                                    historyName);
                        RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msg);
                    }
                }
                else
                {
                    string message = string.Format(StringTable.SVHistory_InvalidParameter,
                                                   "SVHistory.ChangeType");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, message);
                }
            }
            catch (Exception e)
            {
                string message = string.Format(StringTable.SVHistory_Exception,
                                               "SVHistory.ChangeType",
                                               e.Message);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, message);
            }
            return result;
        }
        #endregion

        #region CAMBIAR LAS CONFIGURACIONES DE UN ARCHIVO HISTORICO
        /// <summary>
        ///   Cambia las configuraciones de un archivo historico.
        /// </summary>
        /// <param name="historyName"> Nombre del archivo historico a modificar. </param>
        /// <param name="neverDelete"> Nuevo valor para eliminar historico. </param>
        /// <param name="daysToKeep"> Nuevo valor para los dias a mantener guardado el historico. </param>
        public static bool ChangeSettings(string historyName, bool neverDelete, int daysToKeep)
        {
            // res is true whenever the document is found, even if nothing changed; it is false for
            // a blank name, a missing document or an exception.
            bool res = false;
            try
            {
                HistoryDocument doc;
                if (string.IsNullOrEmpty(historyName))
                {
                    var message = string.Format(StringTable.SVHistory_InvalidParameter,
                                                "SVHistory.ChangeSettings");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, message);
                }
                else
                {
                    doc = GetHistoryDocument(historyName);
                    if (doc != null)
                    {
                        bool changed = false;
                        List<string> updatedTags = new List<string>();
                        if (doc.DefaultItem == null)
                        {
                            doc.DefaultItem = new HistoryItem();
                        }
                        // With neverDelete true, only the flag is written, and only when it was
                        // false. DaysToKeep keeps its stored value, so a later call with false
                        // must pass the days it wants applied.
                        if (neverDelete)
                        {
                            if (!doc.DefaultItem.NeverDeleteHistory)
                            {
                                doc.DefaultItem.NeverDeleteHistory = neverDelete;
                                foreach (var item in doc.Items)
                                {
                                    item.NeverDeleteHistory = doc.DefaultItem.NeverDeleteHistory;
                                    updatedTags.Add(item.TagName);
                                }
                                changed = true;
                            }
                        }
                        else if (doc.DefaultItem.NeverDeleteHistory || doc.DefaultItem.DaysToKeep != daysToKeep)
                        {
                            // Reached when neverDelete is false and either the flag was set or the
                            // days differ. Stored (false, 30) with arguments (false, 30) changes
                            // nothing, while (false, 60) rewrites the default item and all items
                            // to 60.
                            doc.DefaultItem.NeverDeleteHistory = neverDelete;
                            doc.DefaultItem.DaysToKeep = daysToKeep;
                            foreach (var item in doc.Items)
                            {
                                item.NeverDeleteHistory = doc.DefaultItem.NeverDeleteHistory;
                                item.DaysToKeep = doc.DefaultItem.DaysToKeep;
                                updatedTags.Add(item.TagName);
                            }
                            changed = true;
                        }
                        if (changed)
                        {
                            doc.Save();
                            var updateHistSettings = UpdateHistSettingsEvent;
                            // updatedTags lists every item, and the event carries the arguments as
                            // passed rather than the stored values.
                            updateHistSettings?.Invoke(updatedTags, neverDelete, daysToKeep);
                        }
                        res = true;
                    }
                    else
                    {
                        string message = string.Format(StringTable.SVHistory_DocumentNotFound,
                                                       "SVHistory.ChangeSettings",
                                                       historyName);
                        RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, message);
                        res = false;
                    }
                }
            }
            catch (Exception e)
            {
                string message = string.Format(StringTable.SVHistory_Exception,
                                               "SVHistory.ChangeSettings",
                                               e.Message);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, message);
                res = false;
            }
            return res;
        }
        #endregion

        #region Agregar modos de guardado en un archvo historico
        /// <summary>
        /// Agrega un nuevo modo de guardado en un historico existente.
        /// </summary>
        public static bool AddSaveMode(string historyName, int type, string param)
        {
            // Returns true only when something changed and was saved; a mode that is already set
            // as requested returns false with nothing logged.
            try
            {
                if (string.IsNullOrEmpty(historyName))
                {
                    var message = string.Format(StringTable.SVHistory_InvalidParameter, "SVHistory.AddSaveMode");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, message);
                    return false;
                }
                var doc = GetHistoryDocument(historyName);
                if (doc == null)
                {
                    var message = string.Format(StringTable.SVHistory_DocumentNotFound,
                                                "SVHistory.AddSaveMode",
                                                historyName);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, message);
                    return false;
                }
                if (doc.DefaultItem == null)
                {
                    doc.DefaultItem = new HistoryItem();
                }
                var success = false;
                string msg;
                // Type 0 enables saving on tag change; if it is already enabled there is no change
                // and no event.
                if (type == 0) //Change deadband
                {
                    if (!doc.DefaultItem.IsOnTagChanged)
                    {
                        doc.DefaultItem.IsOnTagChanged = true;
                        foreach (var item in doc.Items)
                        {
                            item.IsOnTagChanged = true;
                        }
                        success = true;
                    }
                }
                else if (type == 1) //Change fixed time frequency
                {
                    // Type 1 applies when frequency saving is off or the stored param differs.
                    // param is accepted as an integer string, or else as the name of an existing,
                    // non-dummy runtime tag that implements ITag; "10" passes without any tag
                    // lookup.
                    if (!doc.DefaultItem.IsTimeFrequency || doc.DefaultItem.TimeFrequency != param)
                    {
                        if (!int.TryParse(param, out _))
                        {
                            Kernel.Tag.ITypeString tag = Kernel.Tag.TagManager.GetRuntimeTagFromTagName(param);
                            if (tag == null || Kernel.Tag.TagManager.IsDummyTag(tag))
                            {
                                msg = string.Format(StringTable.SVHistory_Error_TagNotFound, param);
                                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, string.Format(StringTable.SVHistory_InvalidParameter, "SVHistory.AddSaveMode") + ". " + msg);
                                return false;
                            }
                            if (!(tag is Kernel.Tag.ITag))
                            {
                                msg = string.Format(StringTable.SVHistory_Error_ITagNotFound, param);
                                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, string.Format(StringTable.SVHistory_InvalidParameter, "SVHistory.AddSaveMode") + ". " + msg);
                                return false;
                            }
                        }
                        doc.DefaultItem.IsTimeFrequency = true;
                        doc.DefaultItem.TimeFrequency = param;
                        foreach (var item in doc.Items)
                        {
                            item.IsTimeFrequency = true;
                            item.TimeFrequency = param;
                        }
                        success = true;
                    }
                }
                else //Change custom saving
                {
                    // Any type other than 0 or 1 is treated as trigger saving. The trigger tag is
                    // validated before the change check, so an invalid tag fails even when nothing
                    // would change.
                    Kernel.Tag.ITypeString tag = Kernel.Tag.TagManager.GetRuntimeTagFromTagName(param);
                    if (tag == null || Kernel.Tag.TagManager.IsDummyTag(tag))
                    {
                        msg = string.Format(StringTable.SVHistory_Error_TagNotFound, param);
                        RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, string.Format(StringTable.SVHistory_InvalidParameter, "SVHistory.AddSaveMode") + ". " + msg);
                        return false;
                    }
                    if (!(tag is Kernel.Tag.ITag))
                    {
                        msg = string.Format(StringTable.SVHistory_Error_ITagNotFound, param);
                        RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, string.Format(StringTable.SVHistory_InvalidParameter, "SVHistory.AddSaveMode") + ". " + msg);
                        return false;
                    }
                    if (!doc.DefaultItem.IsTrigger || doc.DefaultItem.SaveTrigger != param)
                    {
                        doc.DefaultItem.IsTrigger = true;
                        // The trigger name is stored on the document, the default item and every
                        // item; GetHistoryHeader reports the document-level doc.Trigger.
                        doc.Trigger = param;
                        doc.DefaultItem.SaveTrigger = param;
                        foreach (var item in doc.Items)
                        {
                            item.IsTrigger = true;
                            item.SaveTrigger = param;
                        }
                        success = true;
                    }
                }

                if (success)
                {
                    doc.Save();
                    var updateSaveMode = UpdateSaveModeEvent;
                    // The event receives added true together with the caller's type and param.
                    updateSaveMode?.Invoke(historyName, true, type, param);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                string message = string.Format(StringTable.SVHistory_Exception,
                                               "SVHistory.AddSaveMode",
                                               ex.Message);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, message);
                return false;
            }
        }
        #endregion

        #region Quitar modos de guardado en un archvo historico
        /// <summary>
        /// Elimina un modo de guardado en un historico existente.
        /// </summary>
        public static bool RemoveSaveMode(string historyName, int type)
        {
            // Unlike AddSaveMode, this returns true whenever the document is found, even if the
            // mode was already off; only an actual change saves the document and raises the event.
            try
            {
                if (string.IsNullOrEmpty(historyName))
                {
                    var message = string.Format(StringTable.SVHistory_InvalidParameter, "SVHistory.RemoveSaveMode");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, message);
                    return false;
                }
                var doc = GetHistoryDocument(historyName);
                if (doc == null)
                {
                    var message = string.Format(StringTable.SVHistory_DocumentNotFound,
                                                "SVHistory.RemoveSaveMode", historyName);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, message);
                    return false;
                }
                if (doc.DefaultItem == null)
                {
                    doc.DefaultItem = new HistoryItem();
                }
                var success = false;
                // Mode codes match AddSaveMode. Turning a mode off only clears its flag, so a
                // stored TimeFrequency or SaveTrigger stays in the document.
                if (type == 0) //Change deadband
                {
                    if (doc.DefaultItem.IsOnTagChanged)
                    {
                        doc.DefaultItem.IsOnTagChanged = false;
                        foreach (var item in doc.Items)
                        {
                            item.IsOnTagChanged = false;
                        }
                        success = true;
                    }
                }
                else if (type == 1) //Change fixed time frequency
                {
                    if (doc.DefaultItem.IsTimeFrequency)
                    {
                        doc.DefaultItem.IsTimeFrequency = false;
                        foreach (var item in doc.Items)
                        {
                            item.IsTimeFrequency = false;
                        }
                        success = true;
                    }
                }
                else //Change custom saving
                {
                    if (doc.DefaultItem.IsTrigger)
                    {
                        doc.DefaultItem.IsTrigger = false;
                        foreach (var item in doc.Items)
                        {
                            item.IsTrigger = false;
                        }
                        success = true;
                    }
                }
                if (success)
                {
                    doc.Save();
                    var updateSaveMode = UpdateSaveModeEvent;
                    // On removal the event gets added false and an empty param.
                    updateSaveMode?.Invoke(historyName, false, type, "");
                }
                return true;
            }
            catch (Exception ex)
            {
                string message = string.Format(StringTable.SVHistory_Exception,
                                               "SVHistory.RemoveSaveMode",
                                               ex.Message);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, message);
                return false;
            }
        }
        #endregion

        #region Configuracion de las tablas
        /// <summary>
        ///   Retorna una lista con los elementos del header.
        /// </summary>
        public static List<string> GetHistoryHeader(string historyName)
        {
            // Returns a positional list of 15 strings, or an empty list on any failure. Indices
            // 0-7 hold Enable, the on-change flag, the time-frequency flag, the frequency, the
            // trigger flag, the document trigger, the never-delete flag and the days to keep.
            // Indices 8-12 hold the storage type and its details, and 13-14 the timestamp format
            // type index and format index.
            try
            {
                if (string.IsNullOrEmpty(historyName))
                {
                    string message = string.Format(StringTable.SVHistory_InvalidParameter,
                                                   "SVHistory.GetHistoryHeader");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, message);
                    return new List<string>();
                }
                var doc = GetHistoryDocument(historyName);
                if (doc == null)
                {
                    var message = string.Format(StringTable.SVHistory_DocumentNotFound,
                                                "SVHistory.GetHistoryHeader",
                                                historyName);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, message);
                    return new List<string>();
                }
                var result = new List<string> {doc.Enable,
                                                doc.DefaultItem.IsOnTagChanged.ToString(),
                                                doc.DefaultItem.IsTimeFrequency.ToString(),
                                                doc.DefaultItem.TimeFrequency.ToString(),
                                                doc.DefaultItem.IsTrigger.ToString(),
                                                doc.Trigger.ToString(),
                                                doc.DefaultItem.NeverDeleteHistory.ToString(),
                                                doc.DefaultItem.DaysToKeep.ToString()};
                // Proprietary storage has no connection or table settings, so indices 9-12 are
                // padded with empty strings, keeping both branches at the same length.
                if (doc.DefaultItem.HistoryType == 0)
                {
                    result.Add("Proprietary");
                    result.Add("");
                    result.Add("");
                    result.Add("");
                    result.Add("");
                }
                else
                {
                    result.Add("Database");
                    result.Add(doc.DefaultItem.DatabaseConnection.ToString());
                    // TableType 0 is reported as one table per tag and any other value as a single
                    // table; the table name and quality (indices 11-12) are filled only for type
                    // 1.
                    result.Add(doc.TableType == 0 ? "OneTablePerTag" : "SingleTable");
                    if (doc.TableType == 1)
                    {
                        result.Add(doc.TableName);
                        result.Add(doc.StoreQuality.ToString());
                    }
                    else
                    {
                        result.Add("");
                        result.Add("");
                    }
                }
                result.Add(doc.DefaultItem.TsFormatTypeIndex.ToString());
                result.Add(doc.DefaultItem.TsFormatIndex.ToString());
                return result;
            }
            catch (Exception e)
            {
                var message = string.Format(StringTable.SVHistory_Exception,
                                            "SVHistory.GetHistoryHeader",
                                            e.Message);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, message);
                return new List<string>();
            }
        }

        /// <summary>
        ///   Retorna la lista de tags configurados en el historico.
        /// </summary>
        public static List<string> GetHistoryTagsList(string historyName)
        {
            try
            {
                if (string.IsNullOrEmpty(historyName))
                {
                    string message = string.Format(StringTable.SVHistory_InvalidParameter,
                                                   "SVHistory.GetHistoryTagsList");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, message);
                    return new List<string>();
                }
                var doc = GetHistoryDocument(historyName);
                if (doc == null)
                {
                    var message = string.Format(StringTable.SVHistory_DocumentNotFound,
                                                "SVHistory.GetHistoryTagsList",
                                                historyName);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, message);
                    return new List<string>();
                }
                // One entry per item, in document order, using TagName as stored.
                var result = new List<string>();
                foreach (HistoryItem item in doc.Items)
                {
                    result.Add(item.TagName);
                }
                return result;
            }
            catch (Exception e)
            {
                var message = string.Format(StringTable.SVHistory_Exception,
                                            "SVHistory.GetHistoryTagsList",
                                            e.Message);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, message);
                return new List<string>();
            }
        }
        /// <summary>
        ///   Cambia el tipo de tabla del historico.
        /// </summary>
        public static bool ChangeTableType(string docName, int type, string tableName = null, bool? storeQuality = null)
        {
            try
            {
                string msg;
                // Checks run in order: name, then document, then type, which must be 0 or 1; each
                // failure logs an error and returns false.
                if (string.IsNullOrEmpty(docName))
                {
                    msg = string.Format(StringTable.SVHistory_InvalidParameter1, "docName", "SVHistory.ChangeTableType");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msg);
                    return false;
                }
                var doc = GetHistoryDocument(docName);
                if (doc == null)
                {
                    msg = string.Format(StringTable.SVHistory_DocumentNotFound, "SVHistory.ChangeTableType", docName);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msg);
                    return false;
                }
                if (type != 0 && type != 1)
                {
                    msg = string.Format(StringTable.SVHistory_InvalidParameter1, "tableType", "SVHistory.ChangeTableType");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msg);
                    return false;
                }

                // Only database documents qualify: a null default item or HistoryType 0 falls
                // through to the proprietary error below.
                if (doc.DefaultItem != null && doc.DefaultItem.HistoryType != 0)
                {
                    var changed = false;
                    if (doc.TableType != type)
                    {
                        doc.TableType = type; changed = true;
                    }
                    // tableName and storeQuality apply only when the resulting layout is
                    // single-table, and null arguments keep the stored values; with type 0 both
                    // are ignored.
                    if (doc.TableType == 1)
                    {
                        if (tableName != null && doc.TableName != tableName)
                        {
                            doc.TableName = tableName; changed = true;
                        }
                        if (storeQuality.HasValue && doc.StoreQuality != storeQuality.Value)
                        {
                            doc.StoreQuality = storeQuality.Value; changed = true;
                        }
                    }
                    if (changed)
                    {
                        // Tables for the other layout are dropped before saving. Switching to
                        // single-table mode, or changing its name or quality, drops each per-tag
                        // table, while moving to per-tag mode drops the single table.
                        if (doc.TableType == 1)
                        {
                            DropAllTagTables(doc);
                        }
                        else
                        {
                            DropSingleTable(doc);
                        }
                        doc.Save();
                        UpdateTableTypeEvent?.Invoke(docName, type, doc.TableName, doc.StoreQuality);
                    }
                    // Returns true for a database document even when nothing changed.
                    return true;
                }
                msg = string.Format(StringTable.ChangeTableType_Proprietary_Error, docName);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msg);
                return false;
            }
            catch (Exception e)
            {
                var msg = string.Format(StringTable.SVHistory_Exception, "SVHistory.ChangeTableType", e.Message);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msg);
                return false;
            }
        }
        /// <summary>
        ///   Si el documento esta conectado directamente a una base de datos,
        ///   elimina de la DB la tabla de cada tag configurado (si es que existe la tabla).
        /// </summary>
        private static void DropAllTagTables(object document)
        {
            // Does nothing without a document, a default item or a default connection. One
            // DatabaseManager is opened on the default connection and closed in finally, even if a
            // drop throws.
            if (document == null)
            {
                return;
            }
            if (((HistoryDocument)document).DefaultItem == null
                || string.IsNullOrEmpty(((HistoryDocument)document).DefaultItem.DatabaseConnection))
            {
                return;
            }
            var dbM = new DatabaseManager(((HistoryDocument)document).DefaultItem.DatabaseConnection);
            string tableName;
            try
            {
            foreach (HistoryItem item in ((HistoryDocument)document).Items)
            {
                // Items are keyed by Tag here, not TagName; items with an empty Tag are skipped.
                var tagName = item.Tag;
                if (string.IsNullOrEmpty(tagName))
                {
                    continue;
                }
                // A tag that is not a valid table name is first converted with TagNameToTableName.
                if (!DatabaseManager.ValidateTableName(tagName))
                {
                    tagName = DatabaseManager.TagNameToTableName(tagName);
                }
                // The name is "hist_" + name + "_" + the suffix for the item's own
                // DatabaseConnection, so tag Pump1 gives "hist_Pump1_" followed by that suffix.
                tableName = "hist_" + tagName + "_" + dbM.GetSuffix(item.DatabaseConnection);
                dbM.DropTable(tableName);
            }
            }
            finally
            {
                dbM.Close();
            }
        }
        /// <summary>
        ///   Si en la configuracion del documento
        ///   el tag especial historico single table esta conectado directamente a base de datos,
        ///   elimina la tabla (si es que existe).
        /// </summary>
        private static void DropSingleTable(object document)
        {
            if (document == null)
            {
                return;
            }
            // Needs a default item with a connection and a non-empty TableName; otherwise it
            // returns without opening a connection. The manager is closed in finally even if the
            // drop throws.
            var doc = document as HistoryDocument;
            if (doc.DefaultItem == null || string.IsNullOrEmpty(doc.DefaultItem.DatabaseConnection))
            {
                return;
            }
            if (string.IsNullOrEmpty(doc.TableName))
            {
                return;
            }
            var dbM = new DatabaseManager(doc.DefaultItem.DatabaseConnection);
            try
            {
                dbM.DropTable(doc.TableName);
            }
            finally
            {
                dbM.Close();
            }
        }
        #endregion
    }
}
