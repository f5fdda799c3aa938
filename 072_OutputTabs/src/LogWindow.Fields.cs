using System.ComponentModel;
using System.Windows.Controls;
using WPFHelpers.Controls;

namespace OutputTabs
{
    /// <summary>
    /// The fields of the log window that its pieces use and no piece declares: the controls InitializeComponent
    /// (LogWindow.Components.cs) builds in code, the grid itself, and the handlers of PropertyChanged.
    /// </summary>
    public partial class LogWindow : DataGridFix, INotifyPropertyChanged
    {
        private bool componentLoaded;
        private DataGrid Grid;
        private MenuItem menuItemFilter;
        private MenuItem menuItemLogLevel;
        private RadioButton RatioLevelCritialError;
        private RadioButton RatioLevelError;
        private RadioButton RatioLevelWarning;
        private RadioButton RatioLevelInfo;
        private RadioButton RatioLevelDebug;
        private CheckBox chkSaveDumpFiles;
        private TextBox txtDaysToKeepDumpFiles;
        private CheckBox chkSaveRuntimeLogFiles;
        private TextBox txtNumberOfRuntimeLogFilesToKeep;
        private PropertyChangedEventHandler propertyChangedHandler;
    }
}
