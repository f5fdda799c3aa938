/*
 * Wraps the picker's tag-name text box, holds the settings that decide which names and literals
 * are accepted, and validates entered text. RenderImage first calls OnIsValidTag, which stores its
 * reason in errorMessage as a side effect; RenderImage then reads that field to choose an outcome.
 * A literal checked by IsValidValue against Type is the fallback when constants are accepted. On
 * success the name is stored, mirrored into TPNameTag, NameTag change is raised and TagValidResult
 * fires; on a tag or path error the name is cleared and focus returns to the box, unless
 * OnCanCreateNewTag returns true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ConfigSuite.Internationalization;
using Kernel.Tag;

namespace Editors.Controls
{
    public partial class TagPicker : System.Windows.Controls.UserControl, IDataErrorInfo, INotifyPropertyChanged
    {
        public int CaretIndex
        {
            get { return ptbTagName.CaretIndex; }
            set { ptbTagName.CaretIndex = value; }
        }

        public WPFHelpers.Controls.PhiTextBox GetTextObj()
        {
            return ptbTagName;
        }

        public string GetText()
        {
            return (ptbTagName as WPFHelpers.Controls.TagAutoCompleteBox).Text;
        }

        public bool GetFocus()
        {
            return ptbTagName.Focus();
        }

        public void SelectAllText()
        {
            ptbTagName.SelectAll();
        }

        public void SetText(int pos, string theString)
        {
            ptbTagName.ForceFirstChar(pos, theString);
        }

        public bool IsTextboxFocused
        {
            get
            {
                // Reports false while the text box does not exist yet, as well as when it is
                // unfocused.
                if (ptbTagName != null)
                    if (ptbTagName.IsFocused)
                        return true;
                return false;
            }
        }

        public HashSet<string> TagsTypeFilter
        {
            get { return excludedATags; }
            set { excludedATags = value; }
        }

        public string TagsExcludedTypesString
        {
            get { return tagsExcludedTypesString; }
            set
            {
                tagsExcludedTypesString = value;
                // Only the whole string is trimmed, not each item, so "A, B" yields the entries
                // "A" and " B"; this replaces the set exposed by TagsTypeFilter.
                excludedATags = new HashSet<string>(value.Trim().Split(','));
            }
        }

        public bool WasValidated
        {
            get { return wasValidated; }
            set
            {
                // Keeps the flag false whenever NameTag is empty, whatever value is assigned.
                if (NameTag == "")
                    wasValidated = false;
                else
                    wasValidated = value;
            }
        }

        public bool AcceptsScreenTag
        {
            get { return acceptsScreenTag; }
            set { acceptsScreenTag = value; }
        }

        public bool AcceptsGenericTag
        {
            get { return acceptsGenericTag; }
            set { acceptsGenericTag = value; }
        }

        public bool AcceptsDataType
        {
            get { return (bool)GetValue(AcceptsDataTypeProperty); }
            set
            {
                SetValue(AcceptsDataTypeProperty, value);
            }
        }

        public bool AdressesITag
        {
            get { return (bool)GetValue(AdressesITagProperty); }
            set { SetValue(AdressesITagProperty, value); }
        }

        private void RenderImage(String str)
        {
            bool isvalid = OnIsValidTag(str);
            // A literal value is tried only after the tag check fails and only when acceptsConstants is
            // set.
            if (!isvalid && acceptsConstants)
                isvalid = IsValidValue(str);

            if (isvalid)
            {
                hasError = false;
                TPHasError = false;
                tagName = str;

                // Assigns only on a real change, so setting the same name does not notify twice.
                if (TPNameTag != tagName)
                    TPNameTag = tagName;

                OnPropertyChanged("NameTag");

                if (TagValidResult != null)
                    TagValidResult();

                return;
            }

            // Any other failure keeps the previous name and focus and only raises the error flags.
            if (!errorMessage.Contains(StringTable.tpErrorTag) && !errorMessage.Contains(StringTable.tpErrorPath))
            {
                hasError = true;
                TPHasError = true;
                return;
            }

            // Only messages equal to the tag or path text are cleared; a message that merely
            // contains them is kept.
            if (StringTable.tpErrorPath.Equals(errorMessage))
                errorMessage = "";

            if (StringTable.tpErrorTag.Equals(errorMessage))
                errorMessage = "";

            // When a new tag may be created, the typed text is left as is and no flags change
            // here.
            if (OnCanCreateNewTag())
                return;

            hasError = true;
            TPHasError = true;
            tagName = "";

            if (TPNameTag != tagName)
                TPNameTag = tagName;

            OnPropertyChanged("NameTag");
            ptbTagName.Focus();
        }

        private bool OnIsValidTag(string tagName)
        {
            // A boxed true in the element's Tag skips validation and leaves errorMessage from the
            // previous check.
            if (Tag is bool && (bool)Tag)
                return true;

            errorMessage = ViewerTagManager.IsValidTag(tagName, Type, AdressesITag, AcceptTagIndex, AcceptsScreenTag, AcceptsDynamicVector);
            bool isValid = string.IsNullOrEmpty(errorMessage);

            // The screen-tag path runs only when screen tags are allowed and the viewer check
            // failed.
            if (!acceptsScreenTag || string.IsNullOrEmpty(errorMessage))
                return isValid;

            string screenTag = tagName;
            // Normalises to the '#' form: "@Foo" becomes "#Foo", "@@Foo" becomes "##Foo" then
            // "#Foo", "Foo" becomes "#Foo", while "a#b" stays unchanged.
            if (screenTag.Contains('@'))
            {
                screenTag = screenTag.Replace('@', '#');
                if (screenTag.StartsWith("##"))
                    screenTag = screenTag.Substring(1);
            }
            else if (!screenTag.Contains('#'))
            {
                screenTag = "#" + screenTag;
            }

            using (ScreenTagEnumerator enumerator = new ScreenTagEnumerator(screenTag))
            {
                // A name that yields no screen-tag element is reported as a syntax error.
                if (!enumerator.MoveNext())
                {
                    errorMessage = StringTable.tpErrorSintax;
                    return false;
                }

                // A failed lookup against screenTags keeps the viewer's message.
                if (!enumerator.Current.IsValid(screenTags))
                    return false;

                errorMessage = "";
                return true;
            }
        }

        private bool IsValidValue(string value)
        {
            int intValue;
            double doubleValue;

            switch (Type)
            {
                // An empty Type accepts any literal.
                case "":
                    return true;
                // 16-bit types are parsed with the 32-bit parsers, so "40000" passes for Int16 and
                // UInt16.
                case "Int16":
                case "Int32":
                    return int.TryParse(value, out intValue);
                case "Int64":
                    return long.TryParse(value, out _);
                case "UInt16":
                case "UInt32":
                    return uint.TryParse(value, out _);
                case "UInt64":
                    return ulong.TryParse(value, out _);
                case "Single":
                case "Double":
                    // Floats use the configured float format; the other parsers use the current
                    // culture.
                    return double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, Kernel.Helpers.Constants.CurrentFloatFormat, out doubleValue);
                case "DateTime":
                    return DateTime.TryParse(value, out _);
                case "Boolean":
                // Nullable`1 is treated as a nullable Boolean and needs "true" or "false".
                case "Nullable`1":
                    return bool.TryParse(value, out _);
                case "String":
                case "Object":
                    // Text and object literals must begin and end with a double quote.
                    return value.StartsWith("\"") && value.EndsWith("\"");
                default:
                    // Any other type name rejects literals, leaving only tag names valid.
                    return false;
            }
        }
    }
}
