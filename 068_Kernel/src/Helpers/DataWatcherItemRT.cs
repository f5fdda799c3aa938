/*
 * Adds to a watched entry references to tag properties for its value, quality, timestamp and a
 * size entry. The constructor only passes the four identity values to the base, so these
 * references stay null until a caller assigns them.
 */
#pragma warning disable


namespace Kernel.Helpers
{
    public class DataWatcherItemRT : DataWatcherItem
    {
        private Kernel.Tag.ITagProperty _TagValue;
        public Kernel.Tag.ITagProperty TagValue {
            get { return _TagValue; }
            set
            {
                // Compares references, so assigning the same property object again returns without
                // writing the field.
                if (_TagValue == value)
                    return;
                _TagValue = value;
            }
        }
        private Kernel.Tag.ITagProperty _TagQuality;
        public Kernel.Tag.ITagProperty TagQuality {
            get { return _TagQuality; }
            set
            {
                if (_TagQuality == value)
                    return;
                _TagQuality = value;
            }
        }
        private Kernel.Tag.ITagProperty _TagTimestamp;
        public Kernel.Tag.ITagProperty TagTimestamp {
            get { return _TagTimestamp; }
            set
            {
                if (_TagTimestamp == value)
                    return;
                _TagTimestamp = value;
            }
        }
        private Kernel.Tag.ITagProperty _TagSize1;
        public Kernel.Tag.ITagProperty TagSize1 {
            get { return _TagSize1; }
            // Unlike the three setters above, this one has no same-value check.
            set { _TagSize1 = value; }
        }
        public DataWatcherItemRT(string tagName, Kernel.Tag.RowStructType rowType, string type, string index)
            : base(tagName, rowType, type, index)
        {

        }
    }
}
