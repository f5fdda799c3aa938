using System.Windows.Controls;

namespace Editors.Controls.Driver;

/// <summary>
/// Interaction logic for TagsGridBacnet.xaml
/// </summary>
public partial class TagsGridBacnet : WPFHelpers.Controls.DataGridFix
{
    public TagsGridBacnet()
    {
        // Loads the markup, whose root element must stay DataGridFix to match this base class.
        InitializeComponent();
    }
}
