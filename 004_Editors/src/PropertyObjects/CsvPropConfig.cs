/*
 * Holds the settings for one CSV source: file path, separator, read-only and automatic-reload
 * flags, and whether the path is stored relative to the project. Each setter returns early when
 * the value is unchanged, and otherwise wraps the assignment in the base class's SetChanging and
 * SetChanged calls. FullPath resolves the stored text on every read. Clone and CompareTo both go
 * through the public properties, while the relative-path flag is handled apart from them.
 */
using System;
using System.Runtime.Serialization;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;

namespace Editors.PropertyObjects
{
    [global::System.Runtime.Serialization.DataContractAttribute(Name = @"CsvPropConfig", Namespace = @"Editors.PropertyObjects")]
    public class CsvPropConfig : AbstractPropertyContainer, IComparable, ICloneable, IDisposable
    {
        [DataMemberAttribute(Name = "Path")]
        private string m_sPath;
        [DataMemberAttribute(Name = "Separator")]
        private string m_sSeparator;
        [DataMemberAttribute(Name = "IsReadOnly")]
        private bool m_bReadOnly;

        [DataMemberAttribute(Name = "AutomaticReload")]
        private bool m_bAutomaticReload;

        [DataMemberAttribute(Name = "RelativePath")]
        private bool m_bRelativePath;


        /// <summary>
        /// This is not a data member, so it is left out of the serialized contract; the constructor
        /// starts it at -1.
        /// </summary>
        public long CsvLastTicks;

        public CsvPropConfig()
        {
            m_sPath = "";
            // The default separator is read from the project settings at construction time, so
            // later changes to that setting do not reach existing instances.
            m_sSeparator = ProjectSettingsHandler.ExportSeparator;
            // New configurations start read-only, while automatic reload and relative path keep
            // their false defaults.
            m_bReadOnly = true;
            CsvLastTicks = -1;
        }

        public string Path
        {
            get {return m_sPath;}
            set
            {
                if (m_sPath == value) return;
                SetChanging("Path");
                m_sPath = value;
                SetChanged("Path");
            }
        }

        public string FullPath
        {
            get
            {
                // When the flag is set, m_sPath holds text relative to the project, so it is
                // turned into an absolute path on each call.
                if (m_bRelativePath) return Paths.GetPathAbsolutFromProjectPath(m_sPath);
                else return m_sPath;
            }
        }

        public string Separator
        {
            get {return m_sSeparator;}
            set
            {
                if (m_sSeparator == value) return;
                SetChanging("Separator");
                m_sSeparator = value;
                SetChanged("Separator");
            }
        }

        public bool IsReadOnly
        {
            get {return m_bReadOnly;}
            set
            {
                if (m_bReadOnly == value) return;
                SetChanging("IsReadOnly");
                m_bReadOnly = value;
                SetChanged("IsReadOnly");
            }
        }

        public bool AutomaticReload
        {
            get { return m_bAutomaticReload; }
            set
            {
                if (m_bAutomaticReload == value) return;
                SetChanging("AutomaticReload");
                m_bAutomaticReload = value;
                SetChanged("AutomaticReload");
            }
        }

        public bool RelativePath
        {
            get { return m_bRelativePath; }
            set { if (m_bRelativePath == value) return;
                SetChanging("RelativePath");
                // Converts the stored text to the new mode (ChangePathMode takes the mode to
                // convert to). Path is reported as changed too because its text is rewritten.
                m_sPath = Paths.ChangePathMode(m_sPath, Paths.ProjectPath, value);
                m_bRelativePath = value;
                SetChanged("RelativePath");
                SetChanged("Path");
            }
        }

        public virtual object Clone()
        {
            CsvPropConfig tClone;
            // Creating the runtime type lets a subclass clone as its own type, but it needs a
            // parameterless constructor, and only the fields below are copied. Because the values
            // go through the setters, the clone gets change calls for each value that differs from
            // its defaults.
            tClone = (CsvPropConfig) Activator.CreateInstance(GetType());

            tClone.Path = Path;
            tClone.Separator = Separator;
            tClone.IsReadOnly = IsReadOnly;
            tClone.AutomaticReload = AutomaticReload;
            // The flag is copied as is: Path is already written in this mode, and the setter
            // would convert it again.
            tClone.m_bRelativePath = m_bRelativePath;

            return tClone;
        }

        public int CompareTo(object obj)
        {
            CsvPropConfig tComp;
            bool bRead;

            tComp = obj as CsvPropConfig;
            if (tComp == null) return 1;
            // The result is only ever 0 or 1, so this tests equality rather than order.
            // RelativePath is not compared: two configs whose Path text and other values match
            // give 0 even if one is relative and the other absolute.
            if (Path.CompareTo(tComp.Path) != 0) return 1;
            if (Separator.CompareTo(tComp.Separator) != 0) return 1;

            bRead = IsReadOnly;
            if (bRead.CompareTo(tComp.IsReadOnly) != 0) return 1;

            bRead = AutomaticReload;
            if (bRead.CompareTo(tComp.AutomaticReload) != 0) return 1;
            return 0;

        }

        protected override void Dispose(bool disposing)
        {
            // Repeated Dispose calls return here, so the fields are cleared and the base is called
            // only once.
            if (_disposed) return;
            if (disposing)
            {   // Release managed objects.
                m_sPath = null;
                m_sSeparator = null;
            }
            // Call base Dispose().
            base.Dispose(disposing);
            _disposed = true;
        }
    }
}
