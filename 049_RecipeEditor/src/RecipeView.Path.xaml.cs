/*
 * Tears down the recipe view and handles edits to its path box. Disposal detaches the view's
 * control and mouse handlers and its document-keyed event registrations, then clears the undo
 * history and tracked objects and disposes the recipe document. Changing the save mode rewrites
 * the path's file extension. A path starting with "@" is a tag reference instead: if no such tag
 * exists, the user may create it through a dialog.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors;
using Editors.Controls;
using RecipeEditor.Objects.Properties;
using WPFHelpers.Dialogs;
using WPFHelpers.Utils;

namespace RecipeEditor
{
    /// <summary>
    /// Interaction logic for RecipeView.xaml
    /// </summary>
    public partial class RecipeView : ScrollViewer, IView
    {
        #region Methods

        /// <summary>
        /// Follows the dispose pattern: managed teardown runs only when disposing is true, and the
        /// isDisposed guard turns repeated calls into no-ops.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.isDisposed)
            {
                if (disposing)
                {
                    // Detaches every grid handler so the tag grid stops calling into this view
                    // once it is torn down.
                    this.dgTags.SizeChanged -= this.OnTagsGridSizeChanged;
                    this.dgTags.BeginningEdit -= this.OnTagBeginningEdit;
                    this.dgTags.CellEditEnding -= this.OnTagCellEditEnding;
                    this.dgTags.SelectedCellsChanged -= this.OnSelectedCellsChanged;
                    this.dgTags.PreviewKeyDown -= this.OnTagGridKeyDown;
                    this.PreviewMouseDown -= this.OnMouseDownActivateDock;
                    this.rtbSmartEditor.GotFocus -= this.OnLoadedSelectSmartItem;
                    this.rtbSmartEditor.ContextMenuOpening -= this.OnContextMenuSelectSmartItem;
                    // One handler is attached to four mouse events on the smart editor, so each
                    // subscription has to be removed on its own.
                    this.rtbSmartEditor.MouseDown -= this.OnMouseDownSelectSmartItem;
                    this.rtbSmartEditor.MouseUp -= this.OnMouseDownSelectSmartItem;
                    this.rtbSmartEditor.PreviewMouseDown -= this.OnMouseDownSelectSmartItem;
                    this.rtbSmartEditor.PreviewMouseUp -= this.OnMouseDownSelectSmartItem;

                    // These registrations are keyed by the document's full name, so they are
                    // removed while Document is still reachable.
                    Events.UnregisterSetAnchorValueEvent(new Events.SetAnchorValue(this.updateSmartItemFromCaret), this.Document.FullName, true);
                    Events.UnregisterAnchorItemEvent(new Events.AnchorItem(this.insertAnchorViaPatchString), this.Document.FullName, true);
                    Events.UnregisterGViewBeginCompoundDoHandlerEvent(new Events.GViewBeginCompoundDoHandler(this.BeginUndo), this.Document.FullName, true);
                    Events.UnregisterGViewEndCompoundDoHandlerEvent(new Events.GViewEndCompoundDoHandler(this.EndUndo), this.Document.FullName, true);
                    this.rtbSmartEditor.Loaded -= this.rtbLoad;

                    // The null checks cover objects that were never created, and each is cleared
                    // before its reference is dropped.
                    if (this.undoRedoHistory != null)
                    {
                        this.undoRedoHistory.Clear();
                        this.undoRedoHistory = null;
                    }

                    if (this.TrackedObjects != null)
                    {
                        this.TrackedObjects.Clear();
                        this.TrackedObjects = null;
                    }

                    if (this.recipeDocument != null)
                    {
                        // Smart Data
                        if (this.recipeDocument.SmartConfig != null)
                        {
                            // Unhooks the brush editor from each smart item before dropping the
                            // collection-changed subscription itself.
                            foreach (var item in this.recipeDocument.SmartConfig.SmartItems)
                            {
                                item.UnregisterBrushEditorEvent(this.ApplyBrushEditor);
                            }
                            this.recipeDocument.SmartConfig.SmartItems.UnregisterOnCollectionChanged(this.OnSmartItemsChanged);
                        }

                        // Change handlers are removed before the document is disposed and the
                        // field set to null.
                        this.recipeDocument.UnregisterOnPropertyChanging(this.ProcessPropertyChanging);
                        this.recipeDocument.UnregisterOnPropertyChanged(this.ProcessPropertyChanged);

                        this.recipeDocument.Dispose();
                        this.recipeDocument = null;
                    }
                    delimiters = null;
                    operators = null;
                }

                // Set whether or not disposing is true, so later calls skip the whole body.
                this.isDisposed = true;
            }
        }
        #endregion

        #region Children Events

        private void HandleMouseButton(object sender, MouseButtonEventArgs e)
        {
            GetSelectedText();
        }

        private void UpdatePathExtension(object sender, SelectionChangedEventArgs e)
        {
            // Only a document with TypeIndex 0 has its extension kept in step with the save mode.
            if (this.recipeDocument.TypeIndex != 0)
                return;

            string path = ptbPath.Text;
            // A leading "@" marks a tag reference, not a file path, so there is no extension to
            // change.
            if (path.StartsWith("@"))
                return;

            // Save mode index 0 selects ".rpf", and any other index selects ".xml".
            string extension = cBoxSaveMode.SelectedIndex != 0 ? ".xml" : ".rpf";

            if (string.IsNullOrEmpty(path) || !path.Contains("."))
                return;

            // Only the text after the last dot is replaced: "C:\a.b\r.rpf" with mode 1 becomes
            // "C:\a.b\r.xml". Valor is rewritten the same way so it keeps the same extension as
            // Text.
            ptbPath.Text = string.Concat(path.Substring(0, path.LastIndexOf(".")), extension);
            ptbPath.Valor = string.Concat(ptbPath.Valor.Substring(0, ptbPath.Valor.LastIndexOf(".")), extension);
        }

        private void PromptNewTag(object parameter)
        {
            string tagName = ptbPath.Text;
            if (!tagName.StartsWith("@"))
                return;

            // Nothing happens if the tag already exists.
            if (Kernel.Tag.TagManager.GetITag(tagName) != null)
                return;

            if (CustomMessageBox.Show(WPFHelpers.MockHelper.Mock.MainWindow, string.Format(StringTable.NewTag_Question, tagName), StringTable.NewTag, MessageBoxButton.YesNo, MessageBoxImage.Warning) != MessageBoxResult.Yes)
                return;

            ptbPath.Focus();

            // The dialog takes the tag name without its "@" prefix.
            if (tagName.StartsWith("@"))
                tagName = tagName.Substring(1);

            NewTag dialog = new NewTag(tagName);
            // The owner and centering are set only outside unit tests.
            if (!ProjectSettingsHandler.IsUnitTest)
            {
                dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                dialog.Owner = WPFHelpers.MockHelper.Mock.MainWindow;
            }

            WPFHelpers.MockHelper.Mock.notification.genericWindow = dialog;
            bool? result = WPFHelpers.MockHelper.Mock.notification.GenericShowDialog();

            // A cancelled or null dialog result leaves the path box unchanged.
            if (!result.GetValueOrDefault())
                return;

            // An empty result from IsValidTag counts as valid, and the path text is then drawn in
            // black again.
            if (Kernel.Tag.TagManager.IsValidTag(tagName, "string", false, false, false, false) == "")
                ptbPath.TextBox.Foreground = Brushes.Black;
        }

        #endregion
    }
}
