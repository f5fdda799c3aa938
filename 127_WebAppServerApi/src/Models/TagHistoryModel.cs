/*
 * Carries a single tag name, a list of tag names, start and end values as doubles, and a long
 * interval. Each is a plain get/set value, and the public names match the fields without the Local
 * suffix.
 */
namespace WebAppServerApi.Models
{
    public class TagHistoryModel
    {
        string tagNameLocal;
        /// <summary>
        /// Null until set. The getter returns the stored list itself, not a copy, so a caller that
        /// adds names changes this instance.
        /// </summary>
        System.Collections.Generic.List<string> tagsNameLocal;
        /// <summary>
        /// Nothing ties the two bounds together, so endDate may be below startDate, and interval
        /// may be zero or negative.
        /// </summary>
        double startDateLocal;
        double endDateLocal;
        long intervalLocal;

        public string tagName
        {
            get
            {
                return this.tagNameLocal;
            }
            set
            {
                this.tagNameLocal = value;
            }
        }

        public System.Collections.Generic.List<string> tagsName
        {
            get
            {
                return this.tagsNameLocal;
            }
            set
            {
                this.tagsNameLocal = value;
            }
        }

        public double startDate
        {
            get
            {
                return this.startDateLocal;
            }
            set
            {
                this.startDateLocal = value;
            }
        }

        public double endDate
        {
            get
            {
                return this.endDateLocal;
            }
            set
            {
                this.endDateLocal = value;
            }
        }

        public long interval
        {
            get
            {
                return this.intervalLocal;
            }
            set
            {
                this.intervalLocal = value;
            }
        }
    }
}
