/*
 * Checks the file a user picks in a save dialog before the dialog may close, and saves the
 * document under a new name. dlg_FileOk runs the chosen name through reserved-word, number,
 * length, pattern and folder checks, and sets e.Cancel to keep the dialog open when a check fails.
 * Extra reserved words can come from an override of UpdateReservedWords, whose base version
 * returns null. Subscribers of UpdateReservedWordsEnvet fill the dictionary built by
 * OnUpdateReservedWords, and the register and unregister pair keep one handler from being attached
 * twice. SaveAs builds the new path from Folder, the name and Extension, then renames and saves.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Kernel.Helpers;
using WPFHelpers.Dialogs;
using Kernel.Messages;
using Microsoft.Win32;
using ConfigSuite.ProjectSettings;
using ConfigSuite.Internationalization;

namespace Editors {
    public abstract partial class AbstractDocument : IDocument, ISelectable {

        #region Events
        #region Serializable events
        #region DTRVPN
        /// <summary>
        /// FileOk handler: setting e.Cancel to true rejects the chosen file and leaves the dialog
        /// open, while returning without it accepts the file.
        /// </summary>
        public void dlg_FileOk(object sender, CancelEventArgs e) {
            // Only a SaveFileDialog sender is checked; any other sender is accepted without
            // validation.
            if (sender is not SaveFileDialog dlg) 
                return;

            try {
                // The checks below work on the name taken from the full path, while the folder
                // checks later use dlg.FileName itself.
                string fileName = Paths.GetNameFromPath(dlg.FileName);
                ReservedWords rwd = new();

                // The base UpdateReservedWords returns null, so the checker gets extra words only
                // when a subclass supplies them.
                var error = UpdateReservedWords();
                if (error != null) {
                    rwd.UpdateReservedWords(error);
                }

                // Both tests must pass to reach the further checks; if either fails, control falls
                // to the error messages chosen by rwd.Error below.
                bool validName = rwd.IsValid(fileName, false);
                bool validNumber = rwd.ValidNumber(fileName);

                if (validName && validNumber) {

                    // A name of 129 characters or more is rejected even when it passed the
                    // reserved-word tests; 128 fills the message's placeholder.
                    if (fileName.Length > 128) {
                        CustomMessageBox.Show(Application.Current.MainWindow,
                                                String.Format(StringTable.ExpressionSizeInvalid, 128),
                                                StringTable.Invalid_DocumentName,
                                                MessageBoxButton.OK,
                                                MessageBoxImage.Stop);

                        e.Cancel = true;
                        return;
                    }

                    // A name that fails the path pattern is also logged at Information level
                    // before the message is shown.
                    if (!RegularExpressions.ValidPathSintax.IsMatch(fileName)) {
                        Logger.Log(MessageSeverity.Information, new MessageData(StringTable.Invalid_DocumentName, fileName));
                        CustomMessageBox.Show(Application.Current.MainWindow,
                                                    string.Format(StringTable.Invalid_DocumentName_Text, fileName),
                                                    StringTable.Invalid_DocumentName,
                                                    MessageBoxButton.OK,
                                                    MessageBoxImage.Stop);
                        e.Cancel = true;
                        return;

                    }

                    // For documents whose editor extension is "gra", the name may not match any
                    // file found with the "*flb" pattern in the function library folder; the first
                    // match cancels.
                    if (Editor.Extention == "gra") {
                        var files = Paths.GetFiles(Paths.FunctionLibraryPath, "*flb");
                        for(int i = 0; i < files.Length; i++) {
                            if(Paths.GetNameFromPath(files[i]) == fileName) {
                                Logger.Log(MessageSeverity.Information, new MessageData(StringTable.Invalid_DocumentName, fileName));
                                CustomMessageBox.Show(Application.Current.MainWindow,
                                                                string.Format(StringTable.Invalid_DocumentName_Text, fileName),
                                                                StringTable.Invalid_DocumentName,
                                                                MessageBoxButton.OK,
                                                                MessageBoxImage.Stop);
                                e.Cancel = true;
                                return;
                            }
                        }
                    }

                    // The chosen file must lie inside the editor's folder: dlg.FileName has to
                    // contain Editor.Path followed by a backslash, so a sibling folder whose name
                    // only starts with Editor.Path does not pass.
                    if (!dlg.FileName.Contains(Editor.Path + "\\")) {
                        CustomMessageBox.Show(Application.Current.MainWindow,
                                                string.Format(StringTable.SaveFile_InvalidDirectory, Editor.Path),
                                                StringTable.SaveFile_InvalidDirectory_Caption,
                                                MessageBoxButton.OK,
                                                MessageBoxImage.Stop);
                        e.Cancel = true;
                        return;
                    }

                    if (Editor.Extention == "drv" && FullNameDocument != null) {
                        // The prefix is FullNameDocument up to its first backslash; for example
                        // "Drivers\\Main" yields "Drivers\\", which the chosen path must contain.
                        if (!dlg.FileName.Contains(FullNameDocument.Substring(0, FullNameDocument.IndexOf("\\")) + "\\")) {
                            CustomMessageBox.Show(Application.Current.MainWindow,
                                string.Format(StringTable.SaveFile_InvalidDirectory, Editor.Path),
                                StringTable.SaveFile_InvalidDirectory_Caption,
                                MessageBoxButton.OK,
                                MessageBoxImage.Stop);
                            e.Cancel = true;
                        }
                    }
                    // Reaching this return with e.Cancel unset is the only way the dialog closes
                    // with the file accepted.
                    return;
                }

                // One message is picked by the kind of reserved-word error; a value matching none
                // of these branches shows no message.
                if (rwd.Error == ReservedWordsErrors.DrvKeyWord) {
                    CustomMessageBox.Show(Application.Current.MainWindow,
                                   string.Format(StringTable.SaveFile_InvalidKeyWord, fileName),
                                   StringTable.Invalid_DocumentName,
                                   MessageBoxButton.OK,
                                   MessageBoxImage.Stop);
                }
                else if (rwd.Error == ReservedWordsErrors.ObjectsAndProperies) {
                    CustomMessageBox.Show(Application.Current.MainWindow,
                                                            string.Format(StringTable.SaveFile_InvalidKeyWord_Object, fileName),
                                                            StringTable.Invalid_DocumentName,
                                                            MessageBoxButton.OK,
                                                            MessageBoxImage.Stop);
                }
                else if (rwd.Error == ReservedWordsErrors.KeywordName) {
                    CustomMessageBox.Show(Application.Current.MainWindow,
                                           string.Format(StringTable.SaveFile_InvalidKeyWord_Service, fileName, StringTable.SaveFile_InvalidKeyWord_ServiceName),
                                           StringTable.Invalid_DocumentName,
                                           MessageBoxButton.OK,
                                           MessageBoxImage.Stop);
                }
                else if (rwd.Error == ReservedWordsErrors.KeyWordNameGraphic) {
                    CustomMessageBox.Show(Application.Current.MainWindow,
                                           string.Format(StringTable.SaveFile_InvalidKeyWord_Service, fileName, StringTable.SaveFile_InvalidKeyWord_GraphicName),
                                           StringTable.Invalid_DocumentName,
                                           MessageBoxButton.OK,
                                           MessageBoxImage.Stop);
                }
                else if (rwd.Error == ReservedWordsErrors.KeyWordNameTrigger) {
                    CustomMessageBox.Show(Application.Current.MainWindow,
                                           string.Format(StringTable.SaveFile_InvalidKeyWord_Service, fileName, StringTable.SaveFile_InvalidKeyWord_TriggerName),
                                           StringTable.Invalid_DocumentName,
                                           MessageBoxButton.OK,
                                           MessageBoxImage.Stop);
                }
                // Cancel is set for every invalid name, with or without a message above.
                e.Cancel = true;
            }
            catch (System.IO.PathTooLongException) {
                // A path longer than the system allows is reported here and the dialog stays open.
                CustomMessageBox.Show(Application.Current.MainWindow, StringTable.SaveFile_PathTooLong, StringTable.SaveFile_InvalidDirectory_Caption);
                e.Cancel = true;
            }
        }

        public event UpdateReservedWordsEnvetHandler UpdateReservedWordsEnvet;

        /// <summary>
        /// Any earlier copy of the handler is removed first, so registering the same handler twice
        /// leaves one subscription.
        /// </summary>
        public void RegisterOnUpdateReservedWords(UpdateReservedWordsEnvetHandler handler) {
            if(UpdateReservedWordsEnvet != null) UnregisterOnUpdateReservedWords(handler);
            UpdateReservedWordsEnvet += handler;

        }

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        public void UnregisterOnUpdateReservedWords(UpdateReservedWordsEnvetHandler handler) {
            if (UpdateReservedWordsEnvet == null) { return; }
            Delegate[] delegates = UpdateReservedWordsEnvet.GetInvocationList();
            for (int i = 0; i < delegates.Length; i++) {
                Delegate del = delegates[i];
                // Handlers are matched by target and method; each match triggers one removal, so
                // every copy of the handler is removed.
                if (del.Target == handler.Target && del.Method == handler.Method) {
                    UpdateReservedWordsEnvet -= handler;
                }
            }
        }

        /// <summary>
        /// Hands subscribers an empty dictionary to fill with reserved words per error kind; with
        /// no subscribers the returned dictionary is empty, never null.
        /// </summary>
        protected Dictionary<ReservedWordsErrors, List<string>> OnUpdateReservedWords() {
            Dictionary<ReservedWordsErrors, List<string>> keywords = new Dictionary<ReservedWordsErrors, List<string>>();
            UpdateReservedWordsEnvet?.Invoke(this, keywords);
            return keywords;
        }

        /// <summary>
        /// Returning null makes dlg_FileOk use only the checker's own word list.
        /// </summary>
        public virtual Dictionary<ReservedWordsErrors, List<string>> UpdateReservedWords() => null;
        #endregion DTRVPN
        #endregion Serializable events
        #endregion Events

        /// <summary>
        /// Folder is joined with no separator, so it must end with one; for example Folder
        /// "C:\\Proj\\", filename "main" and Extension "gra" give "C:\\Proj\\main.gra". Save runs
        /// last, after the path, the rename and the file flag are updated.
        /// </summary>
        public virtual void SaveAs(string filename) {
            Path = Folder + filename + "." + Extension;
            Rename(Path);
            _hasFile = true;
            Save();
        }
    }
}
