/*
 * Pairs a header string with a TagsDataGrid control as two settable properties.
 */
using Kernel.Helpers.Drivers;
using System.Windows.Controls;
using WPFHelpers.UserControls;

namespace WPFHelpers.Data
{
    public class TagsDataGridView
    {
        public string Header { get; set; }
        public TagsDataGrid GridView { get; set; }
    }
}
