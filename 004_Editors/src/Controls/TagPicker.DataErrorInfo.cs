/*
 * This part of TagPicker holds the control's settings and its IDataErrorInfo validation, which
 * reports one error text for the "NameTag" column and recolours the inner text box to match.
 * ApplyTagError turns a tag-string error kind and its offending text into errorMessage, updates
 * the caller's ref flag valid, and reports whether there was no error. GetFirstBracketedPart cuts
 * the first balanced bracket group out of a string. The indexer only reads hasError and
 * errorMessage, so these must be set before binding validation asks for "NameTag".
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Kernel;
using ConfigSuite.Internationalization;
using System.ComponentModel;
using System.Windows.Media.TextFormatting;
using System.IO;
using WPFHelpers;

namespace Editors.Controls
{
    public partial class TagPicker : UserControl, IDataErrorInfo, INotifyPropertyChanged
    {
        public bool AcceptsDynamicVector { get => acceptsDynamicVector; set => acceptsDynamicVector = value; }
        public bool AcceptsConstants { get => acceptsConstants; set => acceptsConstants = value; }
        public bool ValidateBeforeLoaded { get => validateBeforeLoaded; set => validateBeforeLoaded = value; }
        public bool IsMTV { get => isMTV; set => isMTV = value; }
        public List<string> BlockedTagDocuments { get => blockedTagDocuments; 
            set 
            {
                // A null assignment is ignored, so the previous list stays and ptbTagName is not
                // updated.
                if (value == null)
                    return;

                blockedTagDocuments = value;
                // The same list is also given to ptbTagName.
                ptbTagName.BlockedTagDocuments = value;
            } 
        }
        public Dictionary<string, string> ScreenTagsDictionary { get => screenTags; 
            set 
            {
                screenTags = value;

                // After the dictionary changes, NameTag is reassigned from TPNameTag, but only
                // when the two differ.
                if (NameTag != TPNameTag)
                    NameTag = TPNameTag;
            }
        }

        /// <summary>
        /// Stored through the static Get/SetAcceptReservedWords accessors on this control rather
        /// than in a field, in the style of an attached property.
        /// </summary>
        public bool AcceptReservedWords { get => GetAcceptReservedWords(this); set => SetAcceptReservedWords(this, value); }

        [Browsable(false)]
        public string Error { get { return null; } }

        /// <summary>
        /// Only "NameTag" is checked; other columns give null. Reading it also paints the text box:
        /// MistyRose when hasError is set, otherwise White.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                string result = null;
                if (columnName == "NameTag")
                {
                    if (hasError)
                    {
                        result = errorMessage;

                        if (ptbTagName != null && ptbTagName.TextBox != null)
                        {
                            ptbTagName.TextBox.Background = Brushes.MistyRose;
                            ptbTagName.TextBox.Foreground = Brushes.Black;
                        }
                    }
                    else if (ptbTagName != null && ptbTagName.TextBox != null)
                    {
                        ptbTagName.TextBox.Background = Brushes.White;
                        ptbTagName.TextBox.Foreground = Brushes.Black;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Returns true only for NoError. Every other kind returns false, and an unlisted kind
        /// leaves errorMessage unchanged.
        /// </summary>
        bool ApplyTagError(KeyValuePair<Kernel.Tag.EnumTagStringErrors, string> keyValue, ref bool valid, string NameTag)
        {
            switch (keyValue.Key)
            {
                case Kernel.Tag.EnumTagStringErrors.InvalidIndex:
                    errorMessage = keyValue.Value + StringTable.tpErrorIndex;
                    return false;
                case Kernel.Tag.EnumTagStringErrors.InvalidMember:
                    errorMessage = keyValue.Value + StringTable.tpErrorMember;
                    return false;
                case Kernel.Tag.EnumTagStringErrors.InvalidPath:
                    errorMessage = keyValue.Value + StringTable.tpErrorPath;
                    return false;
                case Kernel.Tag.EnumTagStringErrors.InvalidProperty:
                    errorMessage = keyValue.Value + StringTable.tpErrorProperty;
                    return false;
                case Kernel.Tag.EnumTagStringErrors.InvalidTag:
                    // If the reported text is not empty and differs from NameTag, the message uses
                    // the whole NameTag with the path text and valid is left alone. For example,
                    // NameTag "A.B[1]" with reported "A" gives "A.B[1]" plus tpErrorPath.
                    if (keyValue.Value != NameTag && keyValue.Value != "")
                        errorMessage = NameTag + StringTable.tpErrorPath;
                    else
                    {
                        errorMessage = keyValue.Value + StringTable.tpErrorTag;
                        // Only this branch, where the reported text is empty or equals NameTag,
                        // sets valid to true.
                        valid = true;
                    }
                    return false;
                case Kernel.Tag.EnumTagStringErrors.InvalidDynamicVector:
                    errorMessage = keyValue.Value + StringTable.tpErrorDynamicVector;
                    return false;
                case Kernel.Tag.EnumTagStringErrors.NoError:
                    errorMessage = "";
                    // A clean result clears the message and resets valid to false.
                    valid = false;
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Tracks bracket depth in p. For "a[b[1]]c[2]", start is 1 and the depth goes 1, 2, 1, 0
        /// at index 6, so the result is "[b[1]]".
        /// </summary>
        string GetFirstBracketedPart(string str)
        {
            int p = 0;
            int start = -1;
            string newName;

            // Each match is a single '[' or ']' character, in string order.
            var m = Regex.Matches(str, @"[\[\]]");

            foreach (Group c in m)
            {
                if (c.Value == "[")
                {
                    p++;
                    if (start < 0)
                    {
                        start = c.Index;
                    }
                }
                else if (c.Value == "]")
                {
                    p--;
                    if (p == 0)
                    {
                        // The substring runs from the first '[' through this ']', both included.
                        newName = str.Substring(start, c.Index - start + 1);
                        return newName;
                    }
                }
            }

            // Reached when there are no brackets or the depth never returns to zero.
            return "";
        }
    }
}
