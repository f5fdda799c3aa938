/*
 * Lets the user pick a database file through a dialog whose filter depends on the selected source,
 * lists the project's named database connections in a combo box, and applies a chosen connection
 * to the settings as a single compound undo step. It also releases the view's undo history, grids,
 * document, queries and grid event registrations on disposal. Settings is the shared state:
 * UpdateConnectionItems pushes it into the controls and saves it, while ConnectionItemChanged
 * copies the combo box selection back into it.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using Kernel;
using Kernel.Helpers;
using ConfigSuite;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Memento;
using WPFHelpers.Controls;
using WPFHelpers.MockHelper;
using Editors;
using Editors.Controls;

namespace DatabaseEditor
{
    /// <summary>
    /// Interaktionslogik für DBView.xaml
    /// </summary>
    public partial class DBView : ScrollViewer, ICommunicationView{

        #region Datenbankdatei Methoden

        /// <summary>
        /// Opens the dialog in the folder of the current database file, resolved against the
        /// project folder, and stores the chosen file back into Settings.DBFilePath, made relative
        /// to the project when allowed.
        /// </summary>
        private void BrowseDatabaseFile(object sender, System.Windows.RoutedEventArgs e){

            Microsoft.Win32.FileDialog ofd = null;
            string absolute = "";
            string absoluteFolder = "";
            bool? result = null;

            if(Settings.SelectedSource == DBSource.Access){
                ofd = new Microsoft.Win32.OpenFileDialog();
                ofd.DefaultExt = "*.accdb;*.mdb";
                ofd.Filter = "Microsoft Access Databases|*.accdb;*.mdb|All files(*.*)|*.*";
            }
            else if(Settings.SelectedSource == DBSource.SqlServerFile){
                ofd = new Microsoft.Win32.OpenFileDialog();
                ofd.DefaultExt = "mdf";
                ofd.Filter = "Microsoft SQL Server Databases|*.mdf|All files(*.*)|*.*";
            }
            else{
                ofd = new Microsoft.Win32.OpenFileDialog();
                ofd.Filter = "All files (*.*)|*.*";
            }

            // With no database file set yet, the project's own path serves as the starting point.
            if(!string.IsNullOrEmpty(Settings.DBFilePath)){
                absolute = Settings.DBFilePath;
            }
            else{
                absolute = Settings.Path;
            }

            absoluteFolder = Paths.GetPathAbsolutFromProjectPath(absolute, Settings.Folder);
            // An empty resolved path is left empty rather than passed to GetDirectoryName, so the
            // dialog then gets an empty initial directory.
            if(!string.IsNullOrEmpty(absoluteFolder)){
                absoluteFolder = System.IO.Path.GetDirectoryName(absoluteFolder);
            }
            ofd.InitialDirectory = absoluteFolder;
            ofd.Title = StringTable.DBView_DBFilePathDlgBrowseTitle;
            ofd.AddExtension = true;
            ofd.ValidateNames = true;
            if(!string.IsNullOrEmpty(absolute)){
                ofd.FileName = Paths.GetPathAbsolutFromProjectPath(absolute, Settings.Folder);
            }
            // The dialog is shown through Mock.notification, and the chosen name is read back from
            // it rather than from the dialog itself.
            Mock.notification.fileDlg = ofd;
            result = Mock.notification.FileShowDialog();
            if(result == true){
                if(!string.IsNullOrEmpty(Mock.notification.fileDlgFileName)){
                    Settings.DBFilePath = Paths.GetPathRelativeFromProjectPath(Mock.notification.fileDlgFileName, Settings.IsRelativePath, Settings.Folder);
                    // When the converted path equals the chosen one, no relative form was
                    // produced, so the relative checkbox is cleared to match the absolute path.
                    if(Settings.DBFilePath == Mock.notification.fileDlgFileName){
                        m_oRelative.IsChecked = false;
                    }
                }
            }
        }

        private void OnPlaceholderClick(object c, System.Windows.RoutedEventArgs e){
        }

        #endregion

        #region Datenbankverbindung Methoden & Eigenschaften

        /// <summary>
        /// Builds a new list of connection names from the keys of DataBaseConnections on every
        /// read, so the combo box always gets a fresh snapshot.
        /// </summary>
        public System.Collections.Generic.List<string> ConnectionItems{
            get{
                System.Collections.Generic.List<string> connections = new System.Collections.Generic.List<string>();
                foreach(var key in ProjectSettingsHandler.DataBaseConnections.Keys){
                    connections.Add(key);
                }
                return connections;
            }
        }

        public void UpdateConnectionItems(){
            cbConnectionItem.ItemsSource = ConnectionItems;
            // The selection is set after the new items source so it is looked up in the current
            // list of names.
            cbConnectionItem.SelectedItem = Settings.ConnectionItem;
            dbRPath.Valor = Settings.DBFilePath;
            m_oTextBoxConnString.Valor = Settings.ConnectionString;
            Settings.Save();
        }

        public void ConnectionItemChanged(object sender, SelectionChangedEventArgs e){
            bool cache_IsUndoRedo;

            // A null selection skips both checks and applies an empty connection name. A selection
            // equal to the current item, such as one set by UpdateConnectionItems, or a name that
            // is not a known connection key returns without changes.
            if(cbConnectionItem.SelectedItem != null){
                if((cbConnectionItem.SelectedItem ?? "").ToString() == Settings.ConnectionItem){
                    return;
                }

                if(!((System.Collections.Generic.IEnumerable<object>)ProjectSettingsHandler.DataBaseConnections.Keys).Contains(cbConnectionItem.SelectedItem ?? "")){
                    return;
                }
            }

            // The previous flag value is cached and restored, so a call nested inside another undo
            // or redo leaves the outer state unchanged; the compound do groups all setting changes
            // below into one undo step.
            cache_IsUndoRedo = Settings._isUndoRedo;
            Settings._isUndoRedo = true;
            undoHistory.BeginCompoundDo();

            Settings.ConnectionItem = (cbConnectionItem.SelectedItem ?? "").ToString();
            Settings.UpdateConnectionItem(false);

            dbRPath.Valor = Settings.DBFilePath;
            m_oTextBoxConnString.Valor = Settings.ConnectionString;

            // The compound step is ended only if it is still open at this point.
            if(undoHistory.IsCompoundindDo){
                undoHistory.EndCompoundDo();
            }
            Settings._isUndoRedo = cache_IsUndoRedo;
        }
        #endregion

        #region IDisposable Support

        public void Dispose(){
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// A second call returns at once because of the isDisposed guard; managed resources are
        /// released only when disposing is true, but the flag is set in both cases.
        /// </summary>
        protected virtual void Dispose(bool disposing){
            int index = 0;

            if(isDisposed){
                return;
            }

            if(disposing){
                if(undoHistory != null){
                    undoHistory.Clear();
                    undoHistory = null;
                }

                if(gridItems != null){
                    gridItems.Clear();
                    gridItems = null;
                }

                // Removes this view's handlers from the static TagsGrid registrations, so those
                // registrations no longer refer to this view.
                Editors.Controls.TagsGrid.UnregisterUpdateView(TGrid.UpdateGrid);
                Editors.Controls.TagsGrid.UnregisterRefreshEvent(RefreshGridIfClean);
                Editors.Controls.TagsGrid.UnregisterSaveDocumentEvent(OnSaveDocumentRequested);

                if(document != null){
                    document.UnregisterOnPropertyChanging(DocPropertyChanging);
                    // The mouse handler is unsubscribed only when a document exists.
                    PreviewMouseDown -= OnPreviewMouseDown;
                    document.Dispose();
                    document = null;
                }

                if(currentQuery != null){
                    currentQuery.Dispose();
                    currentQuery = null;
                }

                if(queries != null){
                    // Null entries are skipped; each query is disposed and its slot cleared before
                    // the list itself is cleared and dropped.
                    for(index = 0; index < queries.Count; index++){
                        if(queries[index] == null){
                            continue;
                        }

                        queries[index].Dispose();
                        queries[index] = null;
                    }

                    queries.Clear();
                    queries = null;
                }

                TGrid.Dispose();
            }

            isDisposed = true;
        }
        #endregion
    }
}
