/*
 * Partial view class that handles function-library import and export, editor typing, highlighting
 * a referenced line and property-change notification. Import and Export each show a modal dialog,
 * owned by the enclosing dock window when the view sits in a Grid inside one. After a confirmed
 * import the view shows and logs a success message. After a confirmed export it writes a class
 * file built from the dialog's code. Highlight locates a line by signature or number and scrolls
 * there, deferring through loadState until the editor is initialized. Document property changes
 * are relayed to the toolbar visibility, validation border and compiled-function selection.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using WPFHelpers.Dialogs;
using ICSharpCode.AvalonEdit.CodeCompletion;
using ICSharpCode.AvalonEdit.Document;

using Kernel.Messages;
using Kernel.Helpers;
using ConfigSuite.Internationalization;
using System.Threading;
using System.Text.RegularExpressions;
using System.ComponentModel;
using ConfigSuite.ProjectSettings;

namespace FunctionLibrary
{
    /// <summary>
    /// Logica di interazione per FunctionLibraryView.xaml
    /// </summary>
    public partial class FunctionLibraryView : Grid, Editors.IView, Editors.ISelectable, IDisposable, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// A null source means the caller runs without cancellation support; otherwise
        /// OperationCanceledException is thrown once cancellation has been requested.
        /// </summary>
        private void PollCancellation(CancellationTokenSource cancellationTokenSource)
        {
            if (cancellationTokenSource == null)
                return;
            var token = cancellationTokenSource.Token;
            token.ThrowIfCancellationRequested();
        }

        #region Actions
        public void Import()
        {
            Dialogs.ImportFunctionLib fnLibDialog = new Dialogs.ImportFunctionLib();
            if (this.Parent is Grid)
            {
                // The owner is set only when the grandparent is the dock; the "as Window" cast
                // leaves Owner null if that dock is not a Window, so centering below is skipped.
                if (((Grid)this.Parent).Parent is DockableWindows.FunctionLibraryDock)
                    fnLibDialog.Owner = ((Grid)this.Parent).Parent as System.Windows.Window;
                if (fnLibDialog.Owner != null)
                    fnLibDialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            fnLibDialog.ShowDialog();
            if (fnLibDialog.DialogResult)
            {
                CustomMessageBox.Show(StringTable.ImportFunctionLibrary_Success_Message, StringTable.ImportFunctionLibrary_Success_Message, MessageBoxButton.OK, MessageBoxImage.Information);

                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info, StringTable.ImportFunctionLibrary_Success_Message);

                // Called only after a confirmed import, once the success message has been shown
                // and logged.
                InitMenuCommandTimer();
            }
        }

        public void Export()
        {
            Dialogs.ExportFunctionLib fnLibDialog = new Dialogs.ExportFunctionLib(document.FullNameDocument, false);
            if (this.Parent is Grid)
            {
                if ((this.Parent as Grid).Parent is DockableWindows.FunctionLibraryDock)
                    fnLibDialog.Owner = ((Grid)this.Parent).Parent as System.Windows.Window;
            }
            // CenterOwner is reset to CenterScreen when no owner was found, because CenterOwner
            // needs an owner window.
            fnLibDialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            if (fnLibDialog.Owner == null)
                fnLibDialog.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            fnLibDialog.ShowDialog();
            if (!fnLibDialog.DialogResult)
                return;
            // An existing file is overwritten only after the user answers Yes; answering No
            // cancels the export without writing anything.
            if (File.Exists(fnLibDialog.CompleteFileName))
                if (CustomMessageBox.Show(String.Format(StringTable.ExportFunctionLibrary_Replace_Message, fnLibDialog.CompleteFileName),
                                           StringTable.ExportFunctionLibrary_Replace_Title,
                                           MessageBoxButton.YesNo,
                                           MessageBoxImage.Warning) == MessageBoxResult.No)
                    return;
            StreamWriter sw = new StreamWriter(fnLibDialog.CompleteFileName, false);
            try
            {
                // The class name is the file name minus its last three characters, and the body is
                // the exported code from its first "{" to the end. For example, "MyLib.cs" (8
                // chars) gives "MyLib", so "namespace X { ... }" becomes "public class MyLib{ ...
                // }".
                sw.Write("public class " + Path.GetFileName(fnLibDialog.CompleteFileName).Substring(0, Path.GetFileName(fnLibDialog.CompleteFileName).Count() - 3) + fnLibDialog.CodeToExport.Substring(fnLibDialog.CodeToExport.IndexOf("{"), fnLibDialog.CodeToExport.Count() - fnLibDialog.CodeToExport.IndexOf("{")));
            }
            finally
            {
                sw.Close();
                sw.Dispose();
            }
            CustomMessageBox.Show(StringTable.ExportFunctionLibrary_Success_Message, StringTable.ExportFunctionLibrary_Success_Title, MessageBoxButton.OK, MessageBoxImage.Information);

            Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info, StringTable.ExportFunctionLibrary_Success_Message);
        }
        #endregion 

        #region On Text Editor Changed
        private void OnTextEntered(object sender, TextCompositionEventArgs e)
        {
            // Any non-empty input marks the document dirty, whether or not a completion window is
            // open.
            if (e.Text.Length > 0)
                this.Document.IsDirty = true;
            if (e.Text.Length > 0 && completionWindow != null)
            {
                if (!char.IsLetterOrDigit(e.Text[0]))
                {
                    // Whenever a non-letter is typed while the completion window is open,
                    // insert the currently selected element.
                    completionWindow.CompletionList.RequestInsertion(e);
                }
            }
        }
        /// <summary>
        /// Returns, if subscribed, the visibility of toolbar.
        /// </summary>
        [Editors.HidePropertyAttribute]
        public bool IsSubscribed
        {
            get { return document.IsSubscribed; }
        }
        [Editors.HidePropertyAttribute]
        public Visibility IsToolbarVisible 
        {
            // The setter discards any value, so visibility always follows IsSubscribed: Visible
            // when subscribed, Collapsed otherwise.
            get { return (IsSubscribed) ? Visibility.Visible : Visibility.Collapsed; }
            set { ;}
        }

        #endregion

        private void OnDocumentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A change to IsSubscribed is re-raised as IsToolbarVisible, so bindings on the
            // derived property refresh.
            if (e.PropertyName == "IsSubscribed")
                RaisePropertyChanged("IsToolbarVisible");
            else if (e.PropertyName == "HasError")
            {
                UpdateValidationBorder(document.HasError);
                return;
            }
            else if (e.PropertyName == "IsDirty" && document.IsDirty)
            {
                // CompiledFunctions is keyed by this view's hash code; once the text becomes
                // dirty, the compiled entry for this view is deselected.
                if (FunctionLibraryManager.CompiledFunctions.ContainsKey(this.GetHashCode()))
                    FunctionLibraryManager.CompiledFunctions[this.GetHashCode()].IsSelected = false;
            }
        }

        #region Highlight
        /// <summary>gestione selezione foglio</summary>
        public void Highlight(EditorReference reference)
        {
            // Any exception while locating or scrolling is caught and ignored, leaving the editor
            // unchanged.
            try
            {
                TextDocument doc = textEditor.Document;
                FunctionLibraryEditorReference function = reference as FunctionLibraryEditorReference;

                if (function == null)
                    return;

                int lineIndex = -1;
                if (!String.IsNullOrEmpty(function.m_sSignature))
                {
                    if (doc.Text.IndexOf(function.m_sSignature) < 0)
                        return;
                    // With m_iLine at -1, the first line containing the signature is chosen.
                    // Otherwise the 1-based m_iLine is converted to a 0-based index, so 5 becomes
                    // 4.
                    if (function.m_iLine == -1) // evidenzio la riga cercando la sub
                    {
                        List<string> lines = Regex.Split(doc.Text, "\r\n|\r|\n").Select(s => s.ToString()).ToList();
                        for (int i = 0; i < lines.Count; i++)
                        {
                            if (lines[i].Contains(function.m_sSignature))
                            {
                                lineIndex = i;
                                break;
                            }
                        }
                    }
                    else
                        lineIndex = function.m_iLine - 1;
                }
                else
                {
                    // Without a signature, only a positive 1-based line number is used, and the
                    // view scrolls there directly without the bounds check below.
                    if (function.m_iLine > 0)
                        ScrollToLine(function.m_iLine - 1);
                    return;
                }

                if (lineIndex >= 0 && lineIndex < doc.Lines.Count)
                {
                    // If the editor has not finished initializing, the index is stored in
                    // loadState and applied by OnEditorInitialized.
                    if (!textEditor.IsInitialized)
                    {
                        textEditor.Initialized += OnEditorInitialized;
                        loadState = lineIndex;
                    }
                    else
                    {
                        ScrollToLine(lineIndex);
                    }
                }
            }
            catch
            {
            }
        }

        private void OnEditorInitialized(object sender, EventArgs e)
        {
            ScrollToLine(loadState);
            // Resetting to -1 makes a later call with no pending request a no-op, since
            // ScrollToLine ignores negative indices.
            loadState = -1;
        }

        #endregion

        /// <summary>
        /// ln is a 0-based index into the document lines. The caret is moved to the start of that
        /// line, brought into view and given focus.
        /// </summary>
        private void ScrollToLine(int ln)
        {
            if (ln >= 0)
            {
                var line = textEditor.Document.Lines[ln];
                if (line != null)
                {
                    textEditor.CaretOffset = line.Offset;
                    textEditor.TextArea.Caret.BringCaretToView();
                    textEditor.Focus();
                }
            }
        }

        /// <summary>
        /// Property changed event handler.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Lock-free subscription: the combined delegate is stored only if the field still
                // holds the value read. If another thread changed it meanwhile, CompareExchange
                // returns the newer value and the loop retries with it.
                PropertyChangedEventHandler original, updated, prevHandler = propertyChanged;
                do
                {
                    original = prevHandler;
                    updated = (PropertyChangedEventHandler)System.Delegate.Combine(original, value);
                    prevHandler = Interlocked.CompareExchange(ref propertyChanged, updated, original);
                } while (prevHandler != original);
            }
            remove
            {
                PropertyChangedEventHandler original, updated, prevHandler = propertyChanged;
                do
                {
                    original = prevHandler;
                    // Removal uses the same compare-and-swap retry as add, so concurrent add and
                    // remove calls cannot overwrite each other's changes.
                    updated = (PropertyChangedEventHandler)System.Delegate.Remove(original, value);
                    prevHandler = Interlocked.CompareExchange(ref propertyChanged, updated, original);
                } while (prevHandler != original);
            }
        }

        private void RaisePropertyChanged(string sProperty)
        {
            // With no subscribers the field is null and nothing is raised.
            if (propertyChanged != null)
                propertyChanged(this, new PropertyChangedEventArgs(sProperty));
        }
    }
}
