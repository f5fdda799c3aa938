/*
 * Property objects for report charts and images, serialized with DataContract. GSize bundles width
 * and height values, their expressions and display entries, and after SetNotificationChange has
 * been called it relays its parts' change events as its own. GSizeExpression holds one typed
 * expression with flags for what it accepts, and GBrowser holds a chosen image file and resolves
 * it to a full path. Each class copies its parts through Clone.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using Editors;
using Editors.PropertyObjects;
using Kernel.Helpers;

namespace ReportEditor.Objects
{
    /// <summary>
    /// The size of a report chart or image in the property grid: width and height (values, the expressions typed for
    /// them and their display entries). Changes of the parts are passed on as "Width", "Height" and "Expression".
    /// </summary>
    [DataContract(Name = "GSize", Namespace = "ReportEditor")]
    public class GSize : AbstractPropertyContainer, ICloneable
    {
        /// <summary>
        /// The Name values are the stored member names: renaming a field is harmless, but changing
        /// a Name stops saved data from being read into it. DataContractSerializer does not run
        /// field initializers, so a member missing from stored data stays null.
        /// </summary>
        [DataMember(Name = "Width")]
        private PropEditDoubleEnabled width = new PropEditDoubleEnabled();
        [DataMember(Name = "Height")]
        private PropEditDoubleEnabled height = new PropEditDoubleEnabled();
        [DataMember(Name = "WidthTag")]
        private GSizeExpression widthTag = new GSizeExpression();
        [DataMember(Name = "HeightTag")]
        private GSizeExpression heightTag = new GSizeExpression();
        [DataMember(Name = "DisplayWidthTag")]
        private PropEditEnabled displayWidthTag = new PropEditEnabled();
        [DataMember(Name = "DisplayHeightTag")]
        private PropEditEnabled displayHeightTag = new PropEditEnabled();

        public PropEditDoubleEnabled Width => width;
        public PropEditDoubleEnabled Height => height;

        /// <summary>
        /// A width with no value reads as 0, so callers of this property never see null.
        /// </summary>
        public double _Width { get => width.Value ?? 0d; set => width.Value = value; }
        public double _Height { get => height.Value ?? 0d; set => height.Value = value; }

        public GSizeExpression _WidthTag => widthTag;
        public GSizeExpression _HeightTag => heightTag;

        public PropEditEnabled DisplayWidthTag => displayWidthTag;
        public PropEditEnabled DisplayHeightTag => displayHeightTag;

        public bool IsCommonPropertyEqual { get; set; }

        /// <summary>Passes the changes of the parts on as changes of this size.</summary>
        public void SetNotificationChange()
        {
            // Width and Height are reported under fixed names, while both expressions pass on
            // their own property name, "Expression" for either, so a listener cannot tell which
            // one changed. The display entries are not relayed.
            width.RegisterOnPropertyChanging((s, e) => SetChanging("Width"));
            width.RegisterOnPropertyChanged((s, e) => SetChanged("Width"));
            height.RegisterOnPropertyChanging((s, e) => SetChanging("Height"));
            height.RegisterOnPropertyChanged((s, e) => SetChanged("Height"));
            widthTag.RegisterOnPropertyChanging((s, e) => SetChanging(e.PropertyName));
            widthTag.RegisterOnPropertyChanged((s, e) => SetChanged(e.PropertyName));
            heightTag.RegisterOnPropertyChanging((s, e) => SetChanging(e.PropertyName));
            heightTag.RegisterOnPropertyChanged((s, e) => SetChanged(e.PropertyName));
        }

        public object Clone()
        {
            // Clone does not call SetNotificationChange, so the copy relays no changes until that
            // is called on it. IsCommonPropertyEqual is not copied and stays false.
            var copy = new GSize();
            copy.width = (PropEditDoubleEnabled)width.Clone();
            copy.height = (PropEditDoubleEnabled)height.Clone();
            copy.widthTag = (GSizeExpression)widthTag.Clone();
            copy.heightTag = (GSizeExpression)heightTag.Clone();
            copy.displayWidthTag = (PropEditEnabled)displayWidthTag.Clone();
            copy.displayHeightTag = (PropEditEnabled)displayHeightTag.Clone();
            return copy;
        }
    }

    /// <summary>The expression typed for a width or height (a number or a tag), with what it may contain.</summary>
    [DataContract(Name = "GSizeExpression", Namespace = "ReportEditor")]
    public class GSizeExpression : AbstractPropertyContainer, ICloneable
    {
        [DataMember(Name = "Expression")]
        private string expression = "";

        public string Expression
        {
            get => expression;
            set
            {
                // Assigning an equal string raises no events. Otherwise Changing is raised before
                // the field is updated and Changed after it.
                if (expression == value)
                    return;
                SetChanging(nameof(Expression));
                expression = value;
                SetChanged(nameof(Expression));
            }
        }

        public bool AcceptNumericConstants { get; set; } = true;
        public bool AcceptStringConstants { get; set; } = true;
        public bool AcceptDoubleTagIdentifier { get; set; } = true;
        public bool AcceptReservedWords { get; set; } = true;
        public bool IsCommonPropertyEqual { get; set; }

        public object Clone()
        {
            // IsCommonPropertyEqual is not copied, so the clone starts with false.
            return new GSizeExpression
            {
                expression = expression,
                AcceptNumericConstants = AcceptNumericConstants,
                AcceptStringConstants = AcceptStringConstants,
                AcceptDoubleTagIdentifier = AcceptDoubleTagIdentifier,
                AcceptReservedWords = AcceptReservedWords
            };
        }
    }

    /// <summary>
    /// The image file of a report image: SourceFile as chosen (a file name in the project's images folder, or a full
    /// path) and Path, the full path of the file.
    /// </summary>
    [DataContract(Name = "GBrowser", Namespace = "ReportEditor")]
    public class GBrowser : AbstractPropertyContainer, ICloneable
    {
        [DataMember(Name = "SourceFile")]
        private string sourceFile = "";
        [DataMember(Name = "SrcEnabled")]
        private bool srcEnabled;

        public string SourceFile
        {
            get => sourceFile;
            set
            {
                if (sourceFile == value)
                    return;
                SetChanging(nameof(SourceFile));
                sourceFile = value;
                SetChanged(nameof(SourceFile));
            }
        }

        /// <summary>
        /// Unlike SourceFile, changing SrcEnabled raises no change events.
        /// </summary>
        public bool SrcEnabled { get => srcEnabled; set => srcEnabled = value; }

        /// <summary>
        /// Empty and rooted names are returned as they are. Any other name is appended to
        /// Paths.ImagesPath with no separator added, so "logo.png" becomes Paths.ImagesPath
        /// followed directly by "logo.png".
        /// </summary>
        public string Path => string.IsNullOrEmpty(sourceFile) || System.IO.Path.IsPathRooted(sourceFile)
            ? sourceFile
            : Paths.ImagesPath + sourceFile;

        public object Clone()
        {
            var copy = new GBrowser();
            copy.sourceFile = sourceFile;
            copy.srcEnabled = srcEnabled;
            return copy;
        }
    }
}
