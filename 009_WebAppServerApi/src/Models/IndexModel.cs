/*
 * Carries a handful of string, integer and character-array inputs as independent read-write
 * properties. None validates its value or checks it against another, so a StartIndex beyond the
 * length of Source is kept as given.
 */
namespace WebAppServerApi.Models
{
    public class IndexModel
    {
        private string source;
        private string value;
        private int startIndex;
        private int count;
        private char[] anyOf;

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

        public string Value
        {
            get
            {
                return this.value;
            }
            set
            {
                // this.value is needed because the setter's implicit parameter is also named
                // value; a bare value = value would leave the field unset.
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
    }
}
