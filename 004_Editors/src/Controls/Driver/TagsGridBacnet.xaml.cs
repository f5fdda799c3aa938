/*
 * Code-behind for a XAML-defined grid control deriving from DataGridFix, loading its markup when
 * constructed.
 */
using System.Windows;
using WPFHelpers.Controls;

#pragma warning disable 0618

namespace Editors.Controls.Driver
{
    /// <summary>
    /// Interaction logic for TagsGridBacnet.xaml
    /// </summary>
    public partial class TagsGridBacnet : DataGridFix
    {
        public TagsGridBacnet()
        {
            // Loads the companion XAML; without this call nothing declared there is applied.
            InitializeComponent();
        }
    }
}
