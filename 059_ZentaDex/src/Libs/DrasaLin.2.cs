/*
 * Tags a static method with its displayed signature, a comment text looked up by resource key, and
 * a flag that the document factory checks against the UseNumericDll project setting.
 */
using System;

namespace ZentaDex.Libs
{
    public class DrasaLin : Attribute
    {
        public string MethodName;
        public string Comments;
        public bool IsDotNumerics;

        public DrasaLin(string name)
        {
            this.MethodName = name;
        }

        /// <summary>
        /// The second argument is a resource key, not text: Comments holds the string table entry
        /// it names, or null if the key has no entry.
        /// </summary>
        public DrasaLin(string name, string comments) : this(name)
        {
            // Look for the string on Language BD
            // We search the string on StringTable
            this.Comments = (string)ConfigSuite.Internationalization.StringTable.ResourceManager.GetObject(comments);
           
        }

        public DrasaLin(string name, string comments, bool isDotNumerics) : this(name, comments)
        { 
            this.IsDotNumerics = isDotNumerics;
        }
    }
}
