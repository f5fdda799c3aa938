/*
 * A ComboBoxItem that stores a ComboBox reference, passed to its only constructor and settable
 * afterwards.
 */
using System.Windows.Controls;

namespace WPFHelpers.Controls
{
    public class ComboViewItem : ComboBoxItem
    {
        public ComboBox ComboBoxParent { get; set; }

        public ComboViewItem(ComboBox comboBoxParent)
        {
            ComboBoxParent = comboBoxParent;
        }
    }
}
