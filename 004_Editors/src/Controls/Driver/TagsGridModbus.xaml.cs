/*
 * Code-behind for a DataGridFix-derived grid whose only behavior is loading its XAML markup when
 * constructed.
 */
using System.Windows;
using System.Windows.Controls;

namespace Editors.Controls.Driver {
    /// <summary>
    /// TagsGridModbus.xaml 的互動邏輯
    /// </summary>
    public partial class TagsGridModbus : WPFHelpers.Controls.DataGridFix {

        public TagsGridModbus() {

            // Without this call, nothing declared in the paired XAML file is applied.
            InitializeComponent();
        }
    }
}
