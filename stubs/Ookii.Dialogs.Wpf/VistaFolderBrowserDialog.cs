// Stand-in for Ookii.Dialogs.Wpf.VistaFolderBrowserDialog: hands on to the folder dialog of WPF
// (Microsoft.Win32.OpenFolderDialog), which is the same Vista-style shell dialog.
using Microsoft.Win32;

namespace Ookii.Dialogs.Wpf
{
    public class VistaFolderBrowserDialog
    {
        /// <summary>The shell folder dialog exists on every Windows the desktop build runs on.</summary>
        public static bool IsVistaFolderDialogSupported => true;

        public string SelectedPath { get; set; }

        public bool? ShowDialog()
        {
            var dialog = new OpenFolderDialog { InitialDirectory = SelectedPath };
            bool? result = dialog.ShowDialog();
            if (result == true)
                SelectedPath = dialog.FolderName;
            return result;
        }
    }
}
