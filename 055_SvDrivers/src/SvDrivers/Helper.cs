using System;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace SvDrivers
{
    public abstract class Helper
    {
        /// <summary>
        /// Return the bit position on 'tagName' param, taken from the text after the '.' separator.
        /// So the param 'tagName' should be like "Tag.10", then, this function
        /// will return the number after the separator, in this case the number <c>10</c>.
        /// Names with more than one separator are not accepted.
        /// </summary>
        /// <param name="tagName">Tag name to get the bit position.</param>
        /// <returns>Return the <c>int</c> bit number, <c>0</c> if the name has no separator, or <c>int.MinValue</c> if it was not possible to get it.</returns>

        public static int GetBitPosition(string tagName)
        {
            int bitPosition;
            string[] splitTagName;

            bitPosition = 0;

            // Null or a name without '.' returns 0, which looks the same as an explicit bit 0,
            // e.g. "Tag.0".
            if (tagName != null && tagName.Contains("."))
            {
                splitTagName = tagName.Split('.', System.StringSplitOptions.None);

                // "A.B.C" splits into three parts and is rejected rather than taking the last
                // part.
                if (splitTagName.Length > 2)
                {
                    return int.MinValue;
                }
                else if (int.TryParse(splitTagName[splitTagName.Length - 1], out bitPosition))
                {
                    return bitPosition;
                }

                // Reached when the suffix is not an int, e.g. "Tag." or "Tag.x". A signed suffix
                // such as "Tag.-1" parses and returns -1.
                return int.MinValue;
            }

            return bitPosition;
        }

        /// <summary>
        /// Return the correspondent type from string parameter. The value can be index number from document (8) or type name (UINT).
        /// </summary>
        /// <param name="tagTypeIndex">Index number or name of the type.</param>
        /// <returns>Return a string representation from type.</returns>

        public static string GetTagType(string tagTypeIndex)
        {
            int tagTypeIndexChars;
            char tagTypeIndexChar;

            // Null falls through and returns null.
            if (tagTypeIndex != null)
            {
                tagTypeIndexChars = tagTypeIndex.Length;

                // Single digits 0 to 9 map to type names; two-digit indexes 10 to 12 are handled
                // below.
                if (tagTypeIndexChars == 1)
                {
                    tagTypeIndexChar = tagTypeIndex[0];

                    switch (tagTypeIndexChar)
                    {
                        case '0':

                            return "BOOL";

                        case '1':

                            return "SINT";

                        case '2':

                            return "INT";

                        case '3':

                            return "DINT";

                        case '4':

                            return "REAL";

                        case '5':

                            return "STRING";

                        case '6':

                            return "LINT";

                        case '7':

                            return "USINT";

                        case '8':

                            return "UINT";

                        case '9':

                            return "UDINT";
                    }
                }
                else if (tagTypeIndexChars == 2)
                {
                    tagTypeIndexChar = tagTypeIndex[1];

                    switch (tagTypeIndex)
                    {
                        case "10":

                            return "ULINT";

                        case "11":

                            return "LREAL";

                        case "12":

                            return "DWORD";
                    }
                }
            }

            // Anything unmatched, such as "UINT" or "13", comes back unchanged, with its case
            // kept.
            return tagTypeIndex;
        }

        /// <summary>
        /// Return the size from type using a string representation of type or the index from document.
        /// </summary>
        /// <param name="tagType">Type of tag</param>
        /// <returns>Return of int with the tag size.</returns>

        public static int GetTagSize(string tagType)
        {
            string tagFullType;

            // Indexes and names go through the same path, and upper-casing makes "uint" and "8"
            // both give 2.
            tagFullType = GetTagType(tagType)?.ToUpper();

            if (tagFullType != null)
            {
                switch (tagFullType)
                {
                    case "BOOL":

                        return 1;

                    case "SINT":

                        return 1;

                    case "REAL":

                        return 4;

                    case "LREAL":

                        return 8;

                    case "STRING":

                        // STRING gets a fixed size, not one based on its content.
                        return 250;

                    case "INT":

                        return 2;

                    case "LINT":

                        return 8;

                    case "ULINT":

                        return 8;

                    case "UDINT":

                        return 4;

                    case "USINT":

                        return 1;

                    case "UINT":

                        return 2;

                    case "DINT":

                        return 4;

                    case "DWORD":

                        return 4;
                }
            }

            // Any type not listed above, including null and unknown names, falls back to 2.
            return 2;
        }
    }
}
