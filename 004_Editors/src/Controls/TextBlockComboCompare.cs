using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;

namespace Editors.Controls
{
    /// <summary>
    /// The search of the tag browser: filters the view of its list (list box items holding a TextBlock with the tag name)
    /// to the tags whose name contains the text of the search box (case-insensitive) and, unless the type is "All", whose
    /// type in the tag picker feeder is the chosen one. The filter is applied when the object is made.
    /// </summary>
    public class TextBlockComboCompare
    {
        private readonly string text;
        private readonly string type;

        public TextBlockComboCompare(ICollectionView view, TextBox searchBox, string type)
        {
            text = searchBox.Text ?? string.Empty;
            this.type = type;
            view.Filter = Matches;
        }

        private bool Matches(object item)
        {
            string name = ((item as ListBoxItem)?.Content as TextBlock)?.Text;
            if (name == null)
                return false;
            if (name.IndexOf(text, StringComparison.OrdinalIgnoreCase) < 0)
                return false;
            if (string.IsNullOrEmpty(type) || type == "All")
                return true;
            var feederItem = TagPickerFeeder.Instance.Feeder.FirstOrDefault(f => f.Name == name);
            return feederItem != null && string.Equals(feederItem.Type, type, StringComparison.OrdinalIgnoreCase);
        }
    }
}
