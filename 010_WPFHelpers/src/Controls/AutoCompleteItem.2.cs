using System;

using Kernel.Helpers;

/// <summary>
/// The WPFHelpers.
/// </summary>
namespace WPFHelpers.Controls
{
    /// <summary>
    /// Defines the <see cref="AutoCompleteItem" />.
    /// </summary>
    public class AutoCompleteItem : IComparable
    {
        /// <summary>
        /// Defines the _Name.
        /// </summary>
        private string _Name;

        /// <summary>
        /// Defines the _Type.
        /// </summary>
        private string _Type;

        /// <summary>
        /// Defines the _TagType.
        /// </summary>
        private string _TagType;  //TagProperty name of Type

        /// <summary>
        /// Defines the _InsertBracketInVectors.
        /// </summary>
        private bool _InsertBracketInVectors = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="AutoCompleteItem"/> class.
        /// </summary>
        /// <param name="name">The name<see cref="string"/>.</param>
        public AutoCompleteItem(string name)
        {
            _Name = name;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AutoCompleteItem"/> class.
        /// </summary>
        /// <param name="name">The name<see cref="string"/>.</param>
        /// <param name="type">The type<see cref="string"/>.</param>
        public AutoCompleteItem(string name, string type) : this(name)
        {
            // _Type stays null here, so this item's full name is its plain name.
            _TagType = type;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AutoCompleteItem"/> class.
        /// </summary>
        /// <param name="name">The name<see cref="string"/>.</param>
        /// <param name="type">The type<see cref="Type"/>.</param>
        /// <param name="stringType">The stringType<see cref="string"/>.</param>
        public AutoCompleteItem(string name, Type type, string stringType) : this(name, type)
        {
            // The chained constructor first sets _TagType to type.Name; stringType then overrides
            // it, and it still applies when type is null.
            _TagType = stringType;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AutoCompleteItem"/> class.
        /// </summary>
        /// <param name="name">The name<see cref="string"/>.</param>
        /// <param name="type">The type<see cref="Type"/>.</param>
        public AutoCompleteItem(string name, Type type)
        {
            _Name = name;

            // A null type leaves both _Type and _TagType null.
            if (type != null)
            {
                var _Typename = type.Name;
                // A type name not listed here leaves _Type null, so FullName adds no suffix to it.
                switch (_Typename)
                {
                    case "TagManager":
                        // TagManager maps to Property, which makes FullName append "." so members
                        // can follow, e.g. "Tank1" becomes "Tank1.".
                        _Type = AutoCompleteItemTypes.Property.ToString();
                        break;
                    case "TagFloat":
                    case "TagString":
                    case "TagDateTime":
                    case "TagInteger":
                    case "TagBool":
                        _Type = AutoCompleteItemTypes.Scalar.ToString();
                        break;
                    case "TagProperty":
                        _Type = AutoCompleteItemTypes.Attribute.ToString();
                        break;
                    case "DynamicVector":
                    case "Vector1Dim":
                    case "Vector2Dim":
                    case "Vector3Dim":
                        _Type = AutoCompleteItemTypes.Vector.ToString();
                        break;
                }
                // _TagType keeps the raw class name even for types the switch did not match.
                _TagType= type.Name;
            }
        }
        /// <summary>
        /// Gets or sets the Name.
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;
            }
        }

        /// <summary>
        /// Gets or sets the Type.
        /// </summary>
        public string Type
        {
            get { return _Type; }
            set
            {
                _Type = value;
            }
        }

        /// <summary>
        /// Gets or sets the TagType.
        /// </summary>
        public string TagType
        {
            get { return _TagType; }
            set
            {
                _TagType = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether InsertBracketInVectors.
        /// </summary>
        public bool InsertBracketInVectors
        {
            get { return _InsertBracketInVectors; }
            set { _InsertBracketInVectors = value; }
        }

        /// <summary>
        /// Gets the FullName.
        /// </summary>
        public string FullName
        {
            get
            {
                if (_Type != null)
                {
                    // This property ignores InsertBracketInVectors and always adds the bracket,
                    // e.g. "Level" becomes "Level[".
                    if (_Type.Equals(AutoCompleteItemTypes.Vector.ToString()))
                        return _Name + "[";
                    if (_Type.Equals(AutoCompleteItemTypes.Property.ToString()))
                        return _Name + ".";
                }
                return _Name;
            }
        }

        /// <summary>
        /// The GetFullName.
        /// </summary>
        /// <param name="InsertBracketInVectors">The InsertBracketInVectors<see cref="bool"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        public string GetFullName(bool InsertBracketInVectors)
        {
            if (_Type != null)
            {
                // Passing false returns a vector's bare name, while Property entries still get
                // ".".
                if (_Type.Equals(AutoCompleteItemTypes.Vector.ToString()) && InsertBracketInVectors)
                    return _Name + "[";
                if (_Type.Equals(AutoCompleteItemTypes.Property.ToString()))
                    return _Name + ".";
            }
            return _Name;
        }

        /// <summary>
        /// The CompareTo.
        /// </summary>
        /// <param name="obj">The obj<see cref="object"/>.</param>
        /// <returns>The <see cref="int"/>.</returns>
        public int CompareTo(object? obj)
        {
            // Anything that is not an AutoCompleteItem returns 1, so this item counts as greater.
            // A null Name counts as lower than any other name.
            if (obj is AutoCompleteItem _entry)
            {
                if (_entry != null)
                {
                    if (_entry.Name != null)
                    {
                        if (Name != null)
                            return _entry.Name.ToString().CompareTo(Name.ToString());
                        else return 1;
                    }
                    else return string.Compare(_entry.Name, Name);
                }
                else return 1;
            }
            return 1;
        }
    }
}
