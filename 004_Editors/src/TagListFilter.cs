/*
 * Filters a WPF collection view of list items by the text in a text box, with optional leading or
 * trailing asterisk wildcards and an optional tag-type restriction. The constructor parses the box
 * text into the shared fields and installs a predicate that reads them. A TextChanged handler
 * re-parses the fields and refreshes the view, so the predicate uses the latest pattern.
 */
using ServiceCommonTypes.Tags;
using System;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
using System.Linq;

namespace Editors
{
    internal class TagListFilter
    {
        /// <summary>
        /// Captured by both delegates, so edits in the handler change later filter results.
        /// </summary>
        private string filterText;
        private bool startsWithWildcard;
        private bool endsWithWildcard;

        public TagListFilter(ICollectionView view, TextBox textBox, string typeFilter)
        {
            filterText = textBox.Text;
            endsWithWildcard = false;
            startsWithWildcard = false;

            // A lone "*" becomes empty text, which IndexOf finds at 0, so every non-empty item
            // passes the text test.
            if (filterText.Equals("*"))
            {
                filterText = "";
            }

            if (filterText.Contains("*"))
            {
                if (filterText.IndexOf("*") == 0)
                {
                    startsWithWildcard = true;
                }

                if (filterText.LastIndexOf("*") == filterText.Length - 1)
                {
                    endsWithWildcard = true;
                }

                // Flags come only from stars at either end, but then every star is removed,
                // including middle ones in "*a*b".
                if (endsWithWildcard | startsWithWildcard)
                {
                    filterText = filterText.Replace("*", "");
                }
            }

            view.Filter = delegate (object obj)
            {
                // Each item must be a ListBoxItem whose Content is a TextBlock.
                var item = ((ListBoxItem)obj).Content as TextBlock;
                object name = item.Text.ToString();
                string content = name as string;
                if (string.IsNullOrEmpty(content))
                    return false;

                // Items with no feeder tag of that name, or a type filter of "All", skip the type
                // check.
                var tagType = Editors.Controls.TagPickerFeeder.Instance.Feeder.FirstOrDefault(tag => tag.Name == name.ToString());
                if (tagType != null && !typeFilter.Equals("All"))
                {
                    if (!tagType.Type.Equals(typeFilter))
                        return false;
                }

                int index = content.IndexOf(filterText, 0, StringComparison.InvariantCultureIgnoreCase);

                // With a leading star only, the last match must start after position 0: "*ab"
                // keeps "xab" (index 1) but not "ab" (index 0).
                if (startsWithWildcard & !endsWithWildcard)
                {
                    index = content.LastIndexOf(filterText, StringComparison.InvariantCultureIgnoreCase);
                    return index > 0;
                }

                // With a trailing star only, the first match must be followed by more text: "ab*"
                // keeps "abc" (0 + 2 < 3) but not "ab".
                if (!startsWithWildcard & endsWithWildcard)
                {
                    if (index > -1)
                    {
                        return index + filterText.Length < content.Length;
                    }
                    return false;
                }

                if (startsWithWildcard & endsWithWildcard)
                {
                    if (content.LastIndexOf(filterText, StringComparison.InvariantCultureIgnoreCase) <= 0)
                    {
                        return false;
                    }
                    return index + filterText.Length < content.Length;
                }

                // With no wildcards, a case-insensitive substring match is enough.
                return index > -1;
            };

            textBox.TextChanged += delegate (object sender, TextChangedEventArgs e)
            {
                filterText = textBox.Text;
                endsWithWildcard = false;
                startsWithWildcard = false;

                if (filterText.Equals("*"))
                {
                    filterText = "";
                }

                if (filterText.Contains("*"))
                {
                    startsWithWildcard = filterText.IndexOf("*") == 0;
                    endsWithWildcard = filterText.LastIndexOf("*") == filterText.Length - 1;

                    if (endsWithWildcard | startsWithWildcard)
                    {
                        filterText = filterText.Replace("*", "");
                    }
                }

                view.Refresh();
            };
        }
    }
}
