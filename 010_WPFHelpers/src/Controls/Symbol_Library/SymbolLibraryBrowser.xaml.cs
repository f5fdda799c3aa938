/*
 * A modal picker that lists symbol files from a library folder, where each subfolder is a
 * category. The constructor builds a category tree from the library's subdirectories and loads the
 * selected category's .XAML files, sorted by title, into an observable collection bound to the
 * list box. Clicking or keyboard navigation in the tree reloads that collection. Typing in the
 * search box puts a filter on the collection's default view and collapses categories whose cached
 * paths do not match. OK, double-click or Return stores the chosen item and sets DialogResult, and
 * closing the window disposes every loaded item.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using WPFHelpers;
using WPFHelpers.Dialogs;

namespace WPFHelpers.Controls.Symbol_Library;

/// <summary>
/// Interaction logic for SymbolLibraryBrowser.xaml
/// </summary>
public partial class SymbolLibraryBrowser : Window
{
    /// <summary>
    /// Shared comparer that LoadSymbols uses to order items by Title before they reach the list.
    /// </summary>
    public static readonly IComparer<SymbolItem> CompareByTitle = new TitleComparer();
    /// <summary>
    /// Compared case-insensitively by IsValidExtension; the constructor sets it to the single entry
    /// ".XAML".
    /// </summary>
    private string[] validExtensions;
    private System.Collections.ObjectModel.ObservableCollection<SymbolItem> symbols;
    /// <summary>
    /// LoadSymbols compares each item's Path against this with exact, case-sensitive equality to
    /// find the item to preselect.
    /// </summary>
    private string selectedSymbolPath;

    /// <summary>
    /// InitializeComponent must run before LoadCategories, which uses tvItems and lbxSymbols, and
    /// selectedSymbolPath must be set first because LoadSymbols reads it during that call.
    /// </summary>
    public SymbolLibraryBrowser(string symbolSelected, string categorySelected)
    {
        this.validExtensions = new string[] { ".XAML" };
        this.symbols = new System.Collections.ObjectModel.ObservableCollection<SymbolItem>();
        this.filePath = "";
        ConfigurationHelper.SetWindowImage(this, "Suite");
        this.selectedSymbolPath = symbolSelected;
        this.InitializeComponent();
        this.LoadCategories(categorySelected);
        base.Loaded += new RoutedEventHandler(this.OnLoaded);
        base.Closed += new EventHandler(this.OnClosed);
    }

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
        // The matching item was found during construction, and it is selected here once the window
        // has loaded so that ScrollIntoView works on a laid-out list.
        if (this.preselectedSymbol != null)
        {
            this.lbxSymbols.SelectedItem = this.preselectedSymbol;
            this.lbxSymbols.ScrollIntoView(this.preselectedSymbol);
        }
        this.lbxSymbols.Focus();
    }

    private void LoadCategories(string categorySelected)
    {
        this.categoriesItem = new System.Windows.Controls.TreeViewItem();
        this.categoriesItem.Header = "Categories";
        this.categoriesItem.IsExpanded = true;
        this.tvItems.Items.Add(this.categoriesItem);
        // Each direct subdirectory is one category, kept in the order the file system returns.
        // With no category passed and folders Arrows and Valves, whichever comes first becomes the
        // selected one.
        string[] array = Directory.GetDirectories(Kernel.Helpers.Paths.SymbolLibraryPath);
        // If the library has no subfolders, nothing is selected, the list stays empty and
        // symbolsView stays null, so searching does nothing.
        if (string.IsNullOrEmpty(categorySelected) && array.Length != 0)
        {
            categorySelected = System.IO.Path.GetFileName(array[0]);
        }
        for (int num = 0; num < array.Length; num++)
        {
            string directory = array[num];
            this.AddCategory(directory, categorySelected);
        }
    }

    private void AddCategory(string directory, string categorySelected)
    {
        System.Windows.Controls.TreeViewItem item = new System.Windows.Controls.TreeViewItem();
        ((HeaderedItemsControl)item).Header = System.IO.Path.GetFileName(directory);
        this.categoriesItem.Items.Add(item);
        // The comparison is case-sensitive, so "valves" does not match a folder named Valves. Only
        // the matching category loads its symbols now; the others load when clicked.
        if (((object)((HeaderedItemsControl)item).Header).ToString().Equals(categorySelected))
        {
            item.IsSelected = true;
            this.LoadSymbols(directory);
        }
        // PreviewMouseDown fires on every press, so clicking the category that is already selected
        // reloads it too.
        item.PreviewMouseDown += new MouseButtonEventHandler(this.Category_PreviewMouseDown);
    }

    private void Category_PreviewMouseDown(object sender, MouseButtonEventArgs e)
    {
        if (sender is TreeViewItem && ((HeaderedItemsControl)(TreeViewItem)sender).Header != null)
        {
            string str = ((object)((HeaderedItemsControl)(TreeViewItem)sender).Header).ToString();
            // The path is built by plain concatenation, so SymbolLibraryPath must end with a
            // separator, or Directory.Exists fails and nothing reloads.
            string directory = Kernel.Helpers.Paths.SymbolLibraryPath + str;
            if (Directory.Exists(directory))
            {
                this.LoadSymbols(directory);
            }
            this.lbxSymbols.Focus();
        }
    }

    private void LoadSymbols(string directory)
    {
        // Entries of the returned array are full file paths, which become each item's source.
        string[] files = Directory.GetFiles(directory);
        // The collection owns its items, so they are disposed before Clear drops them.
        foreach (SymbolItem oldItem in this.symbols)
        {
            oldItem.Dispose();
        }
        this.symbols.Clear();
        this.lbxSymbols.ItemsSource = this.symbols;
        string category = System.IO.Path.GetFileName(directory);
        List<SymbolItem> list = new List<SymbolItem>();
        string[] array = files;
        for (int i = 0; i < array.Length; i++)
        {
            string extension = array[i];
            if (this.IsValidExtension(extension))
            {
                SymbolItem symbolItem = new SymbolItem(extension, category);
                if (!symbolItem.Error)
                {
                    list.Add(symbolItem);
                }
            }
        }
        // Sorting before adding means the observable collection receives its items already in
        // title order.
        list.Sort(SymbolLibraryBrowser.CompareByTitle);
        foreach (SymbolItem current in list)
        {
            this.symbols.Add(current);
            if (!string.IsNullOrEmpty(this.selectedSymbolPath))
            {
                // If several files match, the last one wins.
                if (current.Path.Equals(this.selectedSymbolPath))
                {
                    this.preselectedSymbol = current;
                    WPFHelper.DoEvents();
                }
            }
        }
        // The same collection instance is reused on every load, so this returns the same view each
        // time, and a filter set earlier stays active after switching category.
        this.symbolsView = CollectionViewSource.GetDefaultView(this.lbxSymbols.ItemsSource);
    }

    /// <summary>
    /// Items are disposed one at a time from the front until the collection is empty, and then the
    /// references are released.
    /// </summary>
    private void OnClosed(object sender, EventArgs e)
    {
        base.Loaded -= new RoutedEventHandler(this.OnLoaded);
        while (this.symbols.Count > 0)
        {
            this.symbols[0].Dispose();
            this.symbols.RemoveAt(0);
        }
        this.symbols = null!;
        this.preselectedSymbol = null!;
    }

    public string FilePath
    {
        get
        {
            return this.filePath;
        }
        set
        {
            this.filePath = value;
        }
    }

    public SymbolItem SelectedSymbol
    {
        get
        {
            return this.selectedSymbol;
        }
        set
        {
            this.selectedSymbol = value;
        }
    }

    /// <summary>
    /// Surrounding whitespace is ignored, so "  pump " searches for "pump".
    /// </summary>
    private string SearchText
    {
        get
        {
            string text = this.txtSearch.Text;
            return text?.Trim();
        }
    }

    /// <summary>
    /// The view calls this once per item while filtering. Each call also re-runs FilterCategories,
    /// so tree visibility is recomputed per item. The match is a case-insensitive substring test on
    /// Title, so "val" matches "Gate Valve".
    /// </summary>
    private bool FilterSymbol(object item)
    {
        SymbolItem symbolItem = item as SymbolItem;
        if (symbolItem == null)
        {
            return false;
        }
        string filter = this.SearchText;
        if (string.IsNullOrWhiteSpace(filter))
        {
            return true;
        }
        this.FilterCategories(filter);
        string title = symbolItem.Title;
        if (title == null)
        {
            return false;
        }
        return title.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0;
    }

    /// <summary>
    /// Uses the cache of paths per category, so categories whose symbols are not loaded can still
    /// be filtered. The test runs against paths, not titles. With an empty filter, a category is
    /// shown only if it has at least one cached path. Categories absent from the cache keep their
    /// current visibility.
    /// </summary>
    private void FilterCategories(string filter)
    {
        if (Kernel.Helpers.Constants.SymbolLibraryCache.AllSymbolsByCategories == null)
        {
            return;
        }

        foreach (TreeViewItem treeViewItem in this.categoriesItem.Items)
        {
            if (treeViewItem == null)
            {
                continue;
            }

            if (treeViewItem.Header == null)
            {
                continue;
            }

            if (!Kernel.Helpers.Constants.SymbolLibraryCache.AllSymbolsByCategories.TryGetValue(
                    ((object)treeViewItem.Header).ToString(), out var categoryPaths))
            {
                continue;
            }

            bool anyMatch = false;
            foreach (var path in categoryPaths)
            {
                if (string.IsNullOrEmpty(filter))
                {
                    anyMatch = true;
                    break;
                }

                if (path == null)
                {
                    continue;
                }

                if (path.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    anyMatch = true;
                    break;
                }
            }

            treeViewItem.Visibility = anyMatch ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }
    }

    private void txtSearch_TextChanged(object sender, TextChangedEventArgs e)
    {
        // While the cache is still warming, the UI thread polls every 100 ms with the progress
        // popup open, then returns focus to the search box.
        if (Kernel.Helpers.Constants.SymbolLibraryCache.IsWarming)
        {
            ProgressBarPopup.Start(ConfigSuite.Internationalization.StringTable.Symbol_Search_Wait);
            while (Kernel.Helpers.Constants.SymbolLibraryCache.IsWarming)
            {
                System.Threading.Thread.Sleep(100);
            }
            ProgressBarPopup.Close();
            this.txtSearch.Focus();
        }
        if (this.symbolsView == null)
        {
            return;
        }
        // Clearing the search removes the filter and runs FilterCategories with the empty text to
        // restore category visibility. Any other text assigns the filter, which refreshes the view
        // and calls FilterSymbol for each item.
        if (string.IsNullOrEmpty(this.SearchText))
        {
            this.symbolsView.Filter = null;
            this.FilterCategories(this.SearchText);
        }
        else
        {
            this.symbolsView.Filter = new Predicate<object>(this.FilterSymbol);
        }
    }

    /// <summary>
    /// Both sides are upper-cased, so "pump.xaml" matches ".XAML".
    /// </summary>
    public bool IsValidExtension(string @file)
    {
        string text = @file.ToUpper().Clone() as string;
        int num = 0;
        while (num < this.validExtensions.Length)
        {
            if (text.EndsWith(this.validExtensions[num].ToUpper()))
            {
                return true;
            }
            num++;
        }
        return false;
    }

    private void btnOk_Click(object sender, RoutedEventArgs e)
    {
        this.AcceptSelection();
    }

    private void Symbol_MouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
        this.AcceptSelection();
    }

    private void lbxSymbols_KeyDown(object sender, KeyEventArgs e)
    {
        if (this.lbxSymbols.SelectedItem != null)
        {
            if (e.Key == Key.Return)
            {
                this.AcceptSelection();
            }
        }
    }

    private void AcceptSelection()
    {
        // With nothing selected, SelectedSymbol keeps any value a caller set earlier. DialogResult
        // is true only when that item has a non-empty Path.
        if (this.lbxSymbols.SelectedIndex >= 0)
        {
            this.SelectedSymbol = (SymbolItem)this.lbxSymbols.SelectedItem;
        }
        bool flag = this.SelectedSymbol != null && !string.IsNullOrEmpty(this.SelectedSymbol.Path);
        base.DialogResult = new bool?(flag);
        this.Close();
    }

    private void Grid_PreviewKeyDown(object sender, KeyEventArgs e)
    {
        // Only letter keys are handled, relying on Key.A through Key.Z being contiguous. The event
        // is not marked handled, so the key still reaches the focused control.
        if (e.Key < Key.A || e.Key > Key.Z)
        {
            return;
        }
        // Items reflects the current filter, so this jumps to the first visible title starting
        // with the letter. Key.ToString() gives an uppercase letter such as "P", and StartsWith is
        // case-sensitive, so "pump" is not matched.
        foreach (object item in this.lbxSymbols.Items)
        {
            SymbolItem current = (SymbolItem)item;
            if (current.Title.StartsWith(e.Key.ToString()))
            {
                this.lbxSymbols.SelectedItem = current;
                this.lbxSymbols.ScrollIntoView(current);
                break;
            }
        }
    }

    /// <summary>
    /// The keyboard counterpart of Category_PreviewMouseDown. It runs on every key release, and the
    /// root "Categories" node is skipped when no folder has that name.
    /// </summary>
    private void tvItems_KeyUp(object sender, KeyEventArgs e)
    {
        TreeView treeView = sender as TreeView;
        if (treeView == null || treeView.SelectedItem == null)
        {
            return;
        }
        TreeViewItem selectedItem = (TreeViewItem)treeView.SelectedItem;
        if (selectedItem.Header == null)
        {
            return;
        }
        string text = selectedItem.Header.ToString();
        string directory = Kernel.Helpers.Paths.SymbolLibraryPath + text;
        if (Directory.Exists(directory))
        {
            this.LoadSymbols(directory);
        }
    }

    private class TitleComparer : IComparer<SymbolItem>
    {
        /// <summary>
        /// A null on either side compares equal to anything, and titles are compared with the
        /// culture-sensitive string.CompareTo.
        /// </summary>
        public int Compare(SymbolItem a, SymbolItem b)
        {
            if (a == null || b == null)
            {
                return 0;
            }
            if (object.ReferenceEquals(a, b))
            {
                return 0;
            }
            return a.Title.CompareTo(b.Title);
        }
    }

    /// <summary>
    /// Root tree node; AddCategory adds each category under it, and FilterCategories iterates its
    /// children.
    /// </summary>
    private System.Windows.Controls.TreeViewItem categoriesItem;
    private SymbolItem preselectedSymbol;
    /// <summary>
    /// Stays null until the first LoadSymbols, and until then txtSearch_TextChanged returns early.
    /// </summary>
    private System.ComponentModel.ICollectionView symbolsView;
    private string filePath;
    private SymbolItem selectedSymbol;
}
