/*
 * Defines plain data carriers: each class pairs private backing fields with public get/set
 * properties that store and return values unchanged, with no validation, computation or links
 * between classes. Numeric and bool fields start at zero or false, while string fields and the
 * list start as null until a caller assigns them. Instances share no state, and properties can be
 * set in any order.
 */
using System.Collections.Generic;

namespace WebAppServerApi.Models
{
    #region Model

    /// <summary>
    /// Holds two long operands and a Result that is only what the last caller stored; nothing here
    /// computes Result from A and B, so reading Result after setting A and B still gives 0 unless
    /// Result was set too.
    /// </summary>
    public class DivRemModel
    {
        /// <summary>
        /// The explicit zero initializers match the C# defaults for long, so a fresh instance reads
        /// A, B and Result as 0 either way.
        /// </summary>
        private long _A = 0;
        private long _B = 0;
        private long _Result = 0;

        public long A
        {
            get { return _A; }
            set { _A = value; }
        }

        public long B
        {
            get { return _B; }
            set { _B = value; }
        }

        public long Result
        {
            get { return _Result; }
            set { _Result = value; }
        }
    }

    /// <summary>
    /// Pairs a string Value with a long Result; Value reads null until assigned, while Result reads
    /// 0.
    /// </summary>
    public class DivRemResult
    {
        private string _value;
        private long _Result = 0;

        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public long Result
        {
            get { return _Result; }
            set { _Result = value; }
        }
    }

    /// <summary>
    /// Value, Digits and Mode accept any double, int and bool, including negative Digits; the class
    /// enforces no range.
    /// </summary>
    public class RoundModel
    {
        private double _value = 0;
        private int _digits = 0;
        private bool _mode = false;
        /// <summary>
        /// _param has no initializer, so Param reads null until set.
        /// </summary>
        private string _param;

        public double Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public int Digits
        {
            get { return _digits; }
            set { _digits = value; }
        }

        public bool Mode
        {
            get { return _mode; }
            set { _mode = value; }
        }

        public string Param
        {
            get { return _param; }
            set { _param = value; }
        }
    }

    /// <summary>
    /// Carries ten independent double measurements, each starting at 0, so reading a property
    /// cannot tell an unset value from an explicit 0.
    /// </summary>
    public class GeometricModel
    {
        private double _Side = 0;
        private double _Diagonal = 0;
        private double _Height = 0;
        private double _BaseValue = 0;
        private double _Radius = 0;
        private double _Base1 = 0;
        private double _Base2 = 0;
        private double _InnerRadius = 0;
        private double _OuterRadius = 0;
        private double _BaseArea = 0;

        public double Side
        {
            get { return _Side; }
            set { _Side = value; }
        }
        public double Diagonal
        {
            get { return _Diagonal; }
            set { _Diagonal = value; }
        }
        public double Height
        {
            get { return _Height; }
            set { _Height = value; }
        }
        public double BaseValue
        {
            get { return _BaseValue; }
            set { _BaseValue = value; }
        }
        public double Radius
        {
            get { return _Radius; }
            set { _Radius = value; }
        }
        public double Base1
        {
            get { return _Base1; }
            set { _Base1 = value; }
        }
        public double Base2
        {
            get { return _Base2; }
            set { _Base2 = value; }
        }
        public double InnerRadius
        {
            get { return _InnerRadius; }
            set { _InnerRadius = value; }
        }
        public double OuterRadius
        {
            get { return _OuterRadius; }
            set { _OuterRadius = value; }
        }
        public double BaseArea
        {
            get { return _BaseArea; }
            set { _BaseArea = value; }
        }
    }

    /// <summary>
    /// Groups recipe settings; SaveMode is a bare int with no bound or enumeration tied to it here.
    /// </summary>
    public class SVRecipeModel
    {
        private string _recipeFile;
        private string _path;
        /// <summary>
        /// _tags is never created by this class, so Tags returns null until a list is assigned; the
        /// getter returns the stored list reference, so a caller that changes its contents changes
        /// this model's list.
        /// </summary>
        private List<string> _tags;
        private bool _isRelativePath;
        private int _saveMode;
        private string _folderName;

        public string RecipeFile
        {
            get { return _recipeFile; }
            set { _recipeFile = value; }
        }
        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }
        public List<string> Tags
        {
            get { return _tags; }
            set { _tags = value; }
        }
        public bool IsRelativePath
        {
            get { return _isRelativePath; }
            set { _isRelativePath = value; }
        }
        public int SaveMode
        {
            get { return _saveMode; }
            set { _saveMode = value; }
        }
        public string FolderName
        {
            get { return _folderName; }
            set { _folderName = value; }
        }
    }

    /// <summary>
    /// Delete defaults to false, while ReportFileName and NewFormat read null until set.
    /// </summary>
    public class ChangeFormatModel
    {
        private string _reportFileName;
        private string _newFormat;
        private bool _delete = false;

        public string ReportFileName
        {
            get { return _reportFileName; }
            set { _reportFileName = value; }
        }

        public string NewFormat
        {
            get { return _newFormat; }
            set { _newFormat = value; }
        }

        public bool Delete
        {
            get { return _delete; }
            set { _delete = value; }
        }
    }

    /// <summary>
    /// Wraps a single report file name, which is null until assigned.
    /// </summary>
    public class PrintModel
    {
        private string _reportFileName;

        public string ReportFileName
        {
            get { return _reportFileName; }
            set { _reportFileName = value; }
        }
    }

    /// <summary>
    /// ReportFile and Path are stored as given; nothing here joins them or checks that either is
    /// set.
    /// </summary>
    public class SaveFileModel
    {
        private string _reportFile;
        private string _path;

        public string ReportFile
        {
            get { return _reportFile; }
            set { _reportFile = value; }
        }

        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }
    }

    #endregion
}
