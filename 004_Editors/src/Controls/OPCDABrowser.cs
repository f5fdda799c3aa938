/*
 * Dialog for picking an OPC DA item ID. It loads SvOpcDA.dll at run time, creates its
 * SvOpcDA.Runtime object and calls Connect, Disconnect, Browse and, when asked, ClearBrowseV2 on
 * it through reflection. The constructor connects at once and fills the tree with the top-level
 * browse result. Clicking a branch browses its ItemID: branch children are added to the tree on
 * the first visit, and leaf items are rebuilt in the list box on every visit. Browse elements stay
 * untyped in each item's Tag and are read back by property name. OK copies the item ID text box
 * into SelectedItem, and both close paths try to disconnect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Kernel.Helpers;
using System.Reflection;
using System.Text.RegularExpressions;
using ConfigSuite.Internationalization;

namespace Editors.Controls
{
    /// <summary>
    /// Interaction logic for OPCDABrowser.xaml
    /// </summary>
    public partial class OPCDABrowser : Window
    {
        /// <summary>
        /// Instance of SvOpcDA.Runtime, or null if the type could not be created; every reflective
        /// call below is skipped while it or its MethodInfo is null.
        /// </summary>
        object browser;
        MethodInfo connectMethod;
        MethodInfo disconnectMethod;
        MethodInfo browseMethod;
        MethodInfo clearBrowseCacheMethod;
        /// <summary>
        /// Result read by the caller after the dialog closes: the chosen item ID on OK or
        /// double-click, empty on cancel.
        /// </summary>
        public string SelectedItem;

        public OPCDABrowser(string remoteServer, string server, string currentItem, bool forceV2)
        {   
            SelectedItem = string.Empty;

            // The assembly comes from the install folder rather than a project reference, so the
            // runtime is only reachable through the MethodInfo fields.
            Assembly asm = Assembly.LoadFile(System.IO.Path.Combine(Paths.InstallPath, "SvOpcDA.dll"));
            if (asm != null)
            {
                browser = asm.CreateInstance("SvOpcDA.Runtime");
                if (browser != null)
                {
                    connectMethod = browser.GetType().GetMethod("Connect");
                    disconnectMethod = browser.GetType().GetMethod("Disconnect");
                    browseMethod = browser.GetType().GetMethod("Browse");
                    // ClearBrowseV2 is looked up only for forceV2, so Exit does nothing otherwise.
                    if (forceV2)
                        clearBrowseCacheMethod = browser.GetType().GetMethod("ClearBrowseV2");
                }
            }

            InitializeComponent();

            lblServerName.Content = server;

            lbItems.SelectionChanged += lbItems_SelectionChanged;

            string target = "";

            // A remote host is prefixed in UNC style, e.g. remoteServer "host" and server "Srv"
            // give "\\host\Srv"; null or empty remoteServer uses server alone.
            if (remoteServer != null && remoteServer != "")
            {
                target = @"\\" + remoteServer + @"\" + server;
            }
            else
            {
                target = server;
            }

            Connect(target, currentItem, forceV2);
        }

        /// <summary>
        /// Connect is called with (serverName, forceV2) and must return a string: null shows an
        /// unspecified error, non-empty text is shown as the error, and only an empty string goes
        /// on to browse.
        /// </summary>
        void Connect(string serverName, string currentItem, bool forceV2)
        {
            var result = "";
            object[] optionalParams = new object[] { serverName, forceV2 };

            if (browser == null)
                return;

            if (connectMethod == null)
                return;

            var r = connectMethod.Invoke(browser, optionalParams);

            if (r == null)
            {
                tbStatus.Text = StringTable.OpcDa_Browser_Status_UnspecifiedError;
                return;
            }

            result = r.ToString();

            if (!string.IsNullOrEmpty(result))
            {
                tbStatus.Text = result;
                return;
            }

            if (browseMethod == null)
                return;

            // A null ItemID asks the runtime for the top level; each element becomes a root tree
            // node.
            var items = Browse(null);
            if (items == null)
            {
                tbStatus.Text = StringTable.OPCDA_Browser_NotImplemented;
                return;
            }

            for (var i = 0; i < items.Length; i++)
            {
                var item = items[i];

                AddElement(null, item);
            }

            // Runs after the roots exist because it walks the tree from its top level.
            SelectCurrentItem(currentItem);

            tbStatus.Text = StringTable.OpcDa_Browser_Status_OK;
        }

        void lbItems_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SelectElement(lbItems.SelectedItem as ListBoxItem);
        }

        /// <summary>
        /// The item ID, not the displayed name, goes into the text box, so the value returned is
        /// the full ID.
        /// </summary>
        void SelectElement(ListBoxItem e)
        {
            if (e == null)
                return;

            tbSelectedItemId.Text = GetElementId(e.Tag);
        }

        /// <summary>
        /// Called before browsing from a root node.
        /// </summary>
        void Exit()
        {
            if (clearBrowseCacheMethod != null)
                clearBrowseCacheMethod.Invoke(browser, null);
        }

        /// <summary>
        /// Anything that is not an object array, including null, becomes an empty array, so callers
        /// can iterate without a null check.
        /// </summary>
        object[] Browse(string itemId)
        {
            object[] optionalParams = new object[] { itemId };
            var r = browseMethod.Invoke(browser, optionalParams);

            var items = r as object[];
            if (items == null)
                return new object[] { };

            return items;
        }

        /// <summary>
        /// Tree labels hold full item IDs, so the dotted path is rebuilt prefix by prefix: for
        /// "A.B.C" it looks for "A" at the top, "A.B" under it, then "A.B.C", selecting and
        /// browsing each match so its children load before the next step.
        /// </summary>
        void SelectCurrentItem(string path)
        {
            if (string.IsNullOrEmpty(path))
                return;

            string[] tmp = path.Split('.');

            TreeViewItem aux = null;
            string temp = string.Empty;

            foreach (string item in tmp)
            {
                temp += (string.IsNullOrEmpty(temp) == true) ? item : "." + item;

                ItemCollection itemsRoot = null;

                if (aux == null)
                {
                    itemsRoot = tvItems.Items;
                }
                else
                {
                    itemsRoot = aux.Items;
                }

                bool load = false;

                foreach (TreeViewItem di in itemsRoot)
                {
                    if (temp == GetTreeItemName(di))
                    {
                        tvItems_SelectTreeItem(di);
                        aux = di;
                        SetIcon(di, true);

                        load = true;
                        break;
                    }
                }

                // When a prefix is not found, the next prefix is searched from the top level
                // again.
                if (load == false)
                    aux = null;
            }

            // List entries show the element Name, so the leaf is matched by the last path segment
            // only, "C" in the example.
            string search = tmp[tmp.Length - 1];

            foreach (ListBoxItem item in lbItems.Items)
            {
                if (search == item.Content.ToString())
                {
                    lbItems.SelectedItem = item;
                    lbItems.Focus();

                    break;
                }
            }

            // The text box ends up holding the path even when no tree or list match was found.
            if (tbSelectedItemId.Text != path)
                tbSelectedItemId.Text = path;
        }

        /// <summary>
        /// Reads the Label that AddElement puts at index 1 of the header panel; any other header
        /// layout gives null.
        /// </summary>
        string GetTreeItemName(TreeViewItem tvi)
        {
            if (tvi == null)
                return null;

            var p = tvi.Header as StackPanel;
            if (p == null)
                return null;

            if (p.Children.Count <= 1)
                return null;

            var l = p.Children[1] as Label;
            if (l == null || l.Content == null)
                return null;

            return l.Content.ToString();
        }

        /// <summary>
        /// Expects the Image at index 0 of the header panel, as built by AddElement, and replaces
        /// its source with the closed or opened folder icon.
        /// </summary>
        void SetIcon(TreeViewItem bti, bool opened)
        {
            if (bti == null)
                return;

            var p = bti.Header as StackPanel;
            if (p == null)
                return;

            if (p.Children.Count <= 0)
                return;
            if (!(p.Children[0] is Image))
                return;

            var img = new BitmapImage();

            img.BeginInit();
            if (!opened)
                img.UriSource = new Uri("pack://application:,,,/Editors;component/Controls/Icons/folder_closed.ico");
            else
                img.UriSource = new Uri("pack://application:,,,/Editors;component/Controls/Icons/folder_opened.ico");
            img.EndInit();

            ((Image)p.Children[0]).Source = img;
        }

        private void tvItems_MouseUp(object sender, MouseButtonEventArgs e)
        {
            tvItems_SelectTreeItem(sender as TreeViewItem);
        }

        void tvItems_SelectTreeItem(TreeViewItem tvi)
        {
            if (tvi == null)
                return;

            var tag = tvi.Tag;

            var listItems = new List<ListBoxItem>();
            // A new list replaces the previous branch's leaves before it is filled.
            lbItems.ItemsSource = listItems;

            if (tag != null && GetElementHasChildren(tag))
            {
                if (tvi.IsSelected)
                    SetIcon(tvi, true);

                // Children are added to the tree only on the first visit, so repeat clicks do not
                // duplicate nodes, while leaves are re-read every time.
                var loadChildren = tvi.Items.Count == 0;

                // Only root nodes get a non-empty Name in AddElement, so only browsing a root
                // triggers Exit.
                if (!string.IsNullOrEmpty(tvi.Name))
                    Exit();

                var browse = Browse(GetElementId(tag));
                if (browse != null)
                {
                    foreach (var element in browse)
                    {
                        // Elements with IsItem true become list entries; all others become child
                        // tree nodes.
                        if (GetElementIsItem(element))
                        {
                            var li = new ListBoxItem();
                            li.Content = GetElementName(element);
                            li.Tag = element;
                            li.MouseDoubleClick += lib_MouseDoubleClick;
                            listItems.Add(li);
                        }
                        else if (loadChildren)
                        {
                            AddElement(tvi, element);
                        }
                    }
                }

                if (loadChildren && tvi.HasItems)
                {
                    tvi.IsExpanded = true;
                }
            }

            // Setting Filter refreshes the view, so the leaves added above are shown already
            // filtered by the current filter text.
            if (lbItems.ItemsSource != null)
            {
                var cw = System.Windows.Data.CollectionViewSource.GetDefaultView(lbItems.ItemsSource);
                if (cw != null)
                    cw.Filter = new Predicate<object>(UserFilter);
            }
        }

        /// <summary>
        /// Double-clicking a leaf confirms it directly, like OK with that leaf selected.
        /// </summary>
        void lib_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            SelectElement(sender as ListBoxItem);
            this.Close(true, tbSelectedItemId.Text);
        }

        public string GetElementName(object elem)
        {
            return GetElementValue(elem, "Name");
        }

        public string GetElementId(object elem)
        {
            return GetElementValue(elem, "ItemID");
        }

        public bool GetElementHasChildren(object elem)
        {
            // ToUpper makes the check case-insensitive, so "True" and "TRUE" both count.
            return GetElementValue(elem, "HasChildren")?.ToUpper() == "TRUE";
        }

        public bool GetElementIsItem(object elem)
        {
            var t = GetElementValue(elem, "IsItem");
            if (t == null)
                return false;

            return t.ToUpper() == "TRUE";
        }

        /// <summary>
        /// Missing element, missing property or null value all give "", so the helpers above never
        /// see null.
        /// </summary>
        public string GetElementValue(object elem, string key)
        {
            if (elem == null)
                return "";

            PropertyInfo prop = elem.GetType().GetProperty(key);
            if (prop == null)
                return "";

            var r = prop.GetValue(elem);
            if (r == null)
                return "";

            return r.ToString();
        }

        /// <summary>
        /// Builds a header of an empty Image followed by a Label with the element's ItemID; SetIcon
        /// and GetTreeItemName depend on that order.
        /// </summary>
        TreeViewItem AddElement(TreeViewItem root, object browse)
        {
            var t = new TreeViewItem();

            var sp = new StackPanel();
            sp.Orientation = Orientation.Horizontal;
            var img = new Image();
            var l = new Label();
            l.Content = GetElementId(browse);
            sp.Children.Add(img);
            sp.Children.Add(l);

            t.Header = sp;
            t.Tag = browse;

            // A non-empty Name marks a root node for tvItems_SelectTreeItem.
            t.Name = root == null ? "teste" : null;

            SetIcon(t, false);
            t.PreviewMouseUp += tvItems_MouseUp;
            t.Unselected += t_Unselected;

            if (root == null)
            {
                tvItems.Items.Add(t);
            }
            else
            {
                root.Items.Add(t);

                //Expande o local escolhido
                t.IsExpanded = true;
            }

            return t;
        }

        void t_Unselected(object sender, RoutedEventArgs e)
        {
            var a = sender as TreeViewItem;
            if (a == null)
                return;

            if (!a.IsSelected)
                SetIcon(a, false);
        }

        /// <summary>
        /// Re-runs UserFilter over the current list after each key press.
        /// </summary>
        private void tbFilter_KeyUp(object sender, KeyEventArgs e)
        {
            if (lbItems.ItemsSource != null)
            {
                var cw = System.Windows.Data.CollectionViewSource.GetDefaultView(lbItems.ItemsSource);
                // Reevalutes view based on filterstuff.
                if (cw != null)
                    cw.Refresh();
            }
        }

        /// <summary>
        /// Empty filter text keeps everything; text with '*' is a wildcard match; other text must
        /// equal the whole name exactly, case-sensitive.
        /// </summary>
        private bool UserFilter(object item)
        {
            ListBoxItem usr = item as ListBoxItem;
            if (usr != null && usr.Content != null)
            {
                var data = usr.Content.ToString();
                var filter = tbFilter.Text;

                if (string.IsNullOrEmpty(filter))
                    return true;

                if (filter.Contains("*"))
                    return Regex.IsMatch(data, WildCardToRegular(filter)); 

                return filter.Equals(data);
            }
            return true;
        }

        /// <summary>
        /// Regex.Escape turns '*' into "\*", which is swapped for ".*" and anchored: "Tag*" gives
        /// "^Tag.*$", matching "Tag1" but not "MyTag1".
        /// </summary>
        private static string WildCardToRegular(object value)
        {
            return "^" + Regex.Escape((string)value).Replace("\\*", ".*") + "$";
        }

        void btClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close(true, tbSelectedItemId.Text);
        }

        void btCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close(false, string.Empty);
        }

        /// <summary>
        /// Clears browser after disconnecting so OnClosed does not disconnect a second time;
        /// exceptions are swallowed so the window still closes in finally.
        /// </summary>
        void Close(bool dialogResult, string currentItem)
        {
            try
            {
                DialogResult = dialogResult;

                SelectedItem = currentItem;

                if (browser != null && disconnectMethod != null)
                    disconnectMethod.Invoke(browser, null);

                browser = null;

                connectMethod = null;

                disconnectMethod = null;
            }
            catch { }
            finally
            {
                Close();
            }
        }

        // A window closed from its title bar disconnects too; Close(bool, string) has already
        // cleared browser.
        protected override void OnClosed(EventArgs e)
        {
            try
            {
                if (browser != null && disconnectMethod != null)
                    disconnectMethod.Invoke(browser, null);
            }
            catch { }

            base.OnClosed(e);
        }
    }
}
