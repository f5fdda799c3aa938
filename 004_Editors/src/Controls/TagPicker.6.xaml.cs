/*
 * Holds part of a WPF tag-picker control: option properties (some stored as dependency properties,
 * some in plain fields), IDataErrorInfo validation and helpers for tag-string errors.
 * StringErrorCodeValidation writes the shared error message that the "NameTag" branch of the
 * indexer returns. A separate boolean field decides whether that message is shown and the inner
 * text box is tinted. GetStringWithoutBrakets pulls out the first balanced bracketed part of a
 * string.
 */
using ConfigSuite;
using ConfigSuite.Internationalization;
using Kernel;
using ServiceCommonTypes;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;


namespace Editors.Controls
{
    /// <summary>
    /// Lógica interna para TagPicker.xaml
    /// </summary>
    public partial class TagPicker : UserControl, System.ComponentModel.IDataErrorInfo, System.ComponentModel.INotifyPropertyChanged
    {
        public bool AcceptsDataType
        {
            get { return (bool)GetValue(AcceptsDataTypeProperty); }
            set { SetValue(AcceptsDataTypeProperty, value); }
        }
        public bool AdressesITag
        {
            get { return (bool)GetValue(AdressesITagProperty); }
            set { SetValue(AdressesITagProperty, value); }
        }

        public bool AcceptsDynamicVector
        {
            get { return sxfpNiJg9P; }
            set { sxfpNiJg9P = value; }
        }

        public bool AcceptsConstants
        {
            get { return FcZpFxc2i9; }
            set { FcZpFxc2i9 = value; }
        }

        public bool ValidateBeforeLoaded
        {
            get { return iWspD5NZYS; }
            set { iWspD5NZYS = value; }
        }

        public bool IsMTV
        {
            get { return o9UprlHFUJ; }
            set { o9UprlHFUJ = value; }
        }

        public List<string> BlockedTagDocuments
        {
            get { return MOPp9wW66r; }
            // Null assignments are ignored, so the previous list stays in place. A non-null list
            // is also passed to ptbTagName, so the inner box uses the same list instance.
            set
            {
                if (value != null)
                {
                    MOPp9wW66r = value;
                    ptbTagName.BlockedTagDocuments = value;
                }
            }
        }

        public Dictionary<string, string> ScreenTagsDictionary
        {
            get { return aWWpAhLYeY; }
            set
            {
                aWWpAhLYeY = value;
                // Once the dictionary is replaced, NameTag is assigned from TPNameTag, but only
                // when the two differ.
                if (NameTag != TPNameTag)
                {
                    NameTag = TPNameTag;
                }
            }
        }



        public bool AcceptReservedWords
        {
            get { return GetAcceptReservedWords(this); }
            set { SetAcceptReservedWords(this, value); }
        }

        #region IDataErrorInfo Members

        [System.ComponentModel.Browsable(false)]
        public string Error
        {
            // Always null, so errors are reported only through the indexer, per property.
            get { return null; }
        }

        public string this[string columnName]
        {
            get
            {
                string result = null;
                // Only "NameTag" is validated; any other column name returns null. The boolean
                // field picks the outcome: when false, the text box is reset to white on black and
                // null means no error; when true, it is tinted MistyRose and the stored message is
                // returned. The null checks let this run before ptbTagName or its TextBox exists.
                if (columnName == "NameTag")
                {
                    if (!GWZpQ2tvtK)
                    {
                        if (ptbTagName != null)
                        {
                            if (ptbTagName.TextBox != null)
                            {
                                ptbTagName.TextBox.Background = Brushes.White;
                                ptbTagName.TextBox.Foreground = Brushes.Black;
                            }
                        }
                    }
                    else
                    {
                        if (ptbTagName != null)
                        {
                            if (ptbTagName.TextBox != null)
                            {
                                ptbTagName.TextBox.Background = Brushes.MistyRose;
                                ptbTagName.TextBox.Foreground = Brushes.Black;
                            }
                        }
                        result = GSnp6aq5k5;
                    }
                }
                return result;
            }
        }

        #endregion

        /// <summary>
        /// Maps an error code to the shared message field. It returns true only for NoError, which
        /// clears the message and sets correctStr to false. Other listed codes append a localized
        /// suffix and return false; codes not listed leave the message unchanged.
        /// </summary>
        private bool StringErrorCodeValidation(KeyValuePair<Tag.EnumTagStringErrors, string> errMessage, ref bool correctStr, string oldStr)
        {
            switch (errMessage.Key)
            {
                case Tag.EnumTagStringErrors.ErrorIndex:
                    GSnp6aq5k5 = errMessage.Value + StringTable.tpErrorIndex;
                    break;
                case Tag.EnumTagStringErrors.ErrorMemberName:
                    GSnp6aq5k5 = errMessage.Value + StringTable.tpErrorMember;
                    break;
                case Tag.EnumTagStringErrors.ErrorPath:
                    GSnp6aq5k5 = errMessage.Value + StringTable.tpErrorPath;
                    break;
                case Tag.EnumTagStringErrors.ErrorProperty:
                    GSnp6aq5k5 = errMessage.Value + StringTable.tpErrorProperty;
                    break;
                case Tag.EnumTagStringErrors.ErrorSymbol:
                    // A non-empty value that differs from oldStr builds the message from oldStr
                    // with the path-error text and leaves correctStr as it was. Otherwise the
                    // tag-error text is used and correctStr is set to true.
                    if (errMessage.Value != oldStr && errMessage.Value != "")
                    {
                        GSnp6aq5k5 = oldStr + StringTable.tpErrorPath;
                        break;
                    }
                    else
                    {
                        GSnp6aq5k5 = errMessage.Value + StringTable.tpErrorTag;
                        correctStr = true;
                        break;
                    }
                case Tag.EnumTagStringErrors.DynamicVectorNotPermited:
                    GSnp6aq5k5 = errMessage.Value + StringTable.tpErrorDynamicVector;
                    break;
                case Tag.EnumTagStringErrors.NoError:
                    GSnp6aq5k5 = "";
                    correctStr = false;
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Scans each '[' and ']' in order with a depth counter, remembering the index of the first
        /// '['. When the depth returns to zero, it returns that span with both brackets. For
        /// "a[b[1]]c": '[' at 1 (depth 1), '[' at 3 (2), ']' at 5 (1), ']' at 6 (0), which gives
        /// Substring(1, 6) = "[b[1]]". If no balanced group closes, it returns an empty string.
        /// </summary>
        private string GetStringWithoutBrakets(string str)
        {
            int begin = -1, count = 0;
            string correctStr;
            foreach (System.Text.RegularExpressions.Group match in new System.Text.RegularExpressions.Regex("[\\[\\]]").Matches(str))
            {
                if (match.Value == "[")
                {
                    count++;
                    if (begin == -1)
                    {
                        begin = match.Index;
                    }
                }
                else if (match.Value == "]")
                {
                    count--;
                    if (count == 0)
                    {
                        correctStr = str.Substring(begin, match.Index - begin + 1);
                        return correctStr;
                    }
                }
            }
            return "";
        }
    }
}
