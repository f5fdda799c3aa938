/*
 * Builds the tag integration dialog's layout in code and supplies its static type-name table, log
 * formatters and row tests. The static constructor turns diagnostics off and fills a
 * case-insensitive map from PLC type keywords to display names. InitializeComponent lays out a
 * document selector, an options bar, a tree panel with a splitter and two tabs of grids, and wires
 * their events to handlers. The formatters turn tag nodes, struct definitions, members and leaves
 * into one-line text, and the row tests read grid DataRow columns through GetColumnText.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using WPFHelpers.Controls;

namespace DriverEditor.Dialogs
{
  public partial class TagIntegrationDlg : Window
  {
    static TagIntegrationDlg()
    {
      DiagnosticsEnabled = false;

      // Display names of the PLC type names.
      PlcTypeDisplayNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
      {
        { "BBOOL", "Bool" }, { "BOOL", "Bool" },
        { "BYTE", "Byte" }, { "WORD", "Word" }, { "DWORD", "DWord" },
        { "SINT", "SInt" }, { "USINT", "USInt" },
        { "INT", "Int" }, { "UINT", "UInt" },
        { "DINT", "DInt" }, { "UDINT", "UDInt" },
        { "LINT", "LInt" }, { "ULINT", "ULInt" },
        { "REAL", "Real" }, { "LREAL", "LReal" },
        { "STRING", "String" }, { "WSTRING", "WString" },
        { "CHAR", "Char" }, { "WCHAR", "WChar" },
        { "DATE", "Date" }, { "TIME", "Time" }, { "TIMEOFDAY", "TimeOfDay" }, { "DATEANDTIME", "DateAndTime" },
        { "COUNTER", "Counter" }, { "TIMER", "Timer" }
        ,{ "STRUCT", "Struct" }
        ,{ "DATABLOCK", "Datablock" }
      };
    }

    public void InitializeComponent()
    {
      Style treeItemStyle = new Style(typeof(TreeViewItem));
      treeItemStyle.Setters.Add(new EventSetter(TreeViewItem.ExpandedEvent, new RoutedEventHandler(OnTreeItemSelected)));
      Resources.Add(typeof(TreeViewItem), treeItemStyle);

      DockPanel root = new DockPanel { Margin = new Thickness(4) };

      cbDocuments = new ComboBox { Margin = new Thickness(2) };
      DockPanel.SetDock(cbDocuments, Dock.Top);
      root.Children.Add(cbDocuments);

      Grid mainGrid = new Grid();
      mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
      mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
      treeIntegrationColumn = new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) };
      treeIntegrationSplitterColumn = new ColumnDefinition { Width = GridLength.Auto };
      mainGrid.ColumnDefinitions.Add(treeIntegrationColumn);
      mainGrid.ColumnDefinitions.Add(treeIntegrationSplitterColumn);
      mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });

      StackPanel options = new StackPanel { Orientation = Orientation.Horizontal };
      Grid.SetColumnSpan(options, 3);
      tbRemoveFromName = new TextBox { MinWidth = 120, Margin = new Thickness(2) };
      cbPrefixScope = new ComboBox { MinWidth = 100, Margin = new Thickness(2) };
      Button integrateButton = new Button { Content = "Integrate", Margin = new Thickness(2) };
      integrateButton.Click += OnIntegrateClick;
      Button prefixButton = new Button { Content = "Prefix", Margin = new Thickness(2) };
      prefixButton.Click += OnPrefixClick;
      cbExpandFinalArrays = new CheckBox { VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(2) };
      cbExpandFinalArrays.Checked += OnExpandSimpleArrayClick;
      cbExpandFinalArrays.Unchecked += OnRunIntegrationClick;
      options.Children.Add(tbRemoveFromName);
      options.Children.Add(cbPrefixScope);
      options.Children.Add(integrateButton);
      options.Children.Add(prefixButton);
      options.Children.Add(cbExpandFinalArrays);
      mainGrid.Children.Add(options);

      treeIntegrationPanel = new Grid();
      treeIntegrationPanel.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
      treeIntegrationPanel.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
      Button treeButton = new Button { Content = "...", HorizontalAlignment = HorizontalAlignment.Left, Margin = new Thickness(2) };
      treeButton.Click += vjs5LOYOXO;
      tvTreeIntegration = new TreeView();
      tvTreeIntegration.MouseDoubleClick += uqa5mScDBQ;
      Grid.SetRow(tvTreeIntegration, 1);
      treeIntegrationPanel.Children.Add(treeButton);
      treeIntegrationPanel.Children.Add(tvTreeIntegration);
      Grid.SetRow(treeIntegrationPanel, 1);
      mainGrid.Children.Add(treeIntegrationPanel);

      treeIntegrationSplitter = new GridSplitter { Width = 5, HorizontalAlignment = HorizontalAlignment.Stretch };
      Grid.SetRow(treeIntegrationSplitter, 1);
      Grid.SetColumn(treeIntegrationSplitter, 1);
      mainGrid.Children.Add(treeIntegrationSplitter);

      tabImportItems = new TabControl();
      Grid.SetRow(tabImportItems, 1);
      Grid.SetColumn(tabImportItems, 2);
      dgItems = new DataGridFix();
      tabSimpleTags = new TabItem { Header = "Simple tags", Content = dgItems };
      Grid structGrid = new Grid();
      structGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
      structGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
      dgStructItems = new DataGridFix();
      dgStructItems.SelectionChanged += tUW50j8lX2;
      tvStructMembers = new TreeView();
      Grid.SetColumn(tvStructMembers, 1);
      structGrid.Children.Add(dgStructItems);
      structGrid.Children.Add(tvStructMembers);
      tabStructTags = new TabItem { Header = "Struct tags", Content = structGrid };
      tabImportItems.Items.Add(tabSimpleTags);
      tabImportItems.Items.Add(tabStructTags);
      mainGrid.Children.Add(tabImportItems);

      DockPanel bottom = new DockPanel { LastChildFill = false };
      DockPanel.SetDock(bottom, Dock.Bottom);
      tbNumberOfTags = new TextBlock { VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(2) };
      DockPanel.SetDock(tbNumberOfTags, Dock.Left);
      Button okButton = new Button { Content = "OK", MinWidth = 75, Margin = new Thickness(2) };
      okButton.Click += OnOkClick;
      Button cancelButton = new Button { Content = "Cancel", MinWidth = 75, Margin = new Thickness(2) };
      cancelButton.Click += OnOkClicked;
      DockPanel.SetDock(cancelButton, Dock.Right);
      DockPanel.SetDock(okButton, Dock.Right);
      bottom.Children.Add(tbNumberOfTags);
      bottom.Children.Add(cancelButton);
      bottom.Children.Add(okButton);
      root.Children.Add(bottom);

      root.Children.Add(mainGrid);

      Content = root;
    }

    private string TagNodeToString(TagNode item)
    {
      if (item == null) return "<null>";
      return $"id={item.Id}, name={item.Name}, address={item.Address}, nodeType={item.NodeType}, plcType={item.PlcType}, " +
             $"svType={item.SVType}, hasChildren={item.HasChildren}, isLeaf={item.IsLeaf}, childrenLoaded={item.GetIsExpanded()}, children={item.Children.Count}";
    }

    private string StructTagToString(DataTypeDefinition item)
    {
      if (item == null) return "<null>";
      // Members and leaves are each joined with "; " inside brackets, so a definition with no
      // members shows "members=[]".
      return $"name={item.Name}, instance={item.InstanceName}, address={item.Address}, relationId={item.RelationId}, source={item.SourceDataTypeName}, " +
             $"dim={item.Dimension}, sizes={item.Size1}/{item.Size2}/{item.Size3}, lowerBounds={item.LowerBound1}/{item.LowerBound2}/{item.LowerBound3}, " +
             $"members=[{string.Join("; ", item.Members.Select(FormatMemberForLog))}], leaves=[{string.Join("; ", item.Leaves.Select(StructLeafToString))}]";
    }

    private string FormatMemberForLog(DefinitionHolder item)
    {
      if (item == null) return "<null>";
      return $"{item.Name}:{item.Type},plc={item.PlcType},dim={item.Dimension},sizes={item.Size1}/{item.Size2}/{item.Size3}{(item.Definition != null ? $",child={item.Definition.Name}" : "")}";
    }

    private string StructLeafToString(LeafDefinition item)
    {
      if (item == null) return "<null>";
      return $"{item.MemberPath}:{item.Type},plc={item.PlcType},address={item.Address}";
    }

    private void OnOkClicked(object sender, RoutedEventArgs e)
    {
      DialogResult = false;
      ReleaseResources();
    }

    /// <summary>
    /// Disconnects only when boTAIRF2bo is set, then drops the pending names, driver and cached
    /// state, unhooks the dgItems handlers and closes the window.
    /// </summary>
    void ReleaseResources() {
      if (boTAIRF2bo)
        Disconnect();
      pendingItemNames = null;
      driverInstance = null;
      cachedState = null;
      dgItems.PreviewKeyDown -= OnGridPreviewKeyDown;
      dgItems.BeginningEdit -= OnDataGridBeginningEdit;
      Close();
    }

    private bool IsExcludedTag(TagNode item)
    {
      // Null and selected nodes are never excluded; for the rest, IsArrayName alone decides.
      if (item == null || item.GetIsSelected())
        return false;
      return IsArrayName(item.Name);
    }

    private bool HasMultipleElements(System.Data.DataRow row)
    {
      // True only when the Quantity text parses to more than one element, so a Quantity of 1 gives
      // false.
      return ParseDimension(GetColumnText(row, "Quantity")) > 1;
    }

    private bool HasParentArray(System.Data.DataRow row)
    {
      return !string.IsNullOrEmpty(GetColumnText(row, "__ParentArrayTagName"));
    }

    /// <summary>
    /// Joins Address and Tag with a pipe; for example, address DB1.0 and tag Speed give
    /// "DB1.0|Speed".
    /// </summary>
    private string BuildRowKey(System.Data.DataRow row) {
      return GetColumnText(row, "Address") + "|" + GetColumnText(row, "Tag");
    }

    private bool IsNamedMember(DefinitionHolder item) {
      // A null or unnamed member returns true without calling IsArrayName.
      if (item == null || string.IsNullOrEmpty(item.Name))
        return true;
      return IsArrayName(item.Name);
    }

    private bool IsMultiElementRow(System.Data.DataRow row) {
      return ParseDimension(GetColumnText(row, "Quantity")) > 1;
    }

  }
}
