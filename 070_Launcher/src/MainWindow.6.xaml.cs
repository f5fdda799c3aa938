/*
 * Binds elements declared in the window's XAML to typed fields of MainWindow and attaches their
 * event handlers, one element for each call, keyed by a numeric connection id. The WPF markup
 * loader calls Connect once for each element that has a connection id. Each call casts the target
 * to that element's control type, stores it in the matching field, and for interactive controls
 * subscribes a handler. The navigation buttons all share OnNavigationButtonClick, and most
 * template and link buttons share HandleTemplateButtonClick, so those handlers must tell the
 * clicked control apart from their sender argument.
 */
using System.Windows;

namespace Launcher;

public partial class MainWindow : Window, global::System.Windows.Markup.IComponentConnector, global::System.Windows.Markup.IStyleConnector
{
  /// <summary>
  /// Explicit IComponentConnector implementation, so it can only be reached through the interface,
  /// as the markup loader does. connectionId picks the element and target is that element instance.
  /// Every case ends in return after assigning, so one call binds exactly one field. A cast to the
  /// wrong control type throws InvalidCastException. Because handlers are added with +=, a second
  /// call with the same id would attach the handler again, and one click would then run it twice.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "9.0.1.0")]
  [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
  void global::System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
  {
    // The ids run in XAML document order. Adding, removing or reordering named elements in the
    // markup changes the numbering, so each case must keep matching the element that now has that
    // id.
    switch (connectionId)
    {
      // MainContent is the outer Grid that holds the page content. It only gets a field here; no
      // event is attached.
      case 1:
        this.MainContent = (global::System.Windows.Controls.Grid)target;
        return;
      // Example: id 2 stores the Home button in btn_Home and subscribes OnNavigationButtonClick.
      // Ids 4, 6, 8, 10, 12, 14, 16 and 18 do the same for the other side-menu buttons, so all
      // nine reach one handler with the clicked Button as sender.
      case 2:
        this.btn_Home = (global::System.Windows.Controls.Button)target;
        this.btn_Home.Click += new global::System.Windows.RoutedEventHandler(this.OnNavigationButtonClick);
        return;
      case 3:
        // Each odd id from 3 to 19 is the TextBlock inside the navigation button bound just before
        // it. It gets a field only, so its text can be set from code without looking it up in the
        // button's visual tree.
        this.btn_Home_Texblock = (global::System.Windows.Controls.TextBlock)target;
        return;
      case 4:
        this.btn_Designer = (global::System.Windows.Controls.Button)target;
        this.btn_Designer.Click += new global::System.Windows.RoutedEventHandler(this.OnNavigationButtonClick);
        return;
      case 5:
        this.btn_Designer_Texblock = (global::System.Windows.Controls.TextBlock)target;
        return;
      case 6:
        this.btn_Runtime = (global::System.Windows.Controls.Button)target;
        this.btn_Runtime.Click += new global::System.Windows.RoutedEventHandler(this.OnNavigationButtonClick);
        return;
      case 7:
        this.btn_Runtime_Texblock = (global::System.Windows.Controls.TextBlock)target;
        return;
      case 8:
        this.btn_Viewer = (global::System.Windows.Controls.Button)target;
        this.btn_Viewer.Click += new global::System.Windows.RoutedEventHandler(this.OnNavigationButtonClick);
        return;
      case 9:
        this.btn_Viewer_Texblock = (global::System.Windows.Controls.TextBlock)target;
        return;
      case 10:
        this.btn_Redundancy = (global::System.Windows.Controls.Button)target;
        this.btn_Redundancy.Click += new global::System.Windows.RoutedEventHandler(this.OnNavigationButtonClick);
        return;
      case 11:
        this.btn_Redundancy_Texblock = (global::System.Windows.Controls.TextBlock)target;
        return;
      case 12:
        this.btn_Licensing = (global::System.Windows.Controls.Button)target;
        this.btn_Licensing.Click += new global::System.Windows.RoutedEventHandler(this.OnNavigationButtonClick);
        return;
      case 13:
        this.btn_Licensing_Texblock = (global::System.Windows.Controls.TextBlock)target;
        return;
      case 14:
        this.btn_DataWatcher = (global::System.Windows.Controls.Button)target;
        this.btn_DataWatcher.Click += new global::System.Windows.RoutedEventHandler(this.OnNavigationButtonClick);
        return;
      case 15:
        this.btn_DataWatcher_Texblock = (global::System.Windows.Controls.TextBlock)target;
        return;
      case 16:
        this.btn_RemoteManagement = (global::System.Windows.Controls.Button)target;
        this.btn_RemoteManagement.Click += new global::System.Windows.RoutedEventHandler(this.OnNavigationButtonClick);
        return;
      case 17:
        this.btn_RemoteManagement_Texblock = (global::System.Windows.Controls.TextBlock)target;
        return;
      case 18:
        this.btn_Helper = (global::System.Windows.Controls.Button)target;
        this.btn_Helper.Click += new global::System.Windows.RoutedEventHandler(this.OnNavigationButtonClick);
        return;
      case 19:
        this.btn_Helper_Texblock = (global::System.Windows.Controls.TextBlock)target;
        return;
      // Ids 20 to 107 cover the title label, the language selector and then one block for each
      // page. Each block opens with its Grid field (HomePattern, DesingPattern, RuntimePattern and
      // so on), followed by that page's labels and buttons.
      case 20:
        this.lbl_Title_Home = (global::System.Windows.Controls.Label)target;
        return;
      case 21:
        this.LanguageComboBox = (global::System.Windows.Controls.ComboBox)target;
        // Changing the selected item in LanguageComboBox raises OnLanguageSelectionChanged. This
        // is the only ComboBox hooked in this method.
        this.LanguageComboBox.SelectionChanged += new global::System.Windows.Controls.SelectionChangedEventHandler(this.OnLanguageSelectionChanged);
        return;
      case 22:
        this.HomePattern = (global::System.Windows.Controls.Grid)target;
        return;
      case 23:
        this.lbl_Home1 = (global::System.Windows.Controls.Label)target;
        return;
      case 24:
        // Several labels are AccessText rather than Label. A cast here fails if the XAML element
        // type is changed without changing the field's declared type to match.
        this.lbl_Home2 = (global::System.Windows.Controls.AccessText)target;
        return;
      case 25:
        this.lbl_VersionTitle = (global::System.Windows.Controls.Label)target;
        return;
      case 26:
        this.lbl_VersionDesc = (global::System.Windows.Controls.AccessText)target;
        return;
      case 27:
        this.btn_Home_Link1 = (global::System.Windows.Controls.Button)target;
        // btn_Home_Link1 and btn_Home_Link2 share HandleTemplateButtonClick with the per-page
        // template buttons and the helper links. That handler is the one place where each of those
        // buttons' actions is chosen.
        this.btn_Home_Link1.Click += new global::System.Windows.RoutedEventHandler(this.HandleTemplateButtonClick);
        return;
      case 28:
        this.lbl_Home3 = (global::System.Windows.Controls.Label)target;
        return;
      case 29:
        this.lbl_Home4 = (global::System.Windows.Controls.AccessText)target;
        return;
      case 30:
        this.btn_Home_Link2 = (global::System.Windows.Controls.Button)target;
        this.btn_Home_Link2.Click += new global::System.Windows.RoutedEventHandler(this.HandleTemplateButtonClick);
        return;
      case 31:
        this.DesingPattern = (global::System.Windows.Controls.Grid)target;
        return;
      case 32:
        this.lbl_Desing1 = (global::System.Windows.Controls.AccessText)target;
        return;
      case 33:
        this.lbl_Desing2 = (global::System.Windows.Controls.AccessText)target;
        return;
      case 34:
        this.lbl_Desing3 = (global::System.Windows.Controls.AccessText)target;
        return;
      case 35:
        this.Datagrid_Desing = (global::System.Windows.Controls.DataGrid)target;
        // Selection changes in the designer project grid go to OnDesingSelectionChanged. The
        // runtime grid at id 50 has its own handler, so the two lists are handled separately.
        this.Datagrid_Desing.SelectionChanged += new global::System.Windows.Controls.SelectionChangedEventHandler(this.OnDesingSelectionChanged);
        return;
      case 36:
        // The four designer grid columns get fields but no events. They are DataGridTextColumn
        // objects, which are not visual elements, so they can only be reached through these
        // fields.
        this.DesingGridColumn1 = (global::System.Windows.Controls.DataGridTextColumn)target;
        return;
      case 37:
        this.DesingGridColumn2 = (global::System.Windows.Controls.DataGridTextColumn)target;
        return;
      case 38:
        this.DesingGridColumn3 = (global::System.Windows.Controls.DataGridTextColumn)target;
        return;
      case 39:
        this.DesingGridColumn4 = (global::System.Windows.Controls.DataGridTextColumn)target;
        return;
      case 40:
        // Textbox_Search gets no event subscription here. Any reaction to typing in it must be
        // wired by other code that uses the field. The same holds for Textbox_Search2 at id 56.
        this.Textbox_Search = (global::System.Windows.Controls.TextBox)target;
        return;
      case 41:
        this.btn_DesingBrowser = (global::System.Windows.Controls.Button)target;
        // The designer page's browse button uses OnOpenProjectClick, while the runtime page's
        // browse button at id 57 uses a different handler, OpenProjectDialog. Changing one does
        // not affect the other.
        this.btn_DesingBrowser.Click += new global::System.Windows.RoutedEventHandler(this.OnOpenProjectClick);
        return;
      case 42:
        this.lbl_desc_Desing = (global::System.Windows.Controls.AccessText)target;
        return;
      case 43:
        this.btn_StartDemo = (global::System.Windows.Controls.Button)target;
        // btn_StartDemo and btn_Template_Create each have their own handler, OpenDemoProject and
        // CreateNewProject. They do not go through HandleTemplateButtonClick.
        this.btn_StartDemo.Click += new global::System.Windows.RoutedEventHandler(this.OpenDemoProject);
        return;
      case 44:
        this.btn_Template_Create = (global::System.Windows.Controls.Button)target;
        this.btn_Template_Create.Click += new global::System.Windows.RoutedEventHandler(this.CreateNewProject);
        return;
      case 45:
        this.btn_Template_Designer = (global::System.Windows.Controls.Button)target;
        this.btn_Template_Designer.Click += new global::System.Windows.RoutedEventHandler(this.HandleTemplateButtonClick);
        return;
      case 46:
        this.RuntimePattern = (global::System.Windows.Controls.Grid)target;
        return;
      case 47:
        this.lbl_Runtime1 = (global::System.Windows.Controls.Label)target;
        return;
      case 48:
        this.lbl_Runtime2 = (global::System.Windows.Controls.AccessText)target;
        return;
      case 49:
        this.lbl_Runtime3 = (global::System.Windows.Controls.AccessText)target;
        return;
      case 50:
        this.Datagrid_Runtime = (global::System.Windows.Controls.DataGrid)target;
        // Selection changes in the runtime project grid raise OnRuntimeSelectionChanged. Its four
        // column fields follow at ids 51 to 54.
        this.Datagrid_Runtime.SelectionChanged += new global::System.Windows.Controls.SelectionChangedEventHandler(this.OnRuntimeSelectionChanged);
        return;
      case 51:
        this.RuntimeGridColumn1 = (global::System.Windows.Controls.DataGridTextColumn)target;
        return;
      case 52:
        this.RuntimeGridColumn2 = (global::System.Windows.Controls.DataGridTextColumn)target;
        return;
      case 53:
        this.RuntimeGridColumn3 = (global::System.Windows.Controls.DataGridTextColumn)target;
        return;
      case 54:
        this.RuntimeGridColumn4 = (global::System.Windows.Controls.DataGridTextColumn)target;
        return;
      // There is no case for id 55, so a call with that id assigns no field and no handler in this
      // switch.
      case 56:
        this.Textbox_Search2 = (global::System.Windows.Controls.TextBox)target;
        return;
      case 57:
        this.btn_RuntimeBrowser = (global::System.Windows.Controls.Button)target;
        this.btn_RuntimeBrowser.Click += new global::System.Windows.RoutedEventHandler(this.OpenProjectDialog);
        return;
      case 58:
        // cbkExecuteViewer is stored with no Checked or Click handler attached. Its state is only
        // available through the field.
        this.cbkExecuteViewer = (global::System.Windows.Controls.CheckBox)target;
        return;
      case 59:
        this.lbl_Runtime4 = (global::System.Windows.Controls.AccessText)target;
        return;
      case 60:
        this.btn_Template_StartupWindows = (global::System.Windows.Controls.Button)target;
        // btn_Template_StartupWindows is the one template button with a dedicated handler,
        // OnStartupButtonClick. The runtime page's other template button at id 61 uses the shared
        // HandleTemplateButtonClick.
        this.btn_Template_StartupWindows.Click += new global::System.Windows.RoutedEventHandler(this.OnStartupButtonClick);
        return;
      case 61:
        this.btn_Template_Runtime = (global::System.Windows.Controls.Button)target;
        this.btn_Template_Runtime.Click += new global::System.Windows.RoutedEventHandler(this.HandleTemplateButtonClick);
        return;
      case 62:
        // The Viewer, Redundancy, Licensing, DataWatcher and remote tools blocks follow the same
        // pattern: a Grid, then text fields, then one template button wired to
        // HandleTemplateButtonClick.
        this.ViewerPattern = (global::System.Windows.Controls.Grid)target;
        return;
      case 63:
        this.lbl_Viewer1 = (global::System.Windows.Controls.AccessText)target;
        return;
      case 64:
        this.lbl_Viewer2 = (global::System.Windows.Controls.AccessText)target;
        return;
      case 65:
        this.lbl_Viewer3 = (global::System.Windows.Controls.AccessText)target;
        return;
      case 66:
        this.btn_Template_Viewer = (global::System.Windows.Controls.Button)target;
        this.btn_Template_Viewer.Click += new global::System.Windows.RoutedEventHandler(this.HandleTemplateButtonClick);
        return;
      case 67:
        this.RedundancyPattern = (global::System.Windows.Controls.Grid)target;
        return;
      case 68:
        this.lbl_Redundancy1 = (global::System.Windows.Controls.AccessText)target;
        return;
      case 69:
        this.lbl_Redundancy2 = (global::System.Windows.Controls.AccessText)target;
        return;
      case 70:
        this.lbl_Redundancy3 = (global::System.Windows.Controls.AccessText)target;
        return;
      case 71:
        this.lbl_Redundancy4 = (global::System.Windows.Controls.AccessText)target;
        return;
      case 72:
        this.lbl_Redundancy5 = (global::System.Windows.Controls.AccessText)target;
        return;
      case 73:
        this.btn_Template_Redundancy = (global::System.Windows.Controls.Button)target;
        this.btn_Template_Redundancy.Click += new global::System.Windows.RoutedEventHandler(this.HandleTemplateButtonClick);
        return;
      case 74:
        // On the licensing page, plain Labels (ids 75, 77, 79) alternate with AccessText elements
        // (ids 76, 78, 80, 81). The cast at each id must match the element type declared for it.
        this.LicensingPattern = (global::System.Windows.Controls.Grid)target;
        return;
      case 75:
        this.lbl_Licensing1 = (global::System.Windows.Controls.Label)target;
        return;
      case 76:
        this.lbl_Licensing2 = (global::System.Windows.Controls.AccessText)target;
        return;
      case 77:
        this.lbl_Licensing3 = (global::System.Windows.Controls.Label)target;
        return;
      case 78:
        this.lbl_Licensing4 = (global::System.Windows.Controls.AccessText)target;
        return;
      case 79:
        this.lbl_Licensing5 = (global::System.Windows.Controls.Label)target;
        return;
      case 80:
        this.lbl_Licensing6 = (global::System.Windows.Controls.AccessText)target;
        return;
      case 81:
        this.lbl_Licensing7 = (global::System.Windows.Controls.AccessText)target;
        return;
      case 82:
        this.btn_Template_Licensing = (global::System.Windows.Controls.Button)target;
        this.btn_Template_Licensing.Click += new global::System.Windows.RoutedEventHandler(this.HandleTemplateButtonClick);
        return;
      case 83:
        this.DataWatcherPattern = (global::System.Windows.Controls.Grid)target;
        return;
      case 84:
        this.lbl_DataWatcher1 = (global::System.Windows.Controls.AccessText)target;
        return;
      case 85:
        this.lbl_DataWatcher2 = (global::System.Windows.Controls.AccessText)target;
        return;
      case 86:
        this.lbl_DataWatcher3 = (global::System.Windows.Controls.AccessText)target;
        return;
      case 87:
        this.btn_Template_DataWatcher = (global::System.Windows.Controls.Button)target;
        this.btn_Template_DataWatcher.Click += new global::System.Windows.RoutedEventHandler(this.HandleTemplateButtonClick);
        return;
      case 88:
        this.RemoteToolsPattern = (global::System.Windows.Controls.Grid)target;
        return;
      case 89:
        this.lbl_Remote1 = (global::System.Windows.Controls.AccessText)target;
        return;
      case 90:
        this.lbl_Remote2 = (global::System.Windows.Controls.AccessText)target;
        return;
      case 91:
        this.lbl_Remote3 = (global::System.Windows.Controls.AccessText)target;
        return;
      case 92:
        this.lbl_Remote4 = (global::System.Windows.Controls.AccessText)target;
        return;
      case 93:
        this.lbl_Remote5 = (global::System.Windows.Controls.AccessText)target;
        return;
      case 94:
        this.btn_Template_RemoteTools = (global::System.Windows.Controls.Button)target;
        this.btn_Template_RemoteTools.Click += new global::System.Windows.RoutedEventHandler(this.HandleTemplateButtonClick);
        return;
      case 95:
        // The helper page binds labels and AccessText elements in turn with three buttons:
        // btn_Template_Helper and two link buttons. All three go to HandleTemplateButtonClick.
        this.HelperPattern = (global::System.Windows.Controls.Grid)target;
        return;
      case 96:
        this.lbl_Helper1 = (global::System.Windows.Controls.Label)target;
        return;
      case 97:
        this.lbl_Helper2 = (global::System.Windows.Controls.AccessText)target;
        return;
      case 98:
        this.btn_Template_Helper = (global::System.Windows.Controls.Button)target;
        this.btn_Template_Helper.Click += new global::System.Windows.RoutedEventHandler(this.HandleTemplateButtonClick);
        return;
      case 99:
        this.lbl_Helper3 = (global::System.Windows.Controls.Label)target;
        return;
      case 100:
        this.lbl_Helper4 = (global::System.Windows.Controls.AccessText)target;
        return;
      case 101:
        this.btn_Helper_Link1 = (global::System.Windows.Controls.Button)target;
        this.btn_Helper_Link1.Click += new global::System.Windows.RoutedEventHandler(this.HandleTemplateButtonClick);
        return;
      case 102:
        this.lbl_Helper5 = (global::System.Windows.Controls.Label)target;
        return;
      case 103:
        this.lbl_Helper6 = (global::System.Windows.Controls.AccessText)target;
        return;
      case 104:
        this.btn_Helper_Link2 = (global::System.Windows.Controls.Button)target;
        this.btn_Helper_Link2.Click += new global::System.Windows.RoutedEventHandler(this.HandleTemplateButtonClick);
        return;
      case 105:
        this.lbl_Helper7 = (global::System.Windows.Controls.Label)target;
        return;
      case 106:
        this.lbl_Helper8 = (global::System.Windows.Controls.AccessText)target;
        return;
      // Ids 107 and 108 bind the two contact labels as fields only. Id 108 is the highest id
      // handled here, so any larger id matches no case.
      case 107:
        this.lSupportEmail = (global::System.Windows.Controls.Label)target;
        return;
      case 108:
        this.lSupportPhone = (global::System.Windows.Controls.Label)target;
        return;
    }
    this.isComponentLoaded = true;
  }
}
