using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors;
using Editors.Controls;
using Kernel.Helpers;
using Kernel.Messages;
using RecipeEditor.Mementos;
using RecipeEditor.Objects.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using WPFHelpers.Collections;
using WPFHelpers.MockHelper;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace RecipeEditor
{
#pragma warning disable SA1300 // Element should begin with upper-case letter
    public partial class RecipeView : ScrollViewer, IView, ISelectable, IDisposable, INotifyPropertyChanged
    {
        /// <summary>
        /// Event triggered when a property is changed
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            // Lock-free add: if another thread replaces the handler between the read and the swap,
            // CompareExchange returns the newer delegate and the loop combines again, so no
            // subscription is lost.
            add
            {
                PropertyChangedEventHandler current = this.propertyChangedHandler;
                PropertyChangedEventHandler original;
                do
                {
                    original = current;
                    var combined = (PropertyChangedEventHandler)Delegate.Combine(original, value);
                    current = Interlocked.CompareExchange(ref this.propertyChangedHandler, combined, original);
                }
                while (current != original);
            }

            // Same retry loop as add. Removing a handler that was never added leaves the delegate
            // unchanged.
            remove
            {
                PropertyChangedEventHandler current = this.propertyChangedHandler;
                PropertyChangedEventHandler original;
                do
                {
                    original = current;
                    var reduced = (PropertyChangedEventHandler)Delegate.Remove(original, value);
                    current = Interlocked.CompareExchange(ref this.propertyChangedHandler, reduced, original);
                }
                while (current != original);
            }
        }

        /// <summary>
        /// Gets the index of a recipe Tag
        /// </summary>
        /// <param name="item">Recipe Tag</param>
        /// <returns>Index of the Tag in the recipe Tags</returns>
        public int GetItemIndex(RcpItem item)
        {
            // Returns -1 when the item is not in RecipeItems.
            return this.RecipeItems.IndexOf(item);
        }

        /// <summary>
        /// Release the resources used by this View
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Save the Smart Editor config to Memento in order to allow Undo
        /// after every change
        /// </summary>
        private void PushSmartItemsMemento()
        {
            // The snapshot stores the document's position in TrackedObjects, so undo can find the
            // document again.
            var memento = new RecipeSmartItemsMemento(this.TrackedObjects.IndexOf(this.Document), Settings.SmartConfig.Clone() as SmartConfig);

            // Send to History
            this.PushRecipeMemento(memento);
        }

        /// <summary>
        /// Save the configuration of visible RcpItem's
        /// </summary>
        private void PushItemsMemento()
        {
            var memento = new RecipeItemsMemento(this.TrackedObjects.IndexOf(this.Document), Settings.RecipeViewItems.Clone() as RENRIVANObservableCollectionWpf<RcpItem>);

            // Send to History
            this.PushRecipeMemento(memento);
        }

        /// <summary>
        /// Raise the PropertyChanged event for the given property
        /// </summary>
        /// <param name="e">Name of the changed property</param>
        private void RaisePropertyChanged(string e)
        {
            if (this.propertyChangedHandler != null)
            {
                this.propertyChangedHandler(this, new PropertyChangedEventArgs(e));
            }
        }

        /// <summary>
        /// Invoke cell editing by applying it's internal template
        /// and keeping focus selected so Main tagbrowser won't change it
        /// </summary>
        /// <param name="cell">Cell to edit</param>
        private void BeginEditTag(DataGridCell cell)
        {
            ///  Select Row
            dgTags.SelectedIndex = dgTags.Items.IndexOf(((cell.Content as ContentPresenter).Content as RcpItem));

            /// Correct selection if needed
            if (!cell.IsSelected)
            {
                cell.IsSelected = true;
            }

            /// Enter Edit in Cell
            cell.IsEditing = true;

            // Selected Cell
            ContentPresenter cellContentPresenter = cell.Content as ContentPresenter;
            // The template and layout must be applied first so that the editing template's visual
            // tree exists. Otherwise FindVisualChild finds no TagPicker.
            cellContentPresenter.ApplyTemplate();
            cellContentPresenter.UpdateLayout();

            // This is null when the cell template holds no TagPicker, and the focus call below is
            // then skipped.
            var taggripper = Mock.FindVisualChild<TagPicker>(cellContentPresenter);

            /// Focus on TagGripper
            taggripper?.GetFocus();
        }

        #region Forms and Behaviors

        /// <summary>
        /// Reload the recipe file and color its anchors
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event arguments</param>
        private void OnColorAnchorsClick(object sender, RoutedEventArgs e)
        {
            // Forcing a reload means anchors are coloured on text freshly read from the file.
            this.LoadRecipe(true);

            this.recipeDocument.ColorAnchors(false, this.rtbSmartEditor, null, string.Empty);
        }

        /// <summary>
        /// Load Recipe File
        /// </summary>
        private void LoadRecipe(bool activate = false)
        {
            string path = Settings.RecipePath;

            if (Settings.IsRelativePath)
            {
                string fld = Settings.Folder;

                // Resolve relative recipe path
                Uri uri = new Uri(new Uri(fld), path);
                path = uri.LocalPath;
            }
            else
            {
                string fld = Paths.ProjectPath;

                // Resolve absolute recipe path
                Uri uri = new Uri(new Uri(fld), path);
                path = uri.LocalPath;
            }

            // This takes the text after the last dot, so "mix.txt" gives "TXT". A path with no dot
            // yields the whole path in upper case.
            var ext = path.Substring(path.LastIndexOf('.') + 1).ToUpper();

            // DOCX, DOC and CHM files are refused with a warning, and the editor keeps its current
            // content.
            if (ext == "DOCX")
            {
                Logger.Log(MessageSeverity.Warning, StringTable.Recipe_Path_WrongExtension);
                return;
            }

            if (ext == "DOC")
            {
                Logger.Log(MessageSeverity.Warning, StringTable.Recipe_Path_WrongExtension);
                return;
            }

            if (ext == "CHM")
            {
                Logger.Log(MessageSeverity.Warning, StringTable.Recipe_Path_WrongExtension);
                return;
            }

            if (!File.Exists(path))
            {
                RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Recipe, StringTable.RecipeDocument_ErrorFileNotFound);
                return;
            }

            TextRange tr;

            try
            {
                tr = new TextRange(this.rtbSmartEditor.Document.ContentStart, this.rtbSmartEditor.Document.ContentEnd);

                // Reload the raw text when a reload is forced or the file's write time differs
                // from the stored ModifiedDate. Otherwise restore the saved XAML content, which
                // keeps earlier formatting.
                if (activate || File.GetLastWriteTime(path) != this.recipeDocument.SmartConfig.ModifiedDate)
                {
                    StreamReader sr = new StreamReader(path, Encoding.Default);

                    try
                    {
                        tr.Text = sr.ReadToEnd();
                    }
                    finally
                    {
                        sr.Close();
                    }
                    sr.Dispose();
                    sr = null;
                }
                else
                {
                    MemoryStream mem = new MemoryStream();
                    // The saved content is encoded with Encoding.Default, which is UTF-8 on .NET
                    // 6, and then parsed as XAML from position 0.
                    byte[] buff = Encoding.Default.GetBytes(this.recipeDocument.SmartConfig.SmartContent);
                    mem.Write(buff, 0, buff.Length);
                    mem.Seek(0, SeekOrigin.Begin);

                    tr.Load(mem, DataFormats.Xaml);
                    mem.Close();
                    mem.Dispose();
                    mem = null;
                }

                // This repeats the load condition, so FixItemsLine runs only on freshly loaded
                // plain text, never on restored XAML.
                if (activate || File.GetLastWriteTime(path) != this.recipeDocument.SmartConfig.ModifiedDate)
                {
                    this.recipeDocument.FixItemsLine(this.rtbSmartEditor);
                }
            }
            catch (Exception)
            {
                // Any read or parse failure is logged with the path and ends the load.
                Logger.Log(MessageSeverity.Error, string.Format(StringTable.RecipeView_SaveDocException, path));
                return;
            }
        }

        /// <summary>
        /// Mark the routed event as handled
        /// </summary>
        /// <param name="sender">Source Object</param>
        /// <param name="e">Event Arguments</param>
        private void MarkEventHandled(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Remove user selection from Smart Editor (if not focused)
        /// to avoid various issues with anchor coloration,
        /// value colorations (dots) and selection reinstallation
        /// </summary>
        /// <param name="sender">Source Object</param>
        /// <param name="e">Event Args</param>
        private void RestoreEditorCaret(object sender, RoutedEventArgs e)
        {
            // An empty selection needs no change. A focused editor keeps the user's selection.
            if (this.rtbSmartEditor.Selection.IsEmpty)
            {
                return;
            }

            if (Mock.IsElementFocused(this.rtbSmartEditor))
            {
                return;
            }

            // Collapses the selection to its start so the caret stays where it was.
            this.rtbSmartEditor.Selection.Select(this.rtbSmartEditor.Selection.Start, this.rtbSmartEditor.Selection.Start);
        }

        /// <summary>
        /// Notify the interface that the states of the anchor commands may have changed
        /// </summary>
        /// <param name="sender">Source Ojbect</param>
        /// <param name="e">Event Arguments</param>
        private void RaiseAnchorStatesChanged(object sender, RoutedEventArgs e)
        {
            // All four anchor command states are re-raised so bindings query them again.
            this.RaisePropertyChanged(nameof(this.AddFirstAnchorIsEnabled));
            this.RaisePropertyChanged(nameof(this.AddSecondAnchorIsEnabled));
            this.RaisePropertyChanged(nameof(this.AddThirdAnchorIsEnabled));
            this.RaisePropertyChanged(nameof(this.ValueAnchorIsEnabled));
        }

        /// <summary>
        /// Shift shortcut keys of the Smart Editor
        /// </summary>
        /// <param name="sender">Source Object</param>
        /// <param name="e">Event arguments</param>
        private void HandleEditorKeyDown(object sender, KeyEventArgs e)
        {
            // Only plain Shift counts. Combinations such as Ctrl+Shift are ignored.
            if (Keyboard.Modifiers != ModifierKeys.Shift)
            {
                return;
            }

            if (e.Key == Key.F || e.Key == Key.S || e.Key == Key.T)
            {
                // The key name ("F", "S" or "T") is passed as the sender with null event args, so
                // the handler must accept both.
                var nstr = e.Key.ToString();
                this.rtbOnAddAnchor(nstr, null);
                return;
            }

            if (e.Key == Key.V)
            {
                // Shift+V takes the selection as the anchored value, with null sender and args.
                this.rtbOnSelectionChange(null, null);
            }
        }
        #endregion
    }
#pragma warning restore SA1300 // Element should begin with upper-case letter
}
