/*
 * Handles the tag grid and recipe file selection for the recipe view: it removes blank tag rows
 * (with undo-history cleanup and confirmed deletion), sizes the grid's first column, and runs a
 * save or open file dialog whose result is stored in the document settings. In open mode a chosen
 * file is checked, then the recipe is reloaded and the smart editor's anchors recoloured. Tag
 * removals push a memento before changing RecipeItems and mark the document dirty. The Document
 * and Settings properties both expose the same recipeDocument field.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors;
using Kernel.Helpers;
using Microsoft.Win32;
using RecipeEditor.Mementos;
using RecipeEditor.Objects;
using RecipeEditor.Objects.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using WPFHelpers;

namespace RecipeEditor
{
    public partial class RecipeView : ScrollViewer, IView, ISelectable, IDisposable, INotifyPropertyChanged
    {
        private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Because r is overwritten on every match, the last blank-named row wins; the final
            // row is excluded, so a blank trailing row is never removed here.
            int r = -1;
            foreach (RcpItem x in RecipeItems)
            {
                if (RecipeItems.IndexOf(x) < RecipeItems.Count - 1 && string.IsNullOrEmpty(x.TagName))
                {
                    r = RecipeItems.IndexOf(x);
                }
            }

            if (r == -1)
                return;

            RecipeItems.RemoveAt(r);

            // When the newest undo entry is a tag-editing memento and the sender allows it, that
            // entry is dropped and IsDirty is restored from dirtyFlag, so removing the emptied row
            // leaves no undo step for the edit.
            if (undoRedoHistory.PeekUndo() is RecipeEditingTagMemento && ((RcpItem)sender).CanPop)
            {
                undoRedoHistory.Pop();
                Document.IsDirty = dirtyFlag;
            }
        }

        /// <summary>
        /// Occurs when the width of a DataGrid changes. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTagsGridSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Keeps the first column 10 units narrower than the grid, e.g. a 300-wide grid gives a
            // 290-wide column; the guard skips grids with no columns yet.
            if(dgTags.Columns.Count > 0)
                dgTags.Columns[0].Width = WPFHelpers.MockHelper.Mock.GetSizeChangedValues(e).Width - 10;
        }

        #region "Save and Open recipe files"

        /// <summary>
        /// Browse as explorer.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBrowseRecipeClicked(object sender, RoutedEventArgs e)
        {
            String InitialDirectory;
            FileDialog dialog;
            // TypeIndex 0 opens a save dialog whose extension follows SaveMode (xml or rpf); any
            // other value opens an open dialog accepting every file.
            if (Settings.TypeIndex == 0)
            {
                dialog = new SaveFileDialog();
                dialog.AddExtension = true;
                if (Settings.SaveMode == RecipeSaveMode.XML)
                {
                    dialog.DefaultExt = "xml";
                    dialog.Filter = "xml|*.xml";
                }
                else
                {
                    dialog.DefaultExt = "rpf";
                    dialog.Filter = "rpf|*.rpf";
                }
            }
            else
            {
                dialog = new OpenFileDialog();
                dialog.Filter = "All files (*.*)|*.*";
            }

            String dlgText = String.Empty;

            // Starts in the folder of the current recipe path resolved against Settings.Folder,
            // falling back to Paths.RecipePath when that path is empty or its folder is missing.
            InitialDirectory = Paths.GetPathAbsolutFromProjectPath(Settings.RecipePath, Settings.Folder);
            if (!String.IsNullOrEmpty(InitialDirectory))
            {
                InitialDirectory = System.IO.Path.GetDirectoryName(InitialDirectory);
                if (!Directory.Exists(InitialDirectory))
                    InitialDirectory = Paths.RecipePath;
            }
            else
            {
                InitialDirectory = Paths.RecipePath;
            }

            dialog.InitialDirectory = InitialDirectory;
            dialog.Title = StringTable.RecipeView_BrowseTitle;
            dialog.ValidateNames = true;

            if (!String.IsNullOrEmpty(Settings.RecipePath))
            {
                String recipeFile = Paths.GetPathAbsolutFromProjectPath(Settings.RecipePath, Settings.Folder);
                // The current file is preselected only if it still exists on disk.
                dialog.FileName = File.Exists(recipeFile) ? recipeFile : "";
            }

            // The dialog is shown through the notification helper, and the chosen name is read
            // back from fileDlgFileName rather than from the dialog.
            WPFHelpers.MockHelper.Mock.notification.fileDlg = dialog;
            bool? result = WPFHelpers.MockHelper.Mock.notification.FileShowDialog();

            if (!result.Value)
                return;

            if (string.IsNullOrEmpty(WPFHelpers.MockHelper.Mock.notification.fileDlgFileName))
                return;

            // In open mode the stored form of the path is turned back into an absolute local path,
            // resolving against Settings.Folder when relative paths are used and against the
            // project path otherwise.
            if (Settings.TypeIndex == 1)
            {
                dlgText = Paths.GetPathRelativeFromProjectPath(WPFHelpers.MockHelper.Mock.notification.fileDlgFileName, Settings.IsRelativePath, Settings.Folder);
                if (Settings.IsRelativePath)
                    dlgText = new Uri(new Uri(Settings.Folder), dlgText).LocalPath;
                else
                    dlgText = new Uri(new Uri(Paths.ProjectPath), dlgText).LocalPath;

                // Takes the text after the last dot in upper case, e.g. "notes.Docx" gives "DOCX";
                // with no dot the whole path is compared.
                String ext = dlgText.Substring(dlgText.LastIndexOf('.') + 1).ToUpper();

                if (ext == "DOCX" || ext == "DOC" || ext == "CHM")
                {
                    Logger.Log(LogLevel.MessageSeverity.Warning, StringTable.Recipe_Path_WrongExtension);
                    return;
                }

                try
                {
                    // Opening and immediately disposing a reader confirms the file can be read; on
                    // failure the error is logged and RecipePath is left unchanged.
                    using (StreamReader streamReader = new StreamReader(dlgText, Encoding.Default))
                    {
                    }
                }
                catch (Exception)
                {
                    Logger.Log(LogLevel.MessageSeverity.Error, String.Format(StringTable.RecipeView_SaveDocException, dlgText));
                    return;
                }
            }

            Settings.RecipePath = Paths.GetPathRelativeFromProjectPath(WPFHelpers.MockHelper.Mock.notification.fileDlgFileName, Settings.IsRelativePath, Settings.Folder);

            // A stored path identical to the dialog's absolute name was not made relative, so the
            // relative checkbox is cleared to match.
            if (Settings.RecipePath == WPFHelpers.MockHelper.Mock.notification.fileDlgFileName)
            {
                this.m_oRelative.IsChecked = false;
            }
            // Only open mode reloads the recipe and recolours anchors; save mode just records the
            // path.
            if (Settings.TypeIndex != 1)
                return;
            LoadRecipe(true);
            recipeDocument.ColorAnchors(false, this.rtbSmartEditor, null, "");
        }

        private void OnRemoveTagClicked(object sender, RoutedEventArgs e)
        {
            RemoveSelectedTag();
        }

        /// <summary>
        /// Remove the selected tag from the List
        /// When Tag is the only one then clear the Tag
        /// </summary>
        private void RemoveSelectedTag()
        {
            if (this.dgTags.Items.Count < 1)
                return;

            // With a single row, that row is replaced rather than deleted, and a blank single row
            // is left alone.
            if (this.dgTags.Items.Count == 1)
            {
                if (string.IsNullOrEmpty(SelectedTag.TagName))
                    return;

                if (WPFHelpers.MockHelper.Mock.notification.Show(Window.GetWindow(this), StringTable.RemoveRecipe_Confirm_Text, StringTable.RemoveAlarm_Confirm_Caption, MessageBoxButton.YesNo) == MessageBoxResult.No)
                    return;

                const int IndexOfFirstItem = 0;
                PushItemRemovedMemento(IndexOfFirstItem, true);
                // A new empty item is added before index 0 is removed, so the grid never becomes
                // empty and ends with one blank row.
                RecipeItems.Add(new RcpItem());
                RecipeItems.RemoveAt(IndexOfFirstItem);
            }
            else
            {
                int index = dgTags.Items.IndexOf(SelectedTag);
                // The trailing blank row is the entry row and cannot be removed.
                if (index == RecipeItems.Count - 1 && string.IsNullOrEmpty(SelectedTag.TagName))
                    return;

                if (WPFHelpers.MockHelper.Mock.notification.Show(Window.GetWindow(this), StringTable.RemoveRecipe_Confirm_Text, StringTable.RemoveAlarm_Confirm_Caption, MessageBoxButton.YesNo) == MessageBoxResult.No)
                    return;

                PushItemRemovedMemento(index, true);
                RecipeItems.RemoveAt(index);
            }

            // Any confirmed removal, single or multiple, marks the document dirty.
            Document.IsDirty = true;
        }

        #endregion

        #region "Properties"

        /// <summary>
        /// Returns the view itself as its hosting element.
        /// </summary>
        public FrameworkElement Container => this;


        /// <summary>
        /// Convert the pamameter sender to an project Document
        /// </summary>
        public IDocument Document
        {
            get { return recipeDocument; }
            set
            {
                // The "as" cast stores null when the value is not a RecipeDocument.
                recipeDocument = value as RecipeDocument;
            }
        }

        /// <summary>
        /// Returns the document Settings.
        /// </summary>
        public RecipeDocument Settings
        {
            get { return this.recipeDocument; }
        }

        private string recipeTitle;

        private string GetRecipeTitle()
        {
            return recipeTitle;
        }

        private void SetRecipeTitle(string value)
        {
            recipeTitle = value;
        }

        #endregion

        #region Smart

        /// <summary>
        /// True only when the first selected smart item exists and has a non-empty ValueAnchored;
        /// no selection or an empty value both give false.
        /// </summary>
        public bool AddFirstAnchorIsEnabled
        {
            get
            {
                SmartItem firstSmartItem = Settings.SmartConfig.SmartItems.FirstOrDefault((SmartItem s) => s.IsSel);
                if (firstSmartItem == null)
                {
                    return false;
                }
                if (string.IsNullOrEmpty(firstSmartItem.ValueAnchored))
                {
                    return false;
                }

                return true;
            }
        }
        #endregion
    }
}
