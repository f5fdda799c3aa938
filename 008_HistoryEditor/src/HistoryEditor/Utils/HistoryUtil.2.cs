/*
 * Static operations that create, delete and edit history documents and tell runtime listeners
 * about each change. Each editing method resolves a document by name through GetHistoryDocument,
 * which lists names from the shared HistEditor and loads the one that matches. It then edits the
 * document's DefaultItem and Items, calls Save (Delete removes the file instead) and invokes the
 * matching static delegate field. Listeners attach through the Register/Unregister pairs, so that
 * registering the same method again leaves a single subscription. The methods that create, delete
 * or edit a document, and the two list builders, catch exceptions, log them through RuntimeLogger
 * and return false or an empty list instead of throwing.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors;
using Kernel;
using Kernel.DataBaseHelper;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Messages;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using ConfigSuite.ProjectSettings.LogLevel;

namespace HistoryEditor.Utils
{
    /// <summary>
    /// Holds no instance state. All shared state is the static delegate fields and the single
    /// HistEditor instance below, and every member is static.
    /// </summary>
    public class HistoryUtil
    {
        #region DEFINITIONS

        /// <summary>
        /// These are public static delegate fields, not C# events, so any code can assign, clear or
        /// invoke them directly. Create invokes this one with the bare file name of the history it
        /// saved.
        /// </summary>
        public static UpdateHistoryRuntime UpdateHistoryRuntimeEvent;
        /// <summary>
        /// Invoked by Delete with false and every tag of the deleted document, by AppendTags with
        /// true and only the inserted tags, and by RemoveTags with false and the removed names.
        /// </summary>
        public static UpdateTagsHistory UpdateTagsHistoryEvent;
        /// <summary>
        /// UpdateTagsDeadband invokes this with the whole dictionary it received, including keys
        /// that matched no item.
        /// </summary>
        public static UpdateHistTagsDeadband UpdateTagsDeadbandEvent;
        /// <summary>
        /// ChangeType invokes this with all tag names of the document and the isProperty and
        /// connectionItem arguments as passed.
        /// </summary>
        public static UpdateHistType UpdateHistTypeEvent;
        /// <summary>
        /// ChangeSettings invokes this with all tag names and the neverDelete and daysToKeep
        /// arguments, not the values actually stored.
        /// </summary>
        public static UpdateHistSettings UpdateHistSettingsEvent;
        /// <summary>
        /// AddSaveMode invokes this with true and its param. RemoveSaveMode invokes it with false
        /// and an empty string.
        /// </summary>
        public static UpdateSaveMode UpdateSaveModeEvent;
        /// <summary>
        /// ChangeTableType invokes this after a change, with the stored table name and quality flag
        /// read back from the document.
        /// </summary>
        public static UpdateTableType UpdateTableTypeEvent;

        /// <summary>
        /// Single editor shared by every method here. It supplies the file extension and the list
        /// of document names, loads documents through CreateDocument, and becomes the Editor of
        /// documents built by Create.
        /// </summary>
        private static readonly HistEditor HistEditor = new HistEditor();

        #endregion

        #region REGION EVENTOS

        public static void RegisterUpdateHistoryRuntimeEvent(UpdateHistoryRuntime handler)
        {
            // While LogicalCompiler.ValidatingApplication is true, registration is skipped
            // entirely and the handler is not attached.
            if (!LogicalCompiler.ValidatingApplication)
            {
                // A previous subscription of the same method is removed before adding, so calling
                // Register twice with one method leaves one entry, not two. The null check only
                // skips a scan of an empty list.
                if(UpdateHistoryRuntimeEvent != null)
                {
                    UnregisterUpdateHistoryRuntimeEvent(handler);
                }
                UpdateHistoryRuntimeEvent += handler;
            }
        }

        public static void UnregisterUpdateHistoryRuntimeEvent(UpdateHistoryRuntime handler)
        {
            // Like registration, removal does nothing while the application is being validated.
            if(LogicalCompiler.ValidatingApplication)
            {
                return;
            }
            // A null delegate field yields an empty array, so the loop does not run and nothing is
            // removed.
            Delegate[] list = UpdateHistoryRuntimeEvent?.GetInvocationList() ?? new Delegate[0];
            for (int i = 0; i < list.Length; i++)
            {
                Delegate d = list[i];
                // Matching compares only the method, not the target object. A handler bound to a
                // different instance of the same class therefore removes this entry too.
                if (d.Method == handler.Method)
                {
                    // Subtracts the delegate taken from the invocation list rather than the
                    // handler argument, so the entry goes even when its target differs. The break
                    // removes only the first match.
                    UpdateHistoryRuntimeEvent -= (UpdateHistoryRuntime)d;
                    break;
                }
            }
        }

        public static void RegisterUpdateTagsHistoryEvent(UpdateTagsHistory handler)
        {
            // Same pattern as RegisterUpdateHistoryRuntimeEvent, written as an early return while
            // validating.
            if (LogicalCompiler.ValidatingApplication)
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
            // Unlike UnregisterUpdateHistoryRuntimeEvent, this one has no ValidatingApplication
            // check, so it removes a handler in either mode. It matches by method only and removes
            // just the first match.
            Delegate[] list = UpdateTagsHistoryEvent?.GetInvocationList() ?? new Delegate[0];
            for (int i = 0; i < list.Length; i++)
            {
                Delegate d = list[i];
                if (d.Method == handler.Method)
                {
                    UpdateTagsHistoryEvent -= (UpdateTagsHistory)d;
                    break;
                }
            }
        }

        public static void RegisterUpdateTagsDeadbandEvent(UpdateHistTagsDeadband handler)
        {
            // Same register-after-removal pattern, so one method is never attached twice through
            // this call.
            if (!LogicalCompiler.ValidatingApplication)
            {
                if (UpdateTagsDeadbandEvent != null)
                {
                    UnregisterUpdateTagsDeadbandEvent(handler);
                }
                UpdateTagsDeadbandEvent += handler;
            }
        }

        public static void UnregisterUpdateTagsDeadbandEvent(UpdateHistTagsDeadband handler)
        {
            // Removal is skipped while validating, and matching is by method, removing the first
            // match only.
            if (LogicalCompiler.ValidatingApplication)
            {
                return;
            }
            Delegate[] list = UpdateTagsDeadbandEvent?.GetInvocationList() ?? new Delegate[0];

            for (int i = 0; i < list.Length; i++)
            {
                Delegate d = list[i];
                if (d.Method == handler.Method)
                {
                    UpdateTagsDeadbandEvent -= (UpdateHistTagsDeadband)d;
                    break;
                }
            }
        }

        public static void RegisterUpdateHistTypeEvent(UpdateHistType handler)
        {
            // Attaches a handler for storage-type changes, first removing an earlier subscription
            // of the same method.
            if (!LogicalCompiler.ValidatingApplication)
            {
                if (UpdateHistTypeEvent != null)
                {
                    UnregisterUpdateHistTypeEvent(handler);
                }
                UpdateHistTypeEvent += handler;
            }
        }

        public static void UnregisterUpdateHistTypeEvent(UpdateHistType handler)
        {
            // Skipped while validating. Otherwise removes the first entry whose method equals the
            // handler's.
            if (LogicalCompiler.ValidatingApplication)
            {
                return;
            }
            Delegate[] list = UpdateHistTypeEvent?.GetInvocationList() ?? new Delegate[0];

            for (int i = 0; i < list.Length; i++)
            {
                Delegate d = list[i];
                if (d.Method == handler.Method)
                {
                    UpdateHistTypeEvent -= (UpdateHistType)d;
                    break;
                }
            }
        }

        public static void RegisterUpdateHistSettingsEvent(UpdateHistSettings handler)
        {
            // Attaches a retention-settings handler unless the application is being validated.
            if (LogicalCompiler.ValidatingApplication)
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
            // No validation check here. The first entry with the same method is removed in any
            // mode.
            Delegate[] list = UpdateHistSettingsEvent?.GetInvocationList() ?? new Delegate[0];
            for (int i = 0; i < list.Length; i++)
            {
                Delegate d = list[i];
                if (d.Method == handler.Method)
                {
                    UpdateHistSettingsEvent -= (UpdateHistSettings)d;
                    break;
                }
            }
        }

        public static void RegisterUpdateSaveModeEvent(UpdateSaveMode handler)
        {
            // Attaches a save-mode handler unless validating, replacing an earlier one with the
            // same method.
            if (LogicalCompiler.ValidatingApplication)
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
            // No validation check. Removes only the first entry whose method matches.
            Delegate[] list = UpdateSaveModeEvent?.GetInvocationList() ?? new Delegate[0];
            for (int i = 0; i < list.Length; i++)
            {
                Delegate d = list[i];
                if (d.Method == handler.Method)
                {
                    UpdateSaveModeEvent -= (UpdateSaveMode)d;
                    break;
                }
            }
        }

        public static void RegisterUpdateTableTypeEvent(UpdateTableType handler)
        {
            // Attaches a table-type handler unless validating, replacing an earlier one with the
            // same method.
            if (LogicalCompiler.ValidatingApplication)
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
            // No validation check. Removes only the first entry whose method matches.
            Delegate[] list = UpdateTableTypeEvent?.GetInvocationList() ?? new Delegate[0];
            for (int i = 0; i < list.Length; i++)
            {
                Delegate d = list[i];
                if (d.Method == handler.Method)
                {
                    UpdateTableTypeEvent -= (UpdateTableType)d;
                    break;
                }
            }
        }

        #endregion

        #region PUBLIC METHODS

        /// <summary>
        /// Valida o caminho de um histórico a partir de uma string. Checagem de caracteres inválidos em cada nível de pasta.
        /// </summary>
        /// <param name="c">Estrutura contendo o caminho do Histórico</param>
        /// <returns>Retorna TRUE caso o caminho seja válido.</returns>
        private static bool ValidateHistoryPath(object c)
        {
            // The argument is cast to string, so a non-string throws InvalidCastException. A null
            // passes the cast and then fails in Contains, which Create's catch turns into false.
            string p = (string)c;
            string[] folderLevels;

            // The platform separator is tested first. When it is present, '/' is not used for
            // splitting, so a name mixing both keeps '/' inside its levels, where
            // ValidateFolderName judges it against InvalidFolderChars.
            if (p.Contains(Path.DirectorySeparatorChar))
            {
                // A trailing separator is rejected outright. A leading or doubled one still yields
                // an empty level, as "Area//Hist" splits into "Area", "" and "Hist", and
                // ValidateFolderName rejects the empty one.
                if (p.EndsWith(Path.DirectorySeparatorChar))
                    return false;
                folderLevels = p.Split(Path.DirectorySeparatorChar);
            }
            else if (p.Contains('/'))
            {
                if (p.EndsWith('/'))
                    return false;
                folderLevels = p.Split('/');
            }
            else
            {
                // With no separator of either kind, the whole name is one folder level.
                return ValidateFolderName(p);
            }

            // Every level must pass. "Area/Hist" split on '/' gives "Area" and "Hist", and each is
            // checked on its own.
            foreach (var level in folderLevels)
            {
                if (!ValidateFolderName(level))
                    return false;
            }

            return true;
        }

        private static bool ValidateFolderName(object c)
        {
            // A null or empty level is invalid. This is what catches the empty pieces left by
            // doubled or leading separators.
            if (string.IsNullOrEmpty((string)c))
            {
                return false;
            }

            // A level is valid when none of its characters appears in
            // Constants.InvalidFolderChars.
            return !((string)c).Any(cs => Constants.InvalidFolderChars.Contains(cs));
        }

        /// <summary>
        /// Cria histórico com um nome, item de conexão e uma lista de tags.
        /// Na tela, comando de CRIAR HISTÓRICO.
        /// </summary>
        /// <param name="historyName">Nome do histórico a ser criado</param>
        /// <param name="connectionItem">Item de conexão do novo histórico</param>
        /// <param name="tags">Lista de tags a pertencerem ao histórico</param>
        /// <returns>Retorna TRUE caso o histórico tenha sido criado, FALSE caso contrário.</returns>
        public static bool Create(string historyName, string connectionItem, List<string> tags)
        {
            try
            {
                // The name is checked first. On failure the log message gets "history name" as its
                // argument, and nothing is created.
                if (!ValidateHistoryPath(historyName))
                {
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, String.Format(StringTable.SVHistory_Create_Error, "history name"));
                    return false;
                }

                // An empty connection item passes, and the document then keeps the default storage
                // type below. A null one throws inside Any and ends in the catch.
                if (connectionItem.Any(c => Constants.InvalidFolderChars.Contains(c)))
                {
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, String.Format(StringTable.SVHistory_Create_Error, "connection item"));
                    return false;
                }

                // Brackets and dots are stripped before each character is tested with
                // TagManager.IsValidTagChar, so "Area.Motor[1]" is tested as "AreaMotor1". A null
                // entry in the list throws at Replace and ends in the catch.
                if (tags.Any(cc => cc.Replace("[", "").Replace("]", "").Replace(".", "").Any(d => !TagManager.IsValidTagChar(d))))
                {
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, String.Format(StringTable.SVHistory_Create_Error, "tag name"));
                    return false;
                }

                // Refuses when a document already resolves under this name. Because
                // GetHistoryDocument also matches bare names against sub-folder entries, "Hist" is
                // refused when "Area/Hist" exists.
                HistoryDocument document = GetHistoryDocument(historyName);
                if (document != null)
                {
                    string msg = String.Format(StringTable.SVHIstory_Create_DocumentExits, historyName);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msg);
                    return false;
                }

                document = new HistoryDocument();
                document.Editor = HistEditor;
                // The path is built under Paths.HistoryPath. The editor extension is appended only
                // when the name does not already end with it, so "Hist" gains it while "Hist."
                // plus the extension is left as is.
                document.Path = Path.Combine(Paths.HistoryPath, historyName);
   
                if (!document.Path.EndsWith("." + HistEditor.Extention))
                {
                    document.Path += "." + HistEditor.Extention;
                }
                // A fresh default item. With a connection item, storage becomes database and the
                // connection is stored. Otherwise the HistoryItem defaults are kept.
                document.DefaultItem = new HistoryItem();
                if (!String.IsNullOrEmpty(connectionItem))
                {
                    document.DefaultItem.HistoryType = (int)StorageType.Database;
                    document.DefaultItem.DatabaseConnection = connectionItem;
                }                
                // Items are cleared before filling, so the document holds only the given tags.
                // Empty names are skipped and duplicates are not merged. With an empty list, Items
                // stays as the new document built it.
                if (tags.Count > 0)
                {
                    document.Items.Clear();
                    foreach (var t in tags)
                    {
                        if (string.IsNullOrEmpty(t))
                            continue;

                        // Each item is built with the owning document passed in, then given its
                        // tag name.
                        HistoryItem hItem = new HistoryItem(document);
                        hItem.TagName = t;

                        document.Items.Add(hItem);
                    }
                }

                // The name is reduced to its last path segment before saving and notifying.
                // "Area/Hist" becomes "Hist", so listeners receive the bare name.
                historyName = Path.GetFileName(historyName);
                ((AbstractDocument)document).SaveAs(historyName);

                // Invoked only after SaveAs returned. An exception from SaveAs skips the
                // notification and the debug log.
                UpdateHistoryRuntimeEvent?.Invoke(historyName);


                var msgDebug = string.Format(StringTable.SVHistory_Create_Debug, historyName);
                RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.History, msgDebug);
                return true;
            }
            catch (Exception ex)
            {
                // An exception thrown by a listener invoked above also lands here, so Create can
                // return false after the file was written.
                string msg = String.Format(StringTable.SVHistory_Exception, "SVHistory.Create", ex.Message);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msg);
                return false;
            }
        }

        /// <summary>
        /// Retorna informações sobre um histórico existente.
        /// </summary>
        /// <param name="tagName">Nome da tag a qual as informações dos históricos devem bater.</param>
        /// <returns>Retorna uma lista de string com informações sobre o histórico a qual a tag pertence, incluindo nome do histórico e deadband do histórico para a tag informada. Caso a tag não esteja em nenhum histórico, retorna uma lista vazia.</returns>
        /// <seealso cref="GetHistoryDocumentOfTag(string)"/>
        public static List<string> GetHistoryInfo(string tagName)
        {
            // Empty result when tagName is null or empty, or when no document holds the tag.
            // Otherwise the first entry is the document's full name.
            var info = new List<string>();
            if (string.IsNullOrEmpty(tagName))
                return info;

            // Returns the first document, in HistoryDocs order, that has an item whose Tag equals
            // tagName ignoring case.
            var history = GetHistoryDocumentOfTag(tagName);
            if (history == null)
                return info;

            info.Add(history.FullNameDocument);

            foreach (var item in history.Items)
            {
                // Uses the same Tag property and case-insensitive comparison as
                // GetHistoryDocumentOfTag, so the item that made the document match is found
                // again. "motor1" matches "MOTOR1".
                if (item.Tag != null && item.Tag.ToUpper() == tagName.ToUpper())
                {
                    // The deadband is formatted with the current culture, so 0.5 may appear as
                    // "0,5" where the decimal separator is a comma.
                    info.Add(item.TagChangeDeadBand.ToString());
                    break;
                }
            }
            return info;
        }

        /// <summary>
        /// Remove um histórico por nome.
        /// Na tela, comando de REMOVER HISTÓRICO.
        /// </summary>
        /// <param name="historyName">Nome do histórico a remover</param>
        /// <returns>Retorna TRUE se o histórico foi removido, FALSE caso contrário</returns>
        /// <seealso cref="GetHistoryDocument(string)"/>
        public static bool Delete(string historyName)
        {
            try
            {
                // An empty name is rejected before any lookup and logged as an invalid parameter.
                if (string.IsNullOrEmpty(historyName))
                {
                    var msgError = string.Format(StringTable.SVHistory_InvalidParameter, "SVHistory.Delete");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msgError);
                    return false;
                }

                // Resolved with the GetHistoryDocument rules, so a bare name can select a document
                // inside a sub-folder.
                HistoryDocument history = GetHistoryDocument(historyName);

                if (history != null)
                {
                    // When the document resolves but its file is not on disk, this branch is
                    // skipped and the method returns false with no log entry.
                    if (File.Exists(history.Path))
                    {
                        try
                        {
                            
                            // Only the document file is deleted here. Nothing in this method
                            // removes stored history data or database tables.
                            File.Delete(history.Path);
                            string msg = string.Format(StringTable.SVHistory_Delete_Debug, historyName);
                            RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.History, msg);

                            // Tag names come from the document loaded before the delete, so
                            // listeners still receive every tag it held.
                            List<string> tags = new List<string>();
                            foreach (var item in history.Items)
                            {
                                tags.Add(item.TagName);
                            }

                            // The false flag marks removal, the same flag RemoveTags uses, and
                            // true is used by AppendTags.
                            UpdateTagsHistoryEvent?.Invoke(historyName, false, tags);
                            return true;
                        }
                        catch (Exception ex)
                        {
                            // This inner catch logs the same message as the outer one and also
                            // returns false.
                            string msgError = String.Format(StringTable.SVHistory_Exception, "SVHistory.Delete", ex.Message);
                            RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msgError);
                            return false;
                        }
                    }
                }
                else
                {
                    var msgError = string.Format(StringTable.SVHistory_DocumentNotFound, "SVHistory.Delete", historyName);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msgError);
                    return false;
                }

                return false;
            }
            catch (Exception ex)
            {
                string msgError = String.Format(StringTable.SVHistory_Exception, "SVHistory.Delete", ex.Message);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msgError);
                return false;
            }
        }

        /// <summary>
        /// Adiciona tags a um histórico por nome.
        /// Na tela, comando de SALVAR do EDITOR DE HISTÓRICO.
        /// </summary>
        /// <param name="historyName">Nome do histórico a adcionar tags</param>
        /// <param name="tags">Lista de tags a adicionar</param>
        /// <returns>Retorna TRUE caso as tags tenham sido adicionadas, FALSE caso contrário</returns>

        public static bool AppendTags(string historyName, List<string> tags)
        {
            try
            {
                // A null or empty tag list, or an empty history name, is logged as an invalid
                // parameter.
                if (tags == null || tags.Count == 0 || string.IsNullOrEmpty(historyName))
                {
                    var msg = string.Format(StringTable.SVHistory_InvalidParameter, "SVHistory.AppendTags");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msg);
                    return false;
                }

                // A list holding exactly one empty string is rejected. Longer lists with empty
                // entries pass, and those entries are skipped later.
                if (tags.Count == 1 && tags.First() == "")
                {
                    var msg = string.Format(StringTable.SVHistory_InvalidParameter, "SVHistory.AppendTags");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msg);
                    return false;
                }

                HistoryDocument document = GetHistoryDocument(historyName);

                if (document == null)
                {
                    string msg = string.Format(StringTable.SVHistory_DocumentNotFound, "SVHistory.AppendTags", historyName);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msg);
                    return false;
                }

                // Collects names already configured in some other document, so that no tag ends up
                // recorded in two histories.
                List<string> doubleConfig = new List<string>();

                //Tag inserida em dois históricos
                foreach (var str in HistoryDocs)
                {
                    // Each listed name is loaded in turn. The document with the same Path as the
                    // target is skipped, so the target's own tags are not counted as conflicts.
                    HistoryDocument doc = GetHistoryDocument(str);
                    if (doc != null && doc.Path != document.Path)
                    {
                        foreach (var tg in tags)
                        {
                            // Case-insensitive. A tag present in two other documents is logged and
                            // added twice, and scanning continues through every document.
                            if (!string.IsNullOrEmpty(tg) && doc.Items.FirstOrDefault(h => h.TagName.ToUpper() == tg.ToUpper()) != null)
                            {
                                string msgDup = string.Format(StringTable.SVHistory_AppendTags_AlreadyConfiguredAnotherDoc, tg, historyName, str);
                                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msgDup);

                                doubleConfig.Add(tg);
                            }
                        }
                    }
                }
                
                //Remove tags que estão configuradas em outros historicos
                tags = tags.Except(doubleConfig).ToList();


                // The Except above compares exactly and also drops repeats. ["A","A","b"] with "b"
                // found elsewhere becomes ["A"], and a spelling found through the case-insensitive
                // check was stored as given, so it is removed as well.
                bool hasChanged = false;
                List<string> addedTags = new List<string>();
                foreach (var tg in tags)
                {
                    // Empty names are skipped without a log entry.
                    if (string.IsNullOrEmpty(tg))
                        continue;

                    // The lookup also sees items inserted earlier in this loop, so "motor" after
                    // "Motor" in the same call is reported as already configured.
                    HistoryItem item = document.Items.FirstOrDefault(h => h.TagName.ToUpper() == tg.ToUpper());
                    
                    //Tag ja configurada no historico
                    if (item != null)
                    {
                        string msg = string.Format(StringTable.SVHistory_AppendTags_AlreadyConfigured, tg, historyName);
                        RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msg);
                        continue;
                    }

                    //Tag não existe no projeto
                    var tag = TagManager.GetRuntimeTagFromTagName(tg);
                    // Names that TagManager cannot resolve, or resolves to a dummy tag, are logged
                    // and skipped, and the rest continue.
                    if (tag == null || TagManager.IsDummyTag(tag))
                    {
                        string msg = string.Format(StringTable.SVHistory_AppendTags_TagNotExist, tg, historyName);
                        RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msg);
                        continue;
                    }

                    item = new HistoryItem(document);
                    item.TagName = tg;

                    // Inserts before the current last item. With 3 items the index is 2, so the
                    // new item becomes third and the old last moves to fourth. With none the index
                    // is 0. Several added tags keep their order among themselves before that same
                    // last item.
                    int index = document.Items.Count > 0 ? document.Items.Count - 1 : 0;
                    document.Items.Insert(index, item);
                    hasChanged = true;
                    // Only tags actually inserted are collected, and this list is what listeners
                    // receive.
                    addedTags.Add(tg);

                    string msgDebug = string.Format(StringTable.SVHistory_AppendTags_Debug, tg, historyName);
                    RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.History, msgDebug);
                }

                // Nothing is saved or raised when no tag was inserted, and the method returns
                // false. The event carries only the tags that were inserted.
                if (hasChanged)
                {
                    // Save runs before the notification, so listeners are told only about tags
                    // already written to the document.
                    document.Save();
                    UpdateTagsHistoryEvent?.Invoke(historyName, true, addedTags);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                string msg = string.Format(StringTable.SVHistory_Exception, "SVHistory.AppendTags", ex.Message);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msg);
                return false;
            }
        }

        /// <summary>
        /// Remove tags de um histórico por nome.
        /// Na tela, comando de SALVAR do EDITOR DE HISTÓRICO.
        /// </summary>
        /// <param name="historyName">Nome do histórico a remover tags</param>
        /// <param name="tags">Lista de tags a remover</param>
        /// <returns>Retorna TRUE caso as tags tenham sido removivdas, FALSE caso contrário</returns>
        public static bool RemoveTags(string historyName, List<string> tags)
        {
            try
            {
                // The same null, empty and name checks as AppendTags, but a list holding only
                // empty strings passes and returns false without an error log.
                if (tags == null || tags.Count == 0 || string.IsNullOrEmpty(historyName))
                {
                    string msg = string.Format(StringTable.SVHistory_InvalidParameter, "SVHistory.RemoveTags");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msg);
                    return false;
                }

                // Resolved with the GetHistoryDocument name rules, and a missing document is
                // logged and returns false.
                HistoryDocument document = GetHistoryDocument(historyName);

                if (document == null)
                {
                    string msg = string.Format(StringTable.SVHistory_DocumentNotFound, "SVHistory.RemoveTags", historyName);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msg);
                    return false;
                }

                List<string> removedTags = new List<string>();
                foreach (var tg in tags)
                {
                    if (string.IsNullOrEmpty(tg))
                        continue;
                    // Case-insensitive, and only the first matching item is removed. The removed
                    // list records the name as passed, so removing "motor1" where "Motor1" is
                    // stored notifies "motor1".
                    HistoryItem item = document.Items.FirstOrDefault(h => h.TagName.ToUpper() == tg.ToUpper());
                    if (item != null)
                    {
                        document.Items.Remove(item);
                        removedTags.Add(tg);
                        string msgDebug = string.Format(StringTable.SVHistory_RemoveTags_Debug, tg, historyName);
                        RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.History, msgDebug);
                        continue;
                    }
                    // A name not configured in the document is logged as an error, but the call
                    // goes on with the remaining names.
                    string msg = string.Format(StringTable.SVHistory_RemoveTags_NotConfigured, tg, historyName);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msg);
                }

                // True when at least one item was removed, even if other names were not found.
                if (removedTags.Count > 0)
                {
                    // Listeners are notified before Save. If Save throws, they have already been
                    // told and the catch returns false.
                    UpdateTagsHistoryEvent?.Invoke(historyName, false, removedTags);
                    document.Save();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                var msg = String.Format(StringTable.SVHistory_Exception, "SVHistory.RemoveTags", ex.Message);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msg);
                return false;
            }
        }

        /// <summary>
        /// Atualiza o deadband de tags em um histórico
        /// Na tela, comando de SALVAR do EDITOR DE HISTÓRICO.
        /// </summary>
        /// <param name="historyName">Nome do histórico a mudar o deadband das tags</param>
        /// <param name="tags">Lista de tags a mudar e seu novo deadband</param>
        /// <returns>Retorna TRUE caso o deadband das tags tenham sido alterados, FALSE caso contrário</returns>

        public static bool UpdateTagsDeadband(string historyName, Dictionary<string, double> tags)
        {
            try
            {
                // No name check here. An empty or unknown name resolves to null, so the method
                // returns false with no log and no notification.
                HistoryDocument document = GetHistoryDocument(historyName);

                bool hasChanges = false;

                if (document != null && document.Items != null)
                {
                    // Keys are matched exactly against TagName, so "motor1" does not update
                    // "Motor1". A null dictionary throws here and ends in the catch.
                    List<string> tagNames = tags.Keys.ToList();
                    foreach (HistoryItem item in document.Items)
                    {
                        if (tagNames.Contains(item.TagName))
                        {
                            // Every item whose name is a key gets that value. Keys that match no
                            // item are ignored without a log entry.
                            item.TagChangeDeadBand = tags[item.TagName];
                            hasChanges = true;
                        }
                    }

                    if (hasChanges)
                    {
                        // Saved only when at least one item changed.
                        document.Save();
                    }
                    // The notification fires whenever the document loaded, even when nothing
                    // matched, and carries the whole dictionary, unmatched keys included.
                    UpdateTagsDeadbandEvent?.Invoke(tags);
                }

                return hasChanges;
            }
            catch(Exception ex)
            {
                var msg = String.Format(StringTable.SVHistory_Exception, "SVHistory.UpdateTagsDeadband", ex.Message);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msg);
                return false;
            }
        }

        /// <summary>
        /// Atualiza o tipo do histórico de tags em um histórico
        /// Na tela, comando de SALVAR do EDITOR DE HISTÓRICO.
        /// </summary>
        /// <param name="historyName">Nome do histórico a mudar o tipo</param>
        /// <param name="isProperty">TRUE para histórico proprietário, FALSE para banco de dados</param>
        /// <param name="connectionItem">Item de conexão do banco de dados</param>
        /// <returns>Retorna TRUE caso o tipo do histórico tenha sido alterado, FALSE caso contrário</returns>

        public static bool ChangeType(string historyName, bool isProperty, string connectionItem)
        {
            try
            {
                // An empty name is logged as an invalid parameter and nothing is loaded.
                if (string.IsNullOrEmpty(historyName))
                {
                    string msg = string.Format(StringTable.SVHistory_InvalidParameter, "SVHistory.ChangeType");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msg);
                    return false;
                }

                HistoryDocument document = GetHistoryDocument(historyName);
                if (document == null)
                {
                    string msg = string.Format(StringTable.SVHistory_DocumentNotFound, "SVHistory.CjangeType", historyName);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msg);
                    return false;
                }

                var hasChanged = false;
                // A missing DefaultItem is created. Its HistoryType then decides the branch below,
                // and a value that is neither proprietary nor database leads to false without
                // saving.
                if (document.DefaultItem == null)
                {
                    document.DefaultItem = new HistoryItem();
                }
                // From proprietary storage, this branch always writes, copies to every item, saves
                // and notifies, returning true even when isProperty asks for the type already set.
                if (document.DefaultItem.HistoryType == (int)StorageType.Proprietary)
                {
                    if (isProperty)
                    {
                        document.DefaultItem.HistoryType = (int)StorageType.Proprietary;
                        hasChanged = true;
                    }
                    else
                    {
                        // Switching to database stores the given connection item on the default
                        // item.
                        document.DefaultItem.HistoryType = (int)StorageType.Database;
                        document.DefaultItem.DatabaseConnection = connectionItem;
                        hasChanged = true;
                    }

                    // Every item copies type and connection from the default item, so per-item
                    // settings are replaced and each tag name is collected for listeners.
                    List<string> tags = new List<string>();
                    foreach (var item in document.Items)
                    {
                        item.HistoryType = document.DefaultItem.HistoryType;
                        item.DatabaseConnection = document.DefaultItem.DatabaseConnection;
                        tags.Add(item.TagName);
                    }

                    document.Save();
                    UpdateHistTypeEvent?.Invoke(tags, isProperty, connectionItem);
                    return true;
                }
                else if(document.DefaultItem.HistoryType == (int)StorageType.Database)
                {
                    // From database storage, switching to proprietary leaves the old connection
                    // string on the default item, and the items copy it below.
                    if (isProperty)
                    {
                        document.DefaultItem.HistoryType = (int)StorageType.Proprietary;
                        hasChanged = true;
                    }
                    else
                    {
                        // Staying on database counts as a change only when the connection differs.
                        // A database document on "ConnA" called with false and "ConnA" returns
                        // false without saving.
                        if (document.DefaultItem.DatabaseConnection != connectionItem)
                        {
                            document.DefaultItem.DatabaseConnection = connectionItem;
                            hasChanged = true;
                        }
                    }

                    if (hasChanged)
                    {
                        List<string> tags = new List<string>();
                        foreach (var item in document.Items)
                        {
                            item.HistoryType = document.DefaultItem.HistoryType;
                            item.DatabaseConnection = document.DefaultItem.DatabaseConnection;
                            tags.Add(item.TagName);
                        }

                        document.Save();
                        // Listeners get the arguments as passed, so connectionItem is reported
                        // even when the document switched to proprietary.
                        UpdateHistTypeEvent?.Invoke(tags, isProperty, connectionItem);
                        return true;
                    }
                }

                // Reached when the database branch found nothing to change, or when HistoryType
                // has some other value.
                return false;
            }
            catch (Exception ex)
            {
                var msg = String.Format(StringTable.SVHistory_Exception, "SVHistory.ChangeType", ex.Message);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msg);
                return false;
            }
        }

        public static bool ChangeSettings(string historyName, bool neverDelete, int daysToKeep)
        {
            try
            {
                // An empty name is logged and rejected before lookup.
                if(string.IsNullOrEmpty(historyName))
                {
                    string msg = string.Format(StringTable.SVHistory_InvalidParameter, "SVHistory.ChangeSettings");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msg);
                    return false;
                }

                HistoryDocument document = GetHistoryDocument(historyName);

                if (document == null)
                {
                    string msg = string.Format(StringTable.SVHistory_DocumentNotFound, "SVHistory.ChangeSettings", historyName);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msg);
                    return false;
                }

                bool hasChanged = false;

                if(document.DefaultItem == null)
                {
                    // A missing DefaultItem is created so the settings have somewhere to be
                    // stored.
                    document.DefaultItem = new HistoryItem();
                }

                //Setar em todos
                if (document.DefaultItem.NeverDeleteHistory != neverDelete)
                {
                    // After this the default item always holds the requested neverDelete value.
                    document.DefaultItem.NeverDeleteHistory = neverDelete;
                }

                //Apenas se está como não mantém os históricos
                if (!document.DefaultItem.NeverDeleteHistory)
                {
                    //Setar em todos
                    if (document.DefaultItem.DaysToKeep != daysToKeep)
                    {
                        // Days to keep is stored only while history is not kept forever. Stored 30
                        // and a call with true and 7 leave 30 on the default and items, while
                        // listeners receive 7.
                        document.DefaultItem.DaysToKeep = daysToKeep;
                    }
                }

                List<string> tags = new List<string>();

                
                // Every item copies both retention values from the default item, replacing any
                // per-tag retention, and each tag name is collected for listeners.
                foreach (var item in document.Items)
                {
                    item.NeverDeleteHistory = document.DefaultItem.NeverDeleteHistory; //Set all	
                    item.DaysToKeep = document.DefaultItem.DaysToKeep; //Set all					

                    tags.Add(item.TagName);
                }                               
                
                // Saves and notifies on every successful path, even when the values were already
                // equal, so the method returns true once Save completes.
                document.Save();

                UpdateHistSettingsEvent?.Invoke(tags, neverDelete, daysToKeep);

                return true;
            }
            catch (Exception ex)
            {
                var msg = String.Format(StringTable.SVHistory_Exception, "SVHistory.ChangeSettings", ex.Message);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msg);
                return false;
            }
        }

        public static bool AddSaveMode(string historyName, int type, string param)
        {
            try
            {
                // An empty name is logged and rejected before lookup.
                if(string.IsNullOrEmpty(historyName))
                {
                    string msg = string.Format(StringTable.SVHistory_InvalidParameter, "SVHistory.AddSaveMode");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msg);
                    return false;
                }

                HistoryDocument document = GetHistoryDocument(historyName);

                if (document == null)
                {
                    string msg = string.Format(StringTable.SVHistory_DocumentNotFound, "SVHistory.AddSaveMode", historyName);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msg);
                    return false;
                }

                // Set only when a stored value really differs, so repeating a call with the same
                // type and param returns false and neither saves nor notifies.
                var hasChanged = false;

                //Aplica para todas
                if (document.DefaultItem == null)
                {
                    // A missing DefaultItem is created so the mode can be stored on it.
                    document.DefaultItem = new HistoryItem();
                }

                // Type 0 sets only the change-triggered flag, and param is not stored but is still
                // passed to listeners. Modes are independent flags, so adding one does not clear
                // the others.
                if (type == 0) //ON_TAG_CHANGED
                {                  
                    if (!document.DefaultItem.IsOnTagChanged)
                    {
                        document.DefaultItem.IsOnTagChanged = true;
                        hasChanged = true;
                    }
                    foreach (var item in document.Items)
                    {
                        if (!item.IsOnTagChanged)
                        {
                            item.IsOnTagChanged = true;
                            hasChanged = true;
                        }
                    }
                }
                else if (type == 1) //CONTINUO
                {
                    // Type 1 sets the time flag and stores param as TimeFrequency on the default
                    // item and on every item.
                    if (!document.DefaultItem.IsTimeFrequency)
                    {
                        document.DefaultItem.IsTimeFrequency = true;
                        hasChanged = true;
                    }
                    if (document.DefaultItem.TimeFrequency != param)
                    {
                        document.DefaultItem.TimeFrequency = param;
                        hasChanged = true;
                    }
                    foreach (var item in document.Items)
                    {
                        if (!item.IsTimeFrequency)
                        {
                            item.IsTimeFrequency = true;
                            hasChanged = true;
                        }
                        if (item.TimeFrequency != param)
                        {
                            item.TimeFrequency = param;
                            hasChanged = true;
                        }
                    }
                }
                else if (type == 2)  //QUANDO_CONDICAO
                {
                    // Type 2 sets the trigger flag and stores param as SaveTrigger on the default
                    // item and on every item.
                    if (!document.DefaultItem.IsTrigger)
                    {
                        document.DefaultItem.IsTrigger = true;
                        hasChanged = true;
                    }
                    if (document.DefaultItem.SaveTrigger != param)
                    {
                        document.DefaultItem.SaveTrigger = param;
                        hasChanged = true;
                    }
                    foreach (var item in document.Items)
                    {
                        if(!item.IsTrigger)
                        {
                            item.IsTrigger = true;
                            hasChanged = true;
                        }
                        if (item.SaveTrigger != param)
                        {
                            item.SaveTrigger = param;
                            hasChanged = true;
                        }
                    }
                }

                // Any type other than 0, 1 or 2 changes nothing, so the method returns false with
                // no log entry.
                if (hasChanged)
                {
                    document.Save();
                    // The true flag tells listeners a mode was added, and param goes with it
                    // unchanged.
                    UpdateSaveModeEvent?.Invoke(historyName, true, type, param);
                }

                return hasChanged;
            }
            catch (Exception ex)
            {
                var msg = String.Format(StringTable.SVHistory_Exception, "SVHistory.AddSaveMode", ex.Message);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msg);
                return false;
            }

        }

        public static bool RemoveSaveMode(string historyName, int type)
        {
            try
            {
                // An empty name is logged and rejected before lookup.
                if (string.IsNullOrEmpty(historyName))
                {
                    string msg = String.Format(StringTable.SVHistory_InvalidParameter, "SVHistory.RemoveSaveMode");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msg);
                    return false;
                }

                HistoryDocument document = GetHistoryDocument(historyName);

                if (document == null)
                {
                    string msg = string.Format(StringTable.SVHistory_DocumentNotFound, "SVHistory.RemoveSaveMode", historyName);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msg);
                    return false;
                }

                var hasChanged = false;

                // A missing DefaultItem is created, though a new one has nothing to clear unless
                // its defaults set flags.
                if (document.DefaultItem == null)
                {
                    document.DefaultItem = new HistoryItem();
                }

                // Only the flag for the chosen mode is cleared. Stored TimeFrequency and
                // SaveTrigger values stay, and a later AddSaveMode compares against them.
                if (type == 0) //BORDA
                {
                    if (document.DefaultItem.IsOnTagChanged)
                    {
                        document.DefaultItem.IsOnTagChanged = false;
                        hasChanged = true;
                    }
                    foreach (var item in document.Items)
                    {
                        if(item.IsOnTagChanged)
                        {
                            item.IsOnTagChanged = false;
                            hasChanged = true;
                        }
                    }                    
                }
                else if (type == 1) //TEMPO
                {
                    // Type 1 clears the time flag on the default item and on every item, keeping
                    // TimeFrequency.
                    if (document.DefaultItem.IsTimeFrequency)
                    {
                        document.DefaultItem.IsTimeFrequency = false;
                        hasChanged = true;
                    }
                    foreach (var item in document.Items)
                    {
                        if (item.IsTimeFrequency)
                        {
                            item.IsTimeFrequency = false;
                            hasChanged = true;
                        }
                    }
                }
                else if(type == 2) //CONDIÇÃO
                {
                    // Type 2 clears the trigger flag everywhere, keeping SaveTrigger.
                    if (document.DefaultItem.IsTrigger)
                    {
                        document.DefaultItem.IsTrigger = false;
                        hasChanged = true;
                    }
                    foreach (var item in document.Items)
                    {
                        if (item.IsTrigger)
                        {
                            item.IsTrigger = false;
                            hasChanged = true;
                        }
                    }
                }

                // Unknown types, or modes already off everywhere, leave hasChanged false, so there
                // is no save and no notification.
                if (hasChanged)
                {
                    document.Save();
                    // Listeners get false for removal and an empty string in place of the mode
                    // parameter.
                    UpdateSaveModeEvent?.Invoke(historyName, false, type, "");
                }

                return hasChanged;
            }
            catch (Exception ex)
            {
                var msg = String.Format(StringTable.SVHistory_Exception, "SVHistory.RemoveSaveMode", ex.Message);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msg);
                return false;
            }
        }

        #endregion

        #region GETTERS

        /// <summary>
        /// Retorna todos os nomes de histórico configurados no projeto
        /// </summary>
        public static IList<string> HistoryDocs
        {
            get
            {
                // Each read calls GetAllDocuments again. A loop that calls GetHistoryDocument once
                // per name therefore rebuilds the list for every iteration.
                return HistEditor.GetAllDocuments();
            }
        }

        /// <summary>
        /// Retorna o nome do documento de histórico que contem uma tag
        /// </summary>
        /// <param name="tagName">Nome da tag para pesquisar o histórico</param>
        /// <returns>Retorna a estrutura do documento do histórico contendo uma tag</returns>
        public static HistoryDocument GetHistoryDocumentOfTag(string tagName)
        {
            // A null tag returns null at once. An empty string is allowed and is compared like any
            // other name.
            if (tagName != null)
                foreach (var historyFile in HistoryDocs)
                {
                    // Each listed document is loaded in full until one matches. The first in list
                    // order wins when a tag appears in more than one.
                    var hist = HistEditor.CreateDocument(historyFile) as HistoryDocument;
                    if (hist != null)
                    {
                        foreach (HistoryItem item in hist.Items)
                        {
                            // Items without a Tag are skipped. This search uses Tag, while
                            // AppendTags and RemoveTags compare TagName.
                            if (item.Tag == null) continue;
                            if (item.Tag.ToUpper() == tagName.ToUpper())
                            {
                                return hist;
                            }
                        }
                    }

                }
            return null;
        }

        /// <summary>
        /// Retorna a estrutura HistoryDocument de um histórico a partir do nome.
        /// </summary>
        /// <param name="historyFile">Nome do arquivo de histórico.</param>
        /// <returns>Retorna a estrutura HistoryDocument do histórico. Caso o documento não exista, retorna NULL</returns>
        public static HistoryDocument GetHistoryDocument(string historyFile)
        {
            // Null or empty names resolve to nothing without a log entry, and callers treat that
            // as not found.
            if (String.IsNullOrEmpty(historyFile))
            {
                return null;
            }
            
            // The editor extension, when present, is dropped, so "Area/Hist.ext" becomes
            // "Area/Hist". Other dots in the name are kept.
            if (historyFile.EndsWith("." + HistEditor.Extention, StringComparison.CurrentCultureIgnoreCase))
            {
                historyFile = historyFile.Substring(0, historyFile.Length - HistEditor.Extention.Length - 1);
            }

            // Names are tried in list order, and the first name passing either rule below is
            // loaded and returned.
            foreach (var docName in HistoryDocs)
            {
                var docPath = docName;

                // Full-name rule: backslashes become '/' on both sides and case is ignored, so
                // "area\hist" matches "Area/Hist".
                if (docPath.Replace("\\", "/").Equals(historyFile.Replace("\\", "/"), StringComparison.CurrentCultureIgnoreCase))
                {
                    // The loaded object is cast with as, so a document of another type yields
                    // null.
                    return HistEditor.CreateDocument(docPath) as HistoryDocument;                    
                }               
                else
                {
                    // Fallback for names in a sub-folder: only their last segment is compared with
                    // the input as given. "Hist" finds "Area/Hist", but "Other/Hist" does not,
                    // because the input is not split.
                    var name = docPath.Replace("\\", "/");

                    if (name.Contains("/"))
                    {
                        name = name.Split('/')[name.Split('/').Length - 1];

                        // With the list ["Area/Hist","Hist"] and input "Hist", the first entry
                        // already matches here, so "Area/Hist" is returned before the root-level
                        // "Hist" is reached.
                        if (name.Equals(historyFile, StringComparison.CurrentCultureIgnoreCase))
                        {
                            return HistEditor.CreateDocument(docPath) as HistoryDocument;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Retorna a lista de tags de um histórico
        /// </summary>
        /// <param name="historyName">Nome do histórico a retornar as tags</param>
        /// <returns>Retorna a lista de tags de um histórico</returns>

        public static List<string> GetHistoryTagsList(string historyName)
        {
            try
            {
                // An empty name is logged and gives an empty list, the same result as an empty
                // document.
                if (string.IsNullOrEmpty(historyName))
                {
                    string msg = string.Format(StringTable.SVHistory_InvalidParameter, "SVHistory.GetHistoryTagsList");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msg);
                    return new List<string>();
                }

                HistoryDocument document = GetHistoryDocument(historyName);

                if (document == null)
                {
                    string msg = string.Format(StringTable.SVHistory_DocumentNotFound, "SVHistory.GetHistoryTagsList", historyName);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msg);
                    return new List<string>();
                }

                // TagName of each item, in document order. Every failure path also returns an
                // empty list, so only the log tells a failure apart from a history with no tags.
                List<string> tags = new List<string>();
                foreach (var item in document.Items)
                {
                    tags.Add(item.TagName);
                }

                return tags;
            }
            catch (Exception ex)
            {
                var msg = String.Format(StringTable.SVHistory_Exception, "SVHistory.GetHistoryTagsList", ex.Message);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msg);
                return new List<string>();
            }
        }


        /// <summary>
        /// Retorna informações de configuração do histórico para mostrar na tela.
        /// </summary>
        /// <param name="historyName">Nome do histórico a retornar as informações</param>
        /// <returns>Retorna a lista de informações de configuração do histórico</returns>
        public static List<string> GetHistoryHeader(string historyName)
        {
            try
            {
                // An empty name is logged and gives an empty list.
                if (string.IsNullOrEmpty(historyName))
                {
                    string msg = string.Format(StringTable.SVHistory_InvalidParameter, "SVHistory.GetHistoryHeader");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msg);
                    return new List<string>();
                }

                HistoryDocument document = GetHistoryDocument(historyName);

                if (document == null)
                {
                    string msg = string.Format(StringTable.SVHistory_DocumentNotFound, "SVHistory.GetHistoryHeader", historyName);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msg);
                    return new List<string>();
                }

                // Fixed order: Enable, change flag, time flag, TimeFrequency, trigger flag,
                // document Trigger, NeverDeleteHistory, DaysToKeep. Booleans appear as "True" or
                // "False". A null DefaultItem throws here and the catch returns an empty list.
                var header = new List<string>()
                {
                    document.Enable,
                    document.DefaultItem.IsOnTagChanged.ToString(),
                    document.DefaultItem.IsTimeFrequency.ToString(),
                    document.DefaultItem.TimeFrequency.ToString(),
                    document.DefaultItem.IsTrigger.ToString(),
                    document.Trigger.ToString(),
                    document.DefaultItem.NeverDeleteHistory.ToString(),
                    document.DefaultItem.DaysToKeep.ToString()
                };

                // Five storage entries always follow. Proprietary storage pads with four blanks so
                // the last two entries keep fixed positions.
                if (document.DefaultItem.HistoryType == (int)StorageType.Proprietary)
                {
                    header.Add("Proprietary");
                    header.Add("");
                    header.Add("");
                    header.Add("");
                    header.Add("");
                }
                else
                {
                    header.Add("Database");
                    header.Add(document.DefaultItem.DatabaseConnection.ToString());
                    // Any TableType other than OneTablePerTag is labelled "SingleTable", but the
                    // table name and quality are added only when it is exactly SingleTable.
                    header.Add(document.TableType == (int)DatabaseTableType.OneTablePerTag ? "OneTablePerTag" : "SingleTable");
                    if (document.TableType == (int)DatabaseTableType.SingleTable)
                    {
                        header.Add(document.TableName);
                        header.Add(document.StoreQuality.ToString());
                    }
                    else
                    {
                        header.Add("");
                        header.Add("");
                    }
                }

                // The two format indexes end the list, which then holds fifteen entries in every
                // successful case.
                header.Add(document.DefaultItem.TsFormatTypeIndex.ToString());
                header.Add(document.DefaultItem.TsFormatIndex.ToString());

                return header;
            }
            catch (Exception ex)
            {
                var msg = String.Format(StringTable.SVHistory_Exception, "SVHistory.GetHistoryHeader", ex.Message);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msg);
                return new List<string>();
            }
        }

        #endregion

        /// <summary>
        /// Changes existing historic document table type
        /// </summary>
        public static bool ChangeTableType(string docName, int type, string tableName = null, bool? storeQuality = null)
        {
            try
            {
                // Name, document and type are validated in that order, so a missing document is
                // reported before a bad type.
                if (string.IsNullOrEmpty(docName))
                {
                    var msg = string.Format(StringTable.SVHistory_InvalidParameter1, "docName", "SVHistory.ChangeTableType");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msg);
                    return false;
                }

                HistoryDocument document = GetHistoryDocument(docName);
                if (document == null)
                {
                    string msg = string.Format(StringTable.SVHistory_DocumentNotFound, "SVHistory.ChangeTableType", docName);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msg);
                    return false;
                }

                // Only the two DatabaseTableType values are accepted. Any other number is logged
                // as an invalid tableType.
                if (type != (int)DatabaseTableType.OneTablePerTag && type != (int)DatabaseTableType.SingleTable)
                {
                    var msg = string.Format(StringTable.SVHistory_InvalidParameter1, "tableType", "SVHistory.ChangeTableType");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msg);
                    return false;
                }

                // Requires a DefaultItem with non-proprietary storage. A missing DefaultItem also
                // takes the error branch and gets the proprietary message.
                if (document.DefaultItem != null && document.DefaultItem.HistoryType != (int)StorageType.Proprietary)
                {
                    var hasChanges = false;

                    if (document.TableType != type)
                    {
                        document.TableType = type;
                        hasChanges = true;
                    }
                    // Table name and quality apply only when the resulting type is SingleTable. A
                    // null argument keeps the stored value, and under OneTablePerTag both are
                    // ignored.
                    if (document.TableType == (int)DatabaseTableType.SingleTable)
                    {
                        if (tableName != null && document.TableName != tableName)
                        {
                            document.TableName = tableName;
                            hasChanges = true;
                        }
                        if (storeQuality != null && document.StoreQuality != storeQuality)
                        {
                            document.StoreQuality = storeQuality.Value;
                            hasChanges = true;
                        }
                    }

                    if (hasChanges)
                    {
                        // Cleanup runs before Save. A SingleTable result drops the per-tag tables
                        // through DropTables, while OneTablePerTag drops the table named in
                        // TableName. An exception there reaches the catch before Save, so false is
                        // returned.
                        if(document.TableType == (int)DatabaseTableType.SingleTable)
                        {
                            DropTables(document);
                        }
                        else
                        {
                            DeleteHistoryTable(document);
                        }
                        document.Save();
                        // Listeners get the stored TableName and StoreQuality read back from the
                        // document, so null arguments report the values already in place.
                        UpdateTableTypeEvent?.Invoke(docName, type, document.TableName, document.StoreQuality);
                    }
                    // True also when nothing changed. In that case nothing is dropped, saved or
                    // notified.
                    return true;
                }
                else
                {
                    // Table types are only meaningful for database storage, so a proprietary
                    // document is refused with its own message.
                    string msg = string.Format(StringTable.ChangeTableType_Proprietary_Error, docName);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msg);
                    return false;
                }
            }
            catch (Exception ex)
            {
                var msg = String.Format(StringTable.SVHistory_Exception, "SVHistory.ChangeTableType", ex.Message);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, msg);
                return false;
            }
        }

        private static void DropTables(object c)
        {
            // Returns without work when there is no document, no default item or no default
            // connection, and no connection is opened then.
            if (c == null || ((HistoryDocument)c).DefaultItem == null || String.IsNullOrEmpty(((HistoryDocument)c).DefaultItem.DatabaseConnection))
            {
                return;
            }
            
            // One connection, opened with the default item's connection string, serves every drop
            // below.
            DatabaseManager db = new DatabaseManager(((HistoryDocument)c).DefaultItem.DatabaseConnection);
            try
            {
                foreach (HistoryItem item in ((HistoryDocument)c).Items)
                {
                    // The table for each item is based on its Tag. Items without one are skipped,
                    // and names DatabaseManager rejects are converted with TagNameToTableName
                    // first.
                    string tableName = item.Tag;
                
                    if (!String.IsNullOrEmpty(tableName))
                    {
                        if (!DatabaseManager.ValidateTableName(tableName))
                        {
                            tableName = DatabaseManager.TagNameToTableName(tableName);
                        }
                        // The dropped name is "hist_", the table name, "_" and a suffix taken from
                        // the item's own connection. A valid Tag "Motor1" gives "hist_Motor1_"
                        // followed by GetSuffix's result.
                        string saveTableName = "hist_" + tableName + "_" + db.GetSuffix(item.DatabaseConnection);
                        db.DropTable(saveTableName);
                    }
                }
            }
            finally
            {
                // Close runs in finally, so the connection is closed even when a drop throws. The
                // exception still propagates to ChangeTableType's catch.
                db.Close();
            }
        }

        private static void DeleteHistoryTable( object c)
        {
            // A null document does nothing.
            if (c == null)
            {
                return;
            }
            // Drops only when both the document's TableName and its default connection are
            // non-blank, and removes exactly that one table.
            if(!String.IsNullOrWhiteSpace(((HistoryDocument)c).TableName) && !String.IsNullOrWhiteSpace(((HistoryDocument)c).DefaultItem.DatabaseConnection))
            {
                var db = new DatabaseManager(((HistoryDocument)c).DefaultItem.DatabaseConnection);
                db.DropTable(((HistoryDocument)c).TableName);
                db.Close();
            }            
        }
    }
}
