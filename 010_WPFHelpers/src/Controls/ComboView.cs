using System.Windows.Controls;

namespace WPFHelpers.Controls
{
    /// <summary>
    /// The drop-down list of the function library import and export dialogs: its DataContext is the collection of
    /// classes (ClassViewModel) the user picks from.
    /// </summary>
    public class ComboView : ComboBox
    {
    }
}
