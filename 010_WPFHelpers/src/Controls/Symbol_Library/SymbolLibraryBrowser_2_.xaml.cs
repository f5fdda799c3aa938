namespace WPFHelpers.Controls.Symbol_Library
{
    #region Using Directives

    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Kernel;

    using Kernel.Helpers;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;

    #endregion

    public partial class SymbolLibraryBrowser : Window
    {
        #region Fields

        private string[] validFileTypes = new string[] { ".XAML" };

        private ObservableCollection<SymbolItem> colSymbols = new ObservableCollection<SymbolItem>();

        private string GotoSymbol;

        private TreeViewItem NodesCategories;

        private SymbolItem SelectFirstItem;

        private string _filePath = "";

        private SymbolItem _selectedSymbol;

        /// <summary>
        /// Compares symbol items by their title.
        /// </summary>
        public static readonly IComparer<SymbolItem> CompareByTitle = new TitleComparer();

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SymbolLibraryBrowser" /> class.
        /// </summary>
        /// <param name="symbolSelected"></param>
        /// <param name="categorySelected"></param>
        public SymbolLibraryBrowser(string symbolSelected, string categorySelected)
        {
            this.InitializeComponent();

            // Must be set before ExpandCategoriesView, because FillDirectory reads it while the
            // initial category is filled.
            this.GotoSymbol = symbolSelected;

            this.Closed += new System.EventHandler(this.SymbolLibraryBrowser_Closed);

            // The list is filled here in the constructor, but the symbol found for GotoSymbol is
            // only selected in the Loaded handler.
            this.ExpandCategoriesView(categorySelected);

            ConfigurationHelper.SetWindowImage( this, "Suite" );

            this.Loaded += new RoutedEventHandler( this.SymbolLibraryBrowser_Loaded );
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Handles the Loaded event of the SymbolLibraryBrowser control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The instance containing the event data.</param>
        private void SymbolLibraryBrowser_Loaded( object sender, RoutedEventArgs e )
        {
            // Set only by FillDirectory when an item's full path equals GotoSymbol, so this runs
            // only on the first load and later category changes never reselect.
            if (this.SelectFirstItem != null)
            {
                this.lbxSymbols.SelectedItem = this.SelectFirstItem;
                this.lbxSymbols.ScrollIntoView(this.SelectFirstItem);
            }

            // Focus goes to the list so that Enter accepts the selection straight away.
            this.lbxSymbols.Focus();
        }

        #endregion Event Handlers

        #region Methods

        private void ExpandCategoriesView(string categorySelected)
        {
            this.NodesCategories = new TreeViewItem();
            this.NodesCategories.Header = "Categories";
            this.NodesCategories.IsExpanded = true;
            // The root node is added first, so it shows even when the library has no category
            // folders.
            tvItems.Items.Add(this.NodesCategories);

            // now do directories
            string[] dirs = Directory.GetDirectories(Paths.SymbolLibraryPath);

            if (string.IsNullOrEmpty(categorySelected))
            {
                // With no category given and no folders, nothing else is added and the list stays
                // empty.
                if (dirs.Length == 0) return;

                // Directory.GetDirectories returns folders in file system order, so the "first"
                // category is not necessarily the first alphabetically.
                categorySelected = Path.GetFileName(dirs[0]);
            }

            var dirsSorted = dirs;

            for (int idx = 0; idx < dirsSorted.Length; idx++)
            {
                string currdir = dirsSorted[idx];

                AddDirectory(currdir, categorySelected);
            }
        }

        private void AddDirectory(string currdir, string categorySelected)
        {
            TreeViewItem newtvi = new TreeViewItem();
            newtvi.Header = Path.GetFileName(currdir);

            // A case-sensitive ordinal match, so "Arrows" does not select a folder named "arrows".
            if (((string)newtvi.Header).Equals(categorySelected))
            {
                newtvi.IsSelected = true;
                this.FillDirectory( currdir );
            }

            this.NodesCategories.Items.Add(newtvi);

            // track this one
            newtvi.PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(this.newtvi_PreviewMouseDown);
        }

        /// <summary>
        /// when selecting the root node of the TreeView
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void newtvi_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            string catDir = null;
            string nodesCategoriesString;

            if (sender is TreeViewItem)
            {
                if ((sender as TreeViewItem).Header != null)
                {
                    nodesCategoriesString = ((sender as TreeViewItem).Header).ToString();

                    // combine with template dir path
                    catDir = Paths.SymbolLibraryPath + nodesCategoriesString;

                    if (Directory.Exists(catDir))
                    {
                        // PreviewMouseDown fires before the tree changes its selection, so the
                        // category comes from the clicked node's header rather than SelectedItem.
                        this.FillDirectory(catDir);
                        lbxSymbols.Focus();
                    }
                }
            }

            return;
        }

        private void FillDirectory(string catDir)
        {
            // Files are read before the list is cleared, so if reading throws, the previous
            // category's items stay visible.
            string[] files = Directory.GetFiles(catDir);
            foreach (SymbolItem oldItem in this.colSymbols)
            {
                oldItem.Dispose();
            }
            this.colSymbols.Clear();
            lbxSymbols.ItemsSource = colSymbols;
            var catDirName = Path.GetFileName(catDir);

            List<SymbolItem> itemsOrder = new List<SymbolItem>();

            foreach (string file in files)
            {
                if (!this.IsValidExtension(file))
                {
                    continue;
                }

                SymbolItem ho = new SymbolItem(file, catDirName);
                itemsOrder.Add(ho);
            }

            // sort them
            itemsOrder.Sort(CompareByTitle);

            foreach (SymbolItem item in itemsOrder)
            {
                this.colSymbols.Add(item);

                if (!string.IsNullOrEmpty(this.GotoSymbol))
                {
                    // Same Filename? 
                    if (item.Path.Equals(this.GotoSymbol))
                    {
                        this.SelectFirstItem = item;   // we force selection of first document item
                    }
                }
            }

            WPFHelper.DoEvents();
        }

        /// <summary>
        /// Fired when the form is closed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SymbolLibraryBrowser_Closed( object sender, EventArgs e )
        {
            this.Loaded -= new RoutedEventHandler( this.SymbolLibraryBrowser_Loaded );

            // Each item is disposed before it is removed, so every listed symbol is disposed
            // exactly once.
            while( this.colSymbols.Count > 0 )
            {
                this.colSymbols[ 0 ].Dispose();
                this.colSymbols.RemoveAt( 0 );
            }

            this.SelectFirstItem = null;

            this.colSymbols = null;
        }

        /// <summary>
        /// A file path.
        /// </summary>
        public string FilePath
        {
            get { return this._filePath; }
            set { this._filePath = value; }
        }

        /// <summary>
        /// A class for the Selected SymbolItem
        /// </summary>
        public SymbolItem SelectedSymbol
        {
            get { return this._selectedSymbol; }
            set { this._selectedSymbol = value; }
        }

        /// <summary>
        /// Test if a file extension is valid type
        /// </summary>
        /// <param name="file">A file name to test against the valid file types</param>
        /// <returns>True if file type is a valid known type, false otherwise</returns>
        public bool IsValidExtension(string file)
        {
            string fileExtension = file.ToUpper().Clone() as string;

            for (int index = 0; index < this.validFileTypes.Length; index++)
            {
                // Both sides are upper-cased, so "Arrow.xaml" and "ARROW.XAML" both match.
                if (fileExtension.EndsWith(this.validFileTypes[index].ToUpper()))
                {
                    return true;
                }
            }

            return false;
        }

        #endregion Methods

        #region selector accept on single click: button approach

        /// <summary>
        /// A New Symbol was selected.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAccept_Click( object sender, RoutedEventArgs e )
        {
            this.AcceptSelection();
        }

        /// <summary>
        /// A New Symbol was selected.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbxSymbols_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            this.AcceptSelection();
        }

        /// <summary>
        /// A New Symbol was selected.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbxSymbols_KeyDown(object sender, KeyEventArgs e)
        {
            if (lbxSymbols.SelectedItem == null)
            {
                return;
            }

            if (e.Key == Key.Enter)
            {
                this.AcceptSelection();
            }
        }

        /// <summary>
        /// Accept the selected item and return the parent window dialog result
        /// </summary>
        private void AcceptSelection()
        {
            // With nothing selected, the existing SelectedSymbol value is kept and decides the
            // result.
            if (lbxSymbols.SelectedIndex >= 0)
            {
                this.SelectedSymbol = (SymbolItem) lbxSymbols.SelectedItem;
            }

            // True only for a symbol with a non-empty path. Setting DialogResult throws unless the
            // window was opened with ShowDialog.
            this.DialogResult = this.SelectedSymbol != null && !string.IsNullOrEmpty(this.SelectedSymbol.Path);
            this.Close();
        }

        #endregion selector accept on single click: button approach

        #region Quick selection of Property item methods

        /// <summary>
        /// Finds the item starting with key and selects it
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Input.KeyEventArgs" /> instance containing the event data.</param>
        private void lbxSymbols_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // but so is function keys, arrow keys etc
            bool isRealKeyPress = (e.Key >= Key.A && e.Key <= Key.Z);

            if (!isRealKeyPress)
            {
                return;
            }

            foreach (SymbolItem item in this.lbxSymbols.Items)
            {
                // Key.ToString() gives an upper-case letter such as "B", and StartsWith is
                // case-sensitive, so only titles beginning with that upper-case letter match. The
                // first match in sorted order wins, so repeating the key selects the same item.
                if (item.Title.StartsWith(e.Key.ToString()))
                {
                    this.lbxSymbols.SelectedItem = item;
                    this.lbxSymbols.ScrollIntoView(item);

                    break;
                }
            }
        }

        #endregion Quick selection of Property item methods

        private void tvItems_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyUp covers keyboard navigation in the tree; mouse clicks are handled by each
            // category node's PreviewMouseDown.
            this.SelectTreeView(sender);
        }

        /// <summary>
        /// Fills the symbol list from the category selected in the tree view.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        private void SelectTreeView(object sender)
        {
            // Selecting the root "Categories" node finds no folder of that name in the library and
            // leaves the list unchanged.
            if (!(sender is TreeView))
            {
                return;
            }

            if ((sender as TreeView).SelectedItem == null)
            {
                return;
            }

            if ((((sender as TreeView).SelectedItem as TreeViewItem)).Header == null)
            {
                return;
            }
            // and the Directory node selected text
            string dirPickMe = (((sender as TreeView).SelectedItem as TreeViewItem)).Header.ToString();

            // combine with template dir path
            string catDir = Paths.SymbolLibraryPath + dirPickMe;

            if (!Directory.Exists(catDir))
            {
                return;
            }

            this.FillDirectory(catDir);
        }

        /// <summary>
        /// Compares two symbol items by title.
        /// </summary>
        private class TitleComparer : IComparer<SymbolItem>
        {
            public int Compare(SymbolItem x, SymbolItem y)
            {
                if (x == null || y == null)
                {
                    return 0;
                }

                if (ReferenceEquals(x, y))
                {
                    return 0;
                }

                // string.CompareTo is culture-sensitive, so the order follows the current culture
                // rather than ordinal character codes.
                return x.Title.CompareTo(y.Title);
            }
        }
    }
}
