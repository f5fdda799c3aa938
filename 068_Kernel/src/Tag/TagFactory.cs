using System;
using System.Collections.Generic;

namespace Kernel.Tag
{
    /// <summary>
    /// Tag Factory class
    /// </summary>
    public class TagFactory
    {

        // Variables

        /// <summary>
        /// Singleton reference ot the factory for static creation.
        /// </summary>
        private static TagFactory instance;

        /// <summary>
        /// Runs once before the first use of the class, so every static CreateTag call shares this
        /// one instance.
        /// </summary>
        static TagFactory()
        {
            instance = new TagFactory();
        }

        /// <summary>
        /// Creates an instance of the requested tag type
        /// </summary>
        /// <returns>The requested tag reference.</returns>
        /// <param name="tagName">Name of the tag to retrieve.</param>
        public ITagReference CreateTagReference(String tagName)
        {
            return new TagReference(tagName);
        }

        /// <summary>
        /// Creates an instance of the requested tag type.
        /// </summary>
        /// <returns>The requested tag reference.</returns>
        /// <param name="tag">Tag referece to connect to.</param>
        public ITagReference CreateTagReference(ITag tag)
        {
            return new TagReference(tag);
        }

        /// <summary>
        /// Create a specific tag
        /// </summary>
        /// <param name="type">Tag Type.</param>
        public ITag Create(EnumTagType type)
        {
            switch (type)
            {
                case EnumTagType.Integer:
                    return new TagInteger(true);
                case EnumTagType.String:
                    return new TagString(true);
                case EnumTagType.Float:
                    return new TagFloat(true);
                case EnumTagType.Boolean:
                    return new TagBool(true);
                case EnumTagType.DateTime:
                    return new TagDateTime(true);
                // None and any other value yield null rather than an exception.
                default:
                    break;
            }
            return null;
        }

        /// <summary>
        /// Create a specific tag
        /// </summary>
        /// <param name="type">Tag Type.</param>
        public Vector1Dim Create(EnumTagType type, int size)
        {
            // A size of zero or less returns null, not an empty vector.
            if (size > 0)
            {
                // The vector is named through TagType(type), so a None type still gets a vector,
                // named after None.
                Vector1Dim vec = new Vector1Dim(TagType(type), size);
                for (int i = 0; i < size; i++)
                {
                    // A new tag is made for every slot, so no two elements share one tag object.
                    // For the type None, Create returns null and each slot is set to null.
                    vec[i] = (AbstractTypeString)Create(type);
                }
                return vec;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Creates the specified one dimensional vector type.
        /// </summary>
        /// <returns>The create.</returns>
        /// <param name="type">Type.</param>
        /// <param name="bDynamic">If set to <c>true</c> b dynamic.</param>
        /// <param name="oldTag">Old tag.</param>
        public Vector1Dim Create(EnumTagType type, bool bDynamic, Vector1Dim oldTag)
        {
            Vector1Dim result = null;
            // A null oldTag or the type None yields null, and no vector is built.
            if (oldTag == null)
            {
                result = null;
            }
            else if (type == EnumTagType.None)
            {
                result = null;
            }
            else if (bDynamic)
            {
                // A vector that is already dynamic is rebuilt with the type name and its current
                // Size1, so it keeps its length. Any other vector goes through the converting
                // constructor.
                if (oldTag is DynamicVector)
                {
                    result = new DynamicVector(type.ToString(), oldTag.Size1.ValueInt, oldTag);
                }
                else
                {
                    result = new DynamicVector(oldTag);
                }
            }
            else
            {
                result = (oldTag is DynamicVector) ? new Vector1Dim((DynamicVector)oldTag) : oldTag;
            }
            return result;
        }

        /// <summary>
        /// Create a specific tag
        /// </summary>
        /// <param name="type">Tag Type.</param>
        public Vector2Dim Create(EnumTagType type, int size1, int size2)
        {
            if (size1 > 0 && size2 > 0)
            {
                Vector2Dim vec = new Vector2Dim(TagType(type), size1, size2);
                // Index i runs outermost. Sizes 2 and 3 make 2 × 3 = 6 separate tags.
                for (int i = 0; i < size1; i++)
                {
                    for (int j = 0; j < size2; j++)
                    {
                        vec[i, j] = (AbstractTypeString)Create(type);
                    }
                }
                return vec;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Create a specific tag
        /// </summary>
        /// <param name="type">Tag Type.</param>
        public Vector3Dim Create(EnumTagType type, int size1, int size2, int size3)
        {
            // Any dimension of zero or less returns null.
            if (size1 > 0 && size2 > 0 && size3 > 0)
            {
                Vector3Dim vec = new Vector3Dim(TagType(type), size1, size2, size3);
                for (int i = 0; i < size1; i++)
                {
                    for (int j = 0; j < size2; j++)
                    {
                        // Sizes 2, 3 and 4 make 2 × 3 × 4 = 24 separate tags.
                        for (int k = 0; k < size3; k++)
                        {
                            vec[i, j, k] = (AbstractTypeString)Create(type);
                        }
                    }
                }
                return vec;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns true, if the style of the tag is atomic.
        /// </summary>
        /// <returns><c>true</c>, if atomic was ised, <c>false</c> otherwise.</returns>
        /// <param name="type">Type.</param>
        public static bool IsAtomic(string type)
        {
            // Comparison ignores case, so "integer" and "INTEGER" both match. A null type never
            // compares equal to a name, so null is not atomic.
            if (string.Compare(type, EnumTagType.Boolean.ToString(), true) == 0)
            {
                return true;
            }
            if (string.Compare(type, EnumTagType.Integer.ToString(), true) == 0)
            {
                return true;
            }
            if (string.Compare(type, EnumTagType.Float.ToString(), true) == 0)
            {
                return true;
            }
            if (string.Compare(type, EnumTagType.String.ToString(), true) == 0)
            {
                return true;
            }
            if (string.Compare(type, EnumTagType.DateTime.ToString(), true) == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true, if the style is non atomic / UDT / edited struct.
        /// </summary>
        /// <returns><c>true</c>, if UD was ised, <c>false</c> otherwise.</returns>
        /// <param name="type">Type.</param>
        public static bool IsUDT(string type)
        {
            // Any name that is not one of the five atomic names counts as a UDT, including null,
            // misspelled names and "None". Such names are then looked up through TagManager.
            return !IsAtomic(type);
        }

        /// <summary>
        /// Returns true, if the type is a valid tag type.
        /// </summary>
        /// <returns><c>true</c>, if valid type was ised, <c>false</c> otherwise.</returns>
        /// <param name="type">Type.</param>
        public static bool IsValidType(string type)
        {
            // Atomic names are accepted without looking at the UDT list.
            if (IsAtomic(type))
            {
                return true;
            }
            bool result = false;
            // The search ignores case and stops at the first matching UDT name.
            using (System.Collections.Generic.IEnumerator<string> enumerator = TagManager.UDTList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    if (string.Compare(enumerator.Current, type, true) == 0)
                    {
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Get the tag types interface implemented
        /// </summary>
        /// <value>The impl int erface types.</value>
        public static System.Collections.Generic.IList<string> TagTypes
        {
            get
            {
                System.Collections.Generic.IList<string> types = TagManager.UDTList;
                // Each name goes in at index 0, so they end up in reverse of this order. The list
                // starts Boolean, Integer, Float, String, DateTime, then the UDT names as
                // TagManager.UDTList holds them.
                types.Insert(0, EnumTagType.DateTime.ToString());
                types.Insert(0, EnumTagType.String.ToString());
                types.Insert(0, EnumTagType.Float.ToString());
                types.Insert(0, EnumTagType.Integer.ToString());
                types.Insert(0, EnumTagType.Boolean.ToString());
                return types;
            }
        }

        /// <summary>
        /// Gets the tag types interface implemented together with included screen tags.
        /// </summary>
        /// <value>The tag types screen tags.</value>
        public static System.Collections.Generic.IList<string> TagTypesScreenTags
        {
            get
            {
                System.Collections.Generic.IList<string> types = TagTypes;
                // "Generic" is inserted after the five atomic names are placed, so it is the first
                // entry of this list.
                types.Insert(0, "Generic");
                return types;
            }
        }

        /// <summary>
        /// Returns the Enum value of the type
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private EnumTagType TagType(string type)
        {
            // Comparison ignores case. Any name other than the five maps to None.
            if (string.Compare(type, EnumTagType.Boolean.ToString(), true) == 0)
            {
                return EnumTagType.Boolean;
            }
            else if (string.Compare(type, EnumTagType.Integer.ToString(), true) == 0)
            {
                return EnumTagType.Integer;
            }
            else if (string.Compare(type, EnumTagType.String.ToString(), true) == 0)
            {
                return EnumTagType.String;
            }
            else if (string.Compare(type, EnumTagType.Float.ToString(), true) == 0)
            {
                return EnumTagType.Float;
            }
            else if (string.Compare(type, EnumTagType.DateTime.ToString(), true) == 0)
            {
                return EnumTagType.DateTime;
            }
            else
            {
                return EnumTagType.None;
            }
        }

        /// <summary>
        /// Returns the string value of the type
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private string TagType(EnumTagType type)
        {
            switch (type)
            {
                case EnumTagType.Boolean:
                    return EnumTagType.Boolean.ToString();
                case EnumTagType.Integer:
                    return EnumTagType.Integer.ToString();
                case EnumTagType.String:
                    return EnumTagType.String.ToString();
                case EnumTagType.Float:
                    return EnumTagType.Float.ToString();
                case EnumTagType.DateTime:
                    return EnumTagType.DateTime.ToString();
                // Every other value, None included, maps to the name of None.
                default:
                    return EnumTagType.None.ToString();
            }
        }

        /// <summary>
        /// Create a specific tag
        /// </summary>
        /// <param name="type">Tag Type.</param>
        public object Create(string type)
        {
            if (!IsUDT(type))
            {
                // The name is turned into its enum value, ignoring case, before the tag is
                // created.
                return Create(TagType(type));
            }
            else
            {
                // When no manager is found for the name, control falls through to the final return
                // of null.
                TagManager udesc = TagManager.GetManager(type, true);
                if (udesc != null)
                {
                    return udesc.CreateInstance();
                }
            }
            return null;
        }


        /// <summary>
        /// Create a specific tag
        /// </summary>
        /// <param name="type">Tag Type.</param>
        public Vector1Dim Create(string type, int size)
        {
            if (size > 0)
            {
                if (!IsUDT(type))
                {
                    return Create(TagType(type), size);
                }
                else
                {
                    // A UDT vector carries the UDT name as its type, while the atomic path passes
                    // the enum name from TagType.
                    Vector1Dim vec = new Vector1Dim(type, size);
                    for (int i = 0; i < size; i++)
                    {
                        // Each element is a fresh instance from Create(string). It is null when no
                        // manager exists for the name.
                        vec[i] = (TagManager)Create(type);
                    }
                    return vec;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Creates the specified one dimensional vector type.
        /// </summary>
        /// <returns>The create.</returns>
        /// <param name="type">Type name of the UDT.</param>
        /// <param name="bDynamic">If set to <c>true</c> it is created as dynamic vector.</param>
        /// <param name="oldTag">Already existing tag or vector.</param>
        public Vector1Dim Create(string type, bool bDynamic, Vector1Dim oldTag)
        {
            // A null oldTag is checked before the type, so it yields null for any type name.
            if (oldTag == null)
            {
                return null;
            }
            else if (IsUDT(type))
            {
                // Same split as the enum overload, but the UDT name itself is passed on as the
                // type.
                if (bDynamic)
                {
                    if (!(oldTag is DynamicVector))
                    {
                        return new DynamicVector(oldTag);
                    }
                    else
                    {
                        return new DynamicVector(type, oldTag.Size1.ValueInt, oldTag);
                    }
                }
                else
                {
                    return (oldTag is DynamicVector) ? new Vector1Dim((DynamicVector)oldTag) : oldTag;
                }
            }
            else
            {
                // Only the five atomic names reach this branch, since all others were taken as UDT
                // above. The enum overload therefore never gets None from this path.
                return Create(TagType(type), bDynamic, oldTag);
            }
        }

        /// <summary>
        /// Create a specific tag
        /// </summary>
        /// <param name="type">Tag Type.</param>
        public Vector2Dim Create(string type, int size1, int size2)
        {
            if (size1 > 0 && size2 > 0)
            {
                if (!IsUDT(type))
                {
                    return Create(TagType(type), size1, size2);
                }
                else
                {
                    Vector2Dim vec = new Vector2Dim(type, size1, size2);
                    for (int i = 0; i < size1; i++)
                    {
                        for (int j = 0; j < size2; j++)
                        {
                            vec[i, j] = (TagManager)Create(type);
                        }
                    }
                    return vec;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Create a specific tag
        /// </summary>
        /// <param name="type">Tag Type.</param>
        public Vector3Dim Create(string type, int size1, int size2, int size3)
        {
            if (size1 > 0 && size2 > 0 && size3 > 0)
            {
                if (!IsUDT(type))
                {
                    return Create(TagType(type), size1, size2, size3);
                }
                else
                {
                    Vector3Dim vec = new Vector3Dim(type, size1, size2, size3);
                    for (int i = 0; i < size1; i++)
                    {
                        for (int j = 0; j < size2; j++)
                        {
                            for (int k = 0; k < size3; k++)
                            {
                                vec[i, j, k] = (TagManager)Create(type);
                            }
                        }
                    }
                    return vec;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Creates the tag.
        /// </summary>
        /// <returns>The tag.</returns>
        /// <param name="type">Type.</param>
        public static object CreateTag(string type)
        {
            return instance.Create(type);
        }

        /// <summary>
        /// Creates the tag.
        /// </summary>
        /// <returns>The tag.</returns>
        /// <param name="type">Type.</param>
        /// <param name="dim1">Dim1.</param>
        public static object CreateTag(string type, int dim1)
        {
            return instance.Create(type, dim1);
        }

        /// <summary>
        /// Creates the tag.
        /// </summary>
        /// <returns>The tag.</returns>
        /// <param name="type">Type.</param>
        /// <param name="dim1">Dim1.</param>
        /// <param name="dim2">Dim2.</param>
        public static object CreateTag(string type, int dim1, int dim2)
        {
            return instance.Create(type, dim1, dim2);
        }

        /// <summary>
        /// Creates the tag.
        /// </summary>
        /// <returns>The tag.</returns>
        /// <param name="type">Type.</param>
        /// <param name="dim1">Dim1.</param>
        /// <param name="dim2">Dim2.</param>
        /// <param name="dim3">Dim3.</param>
        public static object CreateTag(string type, int dim1, int dim2, int dim3)
        {
            return instance.Create(type, dim1, dim2, dim3);
        }

        /// <summary>
        /// Create a specific tag
        /// </summary>
        /// <param name="type">Tag Type.</param>
        public static object CreateTag(EnumTagType type)
        {
            return instance.Create(type);
        }

        /// <summary>
        /// Create a specific dynamic vector tag
        /// </summary>
        /// <param name="type">Tag Type.</param>
        public static object CreateDynamicVector(string type)
        {
            // Size 1 is positive, so this call always returns a vector and oldTag is never null
            // here. The one-element vector is the seed the dynamic vector is built from.
            Vector1Dim oldTag = CreateTag(type, 1) as Vector1Dim;
            return instance.Create(type, true, oldTag);
        }
    }
}
