/*
 * Code-behind for a grid control derived from a shared DataGrid helper class; construction only
 * loads its XAML markup.
 */
using Kernel;
using Kernel.Helpers;
using System.Windows;
using System.Windows.Controls;

namespace Editors.Controls.Driver
{
    /// <summary>
    /// Interaction logic for TagsGridGESrtp.xaml
    /// </summary>
    public partial class TagsGridGESrtp : WPFHelpers.Controls.DataGridFix
    {
        public TagsGridGESrtp() : base()
        {
            InitializeComponent();

        }
    }
}
