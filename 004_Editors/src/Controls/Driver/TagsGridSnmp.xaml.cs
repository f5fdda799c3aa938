using System.Windows.Controls;

namespace Editors.Controls.Driver
{
    /// <summary>
    /// Interaction logic for TagsGridSnmp.xaml
    /// </summary>
    public partial class TagsGridSnmp : WPFHelpers.Controls.DataGridFix
    {
        /// <summary>
        /// InitializeComponent loads the companion XAML; without it the markup is never applied.
        /// </summary>
        public TagsGridSnmp() => InitializeComponent();
    }
}
