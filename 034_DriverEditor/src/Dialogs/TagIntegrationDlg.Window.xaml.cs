/*
 * A dialog that loads a driver assembly by file name, asks it for PLC tags either live or from
 * exported files, and shows them in a DataGrid whose columns are built at run time. The
 * constructor runs a fixed chain: it lists the tag documents, loads the assembly and creates two
 * late-bound instances, checks that the needed method exists, connects, and then reads the tags.
 * The dialog closes only once CheckTagsProperties has turned the grid rows into Tags and set
 * TagsDocument. GetPLCTags, CheckTagsProperties and SelectCheckBoxItem all depend on one column
 * order: the checkbox first, then the tag name, then the type, then the raw properties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Dynamic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Kernel.Helpers;
using DriverEditor.Objects.Properties;

namespace DriverEditor.Dialogs
{
  public partial class TagIntegrationDlg : Window
  {
    /// <summary>
    /// Late-bound objects created in CheckIntegration. Their members are found by name through
    /// reflection, and both are set to null when the dialog closes.
    /// </summary>
    private object _IntegrationClientService, _AddressSpace;
    /// <summary>
    /// Read by the caller. It is 1 when the assembly lacks the tag-reading method for the current
    /// mode and 2 when IsConnected returned false. It stays 0 on success and also when no driver
    /// assembly file was found.
    /// </summary>
    public int Error = 0;
    /// <summary>
    /// Rebuilt by CheckTagsProperties, which adds one item for each row it accepts.
    /// </summary>
    public List<Kernel.Helpers.Drivers.TagIntegrationItem> Tags;
    /// <summary>
    /// Set by CheckTagsProperties from the selected document, whether or not the licence check that
    /// follows passes.
    /// </summary>
    public string TagsDocument;
    private string _driverType;
    private bool _offline;
    /// <summary>
    /// Holds the semicolon-joined export file paths that IsConnected picks in offline mode.
    /// GetPLCTags passes them to GetPLCTagsOffline.
    /// </summary>
    private string _fileNames = null;

    /// <summary>
    /// Creates the TagsIntegration interface
    /// </summary>
    /// <param name="driverType">Driver type</param>
    /// <param name="docProps">Driver document properties</param>
    /// <param name="offline">Online or offline TagsIntegration</param>
    public TagIntegrationDlg(string driverType, List<DriverDocumentProperty> docProps, bool offline)
    {
      // The order matters here. GetPLCTags calls IsConnected, which in offline mode opens the file
      // picker, so it must run after the grid exists and after Connect.
      InitializeComponent();
      _driverType = driverType;
      _offline = offline;
      Tags = new List<Kernel.Helpers.Drivers.TagIntegrationItem>();

      /// List the available documents
      LoadTagDocuments();

      /// Check driver assemblies
      if (CheckIntegration(driverType))
      {
        /// Connects to the IntegrationClientService
        if (IntegrationClientServiceApiExists())
        {
          Connect(docProps);
          GetPLCTags();
        }
        else
          Error = 1;
      }
      // The grid keyboard and edit handlers are attached whenever the program is not the viewer.
      // In the viewer they are attached only when no error was recorded.
      if (!ConfigSuite.RuntimeConfiguration.Program.IsViewer || Error == 0)
      {
        dgItems.PreviewKeyDown += PTagIntegrationDlg_PreviewKeyDown;
        dgItems.BeginningEdit += dgTags_BeginningEdit;
      }
    }
    #region - Events -
    /// <summary>
    /// The dialog stays open when no document is selected, or when the tag-limit warning is
    /// answered No.
    /// </summary>
    private void btnOK_Click(object sender, RoutedEventArgs e)
    {
      /// Checks the address properties 
      if (!CheckTagsProperties(false))
        return;
      /// Returns the result
      DialogResult = true;
      InternalCloseDialog();
    }

    private void btnCancel_Click(object sender, RoutedEventArgs e)
    {
      /// Closes without any action
      DialogResult = false;
      InternalCloseDialog();
    }

    /// <summary>
    /// Removing a handler that was never added has no effect, so this is correct even when the
    /// constructor skipped attaching the handlers.
    /// </summary>
    private void InternalCloseDialog()
    {
      _IntegrationClientService = null;
      _AddressSpace = null;
      dgItems.PreviewKeyDown -= PTagIntegrationDlg_PreviewKeyDown;
      dgItems.BeginningEdit -= dgTags_BeginningEdit;
      this.Close();
    }

    /// <summary>
    /// Unlinking passes true, so every row is collected whatever its checkbox holds, and tags that
    /// already exist are not filtered out. The dialog then closes with DialogResult true, just as
    /// OK does.
    /// </summary>
    private void btnDisconnect_Click(object sender, RoutedEventArgs e)
    {
      /// Manages the confirmation dialog
      if (WPFHelpers.Dialogs.CustomMessageBox.Show(ConfigSuite.Internationalization.StringTable.TagIntegration_Delete, ConfigSuite.Internationalization.StringTable.Question, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
        return;
      /// Closes the dialog and deletes the "downloaded" tags
      if (CheckTagsProperties(true))
      {
        DialogResult = true;
        InternalCloseDialog();
      }
    }
    #endregion

    #region - Private methods -
    /// <summary>
    /// Lists the available tag documents
    /// </summary>
    private void LoadTagDocuments()
    {
      // Builds the list of tag document names shown in the document combo box.
      IList<string> items;
      Kernel.Clients.FileServiceClients client;
      string[] names;
      string name;
      items = new List<string>();
      if (ConfigSuite.RuntimeConfiguration.Program.IsViewer)
      {
        client = new Kernel.Clients.FileServiceClients();
        try
        {
          // In the viewer, document names come from the file service. For example, TagsPath +
          // "Area\\Line1.tg" becomes "Area\\Line1", because only the TagsPath prefix and the
          // extension are removed. "SystemTags" is excluded without regard to case.
          names = client.GetFiles(Paths.TagsPath, "*.tg", System.IO.SearchOption.AllDirectories);
          for (int i = 0; i < names.Length; i++)
          {
            name = names[i].Replace(Paths.TagsPath, "").Replace(".tg", "");
            if (name.ToUpper() != "SystemTags".ToUpper())
              items.Add(name);
          }
        }
        finally
        {
          // The client is closed even when GetFiles throws; the exception still reaches the
          // constructor.
          client.Close();
        }
      }
      else
      {
        // Outside the viewer, the names are the keys of the in-memory tag managers, with the same
        // SystemTags exclusion.
        foreach (var kvp in Kernel.Tag.TagManager.Managers)
          if (kvp.Key.ToUpper() != "SystemTags".ToUpper())
            items.Add(kvp.Key);
      }
      cbDocuments.ItemsSource = items;
      // With no documents, nothing is selected, so CheckTagsProperties returns false and the OK
      // button cannot close the dialog.
      if (items.Count > 0)
        cbDocuments.SelectedIndex = 0;
    }

    /// <summary>
    /// Checks the instances of the address properties
    /// </summary>
    /// <param name="unlink"></param>
    /// <returns></returns>
    private bool CheckTagsProperties(bool unlink)
    {
      if (cbDocuments.SelectedItem == null)
        return false;
      // Cleared on every call, so pressing OK a second time after the licence prompt does not add
      // the same tags twice.
      Tags.Clear();
      ///  Loop over all the lines
      foreach (DataRowView record in dgItems.Items)
      {
        bool selected = false;
        string tagName, tagType;
        Dictionary<string, string> comm;
        tagName = "";
        tagType = "";
        comm = new Dictionary<string, string>();
        // Columns 0, 1 and 2 are always Selected, Tag and QUAMELIN Type, because GetPLCTags adds
        // those three grid columns and expando keys first. Every later index is looked up in
        // dgItems.Columns by that same index, so grid columns and DataTable columns must stay in
        // the same order.
        for (var i = 0; i < record.Row.ItemArray.Length; i++)
        {
          // Column 0 holds text such as "True", because ToDataTable creates untyped string
          // columns. A value that does not parse leaves selected false, and the row is cut short
          // after this first index.
          if (i == 0)
            bool.TryParse(record.Row.ItemArray[i].ToString(), out selected);
          else if (i == 1)
            tagName = record.Row.ItemArray[i].ToString();
          else if (i == 2)
            tagType = record.Row.ItemArray[i].ToString();
          /// comm section, comm has variable number of items
          else if (dgItems.Columns[i].Header != null)
            comm.Add(dgItems.Columns[i].Header.ToString(), record.Row.ItemArray[i].ToString());
          /// If not selected, skip the line
          if (!unlink && !selected)
            break;
        }
        // Rows that are not checked, and are not being unlinked, contribute nothing.
        if (!unlink && !selected)
          continue;
        // The viewer has no TagManager, so it takes every row. Otherwise, unless unlinking, tags
        // that already exist in the chosen document are left out.
        bool addTag;
        if (ConfigSuite.RuntimeConfiguration.Program.IsViewer || unlink)
          addTag = true;
        else
          addTag = cbDocuments.SelectedItem != null && !Kernel.Tag.TagManager.GetManager(cbDocuments.SelectedItem.ToString(), false).CheckExists(tagName);
        /// Adds the tags to the list and from the list to the runtime
        if (addTag)
          AddTag(tagName, tagType, comm);
      }
      TagsDocument = cbDocuments.SelectedItem != null ? cbDocuments.SelectedItem.ToString() : null;
      if (ConfigSuite.RuntimeConfiguration.Program.IsViewer)
        return true;

      // Counts only the tags that would be new at run time, meaning those with no runtime tag of
      // that name or only a dummy one. For example, 5 accepted tags of which 2 already exist as
      // real tags give total 3, and that total is what is checked against the licence.
      int total = 0;
      foreach (var item in Tags)
      {
        Kernel.Tag.ITypeString tag = Kernel.Tag.TagManager.GetRuntimeTagFromTagName(item.TagName);
        if (tag == null || Kernel.Tag.TagManager.IsDummyTag(tag))
          total += 1;
      }
      /// Check license
      if (Kernel.ProjectInfo.LicenseInfo.CanCreateNewTag(total))
        return true;
      // Over the limit, the user decides. Yes, or any answer other than No, accepts the tags.
      return WPFHelpers.Dialogs.CustomMessageBox.Show(ConfigSuite.Internationalization.StringTable.TagIntegrationDlg_TagLimitWarning, ConfigSuite.Internationalization.StringTable.TagIntegrationDlg_TagLimitTitle, MessageBoxButton.YesNo, MessageBoxImage.Warning) != MessageBoxResult.No;
    }

    private void AddTag(string tagName, string tagType, Dictionary<string, string> comm)
    {
      var tag = new Kernel.Helpers.Drivers.TagIntegrationItem
      {
        TagName = tagName,
        TagType = tagType,
        Comm = comm
      };
      Tags.Add(tag);
    }

    /// <summary>
    /// Checks the presence of the driver assembly
    /// </summary>
    /// <param name="type">Driver type</param>
    private bool CheckIntegration(string type)
    {
      string path;
      System.Reflection.Assembly assemblie = null;
      // The file name comes from the driver type: type "X" gives InstallPath\\SvDriverX.dll. If
      // the file is missing, the method returns false and no error code is set.
      path = System.IO.Path.Combine(Paths.InstallPath, "SvDriver" + type + ".dll");
      if (System.IO.File.Exists(path))
        assemblie = System.Reflection.Assembly.LoadFile(path);
      if (assemblie != null)
      {
        /// Creates a reference to the TagsIntegration class
        _IntegrationClientService = assemblie.CreateInstance("SvDrivers.Runtime");
        _AddressSpace = assemblie.CreateInstance("SvDrivers.Configuration");
      }
      return assemblie != null;
    }

    /// <summary>
    /// Connects to the TagsIntegration assembly
    /// </summary>
    private void Connect(List<DriverDocumentProperty> docProps)
    {
      /// Manages de IntegrationClientService reference
      if (_IntegrationClientService != null)
        if (_AddressSpace != null)
        {
          /// Adds the parameters from the document properties to the TagsIntegration instance
          foreach (var property in docProps)
          {
            // Each document property is matched by name to a public property of the configuration
            // object, and properties with no match are skipped. The value is converted from text
            // by the target type's converter; for example, "502" becomes an int for an Int32
            // property.
            var info = _AddressSpace.GetType().GetProperty(property.Name);
            if (info != null)
            {
              var value = TypeDescriptor.GetConverter(info.PropertyType).ConvertFromString(property.Value);
              info.SetValue(_AddressSpace, value, null);
            }
          }

          var parameters = new object[1] { _AddressSpace };
          // Connect is looked up by name and called with the configured object as its single
          // argument.
          _IntegrationClientService.GetType().GetMethod("Connect").Invoke(_IntegrationClientService, parameters);
        }
    }

    /// <summary>
    /// Returns if the TagsIntegration instance is connected
    /// </summary>
    private bool IsConnected()
    {
      // Offline mode has no live link, so "connected" means the user chose at least one export
      // file. Two files give "a.xsy;b.xsy". Cancelling leaves _fileNames null and returns false,
      // and GetPLCTags then sets Error to 2.
      if (_offline)
      {
        _fileNames = null;
        Microsoft.Win32.OpenFileDialog tag = new Microsoft.Win32.OpenFileDialog();
        tag.Multiselect = true;
        tag.Filter = "Exported Unity Variables (data) (*.xsy)|*.xsy";
        tag.InitialDirectory = Paths.ProjectPath;
        bool? show;
        show = tag.ShowDialog();
        if (show != null)
          if ((bool)show == true)
            _fileNames = String.Join(";", tag.FileNames);
        return !string.IsNullOrEmpty(_fileNames);
      }
      // The result is turned into text and parsed, so both a boxed bool and the string "True"
      // count. A missing method or a result that is not a boolean counts as not connected.
      System.Reflection.MethodInfo method = _IntegrationClientService.GetType().GetMethod("IsConnected");
      if (method != null)
      {
        var result = method.Invoke(_IntegrationClientService, null);
        if (result != null)
        {
          bool logResult;
          if (Boolean.TryParse(result.ToString(), out logResult))
            return logResult;
        }
      }
      return false;
    }

    /// <summary>
    /// Disconnects from the TagsIntegration instance
    /// </summary>
    private void Disconnect()
    {
      // Disconnect is optional on the service; if the method is absent, nothing is called.
      System.Reflection.MethodInfo method = _IntegrationClientService.GetType().GetMethod("Disconnect");
      if (method != null)
        method.Invoke(_IntegrationClientService, null);
    }

    /// <summary>
    /// Returns if the TagsIntegration instance exists
    /// </summary>
    private bool IntegrationClientServiceApiExists()
    {
      // Looks for the method that GetPLCTags will call in the current mode. A null service returns
      // false, and the constructor then sets Error to 1.
      if (_IntegrationClientService != null)
        if (!_offline)
        {
          if (_IntegrationClientService.GetType().GetMethod("GetPLCTags") != null)
            return true;
        }
        else
        {
          if (_IntegrationClientService.GetType().GetMethod("GetPLCTagsOffline") != null)
            return true;
        }
      return false;
    }

    /// <summary>
    /// Gets the TagsIntegration tags and loads them into the tag list
    /// </summary>
    private void GetPLCTags()
    {
      MethodInfo method = null;

      ObservableCollection<object> integrationTags = null;
      if (_IntegrationClientService == null)
        return;
      // Returning here skips the Disconnect call at the end of the method.
      if (!IsConnected())
      {
        Error = 2;
        return;
      }
      try
      {
        // The online call is made with no arguments (null). The offline call passes the joined
        // file names as a single string.
        object[] parameters = null;
        if (_offline)
        {
          method = _IntegrationClientService.GetType().GetMethod("GetPLCTagsOffline");
          parameters = new object[] { _fileNames };
        }
        else
          method = _IntegrationClientService.GetType().GetMethod("GetPLCTags");
        if (method != null)
        {
          integrationTags = new ObservableCollection<object>();
          IEnumerable<object> integration;

          // A result that is not an IEnumerable<object>, such as a sequence of value types, is
          // treated as no tags. The grid then keeps its source and shows "0 tags".
          integration = method.Invoke(_IntegrationClientService, parameters) as IEnumerable<object>;
          if (integration != null)
          {
            // Columns are created only while the first item is built. The grid's column set
            // therefore follows the first item's properties, and later items only fill their own
            // expando.
            bool firstItem = true;
            /// Loads the tags into the grid
            foreach (var item in integration)
            {
              // Each item becomes an expando whose keys are added in the same order as the
              // columns: Selected, Tag, type, then each remaining property.
              dynamic expando = new ExpandoObject();
              var properties = item.GetType().GetProperties();
              bool firstProperty = true;
              // Falls back to "Integer" when the item has no SVTYPE property or its value is null.
              // The type combo box lists exactly five names.
              string DType = "Integer";
              var DTypePropertyInfo = properties.FirstOrDefault(p => p.Name.ToUpper() == "SVTYPE");
              if (DTypePropertyInfo != null)
              {
                var DtypeObject = DTypePropertyInfo.GetValue(item);
                if (DtypeObject != null)
                  DType = DtypeObject.ToString();
              }

              for (int i = 0; i < properties.Length; i++)
              {
                var property = properties[i];
                var propertyName = property.Name;
                // SVTYPE, VALUES and STATUS are left out of both the columns and the expando,
                // without regard to case.
                if (propertyName.ToUpper() != "SVTYPE" && propertyName.ToUpper() != "VALUES" && propertyName.ToUpper() != "STATUS")
                {
                  object propertyValue = property.GetValue(item);
                  /// The first property gives the tag name
                  if (firstProperty)
                  {
                    // The first property that is kept supplies the tag name. It is also added
                    // again below as its own raw column.
                    firstProperty = false;
                    if (firstItem)
                    {
                      AddDataGridColumn("", "Selected", "checkbox");
                      AddDataGridColumn("Tag", "Tag", "phitextbox");
                      AddDataGridColumn("QUAMELIN Type", "QUAMELIN Type", "combobox");
                    }
                    AddProperty(expando, "Selected", false);
                    string valor = "";
                    // The tag name is cleaned according to driver type. In the first branch,
                    // "Motor".Speed[2] in quotes becomes Motor_Speed_2. The second branch drops
                    // the first character, so %MW100.2 becomes MW100_2. Otherwise dots and colons
                    // become underscores, so DB1.X:3 becomes DB1_X_3.
                    if (propertyValue != null)
                    {
                      if (_driverType.Contains("Siemens-TIA"))
                        valor = propertyValue.ToString().Replace(".", "_").Replace(":", "_").Replace("[", "_").Replace("]", "").Replace("\"", "");
                      else if (_driverType.Contains("Modbus-Schneider"))
                        valor = propertyValue.ToString().Substring(1).Replace(".", "_");
                      else
                        valor = propertyValue.ToString().Replace(".", "_").Replace(":", "_");
                    }
                    AddProperty(expando, "Tag", valor);
                    AddProperty(expando, "QUAMELIN Type", DType);
                  }
                  /// Fills up the grid with the property values
                  if (firstItem)
                    AddDataGridColumn(propertyName, propertyName, "");
                  AddProperty(expando, propertyName, propertyValue);
                }
              }
              integrationTags.Add(expando);
              firstItem = false;
            }
          }
          /// Fills up the grid
          if (integrationTags.Count > 0)
            dgItems.ItemsSource = ToDataTable(integrationTags).DefaultView;
          tbNumberOfTags.Text = integrationTags.Count.ToString() + " tags";
        }
      }
      catch (Exception ex)
      {
        // Reflection or conversion errors are logged at Info level and swallowed, and Disconnect
        // still runs afterwards.
        Kernel.Helpers.Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info, ex);
      }
      /// Disconnects from the IntegrationClientService instance
      Disconnect();
    }

    /// <summary>
    /// Creates a data grid columns
    /// </summary>
    /// <param name="header">Column header</param>
    /// <param name="bindingValue">Binding value</param>
    /// <param name="type">Column type</param>
    private void AddDataGridColumn(string header, string bindingValue, string type = "")
    {
      ///Creates a new column
      System.Windows.Controls.DataGridColumn column = null;
      // An empty type or "textbox" gives a plain bound text column. A type that matches no branch
      // leaves column null, and then no column is added.
      if (string.IsNullOrEmpty(type) || type == "textbox")
      {
        column = new DataGridTextColumn();
        //Binds the value to display
        ((DataGridTextColumn)column).Binding = new System.Windows.Data.Binding(bindingValue);
      }
      else
      {
        if (type == "phitextbox")
        {
          // The cell shows a TextBlock and swaps in a PhiTextBox with its popup while editing.
          // Both are bound two-way to the same field.
          column = new DataGridTemplateColumn();
          DataTemplate textBlockTemplate = new DataTemplate();
          FrameworkElementFactory factory = new FrameworkElementFactory(typeof(TextBlock));
          System.Windows.Data.Binding binding = new System.Windows.Data.Binding(bindingValue);
          binding.Mode = System.Windows.Data.BindingMode.TwoWay;
          factory.SetValue(TextBlock.TextProperty, binding);
          textBlockTemplate.VisualTree = factory;
          ((DataGridTemplateColumn)column).CellTemplate = textBlockTemplate;
          FrameworkElementFactory spfFactory = new FrameworkElementFactory(typeof(WPFHelpers.Controls.PhiTextBox));
          System.Windows.Data.Binding editBinding = new System.Windows.Data.Binding(bindingValue);
          editBinding.Mode = System.Windows.Data.BindingMode.TwoWay;
          spfFactory.SetValue(WPFHelpers.Controls.PhiTextBox.ValorProperty, editBinding);
          spfFactory.SetValue(WPFHelpers.Controls.PhiTextBox.PtbShowPopupProperty, true);
          DataTemplate styleTemplate = new DataTemplate();
          styleTemplate.VisualTree = spfFactory;
          ((DataGridTemplateColumn)column).CellEditingTemplate = styleTemplate;
        }
        else if (type == "combobox")
        {
          column = new DataGridTemplateColumn();
          List<string> itemSource = new List<string>();
          itemSource.Add("Integer");
          itemSource.Add("String");
          itemSource.Add("Float");
          itemSource.Add("Boolean");
          itemSource.Add("DateTime");
          FrameworkElementFactory factory = new FrameworkElementFactory(typeof(ComboBox));
          System.Windows.Data.Binding binding = new System.Windows.Data.Binding(bindingValue);
          binding.Mode = System.Windows.Data.BindingMode.TwoWay;
          factory.SetValue(ComboBox.ItemsSourceProperty, itemSource);
          factory.SetValue(ComboBox.SelectedItemProperty, binding);
          // The display combo box takes no clicks or focus, so input reaches the cell and starts
          // editing. The editable combo box below then replaces it.
          factory.SetValue(UIElement.IsHitTestVisibleProperty, false);
          factory.SetValue(UIElement.FocusableProperty, false);
          DataTemplate textBlockTemplate = new DataTemplate();
          textBlockTemplate.VisualTree = factory;
          ((DataGridTemplateColumn)column).CellTemplate = textBlockTemplate;
          FrameworkElementFactory editFactory = new FrameworkElementFactory(typeof(ComboBox));
          System.Windows.Data.Binding editBinding = new System.Windows.Data.Binding(bindingValue);
          editBinding.Mode = System.Windows.Data.BindingMode.TwoWay;
          editFactory.SetValue(ComboBox.ItemsSourceProperty, itemSource);
          editFactory.SetValue(ComboBox.SelectedItemProperty, editBinding);
          DataTemplate styleTemplate = new DataTemplate();
          styleTemplate.VisualTree = editFactory;
          ((DataGridTemplateColumn)column).CellEditingTemplate = styleTemplate;
        }
        else if (type == "checkbox")
        {
          // PropertyChanged writes each checkbox toggle back to the row at once, not when the cell
          // is left.
          column = new DataGridCheckBoxColumn
          {
            Binding = new System.Windows.Data.Binding(bindingValue)
            {
              UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged,
              Mode = System.Windows.Data.BindingMode.TwoWay
            }
          };
        }
      }
      if (column == null)
        return;
      // The Tag column takes the remaining width, the checkbox column is 25 wide, and every other
      // column is 125 wide.
      column.Width = bindingValue == "Tag" ? new DataGridLength(1, DataGridLengthUnitType.Star) : bindingValue == "Selected" ? new DataGridLength(25) : new DataGridLength(125);
      column.Header = header;
      // The read-only style goes only to columns created with no type; a "textbox" column does not
      // get it.
      if (string.IsNullOrEmpty(type))
      {
        var style = new Style();
        style.Setters.Add(new Setter(System.Windows.Controls.Primitives.TextBoxBase.IsReadOnlyProperty, true));
        column.CellStyle = style;
      }
      //Adds the column to the grid
      dgItems.Columns.Add(column);
    }

    public void AddProperty(ExpandoObject expando, string propertyName, object propertyValue)
    {
      // ExpandoObject implements IDictionary<string, object>, so an existing key is overwritten in
      // place and a new key is added.
      IDictionary<string, object> expandoDict = expando;
      if (expandoDict.ContainsKey(propertyName))
        /// change value
        expandoDict[propertyName] = propertyValue;
      /// add value
      else
        expandoDict.Add(propertyName, propertyValue);
    }

    public DataTable ToDataTable(ObservableCollection<object> items)
    {
      var array = items.ToArray<object>();
      if (array.Count() == 0)
        return null;

      var dt = new DataTable();
      // Columns are added by name only, so they hold strings; the Selected value false is stored
      // as "False".
      foreach (string key in ((IDictionary<string, object>)array[0]).Keys)
      {
        dt.Columns.Add(key);
      }
      foreach (var d in array)
      {
        // Each row's values are placed by position into the columns taken from the first item's
        // keys. Every item therefore needs the same keys in the same order, and an item with more
        // values than columns makes Rows.Add throw.
        dt.Rows.Add(((IDictionary<string, object>)d).Values.ToArray());
      }
      return dt;
    }
    #endregion

    /// <summary>
    /// When exactly one cell is selected, the edit is forwarded to SelectCheckBoxItem. The cell's
    /// display index is used as the column index for GetCell.
    /// </summary>
    private void dgTags_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
    {
      DataRowView row = e.Row.Item as DataRowView;
      if (row != null)
      {
        if (dgItems.SelectedCells != null)
          if (dgItems.SelectedCells.Count == 1)
          {
            int rowIdx = dgItems.Items.IndexOf(row);
            int colIdx = dgItems.SelectedCells[0].Column.DisplayIndex;
            if (rowIdx >= 0 && colIdx >= 0)
            {
              DataGridCell cell = WPFHelpers.DataGridHelper.GetCell(dgItems, rowIdx, colIdx);
              if (cell != null)
                SelectCheckBoxItem(cell);
            }
          }
      }
    }

    private void SelectCheckBoxItem(DataGridCell cell)
    {
      if (cell == null)
        return;
      // Forces edit mode and applies the template at once, so FindVisualChild can find the editing
      // control within this same call.
      cell.IsEditing = true;
      ContentPresenter presenter = cell.Content as ContentPresenter;
      if (presenter == null)
        return;
      presenter.ApplyTemplate();
      presenter.UpdateLayout();

      // The cases follow the fixed column order set in GetPLCTags: Selected, Tag, QUAMELIN Type.
      switch (cell.Column.DisplayIndex)
      {
        case 0: ///  Select dg column
          System.Windows.Controls.CheckBox checkBox = WPFHelpers.WPFHelper.FindVisualChild<CheckBox>(presenter);
          if (checkBox != null)
            checkBox.IsChecked = !checkBox.IsChecked;
          break;
        case 1: ///  Tag dg column
          WPFHelpers.Controls.PhiTextBox ptb = WPFHelpers.WPFHelper.FindVisualChild<WPFHelpers.Controls.PhiTextBox>(presenter);
          if (ptb != null && !ptb.IsFocused)
          {
            ptb.Focus();

            ptb.SelectAll();
          }
          break;
        case 2: ///  QUAMELIN Type dg column
          ComboBox comboBox = WPFHelpers.WPFHelper.FindVisualChild<ComboBox>(presenter);
          if (comboBox != null)
          {
            // Opening the drop-down lets the type be chosen with one click.
            comboBox.IsDropDownOpen = true;
          }
          break;
      }
    }

    private void PTagIntegrationDlg_PreviewKeyDown(object sender, KeyEventArgs e)
    {
      DataGridCellInfo cellInfo;
      DataRowView row;
      DataGridCell cell;
      /// Space selects/deselects the tags
      if (e.Key == Key.Space)
      {
        // Space toggles the checkbox of every selected cell in column 0. The event is then marked
        // handled, so the grid does not act on Space itself.
        foreach (var selectedCell in dgItems.SelectedCells)
        {
          if (selectedCell.Column.DisplayIndex != 0)
            continue;
          row = selectedCell.Item as DataRowView;
          if (row == null || selectedCell.Column == null)
            continue;
          cell = WPFHelpers.DataGridHelper.GetCell(dgItems, dgItems.Items.IndexOf(row), selectedCell.Column.DisplayIndex);
          if (cell == null)
            continue;
          CheckBox checkBox = cell.Content as CheckBox;
          if (checkBox != null)
            checkBox.IsChecked = !checkBox.IsChecked;
        }
        e.Handled = true;
        return;
      }
      if (dgItems.SelectedCells.Count <= 0)
        return;
      cellInfo = dgItems.SelectedCells[0];
      row = cellInfo.Item as DataRowView;
      if (row == null)
        return;
      // Ctrl, Alt and Delete keep their default grid behaviour.
      if (Keyboard.Modifiers == ModifierKeys.Control || Keyboard.Modifiers == ModifierKeys.Alt || e.Key == Key.Delete)
        return;
      /// Typing keys start editing the cell
      if (!((e.Key >= Key.D0 && e.Key <= Key.Z) || (e.Key >= Key.NumPad0 && e.Key <= Key.Divide) || (e.Key >= Key.OemSemicolon && e.Key <= Key.OemBackslash)))
        return;
      int rowIdx = dgItems.Items.IndexOf(row);
      cellInfo = dgItems.SelectedCells[0];
      int colIdx = cellInfo.Column.DisplayIndex;
      if (rowIdx < 0 || colIdx < 0)
        return;
      cell = WPFHelpers.DataGridHelper.GetCell(dgItems, rowIdx, colIdx);
      if (cell == null)
        return;
      if (!cell.IsEditing)
        SelectCheckBoxItem(cell);
    }
  }
}
