/*
 * Bundles a wide set of optional string-operation inputs as independent read-write properties,
 * none of which validates or depends on another. Every field starts at its type's default until
 * set: null for the strings and arrays, 0 for the integers, and '\0' for PaddingChar. A consumer
 * therefore cannot tell an unset number from an explicit zero. The array getters return the stored
 * references, so element changes made through them alter the model.
 */
namespace WebAppServerApi.Models
{
    public class SourceModel
    {
        private string source;
        /// <summary>
        /// Declared as object beside the string Source, so it can hold any value, and callers must
        /// cast it themselves.
        /// </summary>
        private object sourceObject;
        private string value;
        private int startIndex;
        private int count;
        private char[] anyOf;
        private int totalWidth;
        private char paddingChar;
        private string oldValue;
        private string newValue;
        private char[] separator;
        private int len;
        /// <summary>
        /// Unlike Separator and AnyOf, this is an array of strings, so each entry may hold several
        /// characters or be null.
        /// </summary>
        private string[] trimChars;

        public string Source
        {
            get
            {
                return source;
            }
            set
            {
                source = value;
            }
        }

        public object SourceObject
        {
            get
            {
                return sourceObject;
            }
            set
            {
                sourceObject = value;
            }
        }

        public string Value
        {
            get
            {
                return this.value;
            }
            set
            {
                // The this qualifier keeps the field distinct from the setter's implicit value
                // parameter; without it the assignment would target the parameter itself.
                this.value = value;
            }
        }

        public int StartIndex
        {
            get
            {
                return startIndex;
            }
            set
            {
                startIndex = value;
            }
        }

        public int Count
        {
            get
            {
                return count;
            }
            set
            {
                count = value;
            }
        }

        public char[] AnyOf
        {
            get
            {
                return anyOf;
            }
            set
            {
                anyOf = value;
            }
        }

        public int TotalWidth
        {
            get
            {
                return totalWidth;
            }
            set
            {
                // Kept as given; a negative width, or one smaller than Source, is not rejected
                // here.
                totalWidth = value;
            }
        }

        public char PaddingChar
        {
            get
            {
                return paddingChar;
            }
            set
            {
                paddingChar = value;
            }
        }

        public string OldValue
        {
            get
            {
                return oldValue;
            }
            set
            {
                oldValue = value;
            }
        }

        public string NewValue
        {
            get
            {
                return newValue;
            }
            set
            {
                newValue = value;
            }
        }

        public char[] Separator
        {
            get
            {
                return separator;
            }
            set
            {
                separator = value;
            }
        }

        public int Len
        {
            get
            {
                return len;
            }
            set
            {
                len = value;
            }
        }

        public string[] TrimChars
        {
            get
            {
                return trimChars;
            }
            set
            {
                trimChars = value;
            }
        }
    }
}
