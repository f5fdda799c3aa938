/*
 * A combo box item that holds a reference to a ComboBox supplied when it is built.
 */
using System.Windows.Controls;

namespace WPFHelpers.Controls;

public class ComboViewItem : ComboBoxItem
{
    private ComboBox comboBoxParent;

    public ComboBox ComboBoxParent
    {
        get => comboBoxParent;
        set => comboBoxParent = value;
    }

    public ComboViewItem(ComboBox comboBoxParent)
    {
        // Stored as given, with no null check.
        ComboBoxParent = comboBoxParent;
    }
}
