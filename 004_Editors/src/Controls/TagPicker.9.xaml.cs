/*
 * Looks up the tag a user points at in the tag picker and marks the triggering event handled when
 * it names a usable runtime tag. On F12 in a PhiTextBox the text comes from the selection or from
 * the tag around the caret, and on text change it comes from the tag name box's selection. Both
 * paths call searchTag. Before the key handler moves the selection one character at a time, it
 * saves the caret position and restores it afterwards.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Editors.Controls;
using Kernel.Tag;
using WPFHelpers.Controls;

namespace Editors.Controls
{
    /// <summary>
    ///     Representation of the tag picker ui element.
    /// </summary>
    public partial class TagPicker : UserControl, IDataErrorInfo, INotifyPropertyChanged
    {
        /// <summary>
        /// Searches the tag name box's selected text; these arguments are neither key nor
        /// mouse-button args, so searchTag never marks them handled.
        /// </summary>
        private void TagPickerTagsTextChanged(object sender, RoutedEventArgs e)
        {
            searchTag(((TagAutoCompleteBox)ptbTagName).TextBox.SelectedText, e);
        }

        private void TagPickerPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Only F12 starts a lookup; any other key passes through.
            if (e.Key != Key.F12)
            {
                return;
            }

            if (sender is not PhiTextBox phiTextBox)
            {
                return;
            }

            if (phiTextBox.TextBox == null || string.IsNullOrEmpty(phiTextBox.Text.Trim()))
            {
                return;
            }

            // A non-blank selection is searched as it stands, leaving selection and caret
            // untouched.
            if (phiTextBox.TextBox.SelectedText.Trim() != "")
            {
                searchTag(phiTextBox.TextBox.SelectedText, e);
                return;
            }

            // Caret index restored on every exit once the selection has been moved.
            var sendBackindex = phiTextBox.TextBox.SelectionStart;
            // Matches one tag character: a letter, a digit, underscore, dot, comma or square
            // bracket; "@" is not in the class and is tested separately.
            Regex regex = new("[_.,\\[\\]A-Za-z0-9]");

            //Expand selection to the left until the beginning of the tag
            while (true)
            {
                // At index 0 there is nothing left of the caret, so no tag is searched.
                if (phiTextBox.TextBox.SelectionStart <= 0)
                {
                    //Control is borderline
                    phiTextBox.TextBox.SelectionLength = 0;
                    phiTextBox.TextBox.SelectionStart = sendBackindex;
                    return;
                }

                phiTextBox.TextBox.SelectionStart--;
                phiTextBox.TextBox.SelectionLength = 1;

                var isTagCharacter = regex.Match(phiTextBox.TextBox.SelectedText).Success;
                if (!isTagCharacter && phiTextBox.TextBox.SelectedText != "@")
                {
                    //Not inside a tag
                    phiTextBox.TextBox.SelectionLength = 0;
                    phiTextBox.TextBox.SelectionStart = sendBackindex;
                    return;
                }

                // The tag starts at an "@" or at the first character of the text. Example: in "x =
                // @Tag1.Val" with the caret after "Tag1", the walk passes 1, g, a, T and stops on
                // "@" at index 4.
                if (phiTextBox.TextBox.SelectedText == "@" || phiTextBox.TextBox.SelectionStart == 0)
                {
                    break;
                }

                phiTextBox.Focus();
            }

            //Expand to the right
            var tagStart = phiTextBox.TextBox.SelectionStart;
            var length = 1;
            // Grows the tag one character at a time while the next character matches; the bound
            // stops at the last character. In the example, length runs from 1 to 9, covering
            // "@Tag1.Val".
            while (phiTextBox.TextBox.SelectionStart < phiTextBox.TextBox.Text.Length - 1)
            {
                phiTextBox.TextBox.SelectionStart++;
                phiTextBox.TextBox.SelectionLength = 1;
                if (!regex.Match(phiTextBox.TextBox.SelectedText).Success)
                {
                    break;
                }

                length++;
            }

            // Takes the substring from the text rather than the selection, because the selection
            // ends on the character that stopped the walk.
            searchTag(phiTextBox.TextBox.Text.Substring(tagStart, length), e);
            phiTextBox.Focus();

            //Restore the caret position
            phiTextBox.TextBox.SelectionLength = 0;
            phiTextBox.TextBox.SelectionStart = sendBackindex;
        }

        /// <summary>
        ///     Searches for the tag name
        /// </summary>
        /// <param name="tagComposition">Tag composition</param>
        /// <param name="e">Arguments</param>
        public void searchTag(string tagComposition, EventArgs e)
        {
            VectorGeneralTagEnumerator tagsArray = null;
            try
            {
                // Text without a leading "@" is normalised by FormatName before parsing.
                if (!tagComposition.StartsWith("@"))
                {
                    tagComposition = TagManager.FormatName(tagComposition);
                }

                tagsArray = new VectorGeneralTagEnumerator(tagComposition);

                // Only the first parsed element counts; it needs no parse error and its
                // upper-cased main tag must be a TagsMap key.
                if (tagsArray.MoveNext())
                {
                    if (tagsArray.Current.ErrorCode.Key == EnumTagStringErrors.No_Error)
                    {
                        if (TagManager.TagsMap.ContainsKey(tagsArray.Current.MainTag.ToUpper()))
                        {
                            if (TagManager.GetManagerFromTagName(tagsArray.Current.MainTag) == null)
                            {
                                return;
                            }

                            ITypeString tag = TagManager.GetRuntimeTagFromTagName(tagComposition);
                            if (tag != null)
                            {
                                // UDT and dummy tags count as not found, leaving the event
                                // unhandled.
                                if (TagManager.IsUDT(tag))
                                {
                                    return;
                                }

                                if (TagManager.IsDummyTag(tag))
                                {
                                    return;
                                }

                                if (e is KeyEventArgs)
                                {
                                    ((RoutedEventArgs)e).Handled = true;
                                }
                                else if (e is MouseButtonEventArgs)
                                {
                                    ((RoutedEventArgs)e).Handled = true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Exceptions from parsing or lookup are swallowed; the enumerator stays null if
                // FormatName or its constructor threw.
                if (tagsArray != null)
                    tagsArray.Dispose();
            }
        }
    }
}
