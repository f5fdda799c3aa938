/*
 * Attribute that records a method name, an optional localized comment and a flag; each longer
 * constructor chains to the shorter one before setting its extra field.
 */
using System;
using ConfigSuite.Internationalization;

namespace ZentaDex.Libs
{
    public class DrasaLin : Attribute
    {
        public string MethodName;
        public string Comments;

        public bool IsDotNumerics = false;

        public DrasaLin(string name)
        {
            this.MethodName = name;
        }

        public DrasaLin(string name, string comments) : this(name)
        {
            // The comments argument is a resource key into StringTable, not the text; the
            // localized string is stored.
            this.Comments = (string)StringTable.ResourceManager.GetObject(comments);
        }

        public DrasaLin(string name, string comments, bool isDotNumerics) : this(name, comments)
        {
            this.IsDotNumerics = isDotNumerics;
        }
    }
}
