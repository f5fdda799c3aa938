/*
 * Holds one history sample as timestamp, value text, quality and tag name, built from a live tag
 * or copied from another sample, and renders it as a text line using the project's historics date
 * format. The Value setter rewrites the decimal separator to the current culture's. Because the
 * data members are properties, DataContract deserialization also passes through that setter.
 */
using ConfigSuite.ProjectSettings;
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Kernel.History
{
    [Serializable()]
    [DataContract(Name = "HistoryItem", Namespace = "Kernel.History")]
    public class HistoryItem
    {
        string _tagName;

        [DataMember(Name = "Timestamp", Order = 1)]
        public DateTime Timestamp
        {
            get
            {
                return _timestamp;
            }

            set
            {
                _timestamp = value;
            }
        }

        DateTime _timestamp;

        [DataMember(Name = "Value", Order = 2)]
        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;

                if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                {
                    if (_value.Contains(","))
                    {
                        _value = _value.Replace(",", ".");
                    }
                }
                else
                {
                    if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                    {
                        if (_value.Contains("."))
                        {
                            _value = _value.Replace(".", ",");
                        }
                    }
                }
            }
        }
        string _value;

        [DataMember(Name = "Quality", Order = 3)]
        public int Quality
        {
            get
            {
                return _quality;
            }
            set
            {
                _quality = value;
            }
        }

        int _quality;

        [DataMember(Name = "TagName", Order = 4)]
        public string TagName
        {
            get
            {
                return _tagName;
            }
            set
            {
                _tagName = value;
            }
        }

        public HistoryItem()
        {
            _tagName = "";
        }

        /// <summary>
        /// The tag's name is not taken, so TagName stays empty; boolean tags become "1" or "0".
        /// </summary>
        public HistoryItem(Tag.ITag tag)
        {
            _tagName = "";

            if (tag is Tag.ITagBool)
            {
                Value = ((tag.Value.ValueBool ? 1 : 0)).ToString();
            }
            else
            {
                Value = tag.Value.ValueString;
            }

            Timestamp = tag.Timestamp.ValueDateTime;
            Quality = tag.Quality.ValueInt;
        }

        /// <summary>
        /// Unlike HistoryEngItem, null or unparseable value text becomes "0" here. A parsed value
        /// is rewritten in current-culture form, so "2.50" under a '.' culture becomes "2.5".
        /// TagName is reset to empty rather than copied.
        /// </summary>
        public HistoryItem(HistoryItem item)
        {
            if (item == this)
                return;

            _tagName = "";

            Timestamp = item.Timestamp;
            Quality = item.Quality;

            double parsedValue;

            if (!double.TryParse(item.Value, out parsedValue))
            {
                Value = "0";
                return;
            }

            Value = parsedValue.ToString();
        }

        /// <summary>
        /// Gives the formatted timestamp, one space and the stored value text, so a value "2,5"
        /// yields the date text followed by " 2,5"; a null value leaves nothing after the space.
        /// </summary>
        public string getTxtFormat()
        {
            string format;

            format = ProjectSettingsHandler.DateTimeHistoricsFormatWithSeparator;

            return ($"{_timestamp.ToString(format)} {_value}");
        }
    }
}
