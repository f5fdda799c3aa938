#region

using System.Diagnostics.CodeAnalysis;

#endregion

namespace WPFHelpers.Controls
{
    using System;
    using Kernel.Helpers;

    /// <summary>
    /// Item to display in the Autocomplete Listview
    /// </summary>
    public class AutoCompleteItem : IComparable
    {
        /// <summary>
        /// Unqualified name of the tag's type, exposed as TagType; may be null.
        /// </summary>
        private string fullname;
        /// <summary>
        /// Unused by the members shown; the item kind is kept in typeString.
        /// </summary>
        private string type;
        /// <summary>
        /// Item kind as the text of an AutoCompleteItemTypes value; it decides the suffix FullName
        /// adds.
        /// </summary>
        private string typeString;
        private bool useArrayBracket = true;

        /// <summary>
        /// Create Item to display in the Autocomplete Listview
        /// </summary>
        /// <param name="name">property name</param>
        public AutoCompleteItem(string name)
        {
            this.fullname = name;
        }

        /// <summary>
        /// Create Item to display in the Autocomplete Listview
        /// </summary>
        /// <param name="name">property name</param>
        /// <param name="type">property type</param>
        public AutoCompleteItem(string name, string type)
            : this(name)
        {
            this.type = type;
        }

        /// <summary>
        /// The kind comes from the Type's name, then TagType is replaced by stringType.
        /// </summary>
        public AutoCompleteItem(string name, Type type, string stringType)
            : this(name, type)
        {
            this.type = stringType;
        }

        /// <summary>
        /// Create Item to display in the Autocomplete Listview
        /// </summary>
        /// <param name="name">property name</param>
        /// <param name="type">property type</param>
        public AutoCompleteItem(string name, Type type)
        {
            // The kind is worked out from the type's short name. An unknown or null type leaves
            // Type null, so the name is inserted bare.
            this.fullname = name;
            this.useArrayBracket = true;
            string compareWith = "";
            // A null type is compared as an empty string and falls to the default branch.
            if (type != null)
            {
                compareWith = type.Name;
            }

            switch (compareWith)
            {
                case "TagManager":
                    this.typeString = AutoCompleteItemTypes.TagManager.ToString();
                    break;
                case "TagDateTime":
                case "TagString":
                case "TagFloat":
                case "TagInteger":
                case "TagBool":
                    this.typeString = AutoCompleteItemTypes.Property.ToString();
                    break;
                case "TagProperty":
                    this.typeString = AutoCompleteItemTypes.ITag.ToString();
                    break;
                case "DynamicVector":
                case "Vector1Dim":
                case "Vector2Dim":
                case "Vector3Dim":
                    this.typeString = AutoCompleteItemTypes.Vector.ToString();
                    break;
                default:
                    break;
            }

            // Only the short name is stored, so types from different namespaces with the same name
            // look alike.
            this.type = type?.Name;
        }

        /// <summary>
        /// Property name
        /// </summary>
        public string Name
        {
            get
            {
                return this.fullname;
            }

            set
            {
                this.fullname = value;
            }
        }

        /// <summary>
        /// item type like (Tag/Property/Vector)
        /// </summary>
        public string Type
        {
            get
            {
                return this.typeString;
            }

            set
            {
                this.typeString = value;
            }
        }

        public string TagType
        {
            get
            {
                return this.type;
            }

            set
            {
                this.type = value;
            }
        }

        public bool InsertBracketInVectors
        {
            get
            {
                return this.useArrayBracket;
            }

            set
            {
                this.useArrayBracket = value;
            }
        }

        /// <summary>
        /// Get Full Path of item
        /// </summary>
        public string FullName
        {
            get
            {
                // A Tag is a group, so "." is appended to list its members; for example "Motor"
                // becomes "Motor.".
                if (this.typeString != null && this.typeString.Equals(AutoCompleteItemTypes.TagManager.ToString()))
                {
                    return this.fullname + ".";
                }
                else if (this.typeString != null && this.typeString.Equals(AutoCompleteItemTypes.Vector.ToString()))
                {
                    // inserts bracket ter if vector is selected
                    return this.fullname + "[";
                }
                else
                {
                    // insert normal name
                    return this.fullname;
                }
            }
        }

        /// <summary>
        /// Same as FullName, except that the flag decides whether a Vector gets "[". A Tag always
        /// gets ".".
        /// </summary>
        public string GetFullName(bool InsertBracketInVectors)
        {
            if (this.typeString != null && this.typeString.Equals(AutoCompleteItemTypes.TagManager.ToString()))
            {
                return this.fullname + ".";
            }
            else if (this.typeString != null && this.typeString.Equals(AutoCompleteItemTypes.Vector.ToString()) && InsertBracketInVectors)
            {
                // inserts bracket ter if vector is selected
                return this.fullname + "[";
            }
            else
            {
                // insert normal name
                return this.fullname;
            }
        }

        /// <summary>
        /// The argument's name is compared with this one, so sorting with this comparer orders
        /// names descending.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is AutoCompleteItem cacheItem)
            {
                if (cacheItem.Name != null && this.Name != null)
                {
                    return cacheItem.Name.ToString().CompareTo(this.Name.ToString());
                }
                else
                {
                    // When either name is null, a null name counts as lower than any other name.
                    return string.Compare(cacheItem.Name, this.Name);
                }
            }
            else
            {
                return 1;
            }
        }
    }
}
