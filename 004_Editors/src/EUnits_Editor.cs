/*
 * Hosts the XAML-defined editor view, handing the main window and selected tree item to the shared
 * editor base before building its controls.
 */
using ConfigSuite;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.TextFormatting;
using WPFHelpers;

namespace Editors
{
    /// <summary>
    /// Editor for EUnits.xml
    /// </summary>
    public partial class EUnits_Editor : EditorTemplate
    {
        public EUnits_Editor(MainWindow mw, TreeViewItem selectedTI) : base(mw, selectedTI)
        {
            InitializeComponent();
        }
    }
}
