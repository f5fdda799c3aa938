/*
 * Holds one node of a tree of classes and functions shown in a dialog. Each instance carries a
 * name, a class-or-function flag, an optional import directive, a summary, a parent link and a
 * collection of child nodes. The constructors differ only in how many of these values they fill
 * in. Equality and hashing depend on Name alone. DisplayName and ItemTooltip turn the flags into
 * text for display.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using WPFHelpers.ViewModels;

namespace WPFHelpers.Dialogs
{
    public class ClassViewModel : ViewModelBase
    {
        private string _name;
        private string _importDiretive;
        private bool _isImported;
        private bool _isClass;
        private string _summary;
        private ClassViewModel _parent;
        private ObservableCollection<ClassViewModel> _children;
        private List<string> _items;

        /// <summary>
        /// Leaves parent, summary and import directive unset, so Parent and Summary are null and
        /// IsImported is false.
        /// </summary>
        public ClassViewModel(string name, bool isClass)
        {
            // Defaults are assigned first and then overwritten by the arguments below, so
            // _children and _items always exist after construction.
            _name = "";
            _importDiretive = "";
            _isClass = true;
            _children = new ObservableCollection<ClassViewModel>();
            _items = new List<string>();
            _name = name;
            _isClass = isClass;
        }

        public ClassViewModel(string name, bool isClass, ClassViewModel oParent, string oSummary)
        {
            _name = "";
            _importDiretive = "";
            _isClass = true;
            _children = new ObservableCollection<ClassViewModel>();
            _items = new List<string>();
            _name = name;
            _parent = oParent;
            _summary = oSummary;
            _isClass = isClass;
        }

        /// <summary>
        /// Only this constructor sets IsImported, which is true when importDiretive is neither null
        /// nor empty.
        /// </summary>
        public ClassViewModel(string name, string importDiretive, bool isClass, ClassViewModel oParent, string oSummary)
        {
            _name = "";
            _importDiretive = "";
            _isClass = true;
            _children = new ObservableCollection<ClassViewModel>();
            _items = new List<string>();
            _name = name;
            _importDiretive = importDiretive;
            _isImported = !string.IsNullOrEmpty(_importDiretive);
            _isClass = isClass;
            _parent = oParent;
            _summary = oSummary;
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// Assigning a new directive here does not change IsImported, which keeps the value the
        /// constructor computed.
        /// </summary>
        public string ImportDiretive
        {
            get
            {
                return _importDiretive;
            }
            set
            {
                _importDiretive = value;
            }
        }

        public bool IsImported
        {
            get
            {
                return _isImported;
            }
        }

        public bool IsClass
        {
            get
            {
                return _isClass;
            }
        }

        public ClassViewModel Parent
        {
            get
            {
                return _parent;
            }
        }

        public string Summary
        {
            get
            {
                return _summary;
            }
            set
            {
                _summary = value;
            }
        }

        /// <summary>
        /// The constructors always create the collection; the null check only makes sure the getter
        /// never returns null.
        /// </summary>
        public ObservableCollection<ClassViewModel> Children
        {
            get
            {
                if (_children == null)
                {
                    _children = new ObservableCollection<ClassViewModel>();
                }
                return _children;
            }
        }

        /// <summary>
        /// Two nodes are equal when they have the same runtime type and the same Name, whatever
        /// their parent, kind or summary. A class and a function with the same name therefore
        /// compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (GetType() != obj.GetType())
                return false;
            return Name.Equals(((ClassViewModel)obj).Name);
        }

        /// <summary>
        /// Hashes the same Name that Equals compares, so equal nodes land in the same bucket; a
        /// null Name hashes to 0.
        /// </summary>
        public override int GetHashCode()
        {
            return Name == null ? 0 : Name.GetHashCode();
        }

        public override string ToString()
        {
            return Name + " (ToString)";
        }

        /// <summary>
        /// The class flag is checked first, so a class that has an import directive still reads
        /// "Foo (Class)". A non-class with a directive gives "Foo (Function - Imported)", and one
        /// without gives "Foo (Function)".
        /// </summary>
        public string DisplayName
        {
            get
            {
                if (_isClass)
                    return string.Format("{0} {1}", Name, "(Class)");
                if (_isImported)
                    return string.Format("{0} {1}", Name, "(Function - Imported)");
                return string.Format("{0} {1}", Name, "(Function)");
            }
        }

        /// <summary>
        /// Uses the same precedence as DisplayName; only the imported case adds a second line,
        /// after a CRLF, holding the directive.
        /// </summary>
        public string ItemTooltip
        {
            get
            {
                if (_isClass)
                    return string.Format("Class: {0}", Name);
                if (_isImported)
                    return string.Format("Imported Function: {0}\r\n{1}", Name, ImportDiretive);
                return string.Format("Function: {0}", Name);
            }
        }
    }
}
