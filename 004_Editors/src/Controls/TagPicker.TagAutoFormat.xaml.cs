/*
 * Handles tag lookups from the tag-name text box of the picker. F12 and the search-selected-tag
 * click both call searchTag: either with the selected text, or, when nothing is selected, with the
 * identifier around the caret. The identifier is found by moving a one-character selection along
 * the inner TextBox. searchTag parses the text, checks it against TagManager and marks the event
 * handled when it resolves to a runtime tag that is neither a UDT nor a dummy tag.
 */
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Text.RegularExpressions;

namespace Editors.Controls
{
    public partial class TagPicker : UserControl, IDataErrorInfo, INotifyPropertyChanged
    {
        private void SearchSelectedTag_Click(object sender, RoutedEventArgs e)
        {
            searchTag(ptbTagName.TextBox.SelectedText, e);
        }

        #region TAG AUTO FORMAT
        /// <summary>
        /// Only F12 acts. Selected text is searched as is. Otherwise the caret's identifier is
        /// extracted and searched, and the caret is then restored.
        /// </summary>
        private void TagNameTBx_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.F12)
                return;

            var tb = sender as WPFHelpers.Controls.PhiTextBox;

            if (tb == null || tb.TextBox == null)
                return;

            if (string.IsNullOrEmpty(tb.Text.Trim()))
                return;

            if (tb.TextBox.SelectedText.Trim() != "")
            {
                searchTag(tb.TextBox.SelectedText, e);
                return;
            }

            // The caret is saved because the scan below uses SelectionStart as its cursor.
            int caret = tb.TextBox.SelectionStart;
            bool found = false;
            // Identifier characters are letters, digits, '_', '.', ',', '[' and ']'. '@' is not in
            // this set, so it can only start a name.
            var a = new Regex("[_.,\\[\\]A-Za-z0-9]");
            int lStart = 0;
            int lenght = 0;

            // The scan walks backward until it finds the start of the name. Nothing is searched
            // when the caret sits at index 0.
            while (!found && tb.TextBox.SelectionStart > 0) //Break when reach the begginning of the string
            {
                tb.TextBox.SelectionStart -= 1;
                tb.TextBox.SelectionLength = 1;

                if (a.Match(tb.TextBox.SelectedText).Success || tb.TextBox.SelectedText == "@")
                {
                    // An '@', or a name character at index 0, is the first character of the name
                    // and is already counted in the length.
                    if (tb.TextBox.SelectedText == "@" || tb.TextBox.SelectionStart == 0)
                    {
                        lStart = tb.TextBox.SelectionStart;
                        lenght = 1;
                        found = true;
                    }
                }
                else
                {
                    // A delimiter ends the backward walk. The name starts just after it, with
                    // length 0 so far, because the forward walk counts every character.
                    lStart = tb.TextBox.SelectionStart + 1;
                    found = true;
                }

                if (found)
                {
                    //Calculate Lenght
                    bool stop = false;
                    // For example, with "A+Tag_1 " and the caret at 7, '+' at index 1 gives lStart
                    // 2. The forward walk counts indexes 2 to 6 and stops at the space, so "Tag_1"
                    // is searched.
                    while (!stop && tb.TextBox.SelectionStart < tb.TextBox.Text.Length - 1)
                    {
                        tb.TextBox.SelectionStart += 1;
                        tb.TextBox.SelectionLength = 1;

                        if (a.Match(tb.TextBox.SelectedText).Success)
                            lenght++;
                        else
                            stop = true;
                    }

                    searchTag(tb.TextBox.Text.Substring(lStart, lenght), e);
                }

                tb.Focus();
            }

            // The selection was moved during the scan, so it is collapsed and the original caret
            // is put back.
            tb.TextBox.SelectionLength = 0;
            tb.TextBox.SelectionStart = caret;
        }

        public void searchTag(string tagComposition, EventArgs e)
        {
            VectorGeneralTagEnumerator vT = null;
            try
            {
                ITypeString tag = null;

                // Names starting with '@' skip FormatName. Every other name is normalized before
                // it is parsed.
                if (tagComposition.StartsWith("@"))
                    vT = new VectorGeneralTagEnumerator(tagComposition, null);
                else
                {
                    tagComposition = Kernel.Tag.TagManager.FormatName(tagComposition);
                    vT = new VectorGeneralTagEnumerator(tagComposition, null);
                }

                // Only the first enumerated entry is checked.
                if (vT.MoveNext())
                {
                    KeyValuePair<Kernel.Tag.EnumTagStringErrors, string> error = vT.Current.ErrorCode;

                    if (error.Key == Kernel.Tag.EnumTagStringErrors.NoError && TagManager.TagsMap.ContainsKey(vT.Current.MainTag.ToUpper()))
                    {
                        if (TagManager.GetManagerFromTagName(vT.Current.MainTag) == null)
                            return;

                        tag = TagManager.GetRuntimeTagFromTagName(tagComposition);

                        if (tag != null)
                        {
                            if (TagManager.IsUDT(tag))
                                return;
                            if (TagManager.IsDummyTag(tag))
                                return;

                            if (e is MouseButtonEventArgs)
                                ((MouseButtonEventArgs)e).Handled = true;
                            else if (e is RoutedEventArgs)
                                ((RoutedEventArgs)e).Handled = true;
                        }
                    }
                }

                vT.Dispose();
                // Setting vT to null stops the finally block from disposing it a second time.
                vT = null;

                return;
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                if (vT != null)
                    vT.Dispose();
            }
        }

        #endregion
    }
}
