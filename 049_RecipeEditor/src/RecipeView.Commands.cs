using Editors;
using Microsoft.Win32;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media.Effects;
using Editors.Controls;
using Kernel.Messages;
using RecipeEditor.Mementos;
using RecipeEditor.Objects.Properties;
using System.Windows.Documents;
using System.Text;

namespace RecipeEditor
{
    /// <summary>
    /// Interaction logic for RecipeView.xaml
    /// </summary>
    public partial class RecipeView : ScrollViewer, IView, ISelectable, IDisposable, INotifyPropertyChanged
    {
        #region Properties

        /// <summary>
        ///     Gets if the Second Anchor should be enabled
        /// </summary>
        public bool AddSecondAnchorIsEnabled
        {
            get
            {
                // The second anchor becomes available once any item has a non-empty first anchor.
                // Every item must have at least one entry in Anchors, or this throws. With no
                // items, the result is false.
                SmartItem si = Settings.SmartConfig.SmartItems.FirstOrDefault(s => !string.IsNullOrEmpty(s.Anchors[0].Anchor));
                if (si != null)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        ///     Gets if the Third Anchor should be enabled
        /// </summary>
        public bool AddThirdAnchorIsEnabled
        {
            get
            {
                // The third anchor is unlocked by a set second anchor, so every item needs at
                // least two Anchors entries here.
                SmartItem si = Settings.SmartConfig.SmartItems.FirstOrDefault(s => !string.IsNullOrEmpty(s.Anchors[1].Anchor));
                if (si != null)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        ///     Gets if the Value Anchor should be enabled
        /// </summary>
        public bool ValueAnchorIsEnabled
        {
            get
            {
                // ValueAnchor is dereferenced for every item up to the first match, so it must not
                // be null on those items.
                SmartItem si = Settings.SmartConfig.SmartItems.FirstOrDefault(s => !string.IsNullOrEmpty(s.ValueAnchored));
                if (si != null)
                {
                    return true;
                }
                return false;
            }
        }
        
        /// <summary>
        ///     Gets the recipe view items.
        /// </summary>
        public ObservableCollection<RcpItem> RecipeItems
        {
            get
            {
                return Settings.RecipeViewItems;
            }
        }

        /// <summary>
        ///     Gets or sets the selected tag.
        /// </summary>
        public RcpItem SelectedTag
        {
            get
            {
                return this.selectedItem;
            }

            set
            {
                this.selectedItem = value;
                // The string must match the property name, or bindings will not refresh.
                this.RaisePropertyChanged("SelectedTag");
            }
        }

        /// <summary>
        ///     Gets or sets the copy of the selected tag.
        /// </summary>
        public RcpItem SelectedTagCopy
        {
            get
            {
                return this.editingItem;
            }

            set
            {
                // This holds the item being edited, kept apart from the current selection in
                // SelectedTag.
                this.editingItem = value;
                this.RaisePropertyChanged("SelectedTagCopy");
            }
        }
        #endregion

        #region Methods
        /// <summary>
        ///     Updates the recipe.
        /// </summary>
        public void UpdateData()
        {
            // focus on the recipe view for commit all changes
            Keyboard.Focus(this);
            // create a var which holds the recipepath
            string path = recipeDocument.RecipePath;
            // check if the path is relative path	
            if (recipeDocument.IsRelativePath)
            {
                // get the absolut path
                path = Kernel.Helpers.Paths.GetPathAbsolutFromProjectPath(recipeDocument.RecipePath, recipeDocument.Folder);
            }
            // check if the value is empty
            if (string.IsNullOrEmpty(path))
            {
                // An empty path returns before the editor content is captured, so SmartContent
                // keeps its previous value.
                return;
            }
            // check if the path exist physically
            if (Kernel.Helpers.Paths.Exists(path))
            {
                // read out the date and save it in the document
                recipeDocument.SmartConfig.ModifiedDate = System.IO.File.GetLastWriteTime(path);
            }

            //Get all "changes" in SmartEditor to string
            TextRange resultTextRange = new TextRange(rtbSmartEditor.Document.ContentStart, rtbSmartEditor.Document.ContentEnd);
            MemoryStream stream = new MemoryStream();
            // Serializes the whole rich text document, from start to end, as XAML into memory.
            resultTextRange.Save(stream, DataFormats.Xaml);
            
            // On .NET 6 Encoding.Default is UTF-8.
            recipeDocument.SmartConfig.SmartContent = Encoding.Default.GetString(stream.ToArray());
            stream.Close();
            stream.Dispose();
            stream = null;
        }

        /// <summary>
        ///     Used to execute commands which occured in the gui
        /// </summary>
        /// <param name="cmd">command which wants to be invoked</param>
        public void MenuCommand(string cmd)
        {
            // Command names are matched case-sensitively, and unknown commands are ignored.
            switch (cmd)
            {
                // call the save method
                case "Save":
                    // If name validation fails, nothing is saved, listeners are not notified and
                    // the undo history is kept.
                    if (ValidateSmartItemNames())
                    {
                        // update all changes and save
                        UpdateData();
                        // save document
                        this.Document.Save();

                        // notify listeners that the document changed
                        if (commandHandler != null)
                        {
                            // Listeners are notified only after the save has run, so they see the
                            // saved state.
                            this.commandHandler.Invoke(this, new EventArgs());
                        }

                        // clear the history
                        undoRedoHistory.Clear();
                    }
                    break;
                // call the save method
                case "SaveAll":
                    // This behaves exactly like "Save" and saves only this view's document.
                    if (ValidateSmartItemNames())
                    {
                        // update all changes and save
                        UpdateData();
                        // save document
                        this.Document.Save();

                        // notify listeners that the document changed
                        if (commandHandler != null)
                        {
                            this.commandHandler.Invoke(this, new EventArgs());
                        }

                        // clear the history
                        undoRedoHistory.Clear();
                    }
                    break;
                // call the saveas method
                case "SaveAs":
                    // only if save is successsfully
                    if (ValidateSmartItemNames())
                    {
                        // update all changes and save
                        UpdateData();
                        // shows the saveas dialog
                        this.Document.SaveAs();

                        // notify listeners that the document changed
                        if (commandHandler != null)
                        {
                            this.commandHandler.Invoke(this, new EventArgs());
                        }
                    }                    
                    // Unlike Save and SaveAll, SaveAs leaves the undo history intact.
                    break;                
                // call the undo method
                case "Undo":
                    this.Undo();
                    break;
                // call the redo method
                case "Redo":
                    this.Redo();
                    break;
                // call the export recipe method
                case "ExportRecipe":
                    ExportRecipe();
                    break;
                // call the import recipe method
                case "ImportRecipe":
                    ImportCsvRecipes();
                    break;
            }
        }

        /// <summary>
        ///     Exports recipe information to a csv file
        /// </summary>
        private void ExportRecipe()
        {
            // ShowDialog returns bool?, and both null and false mean the user cancelled.
            Nullable<bool> showSaveDialog = null;
            // File layout, shown with ";" as separator: a version line, then "Recipe
            // Path;Type;Recipe Save Mode;Trigger Save;Trigger Load", then one data row followed by
            // an extra blank line from the appended "\r\n", then "Tag Name", then one line per
            // non-empty tag name.
            try
            {
                // get the import export seperator for the csv file
                string seperator = ConfigSuite.ProjectSettings.ProjectSettingsHandler.ExportSeparator;
                // new instance of savefile dialog
                SaveFileDialog sfd = new SaveFileDialog();

                // if path is found set it as initial path
                sfd.InitialDirectory = Kernel.Helpers.Paths.RecipePath;
                // set our filter
                sfd.Filter = string.Format(ConfigSuite.Internationalization.StringTable.ImportExport_BrowseFilter + @"|*.csv");
                // show the dialog
                showSaveDialog = sfd.ShowDialog();
                // if nothing selected
                if (!showSaveDialog.HasValue || !showSaveDialog.Value)
                {
                    // return
                    return;
                }

                // create the streamwriter
                using StreamWriter sw = new StreamWriter(new FileStream(sfd.FileName, FileMode.Create, FileAccess.Write));
                // write header for the information
                sw.WriteLine("Quamelin Smartview version" + seperator + ConfigSuite.Configuration.Version.PhiSuiteVersion);
                // write header for the information
                sw.WriteLine("Recipe Path" + seperator + "Type"+ seperator + "Recipe Save Mode"+ seperator + "Trigger Save" + seperator + "Trigger Load"); // Header
                // save the information
                sw.WriteLine(this.recipeDocument.RecipePath + seperator + this.cbType.SelectedItem + seperator + ((ContentControl)cBoxSaveMode.SelectedItem).Content + seperator + tpTriggerSave.NameTag + seperator + tpTriggerLoad.NameTag + "\r\n");
                // write header for the information
                sw.WriteLine("Tag Name");
                // foreach tag in the recipe		
                foreach (RcpItem tag in this.RecipeItems)
                {
                    // check if the tag has a value
                    if (!string.IsNullOrEmpty(tag.TagName))
                    {
                        // save the information
                        sw.WriteLine(tag.TagName);
                    }
                }
                // close the writer
                sw.Close();
            }
            // catch exception
            catch (Exception ex)
            {
                // create the error message
                MessageData md = new MessageData(string.Format(ConfigSuite.Internationalization.StringTable.Import_ErrorMessage, ex.Message), this.Document.Name, ex);
                // log the error
                Kernel.Helpers.Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, md);
            }
        }
        #endregion
    }
}
