/*
 * Holds one history sample (value text, quality and tick timestamp) and converts it to and from a
 * pipe-separated text line. Instances come from a live tag or from a HistoryItem, and every
 * assignment through Value rewrites the decimal separator to the current culture's.
 * WriteItemDeadBand decides whether a new sample is stored by comparing it with the last value and
 * quality kept on the IHistoryItem, then updates those. Only Value, Quality and Timestamp take
 * part in serialization, text lines and equality.
 */
using Kernel.Helpers;
using Kernel.Tag;
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Kernel.History
{
    /// <summary>
    /// DataContractSerializer reads and writes the private fields directly, so values restored that
    /// way skip the separator rewrite in the Value setter.
    /// </summary>
    [DataContract(Name = "HistoryEngItem", Namespace = "HistoryEngine")]
    public class HistoryEngItem : IEquatable<HistoryEngItem>
    {
        [DataMember(Name = "Value", Order = 1)]
        string _value;

        [DataMember(Name = "Quality", Order = 2)]
        int _quality;

        [DataMember(Name = "Timestamp", Order = 3)]
        long _timestamp;
        public long Timestamp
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
        public string Value
        {
            get
            {
                return _value;
            }

            set
            {
                _value = value;

                // Under a '.' culture "2,5" becomes "2.5", and under a ',' culture "2.5" becomes
                // "2,5". Every occurrence is replaced, so "1,234.5" under a '.' culture becomes
                // "1.234.5". Cultures with any other separator keep the text as given.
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
        public DateTime TimeFormatted
        {
            get
            {
                return new DateTime(_timestamp);
            }

            set
            {
                _timestamp = value.Ticks;
            }
        }

        /// <summary>
        /// Not a data member and not part of Serialize, Deserialize or Equals; it only feeds the
        /// runtime tag lookup in WriteItemDeadBand.
        /// </summary>
        string _tagName;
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

        public HistoryEngItem()
        {

        }

        public HistoryEngItem(ITag tag)
        {
            string tagName;
            if (tag is ITagBool)
            {
                int boolValue = (tag.Value.ValueBool ? 1 : 0);

                //converting the bool to the enghistory format (1/0)
                Value = boolValue.ToString();
            }
            else
            {
                Value = tag.Value.ValueString;
            }

            Quality = tag.Quality.ValueInt;

            //save the item timestamp
            Timestamp = tag.Timestamp.ValueDateTime.Ticks;

            tagName = tag.Name.ValueString;

            // Only the part after the last '/' is kept, so "a/b/c" becomes "c".
            if (tagName.Contains('/'))
            {
                //in case of a tag name like ns-2:/SineWave_1
                // we want to remove the /
                TagName = tagName.Substring(tagName.LastIndexOf('/') + 1);
            }
            else
            {
                TagName = tagName;
            }

        }
        /// <summary>
        /// TagName is not copied from the source item and stays null.
        /// </summary>
        public HistoryEngItem(HistoryItem item)
        {
            double parsedValue;
            Quality = item.Quality;

            //save the item timestamp
            Timestamp = item.Timestamp.Ticks;

            // Parsing and ToString both use the current culture, so "2.50" under a '.' culture
            // becomes "2.5". Unparseable text is kept as it is ("0" when null).
            if (double.TryParse(item.Value, out parsedValue))
            {
                Value = parsedValue.ToString();
            }
            else
            {
                Value = item.Value ?? "0";
            }
        }

        /// <summary>
        /// Produces "Value|Quality|Timestamp" with current-culture number text, for example
        /// "2,5|0|1000"; TagName is not written.
        /// </summary>
        public string Serialize()
        {
            return $"{Value.ToString()}|{Quality.ToString()}|{Timestamp.ToString()}";
        }

        /// <summary>
        /// Exactly three '|'-separated parts are required, so an empty line, or a value that itself
        /// contains '|', yields null. Non-numeric quality or timestamp text makes int.Parse or
        /// long.Parse throw instead.
        /// </summary>
        public static HistoryEngItem? Deserialize(string sLine)
        {
            if (string.IsNullOrEmpty(sLine))
            { return null; }

            string[]? parts = sLine.Split('|');

            if (parts.Length == 3)
            {
                return new HistoryEngItem()
                {
                    Value = parts[0],
                    Quality = int.Parse(parts[1]),
                    Timestamp = long.Parse(parts[2])
                };
            }

            return null;
        }

        /// <summary>
        /// TagName is ignored, so samples of different tags with equal value, quality and timestamp
        /// compare equal; GetHashCode hashes the same three fields.
        /// </summary>
        public bool Equals(HistoryEngItem? other)
        {
            if (other == null)
                return false;

            // Compare Items based on their value, quality and timestamp.
            if ((Value == other.Value)
                && (Quality == other.Quality))
                return Timestamp == other.Timestamp;
            else
                return false;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as HistoryEngItem);
        }

        public override int GetHashCode()
        {
            return (Value, Quality, Timestamp).GetHashCode();
        }

        /// <summary>
        /// A missed save trigger or a missing runtime tag returns false without touching the stored
        /// last value and quality. Otherwise this sample becomes the last one even when false is
        /// returned, so the baseline follows every sample: with last "10", dead band 0.5 and
        /// samples 10.4 then 10.8, each difference is 0.4 and neither is written.
        /// </summary>
        public bool WriteItemDeadBand(IHistoryItem historyItem)
        {
            bool writeItem;
            ITag? runtimeTag;
            double currentValue, lastValue;

            if (!historyItem.EvaluateSaveTrigger())
            {
                return false;
            }

            //first process always true
            writeItem = true;

            if (!string.IsNullOrEmpty(historyItem.LastValue))
            {
                runtimeTag = TagManager.GetRuntimeTagFromTagName(TagName) as ITag;

                if (runtimeTag == null)
                {
                    return false;
                }

                // Only numeric tags with unchanged quality are filtered; a quality change or a
                // non-numeric tag is always written. double.Parse uses the current culture and
                // throws on text it cannot read.
                if (runtimeTag is ITagNumeric)
                {
                    if (Quality == historyItem.LastQuality)
                    {
                        currentValue = double.Parse(Value);
                        lastValue = double.Parse(historyItem.LastValue);

                        writeItem = Math.Abs(currentValue - lastValue) > (Math.Abs(historyItem.TagChangeDeadBand));
                    }
                    else
                    {
                        writeItem = true;
                    }
                }
            }

            historyItem.LastQuality = Quality;
            historyItem.LastValue = Value;

            return writeItem;
        }
    }
}
