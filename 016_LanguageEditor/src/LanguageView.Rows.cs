/*
 * Keeps the grid rows and the language document in step. Row edits come back through the callbacks
 * wired in AddOrUpdateRow: first-column edits rename keys, other columns update one language's
 * item value. The grid always ends with one blank row for typing a new key, and every new row goes
 * in before it. Keys added from outside are written into each language and then shown as a row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Editors;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using WPFHelpers;
using WPFHelpers.Collections;

namespace LanguageEditor
{
    /// <summary>
    /// Interaction logic for LanguageView.xaml
    /// </summary>
    public partial class LanguageView : Grid, IView, ISelectable, IDisposable, INotifyPropertyChanged
    {
        void UpdateItemValue(string orgKey, int languageIndex, string value)
        {
            int index = 0;
            // Column 0 holds the key, so an edit there renames it first; the loop below then also
            // matches items already carrying the new key.
            if (languageIndex == 0)
            {
                RenameLanguage(orgKey, value);
            }
            // Languages are matched by position: column n edits the item in the nth language.
            foreach (Language language in languageDocument.Languages)
            {
                if (index == languageIndex)
                {
                    foreach (LanguageItem tempItem in language.Items)
                    {
                        if (tempItem.Key == orgKey || (languageIndex == 0 && tempItem.Key == value))
                        {
                            tempItem.Value = value;
                        }
                    }
                }
                index++;
            }
            // Filling in a key uses up the blank row, so a fresh one is added; clearing a key does
            // not add one.
            if (languageIndex == 0 && !string.IsNullOrEmpty(value))
            {
                EnsureEmptyRow();
            }
            languageDocument.IsDirty = true;
        }

        void EnsureEmptyRow()
        {
            // Only one trailing blank row is kept, so repeated calls add nothing.
            if (gridItems.Count > 0 && gridItems[gridItems.Count - 1].IsEmpty())
            {
                return;
            }
            // One empty string per language, e.g. three languages give ["", "", ""].
            List<string> values = new List<string>();
            for (int index = 0; index < languageDocument.Languages.Count; index++)
            {
                values.Add("");
            }
            AddOrUpdateRow("", values, false);
        }

        /// <summary>
        /// Returns true only when no item in the first language has this key, so an unused key is
        /// accepted.
        /// </summary>
        bool ContainsKey(string key)
        {
            if(languageDocument.Languages.Count > 0)
            {
                foreach( LanguageItem item in languageDocument.Languages[0].Items )
                {
                    if( item.Key == key )
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Runs before the row changes, so the row's current state is passed on together with its
        /// position.
        /// </summary>
        void OnRowPropertyChanging(object sender, PropertyChangingEventArgs e)
        {
            LanguagesDataGridItem item3;
            int index;
            item3 = sender as LanguagesDataGridItem;
            if (item3 == null)
            {
                return;
            }
            index = gridItems.IndexOf(item3);
            RecordRowChange(index, item3);
        }
        void AddOrUpdateRow(string key, List<string> items, bool bIsSelected)
        {
            string sKey = key;
            // The new row and its callbacks are set up even if a row with this key already exists;
            // in that case it is dropped.
            LanguagesDataGridItem item = new LanguagesDataGridItem(sKey, items);
            item.RegisterUpdateKey(RenameLanguage);
            item.RegisterUpdateValue(UpdateItemValue);
            item.RegisterCanUseValue(ContainsKey);
            item.RegisterOnPropertyChanging(OnRowPropertyChanging);

            LanguagesDataGridItem item2 = string.IsNullOrEmpty(sKey) ? null : gridItems.Find((LanguagesDataGridItem gridItem) => { return gridItem.Key == sKey; });
            if ( item2 != null )
            {
                // Values are copied by position up to the shorter list, so extra values are
                // ignored.
                for (int index = 0; index < items.Count; index++)
                {
                    if (item2.Languages.Count > index)
                    {
                        item2.Languages[index].Value = items[index];
                    }
                }
            } else
            {
                // Inserting before the blank row keeps it last: with three rows, the last one
                // blank, the new row goes to index 2.
                if (gridItems.Count > 0 && gridItems[gridItems.Count - 1].IsEmpty())
                {
                    gridItems.Insert(gridItems.Count - 1, item);
                }
                else
                {
                    gridItems.Add(item);
                }
                if (bIsSelected)
                {
                    RemoveLanguageRow(item);
                }
            }
        }

        public void UpdateLanguageDictionary(string key)
        {
            List<string> values = new List<string>();
            foreach (Language language in languageDocument.Languages)
            {
                string value = "";
                // The first language stores the key as its own value; the others get an empty
                // value, e.g. key "OK" gives ["OK", ""].
                if (language == languageDocument.Languages[0])
                {
                    value = key;
                    // The first language is checked first, so an existing key returns before any
                    // language or row is changed.
                    if (language.Items.Find((LanguageItem temp) => { return temp.Key == key; }) != null)
                    {
                        return;
                    }
                }
                LanguageItem item = new LanguageItem(key, value, "");
                language.Items.Add(item);
                values.Add(value);
            }
            AddOrUpdateRow(key, values, false);
        }
    }
}
