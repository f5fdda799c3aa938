/*
 * Holds one entry of an import tree on top of ClassViewModel, adding the entry's function code and
 * a conflict flag. Both are set only in the constructors, and the flag picks the colour name that
 * DisplayColor returns.
 */
using WPFHelpers.Dialogs;

namespace FunctionLibrary.Dialogs
{
    public class ImportClassViewModel : ClassViewModel
    {
        string _functionCode;
        bool _hasConflict;
        /// <summary>
        /// Used for an entry without code, so FunctionCode stays an empty string.
        /// </summary>
        public ImportClassViewModel(string name, bool isClass, bool hasConflict): base(name, isClass)
        {
            _functionCode = "";
            _hasConflict = hasConflict;
        }

        /// <summary>
        /// The code argument replaces the empty default, so a null code is stored as null.
        /// </summary>
        public ImportClassViewModel(string name, bool isClass, ImportClassViewModel oParent, bool hasConflict, string code, string summary) : base(name, isClass, oParent, summary)
        {
            _functionCode = "";
            _hasConflict = hasConflict;
            _functionCode = code;
        }

        /// <summary>
        /// Same as the previous constructor, but also passes importDiretive to the base.
        /// </summary>
        public ImportClassViewModel(string name, string importDiretive, bool isClass, ImportClassViewModel oParent, bool hasConflict, string code, string summary) : base(name, importDiretive, isClass, oParent, summary)
        {
            _functionCode = "";
            _hasConflict = hasConflict;
            _functionCode = code;
        }

        public string FunctionCode
        {
            get
            {
                return _functionCode;
            }
        }

        public bool HasConflict
        {
            get
            {
                return _hasConflict;
            }
        }

        /// <summary>
        /// Gives a colour name as text, "Red" for a conflicting entry and "Black" otherwise.
        /// </summary>
        public string DisplayColor
        {
            get
            {
                if(_hasConflict == true)
                {
                    return "Red";
                }
                else
                {
                    return "Black";
                }
            }
        }
    }
}
