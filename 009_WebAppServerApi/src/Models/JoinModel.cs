/*
 * Groups a separator, values in two shapes and an index range as plain read-write properties with
 * no logic between them. Which of Values or Value a consumer reads is not decided here, and both
 * may be set at once.
 */
namespace WebAppServerApi.Models
{
    public class JoinModel
    {
        private string separator;
        /// <summary>
        /// Typed object, so it accepts any value, boxed value types included, and a reader must
        /// cast or type-test it before use.
        /// </summary>
        private object values;
        private string[] value;
        private int startIndex;
        private int count;

        public string Separator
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

        public object Values
        {
            get
            {
                return values;
            }
            set
            {
                values = value;
            }
        }

        public string[] Value
        {
            get
            {
                return this.value;
            }
            set
            {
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
    }
}
