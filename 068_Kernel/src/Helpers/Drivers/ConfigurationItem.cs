/*
 * Holds the settings of one configuration entry as mutable properties, each a plain pass-through
 * to a private field with no validation, conversion or change notification. Layout values such as
 * row, margins and width are kept as strings, so any unit or numeric parsing is left to whoever
 * reads them. The class has no methods; a caller creates it with the parameterless constructor and
 * fills it through the setters in any order.
 */
using System.Collections.Generic;

namespace Kernel.Helpers.Drivers
{
    public class ConfigurationItem
    {
        /// <summary>
        /// False until set; the constructor leaves it at the bool default.
        /// </summary>
        private bool show;

        public bool Show
        {
            get
            {
                return show;
            }
            set
            {
                show = value;
            }
        }

        private string name;

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        private string defaultValue;

        public string DefaultValue
        {
            get
            {
                return defaultValue;
            }
            set
            {
                defaultValue = value;
            }
        }

        private string component;

        public string Component
        {
            get
            {
                return component;
            }
            set
            {
                component = value;
            }
        }

        private string label;

        public string Label
        {
            get
            {
                return label;
            }
            set
            {
                label = value;
            }
        }

        /// <summary>
        /// Like show, false until a caller sets it.
        /// </summary>
        private bool comm;

        public bool Comm
        {
            get
            {
                return comm;
            }
            set
            {
                comm = value;
            }
        }

        private string row;

        public string Row
        {
            get
            {
                return row;
            }
            set
            {
                row = value;
            }
        }

        private string marginLeft;

        public string MarginLeft
        {
            get
            {
                return marginLeft;
            }
            set
            {
                marginLeft = value;
            }
        }

        private string marginRight;

        public string MarginRight
        {
            get
            {
                return marginRight;
            }
            set
            {
                marginRight = value;
            }
        }

        private string width;

        public string Width
        {
            get
            {
                return width;
            }
            set
            {
                width = value;
            }
        }

        /// <summary>
        /// Null until assigned, not an empty list; the setter keeps the caller's list by reference,
        /// so later changes to that list show through Items.
        /// </summary>
        private List<string> items;

        public List<string> Items
        {
            get
            {
                return items;
            }
            set
            {
                items = value;
            }
        }

        /// <summary>
        /// The explicit null is the same as the field default, so readers must check for null
        /// before looking up keys.
        /// </summary>
        private Dictionary<string, string> itemsDictionary = null;

        public Dictionary<string, string> ItemsDictionary
        {
            get
            {
                return itemsDictionary;
            }
            set
            {
                itemsDictionary = value;
            }
        }

        /// <summary>
        /// KeyValuePair is a struct, so before any assignment this holds default(KeyValuePair),
        /// whose Key and Value are both null even though the property itself is never null.
        /// </summary>
        private KeyValuePair<string, List<string>> visibleDepedency;

        public KeyValuePair<string, List<string>> VisibleDepedency
        {
            get
            {
                return visibleDepedency;
            }
            set
            {
                visibleDepedency = value;
            }
        }

        private bool isWorksheet;

        public bool IsWorksheet
        {
            get
            {
                return isWorksheet;
            }
            set
            {
                isWorksheet = value;
            }
        }

        /// <summary>
        /// Sets nothing, so every bool starts false and every string and collection starts null.
        /// </summary>
        public ConfigurationItem()
        {
        }
    }
}
