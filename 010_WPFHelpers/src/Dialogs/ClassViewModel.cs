using System.Collections.Generic;
using System.Collections.ObjectModel;
using WPFHelpers.ViewModels;

namespace WPFHelpers.Dialogs;

/// <summary>
/// Class that contains the Name, the ImportTirective and the Summary of the class.
/// </summary>
public class ClassViewModel : ViewModelBase
{

    #region Fields
   
    string name;
    string importDiretive;
    bool imported;
    bool isClass;
    string summary;
    ClassViewModel parent;
    ObservableCollection<ClassViewModel> children;
    readonly List<string> import;

    #endregion

    #region Constructors

    /// <summary>
    /// Creates a not imported class
    /// </summary>
    /// <param name="name">The Name of the ClassViewModel</param>
    /// <param name="isClass">IsClass - true- if is a Class else false</param>
    public ClassViewModel(string name, bool isClass)
    {

        // These defaults are always overwritten below. Every constructor creates its own children
        // and import list.
        this.name = "";
        importDiretive = "";
        this.isClass = true;
        this.children = new ObservableCollection<ClassViewModel>();
        import = new List<string>();
       // Name
        this.name = name;
        // IsClass
        this.isClass = isClass;
    }

    /// <summary>
    /// Constructor for classes without ImportTirective (Not imported classes)
    /// </summary>
    /// <param name="name">The Name of the ClassViewModel</param>
    /// <param name="isClass">IsClass - true- if is a Class else false</param>
    /// <param name="parent">The parent of the ClassViewModel</param>
    /// <param name="summary">The Summary of the ClassViewModel</param>
    public ClassViewModel(string name, bool isClass, ClassViewModel oParent, string oSummary)
    {
        // The parent and summary come from the caller. IsImported stays false for this
        // constructor.
        this.name = "";
        importDiretive = "";
        this.isClass = true;
        this.children = new ObservableCollection<ClassViewModel>();
        import = new List<string>();
        // Name
        this.name = name;
        // IsClass
        this.isClass = isClass;
        // Parent
        this.parent = oParent;
        // Summary
        this.summary = oSummary;
    }

    /// <summary>
    /// Constructor for classes with ImportTirective
    /// </summary>
    /// <param name="name">The Name of the ClassViewModel</param>
    /// <param name="importDiretive">The Import Diretive that apply to the ClassViewModel</param>
    /// <param name="isClass">IsClass - true- if is a Class else false</param>
    /// <param name="parent">The parent of the ClassViewModel</param>
    /// <param name="summary">The Summary of the ClassViewModel</param>
    public ClassViewModel(string name, string importDiretive, bool isClass, ClassViewModel oParent, string oSummary)
    {
        this.name = "";
        this.importDiretive = "";
        this.isClass = true;
        this.children = new ObservableCollection<ClassViewModel>();
        import = new List<string>();
        // Name
        this.name = name;
        // Import Directive
        this.importDiretive = importDiretive;
        // Imported
        this.imported = !string.IsNullOrEmpty(this.importDiretive);
        // IsClass
        this.isClass = isClass;
        // Parent
        this.parent = oParent;
        // Summary
        this.summary = oSummary;
    }
    #endregion
    #region Public Properties

    /// <summary>
    /// Returns or Set the Name of the ClassViewModel
    /// 
    /// </summary>
    public string Name
    {
        get { return name; }
        set { name = value; }
    }

    /// <summary>
    /// Returns or Set the Import Diretive that apply to the ClassViewModel
    /// </summary>
    public string ImportDiretive
    {
        get { return importDiretive; }
        // Changing the directive later does not update IsImported, which keeps the value set at
        // construction.
        set { importDiretive = value; }
    }

    /// <summary>
    /// Returns whether the ClassViewModel is Imported
    /// </summary>
    public bool IsImported
    {
        get { return imported; }
    }

    /// <summary>
    /// Returns whether the ClassViewModel is a Class
    /// </summary>
    public bool IsClass
    {
        get { return isClass; }
    }

    /// <summary>
    /// Returns the parent of the ClassViewModel
    /// </summary>
    public ClassViewModel Parent
    {
        get { return parent; }
    }

    /// <summary>
    /// Returns or Set the Summary of the ClassViewModel
    /// </summary>
    public string Summary
    {
        get { return summary; }
        set { summary = value; }
    }

    public ObservableCollection<ClassViewModel> Children
    {
        get
        {
            // Recreates the collection if it is null, so callers always get a usable collection.
            if (children == null)
            {
                children = new ObservableCollection<ClassViewModel>();
            }
            return children;
        }
    }

    /// <summary>
    /// The commands of a class (beside its functions, Children); a class with neither has nothing to export.
    /// </summary>
    public ObservableCollection<ClassViewModel> Commands { get; } = new ObservableCollection<ClassViewModel>();

    #endregion
    #region override Methods

    /// <summary>
    /// Evaluates whether two ClassViewModel object are equal
    /// </summary>
    public override bool Equals(object obj)
    {
        if ((obj == null) || GetType() != obj.GetType()) return false;

        // Equality uses only Name, so same-named items under different parents count as equal in
        // Contains or Remove.
        return Name.Equals(((ClassViewModel)obj).Name);

    }

    public override int GetHashCode()
    {
        return Name?.GetHashCode() ?? 0;
    }

    /// <summary>
    /// Returns a String that represents the ClassViewModel
    /// </summary>
    public override string ToString()
    {
        // Shows, for example, "Foo" as "Foo (ToString)".
        return Name + " (ToString)";
    }
    #endregion
    #region Generated Properties

    public string DisplayName
    {
        get
        {
            // IsClass takes precedence over the import state: a class with a directive still shows
            // "(Class)". An imported function "Load" shows "Load (Function - Imported)".
            if (isClass)
                return string.Format("{0} {1}", Name, "(Class)");
            else
            {
                if (!imported)
                    return string.Format("{0} {1}", Name, "(Function)");
                else
                    return string.Format("{0} {1}", Name, "(Function - Imported)");
            }
        }
    }

    public string ItemTooltip
    {
        get
        {
            if (isClass)
            {
                return string.Format("Class: {0}", Name);
            }
            else
            {
                if (!imported)
                {
                    return string.Format("Function: {0}", Name);
                }
                else
                {
                    // The tooltip spans two lines, with the name on the first and the import
                    // directive after the CRLF.
                    return string.Format("Imported Function: {0}\r\n{1}", Name, ImportDiretive);
                }
            }
        }
    }

    #endregion
}
