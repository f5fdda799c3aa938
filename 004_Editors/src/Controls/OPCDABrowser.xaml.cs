/*
 * Hosts a dialog that loads an OPC DA runtime assembly from the install path by reflection,
 * connects to a local or remote server, and lets the user pick an item ID. After connecting, the
 * root elements fill the tree. Clicking a branch node browses it: branch children are added to the
 * tree once, and leaf items are listed in the list box, which the filter box narrows by exact
 * match or * wildcards. The reflected service instance and its MethodInfo handles are shared
 * state, set in the constructor and cleared on close. The chosen ID reaches the caller through
 * SelectedItem and DialogResult.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using ConfigSuite.Internationalization;
using Kernel.Helpers;

namespace Editors.Controls;

/// <summary>
/// Interaction logic for OPCDABrowser.xaml
/// </summary>
public partial class OPCDABrowser : Window
{
    /// <summary>
    /// Item ID handed back to the caller; empty until Accept or a double-click sets it, and set to
    /// empty on Cancel.
    /// </summary>
    public string SelectedItem;
    /// <summary>
    /// Instance created from the runtime assembly; when it is null every reflected call below is
    /// skipped.
    /// </summary>
    private object _service;
    private MethodInfo _connect;
    private MethodInfo _disconnect;
    private MethodInfo _browse;
    /// <summary>
    /// Looked up only when forceV2 is set, so ClearBrowseV2 does nothing otherwise.
    /// </summary>
    private MethodInfo _clearBrowseV2;

    /// <summary>
    /// currentItem is a dot-separated item ID used to pre-expand the tree and preselect a list
    /// entry.
    /// </summary>
    public OPCDABrowser(string remoteServer, string server, string currentItem, bool forceV2)
    {
        SelectedItem = string.Empty;

        var opcLib = Assembly.LoadFile(Path.Combine(Paths.InstallPath, "SvOpcDA.dll"));

        if(opcLib != null)
        {
            _service = opcLib.CreateInstance("SvOpcDA.Runtime");
        }

        if(_service != null)
        {
            _connect     = _service.GetType().GetMethod("Connect");
            _disconnect  = _service.GetType().GetMethod("Disconnect");
            _browse      = _service.GetType().GetMethod("Browse");

            if(forceV2)
                _clearBrowseV2 = _service.GetType().GetMethod("ClearBrowseV2");
        }

        var server2 = "";

        // A remote host gives a UNC-style name: remoteServer "host" and server "Srv" give
        // \\host\Srv; with no remote host the server name is used as is.
        if(string.IsNullOrEmpty(remoteServer))
            server2 = server;
        else
            server2 = "\\\\" + remoteServer + "\\" + server;

        // InitializeComponent must run before the controls below are touched and before Connect
        // fills the tree.
        InitializeComponent();

        lblServerName.Content = server;

        // The handler reads lbItems.SelectedItem rather than the event args, so it shows the ID of
        // the entry selected at that moment.
        lbItems.SelectionChanged += (sender, args) => OPCDABrowser_SelectionChanged(lbItems.SelectedItem as ListBoxItem);

        Connect(server2, currentItem, forceV2);
    }

    /// <summary>
    /// Invokes Connect(serverName, forceV2) on the service. A non-empty returned string is shown as
    /// the status and stops here, while an empty string leads to a root browse.
    /// </summary>
    private void Connect(string serverName, string currentItem, bool forceV2)
    {
        if(_service != null)
        {
            if(_connect != null)
            {
                var result = _connect.Invoke(_service, new object[] {serverName, forceV2});

                if(result != null)
                {
                    string resultText = result.ToString();

                    if(!string.IsNullOrEmpty(resultText))
                    {
                        tbStatus.Text = resultText;
                        return;
                    }

                    if(_browse == null)
                        return;

                    // Browse(null) asks for the root level; each returned element becomes a
                    // top-level tree node.
                    var resultArray = Browse(null);
                    if(resultArray != null)
                    {
                        foreach(var tag in resultArray)
                        {
                            AddTreeViewNode(null, tag);
                        }

                        // Runs only after the root nodes exist, since ExpandNodes searches them.
                        ExpandNodes(currentItem);

                        tbStatus.Text = StringTable.OpcDa_Browser_Status_OK;
                    }
                    else
                    {
                        tbStatus.Text = StringTable.OPCDA_Browser_NotImplemented;
                    }
                }
                else
                {
                    tbStatus.Text = StringTable.OpcDa_Browser_Status_UnspecifiedError;
                }
            }
        }
    }

    private void OPCDABrowser_SelectionChanged(ListBoxItem item)
    {
        if(item != null)
            tbSelectedItemId.Text = GetElementId(item.Tag);
    }

    private void ClearBrowseV2()
    {
        if(_clearBrowseV2 != null)
            _clearBrowseV2.Invoke(_service, null);
    }

    /// <summary>
    /// Invokes Browse(itemId) and accepts only an object[] result; a missing method, a null result
    /// or a non-array result all give an empty array.
    /// </summary>
    private object[] Browse(string itemId)
    {
        if(_browse != null)
        {
            var result = _browse.Invoke(_service, new[] {itemId});

            if(result != null)
            {
                var arrayResult = result as object[];

                if(arrayResult != null)
                    return arrayResult;
            }
        }
        return new object[] { };
    }

    /// <summary>
    /// Walks the dotted ID segment by segment, building the cumulative prefix and looking for it
    /// among the children of the node matched so far. For "A.B.C" the prefixes are "A", "A.B" and
    /// "A.B.C"; each match is browsed through ToggleNode_MouseButtonUp, which adds its children, so
    /// the next level exists before the next lookup.
    /// </summary>
    private void ExpandNodes(string currentItem)
    {
        if(string.IsNullOrEmpty(currentItem))
            return;

        var items = currentItem.Split('.');

        if(items.Length > 0)
        {
            TreeViewItem treeViewItem = null;

            var path = string.Empty;

            foreach(var str in items)
            {
                path = path + (string.IsNullOrEmpty(path) ? "" : ".") + str;

                var nodes = treeViewItem is not null ? treeViewItem.Items : tvItems.Items;

                var found = false;

                foreach(TreeViewItem item in nodes)
                {
                    var itemId = GetTreeViewItemId(item);

                    if(!(path == itemId))
                        continue;

                    ToggleNode_MouseButtonUp(item);

                    treeViewItem = item;

                    CollapseNodesIcon(item, true);

                    found = true;

                    break;
                }

                // When a prefix has no match, the next segment is searched among the root items
                // again.
                if(!found)
                    treeViewItem = null;
            }

            // The last segment is compared with list entry names, which come from Name rather than
            // ItemID; the list holds the leaves of the last node browsed.
            var lastItem = items[items.Length - 1];

            foreach(ListBoxItem listItem in lbItems.Items)
            {
                if(lastItem == listItem.Content.ToString())
                {
                    lbItems.SelectedItem = listItem;
                    lbItems.Focus();
                    break;
                }
            }
        }

        // The text box shows the requested ID even when nothing matched.
        if(tbSelectedItemId.Text != currentItem)
        {
            tbSelectedItemId.Text = currentItem;
        }
    }

    /// <summary>
    /// Reads the label in the second header slot built by AddTreeViewNode, which holds the ItemID;
    /// any other header shape gives null.
    /// </summary>
    private string GetTreeViewItemId(TreeViewItem item)
    {
        var stackPanel = item?.Header as StackPanel;

        if(stackPanel is { Children.Count: > 1 } && stackPanel.Children[1] is Label label)
        {
            if(label.Content != null)
                return label.Content.ToString();
        }

        return null;
    }

    /// <summary>
    /// Swaps the icon in the first header slot: opened when expand is true, closed otherwise. A
    /// header without an Image there is left unchanged.
    /// </summary>
    private void CollapseNodesIcon(TreeViewItem item, bool expand = false)
    {
        var stackPanel = item?.Header as StackPanel;

        if(stackPanel is { Children.Count: > 0 } && stackPanel.Children[0] is Image)
        {
            var bitmapImage = new BitmapImage();
            bitmapImage.BeginInit();

            if(expand)
                bitmapImage.UriSource = new Uri("pack://application:,,,/Editors;component/Controls/Icons/folder_opened.ico");
            else
                bitmapImage.UriSource = new Uri("pack://application:,,,/Editors;component/Controls/Icons/folder_closed.ico");

            bitmapImage.EndInit();
            ((Image)stackPanel.Children[0]).Source = bitmapImage;
        }
    }

    private void TreeViewNode_PreviewMouseUp(object sender, MouseButtonEventArgs e)
    {
        ToggleNode_MouseButtonUp(sender as TreeViewItem);
    }

    /// <summary>
    /// Gives the list box a fresh list on each call, so it shows only the leaves of the node just
    /// clicked. Branch children are added to the tree only when the node has none yet, so repeat
    /// clicks re-list the leaves without duplicating tree nodes.
    /// </summary>
    private void ToggleNode_MouseButtonUp(TreeViewItem item)
    {
        if(item == null)
            return;

        var element = item.Tag;

        var listItems = new List<ListBoxItem>();

        lbItems.ItemsSource = listItems;

        if(element != null && GetElementHasChildren(element))
        {
            if(item.IsSelected)
                CollapseNodesIcon(item, true);

            var noChildNodes = item.Items.Count == 0;

            // AddTreeViewNode sets Name only on root nodes, so ClearBrowseV2 runs before a root
            // node is browsed.
            if(!string.IsNullOrEmpty(item.Name))
                ClearBrowseV2();

            var arrayResult = Browse(GetElementId(element));

            if(arrayResult != null)
            {
                for(var i = 0; i < arrayResult.Length; i++)
                {
                    var arrayElement = arrayResult[i];

                    if(GetElementIsItem(arrayElement))
                    {
                        var currentItem = new ListBoxItem();

                        currentItem.Content = GetElementName(arrayElement);

                        currentItem.Tag = arrayElement;

                        currentItem.MouseDoubleClick += TreeViewNode_MouseDoubleClick;

                        listItems.Add(currentItem);
                    }
                    else if(noChildNodes)
                    {
                        AddTreeViewNode(item, arrayElement);
                    }
                }
            }

            // Expands only after the first browse has actually added child nodes.
            if(noChildNodes && item.HasItems)
                item.IsExpanded = true;
        }

        // The filter is attached to the default view of the new list, so the current filter text
        // applies at once.
        if(lbItems.ItemsSource == null)
            return;

        var collectionView = (CollectionView)CollectionViewSource.GetDefaultView(lbItems.ItemsSource);
        if(collectionView == null)
            return;

        collectionView.Filter = FilterList;
    }

    private void TreeViewNode_MouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
        ListDoubleClick(sender as ListBoxItem);
    }

    /// <summary>
    /// Sets the ID text from the double-clicked entry, then closes with a positive result.
    /// </summary>
    private void ListDoubleClick(ListBoxItem item)
    {
        OPCDABrowser_SelectionChanged(item);

        Close(true, tbSelectedItemId.Text);
    }

    /// <summary>
    /// The header is a horizontal StackPanel holding the icon and then the label; GetTreeViewItemId
    /// and CollapseNodesIcon depend on that order. The element stays in Tag for later browsing.
    /// </summary>
    private TreeViewItem AddTreeViewNode(TreeViewItem parent, object obj)
    {
        var treeViewItem = new TreeViewItem();

        var stackPanel = new StackPanel();

        stackPanel.Orientation = Orientation.Horizontal;

        var image = new Image();

        var label = new Label();

        label.Content = GetElementId(obj);

        stackPanel.Children.Add(image);

        stackPanel.Children.Add(label);

        treeViewItem.Header = stackPanel;
        treeViewItem.Tag = obj;

        // A non-empty Name marks a root node for ToggleNode_MouseButtonUp.
        treeViewItem.Name = (parent == null) ? "teste" : null;

        CollapseNodesIcon(treeViewItem);

        treeViewItem.PreviewMouseUp += TreeViewNode_PreviewMouseUp;

        treeViewItem.Unselected += tvItems_Unselected;

        if(parent != null)
        {
            parent.Items.Add(treeViewItem);
            treeViewItem.IsExpanded = true;
        }
        else
        {
            tvItems.Items.Add(treeViewItem);
        }

        return treeViewItem;
    }

    public string GetElementName(object elem)
    {
        return GetElementValue(elem, "Name");
    }

    public string GetElementId(object elem)
    {
        return GetElementValue(elem, "ItemID");
    }

    /// <summary>
    /// True only when the property text equals "TRUE" ignoring case; for example, a bool true
    /// prints as "True".
    /// </summary>
    public bool GetElementHasChildren(object elem)
    {
        string hasChildren = GetElementValue(elem, "HasChildren");

        if(hasChildren != null && hasChildren.ToUpper() == "TRUE")
            return true;

        return false;
    }

    public bool GetElementIsItem(object elem)
    {
        string isItem = GetElementValue(elem, "IsItem");
        if(isItem != null)
        {
            if(isItem.ToUpper() == "TRUE")
                return true;
        }

        return false;
    }

    /// <summary>
    /// Reads a public property by name via reflection and returns its string form. A null element,
    /// a missing property or a null value all give an empty string, so callers can compare strings
    /// without null checks.
    /// </summary>
    public string GetElementValue(object elem, string key)
    {
        if(elem != null)
        {
            PropertyInfo prop = elem.GetType().GetProperty(key);
            if(prop != null)
            {
                object value = prop.GetValue(elem);
                if(value != null)
                    return value.ToString();
            }
        }

        return "";
    }

    /// <summary>
    /// Unselected is a routed event that also reaches parent nodes, so a parent that is still
    /// selected keeps its open icon.
    /// </summary>
    private void tvItems_Unselected(object sender, RoutedEventArgs e)
    {
        if(sender is TreeViewItem item)
        {
            if(item.IsSelected)
                return;

            CollapseNodesIcon(item);
        }
    }

    /// <summary>
    /// Re-runs FilterList over the current list after every key release.
    /// </summary>
    private void TbFilter_PreviewKeyUp(object sender, KeyEventArgs e)
    {
        if(lbItems.ItemsSource == null)
            return;

        var view = CollectionViewSource.GetDefaultView(lbItems.ItemsSource);
        if(view != null)
            view.Refresh();
    }

    /// <summary>
    /// An empty filter shows everything, a filter containing * becomes an anchored regex, and any
    /// other filter shows only an exact, case-sensitive match. Objects that are not list entries,
    /// and entries without content, always pass.
    /// </summary>
    private bool FilterList(object obj)
    {
        if(obj is ListBoxItem item)
        {
            if(item.Content != null)
            {
                var str = item.Content.ToString();

                var filter = tbFilter.Text;

                if(String.IsNullOrEmpty(filter))
                {
                    return true;
                }

                if(filter.Contains("*"))
                {
                    return Regex.IsMatch(str, ConvertWildcardToRegex(filter));
                }

                return filter.Equals(str);
            }
        }

        return true;
    }

    /// <summary>
    /// Escapes the text and turns each escaped * into .*, anchored at both ends: "Tag*" becomes
    /// ^Tag.*$, which matches "Tag1" but not "MyTag1". Other characters such as . or ? are matched
    /// literally.
    /// </summary>
    static string ConvertWildcardToRegex(object value)
    {
        return "^" + Regex.Escape((string)value).Replace("\\*", ".*") + "$";
    }

    private void btnAccept(object o, RoutedEventArgs args)
    {
        Close(true, tbSelectedItemId.Text);
    }

    private void btnCancel(object o, RoutedEventArgs args)
    {
        Close(false, string.Empty);
    }

    /// <summary>
    /// Sets DialogResult and SelectedItem, disconnects and drops the reflected handles. Any
    /// exception in these steps is swallowed so that base.Close still runs.
    /// </summary>
    private void Close(bool dialogResult, string currentItem)
    {
        try
        {
            DialogResult = dialogResult;
            SelectedItem = currentItem;

            if(_service != null)
            {
                if(_disconnect != null)
                    _disconnect.Invoke(_service, null);
            }

            _service = null;
            _connect = null;
            _disconnect = null;
        }
        catch
        {
        }

        base.Close();
    }

    /// <summary>
    /// Also runs when the window closes by other routes. After Close(bool, string) the service is
    /// already null, so Disconnect is not invoked twice.
    /// </summary>
    protected override void OnClosed(EventArgs e)
    {
        try
        {
            if(_service != null && _disconnect != null)
                _disconnect.Invoke(_service, null);

            _service = null;
            _connect = null;
            _disconnect = null;
        }
        catch
        {
        }

        base.OnClosed(e);
    }
}
