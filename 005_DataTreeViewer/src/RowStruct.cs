/*
 * Holds one row of a tag tree: a parent link, the tag it shows, its row type and flags, plus the
 * name, value, timestamp and quality text shown for it. Changes to those four strings are reported
 * through PropertyChanged via SetChanged, while the other properties change silently. The
 * read-only flags are computed from isProp, IsZeroLevel, IsTypeOrSystemTag and rowType instead of
 * being stored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Kernel.Tag;


namespace DataTreeViewer
{
    [Serializable]
    public class RowStruct : INotifyPropertyChanged
    {
        public const string RowStructError = "Error";

        RowStruct parentRowStruct;
        public RowStruct parent { get { return parentRowStruct; } set { parentRowStruct = value; } }
        ITagProperty __tagProperty;
        public ITagProperty Tag { get { return __tagProperty; } set { __tagProperty = value; } }
        RowStructType type;
        /// <summary>
        /// Ignores same-value assignments but, unlike the string properties below, raises no change
        /// notification.
        /// </summary>
        public RowStructType rowType { get { return type; } set { if (type == value) return; type = value; } }
        public string rowStringType { get; set; }
        public List<ITagEvent> tagEvent { get; set; }
        public List<String> expressionTags { get; set; }
        public bool isEnabled { get; set; }

        public Type DataType { get; set; }

        public string isITag { get; set; }
        public bool isProp { get; set; }
        bool __isSystemTag;
        public bool IsTypeOrSystemTag { get { return __isSystemTag; } set { if (__isSystemTag == value) return; __isSystemTag = value; } }
        bool __iszeroLevel;
        public bool IsZeroLevel { get { return __iszeroLevel; } set { if (__iszeroLevel == value) return; __iszeroLevel = value; } }
        public string isDeleted { get; set; }

        string __tagName = "";
        /// <summary>
        /// Each of these four strings starts empty, returns early when assigned its current value,
        /// and otherwise notifies subscribers under its own property name.
        /// </summary>
        public string tagName { get { return __tagName; } set { if (__tagName == value) return; __tagName = value; SetChanged(nameof(tagName)); } }
        string __value = "";
        public string value { get { return __value; } set { if (__value == value) return; __value = value; SetChanged("value"); } }
        string __timeStamp = "";
        public string timeStamp { get { return __timeStamp; } set { if (__timeStamp == value) return; __timeStamp = value; SetChanged(nameof(timeStamp)); } }
        string __quality = "";
        public string quality { get { return __quality; } set { if (__quality == value) return; __quality = value; SetChanged("quality"); } }

        /// <summary>
        /// A property row below level zero is always read-only; otherwise the type/system flag
        /// decides, so isProp true with IsZeroLevel true and IsTypeOrSystemTag false gives false.
        /// Assigned values are discarded.
        /// </summary>
        public bool isReadOnly
        {
            get
            {
                if (this.isProp && !IsZeroLevel)
                {
                    return true;
                }
                return IsTypeOrSystemTag;
            }
            set
            {

            }
        }

        /// <summary>
        /// Value editing is blocked for expression rows, for read-only rows, and for rows whose
        /// type casts to -1; the setter also discards input.
        /// </summary>
        public bool isReadOnlyValue
        {
            get
            {
                if (this.rowType == Kernel.Tag.RowStructType.EXPRESSION)
                {
                    return true;
                }
                else if (isReadOnly)
                    return true;
                else
                {
                    return (int)this.rowType == -1;
                }
            }
            set
            {

            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        public void SetChanged(string propertyName)
        {
            // Does nothing when no handler is attached.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
