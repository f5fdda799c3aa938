using System.Windows.Controls;

namespace ConfigSuite
{
    /// <summary>
    /// The base of the suite's editors of a single project file (EUnits_Editor): the main window and the tree item of
    /// the file they edit.
    /// </summary>
    public class EditorTemplate : UserControl
    {
        protected readonly MainWindow mainWindow;

        protected readonly TreeViewItem selectedItem;

        public EditorTemplate(MainWindow mw, TreeViewItem selectedTI)
        {
            mainWindow = mw;
            selectedItem = selectedTI;
        }
    }
}
