/*
 * Four editor-reference types share one pattern. Each keeps a locator string (a tag manager, a
 * file name, tunnel text or VXL text), returns it from GetReferenceInfo, and may add position or
 * tag details. Data contract serialization uses the DataMember names shown, and only the fields
 * marked with it are written. The tag and tag-group references define equality over their string
 * fields, while GetHashCode stays with the base class. The tunneling and VXL references use -1 for
 * any column, length or line that no constructor argument supplies.
 */
using System;
using System.Runtime.Serialization;

namespace Kernel.Messages
{
    /// <summary>
    /// Identity is the pair of tag name and tag manager; IsUDT is stored and serialized but Equals
    /// ignores it.
    /// </summary>
    [DataContract(Name = "TagEditorReference", Namespace = "Kernel.Messages")]
    public class TagEditorReference : EditorReference
    {
        [DataMember(Name = "TagManager")]
        public string m_sTagManager;

        [DataMember(Name = "Name")]
        public string m_sName;

        [DataMember(Name = "IsUDT")]
        public bool m_isUDT;

        /// <summary>
        /// Leaves both strings null, so they must be set before Equals is called on this instance.
        /// </summary>
        public TagEditorReference()
        { }

        public TagEditorReference(string sTagManager, string sName, bool isUDT)
        {
            m_sTagManager = sTagManager;
            m_sName = sName;
            m_isUDT = isUDT;
        }

        /// <summary>
        /// CompareTo is called on this instance's own strings, so they must be non-null. A null on
        /// the other side compares as greater and gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is TagEditorReference)
            {
                // CompareTo is culture-sensitive and both parts must match, e.g. ("T1","Mgr")
                // against ("T1","Mgr2") gives false.
                if (m_sName.CompareTo(((TagEditorReference)obj).m_sName) == 0 &&
                    m_sTagManager.CompareTo(
                        ((TagEditorReference)obj).m_sTagManager) == 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Only the manager is returned, so references to different tags in the same manager give
        /// the same string.
        /// </summary>
        public override string GetReferenceInfo()
        {
            return this.m_sTagManager;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Identifies a document, an optional tag within it and a line; it has no parameterless
    /// constructor and no DataMember fields.
    /// </summary>
    [DataContract(Name = "TagsGroupEditorReference", Namespace = "Kernel.Messages")]
    public class TagsGroupEditorReference : EditorReference
    {
        string m_sFileName;
        string m_sTagName;

        /// <summary>
        /// No constructor sets this, so it is 0 until Line is assigned.
        /// </summary>
        int m_iLine;

        /// <summary>
        /// The tag name stays "", which GetReferenceInfo treats as absent; a null docName leaves
        /// the file name null.
        /// </summary>
        public TagsGroupEditorReference(string docName)
        {
            m_sFileName = "";
            m_sTagName = "";

            this.m_sFileName = docName;
        }

        public TagsGroupEditorReference(string docName, string tagName)
        {
            m_sFileName = "";
            m_sTagName = "";

            this.m_sFileName = docName;
            this.m_sTagName = tagName;
        }

        public int Line
        {
            get
            {
                return this.m_iLine;
            }
            set
            {
                this.m_iLine = value;
            }
        }

        public string TagName
        {
            get
            {
                return m_sTagName;
            }
            set
            {
                this.m_sTagName = value;
            }
        }

        /// <summary>
        /// The tag wins when present: ("a.xml","Pump1") gives "Pump1", ("a.xml") gives "a.xml".
        /// </summary>
        public override string GetReferenceInfo()
        {
            if (string.IsNullOrEmpty(m_sTagName) == false)
                return m_sTagName;

            return m_sFileName;
        }

        /// <summary>
        /// File name, tag name and line must all match, so changing Line or TagName later changes
        /// the result.
        /// </summary>
        public override bool Equals(object obj)
        {
            TagsGroupEditorReference pEr = obj as TagsGroupEditorReference;

            if (pEr != null)
            {
                // Both checks call CompareTo on this instance's strings, which therefore must not
                // be null; TagName can be set to null through its setter.
                if (m_sFileName.CompareTo(pEr.m_sFileName) == 0)
                {
                    if (m_sTagName.CompareTo(pEr.m_sTagName) == 0)
                    {
                        if (m_iLine == pEr.Line)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

    }

    /// <summary>
    /// A tunnel text plus an optional position in it; -1 in Column, Length or Line means that value
    /// was not supplied.
    /// </summary>
    [DataContract(Name = "TunnelingEditorReference", Namespace = "Kernel.Messages")]
    public class TunnelingEditorReference : EditorReference
    {
        string m_sTunnel;

        [DataMember(Name = "Column")]
        int m_iColumn;

        [DataMember(Name = "Length")]
        int m_iLength;

        [DataMember(Name = "Line")]
        int m_iLine;

        [DataMember(Name = "Flag")]
        bool m_bFlag;

        /// <summary>
        /// Each constructor resets every field to its default before applying its own arguments;
        /// Flag stays false unless one is passed.
        /// </summary>
        public TunnelingEditorReference()
        {
            m_sTunnel = "";
            m_iColumn = -1;
            m_iLength = -1;
            m_iLine = -1;
        }

        public TunnelingEditorReference(string info)
        {
            m_sTunnel = "";
            m_iColumn = -1;
            m_iLength = -1;
            m_iLine = -1;
            this.m_sTunnel = info;
        }
        /// <summary>
        /// The line stays -1 here.
        /// </summary>
        public TunnelingEditorReference(string info, int column, int length, bool flag)
        {
            m_sTunnel = "";
            m_iColumn = -1;
            m_iLength = -1;
            m_iLine = -1;
            this.m_sTunnel = info;
            this.m_bFlag = flag;
            this.m_iLength = length;
            this.m_iColumn = column;
        }
        /// <summary>
        /// Column and length stay -1 here.
        /// </summary>
        public TunnelingEditorReference(string info, int line)
        {
            m_sTunnel = "";
            m_iColumn = -1;
            m_iLength = -1;
            m_iLine = -1;
            this.m_sTunnel = info;
            this.m_iLine = line;
        }
        public TunnelingEditorReference(string info, int column, int length, int line, bool flag)
        {
            m_sTunnel = "";
            m_iColumn = -1;
            m_iLength = -1;
            m_iLine = -1;
            this.m_sTunnel = info;
            this.m_iLine = line;
            this.m_iColumn = column;
            this.m_iLength = length;
            this.m_bFlag = flag;
        }

        /// <summary>
        /// Flag and Line can be changed after construction; Column and Length are fixed by the
        /// constructor.
        /// </summary>
        public bool Flag
        {
            get
            {
                return m_bFlag;
            }
            set
            {
                this.m_bFlag = value;
            }
        }

        public int Column
        {
            get
            {
                return this.m_iColumn;
            }
        }

        public int Length
        {
            get
            {
                return this.m_iLength;
            }
        }
        public int Line
        {
            get
            {
                return this.m_iLine;
            }
            set
            {
                this.m_iLine = value;
            }
        }

        /// <summary>
        /// Returns the tunnel text alone; position details come from the separate properties.
        /// </summary>
        public override string GetReferenceInfo()
        {
            return this.m_sTunnel;
        }
    }

    /// <summary>
    /// Like the tunneling reference but with an optional tag name and no line or flag.
    /// </summary>
    [DataContract(Name = "VXLEditorReference", Namespace = "Kernel.Messages")]
    public class VXLEditorReference : EditorReference
    {
        string m_sVXL;

        [DataMember(Name = "Column")]
        int m_iColumn;

        [DataMember(Name = "Length")]
        int m_iLength;

        [DataMember(Name = "TagName")]
        string m_sTagName;

        /// <summary>
        /// The tag name is not reset here, so it is null unless a constructor taking tagName
        /// supplies it.
        /// </summary>
        public VXLEditorReference()
        {
            m_sVXL = "";
            m_iColumn = -1;
            m_iLength = -1;
        }

        public VXLEditorReference(string info)
        {
            m_sVXL = "";
            m_iColumn = -1;
            m_iLength = -1;
            this.m_sVXL = info;
        }

        public VXLEditorReference(string info, string tagName)
        {
            m_sVXL = "";
            m_iColumn = -1;
            m_iLength = -1;
            this.m_sVXL = info;
            this.m_sTagName = tagName;
        }

        /// <summary>
        /// Column and length are taken as given, with no range check; the tag name stays null.
        /// </summary>
        public VXLEditorReference(string info, int column, int length)
        {
            m_sVXL = "";
            m_iColumn = -1;
            m_iLength = -1;
            this.m_sVXL = info;
            this.m_iColumn = column;
            this.m_iLength = length;
        }

        public VXLEditorReference(string info, int column, int length, string tagName)
        {
            m_sVXL = "";
            m_iColumn = -1;
            m_iLength = -1;
            this.m_sVXL = info;
            this.m_iColumn = column;
            this.m_iLength = length;
            this.m_sTagName = tagName;
        }

        public int Column
        {
            get
            {
                return this.m_iColumn;
            }
        }

        public int Length
        {
            get
            {
                return this.m_iLength;
            }
        }

        public string TagName
        {
            get
            {
                return this.m_sTagName;
            }
        }
        /// <summary>
        /// Returns the VXL text alone, whatever tag or position is stored.
        /// </summary>
        public override string GetReferenceInfo()
        {
            return this.m_sVXL;
        }
    }
}
