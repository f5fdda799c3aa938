/*
 * Filters a list box's collection view by a tag type and by the text typed into a text box, with
 * optional leading or trailing asterisks. The constructor reads the current text, installs the
 * filter predicate on the view and subscribes to text changes. Each text change re-reads the
 * pattern and refreshes the view, which runs the predicate again for every item.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using Editors.Controls;
using ServiceCommonTypes.Tags;

namespace Editors.Controls
{
    internal class TagListFilter
    {
        /// <summary>
        /// The value "All" turns the type check off.
        /// </summary>
        private readonly string typeFilter;
        private readonly TextBox textBox;
        private readonly ICollectionView view;
        private string filterText;
        private bool leadingWildcard;
        private bool trailingWildcard;

        public TagListFilter(ICollectionView view, TextBox textBox, string typeFilter)
        {
            this.typeFilter = typeFilter;
            this.textBox = textBox;
            this.view = view;

            // Reads the text before the predicate is installed, so the first filtering pass
            // already uses the box's initial text.
            ReadFilterText();

            view.Filter = new Predicate<object>(Filter);
            textBox.TextChanged += new TextChangedEventHandler(OnTextChanged);
        }

        // Reads the text box into the filter text and its wildcard flags.
        private void ReadFilterText()
        {
            filterText = textBox.Text;
            trailingWildcard = false;
            leadingWildcard = false;

            // A lone asterisk becomes an empty pattern with no wildcard flags, and the empty
            // pattern matches every non-empty item.
            if (filterText.Equals("*"))
                filterText = "";

            if (filterText.Contains("*"))
            {
                if (filterText.IndexOf("*") == 0)
                    leadingWildcard = true;

                if (filterText.LastIndexOf("*") == filterText.Length - 1)
                    trailingWildcard = true;

                // An asterisk that is only in the middle, as in "a*b", sets no flag and stays in
                // the pattern as a literal character.
                if (trailingWildcard | leadingWildcard)
                    filterText = filterText.Replace("*", "");
            }
        }

        private bool Filter(object item)
        {
            TextBlock textBlock = ((ListBoxItem)item).Content as TextBlock;
            string text = textBlock.Text.ToString();

            if (string.IsNullOrEmpty(text))
                return false;

            TagPickerFeederItem tag = TagPickerFeeder.Instance.Feeder.FirstOrDefault(t => t.Name == text);
            // Names that are not found in the feeder skip the type check.
            if (tag != null && !typeFilter.Equals("All") && !tag.Type.Equals(typeFilter))
                return false;

            int index = text.IndexOf(filterText, 0, StringComparison.InvariantCultureIgnoreCase);

            if (leadingWildcard && !trailingWildcard)
                return text.LastIndexOf(filterText, StringComparison.InvariantCultureIgnoreCase) > 0;

            if (!leadingWildcard && trailingWildcard)
                return index > -1 && index + filterText.Length < text.Length;

            if (leadingWildcard && trailingWildcard)
            {
                if (text.LastIndexOf(filterText, StringComparison.InvariantCultureIgnoreCase) <= 0)
                    return false;

                return index + filterText.Length < text.Length;
            }

            // Without wildcards, any case-insensitive substring match is enough.
            return index > -1;
        }

        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            ReadFilterText();
            view.Refresh();
        }
    }
}
