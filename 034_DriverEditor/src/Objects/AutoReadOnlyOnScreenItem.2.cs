/*
 * Holds a tag reference and a read flag as plain settable state, with no checks on what is
 * assigned.
 */
using Kernel.Tag;

namespace DriverEditor.Objects
{
    public class AutoReadOnlyOnScreenItem
    {
        private ITag currentTag;
        private bool currentValue;

        public ITag Tag
        {
            get
            {
                return currentTag;
            }
            set
            {
                currentTag = value;
            }
        }
        public bool CanRead
        {
            get
            {
                return this.currentValue;
            }
            set
            {
                // Assigning the value already held returns early, so the field is written only on
                // a real change.
                if (value == this.currentValue)
                {
                    return;
                }

                this.currentValue = value;
            }
        }
    }
}
