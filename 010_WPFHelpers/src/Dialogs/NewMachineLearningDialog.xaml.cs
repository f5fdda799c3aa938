using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

#nullable enable
namespace WPFHelpers.Dialogs
{
  /// <summary>
  /// Interaction logic for NewMachineLearningDialog.xaml
  /// </summary>
  public class NewMachineLearningDialog : Window, IComponentConnector
  {
    private string myDocumentName;
    private int myDocumentType;
    private string mySolutionPath;
    internal TextBox tbName;
    internal ComboBox cbType;
    internal TextBlock tbDataTypeCreationNotice;
    private bool _contentLoaded;

    public string DocumentName
    {
      get => this.myDocumentName;
      set => this.myDocumentName = value;
    }

    public int DocumentType
    {
      get => this.myDocumentType;
      set => this.myDocumentType = value;
    }

    private string SolutionPath
    {
      get => this.mySolutionPath;
      set => this.mySolutionPath = value;
    }

    public NewMachineLearningDialog(string defaultName, string path)
    {
      this.InitializeComponent();
      this.tbName.Text = defaultName;
      this.SolutionPath = path;
      this.cbType.SelectionChanged += new SelectionChangedEventHandler(this.cbTypeSelectionChanged);
      this.Loaded += new RoutedEventHandler(this.NewMachineLearningDialog_Loaded);
    }

    private void NewMachineLearningDialog_Loaded(object sender, RoutedEventArgs e)
    {
      this.Loaded -= new RoutedEventHandler(this.NewMachineLearningDialog_Loaded);
      this.UpdateDataTypeCreationNotice();
      this.tbName.Focus();
      this.tbName.SelectAll();
    }

    private void UpdateDataTypeCreationNotice()
    {
      int num = this.cbType.SelectedIndex;
      string? dataTypeFolderPath;
      if (!Kernel.Tag.TagManager.MLSystemDatatypeExists(num))
      {
        dataTypeFolderPath = Kernel.Tag.TagManager.GetMLSystemDatatypePath(num);
      }
      else
      {
        dataTypeFolderPath = null;
      }

      if (String.IsNullOrEmpty(dataTypeFolderPath))
      {
        this.tbDataTypeCreationNotice.Visibility = Visibility.Collapsed;
        this.tbDataTypeCreationNotice.Text = "";
      }
      else
      {
        string format = ConfigSuite.Internationalization.StringTable.ResourceManager.GetString("MachineLearning_NewDocument_DataTypeWillBeCreated") ?? "DataType '{0}' will be created.";
        this.tbDataTypeCreationNotice.Text = String.Format(format, dataTypeFolderPath);
        this.tbDataTypeCreationNotice.Visibility = Visibility.Visible;
      }
    }

    private void btOK_Click(object sender, RoutedEventArgs e)
    {
      if (File.Exists(Path.Combine(this.SolutionPath, this.tbName.Text + ".ml")))
      {
        CustomMessageBox.Show(String.Format(ConfigSuite.Internationalization.StringTable.MachineLearning_NewDocument_Error_AlreadyExists, this.tbName.Text), ConfigSuite.Internationalization.StringTable.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
      }
      else
      {
        this.DocumentName = this.tbName.Text;
        this.DocumentType = this.cbType.SelectedIndex;
        this.DialogResult = new bool?(true);
        this.Close();
      }
    }

    /// <summary>
    /// InitializeComponent
    /// </summary>
    [GeneratedCode("PresentationBuildTasks", "10.0.12.0")]
    [DebuggerNonUserCode]
    public void InitializeComponent()
    {
      if (this._contentLoaded)
        return;
      this._contentLoaded = true;
      Application.LoadComponent((object) this, new Uri("/WPFHelpers;V5.0.0.0;component/dialogs/newmachinelearningdialog.xaml", UriKind.Relative));
    }

    [GeneratedCode("PresentationBuildTasks", "10.0.12.0")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerNonUserCode]
    void IComponentConnector.Connect(int connectionId, object target)
    {
      switch (connectionId)
      {
        case 1:
          this.tbName = (TextBox) target;
          break;
        case 2:
          this.cbType = (ComboBox) target;
          break;
        case 3:
          this.tbDataTypeCreationNotice = (TextBlock) target;
          break;
        case 4:
          ((Button) target).Click += new RoutedEventHandler(this.btOK_Click);
          break;
        default:
          this._contentLoaded = true;
          break;
      }
    }

    private void cbTypeSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      this.UpdateDataTypeCreationNotice();
    }
  }
}
