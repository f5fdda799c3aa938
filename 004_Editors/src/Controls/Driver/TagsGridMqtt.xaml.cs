/*
 * WPF code-behind for a DataGridFix-derived grid whose content is defined in XAML.
 */
using System.Windows;
using WPFHelpers.Controls;

namespace Editors.Controls.Driver
{
    public partial class TagsGridMqtt : DataGridFix
    {
        public TagsGridMqtt()
        {
            InitializeComponent();
        }
    }
}
