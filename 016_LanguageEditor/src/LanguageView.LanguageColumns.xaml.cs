/*
 * Handles user actions on the language grid: editing a language's name and description from a
 * header image, selecting a whole column from its header, deleting a key row, and renaming or
 * adding a key in every language. All of them change the shared languageDocument, and the first
 * and last two also mark it dirty so the edits count as unsaved. The grid columns and the grid
 * item collection are updated alongside the document so the view matches the data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using Editors;
using WPFHelpers;
using LanguageEditor.Dialogs;

namespace LanguageEditor
{
    public partial class LanguageView : Grid, IView
    {
        #region Private Event Methods

        /// <summary>
        /// Event handler for the click event of the headers
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">Mouse button event arguments</param>
        private void EditLanguage(object sender, MouseButtonEventArgs e)
        {
            // The sender must be an Image whose Tag holds the language index as text; any other
            // sender or a Tag that does not parse ends the handler without a change.
            Image senderImage = sender as Image;
            if (senderImage == null) return;

            int numberOfRow;
            if (!(senderImage.Tag == null))
            {
                if (!int.TryParse(senderImage.Tag.ToString(), out numberOfRow))
                {
                    return;
                }

                // Guards the index, e.g. a Tag of "2" with only two languages (indices 0 and 1)
                // returns before any dialog is shown.
                if (languageDocument.Languages.Count <= numberOfRow)
                {
                    return;
                }

                string presetLanguageName = languageDocument.Languages[numberOfRow].Name;
                string presetLanguageDescription = languageDocument.Languages[numberOfRow].Description;
                // The dialog is prefilled with the language's current name and description.
                LanguageDlg ld = new(presetLanguageName, presetLanguageDescription)
                {
                    // Neccessary in order to get the correct main window position
                    Owner = WPFHelper.GetVisualParent<Window>(sender as Visual)
                };

                // ShowDialog gives null or false when the dialog is not confirmed; only true goes
                // on to apply the values.
                bool? dialogRes = ld.ShowDialog();
                if (dialogRes == null)
                {
                    return;
                }

                if (!(bool)dialogRes)
                {
                    return;
                }

                bool isChanged = false;

                // A new name also relabels the grid column at the same index as the language, and
                // if that header's old text equals the application language, the application
                // language takes the new name so it still points at this language.
                if (languageDocument.Languages[numberOfRow].Name != ld.LanguageName)
                {
                    languageDocument.Languages[numberOfRow].Name = ld.LanguageName;
                    Label headerLabel = WPFHelper.FindVisualChild<Label>(gridLanguages.Columns[numberOfRow].Header as Visual);
                    if (headerLabel != null)
                    {
                        if (headerLabel.Content != null && languageDocument.ApplicationLanguage == headerLabel.Content.ToString())
                        {
                            languageDocument.ApplicationLanguage = ld.LanguageName;
                        }

                        headerLabel.Content = ld.LanguageName;
                    }

                    languageDocument.IsDirty = true;
                    isChanged = true;
                }

                if (languageDocument.Languages[numberOfRow].Description != ld.LanguageDescription)
                {
                    languageDocument.Languages[numberOfRow].Description = ld.LanguageDescription;
                    languageDocument.IsDirty = true;
                    isChanged = true;
                }

                // Raised once even when both name and description changed.
                if (isChanged)
                {
                    OnPropertyChanged("Document");
                }
            }
        }

        private void SelectColumnCells(object sender, RoutedEventArgs e)
        {
            DataGridColumnHeader h = sender as DataGridColumnHeader;

            if (h == null) return;

            // Clearing first leaves only the clicked column selected, with one cell per grid item.
            gridLanguages.SelectedCells.Clear();
            foreach (var item in gridLanguages.Items)
            {
                gridLanguages.SelectedCells.Add(new(item, h.Column));
            }

            gridLanguages.Focus();
        }

        private void deleteEvent(object sender, RoutedEventArgs e)
        {
            LanguagesDataGridItem item;
            // The button's Tag carries the grid row whose key is deleted.
            if (sender is Button senderButton)
            {
                item = senderButton.Tag as LanguagesDataGridItem;

                if (item == null) return;
            }
            else
            {
                return;
            }

            // Empty rows are left in place.
            if (item.IsEmpty()) return;

            // Removes the entry with the row's key from each language; the inner loop stops at the
            // first match, so at most one entry per language is removed.
            foreach (Language tLanguage in languageDocument.Languages)
            {
                LanguageItem tLanguageItem = null;
                foreach (LanguageItem tEntry in tLanguage.Items)
                {
                    if (tEntry.Key == item.Key)
                    {
                        tLanguageItem = tEntry;
                        break;    // Since the key is unique we can break here
                    }
                }

                if (tLanguageItem != null)
                {
                    tLanguage.Items.Remove(tLanguageItem);
                }
            }

            // Language entries are removed first, then the row itself, then the document is marked
            // dirty.
            MoveLanguageRow(item);
            gridItems.Remove(item);
            languageDocument.IsDirty = true;
        }

        private void RenameLanguage(string oldValue, string newValue)
        {
            // An empty old key means a new key: every language gets an entry keyed newValue, with
            // newValue as its value only in the first language, e.g. "Save" with two languages
            // gives ("Save","Save","") and ("Save","","").
            if (string.IsNullOrEmpty(oldValue))
            {
                foreach (Language language in languageDocument.Languages)
                {
                    string val = (language == languageDocument.Languages[0] ? newValue : "");
                    LanguageItem entry = new(newValue, val, "");
                    language.Items.Add(entry);
                }
            }
            else
            {
                // Otherwise every entry keyed oldValue in every language is given the new key.
                foreach (Language language in languageDocument.Languages)
                {
                    foreach (LanguageItem item in language.Items)
                    {
                        if (item.Key == oldValue)
                        {
                            item.Key = newValue;
                        }
                    }
                }
            }

            languageDocument.IsDirty = true;
        }

        #endregion     // Private Event Methods
    }
}
