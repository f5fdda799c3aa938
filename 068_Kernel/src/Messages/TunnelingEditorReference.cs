/*
 * Carries a text reference for editor code, optionally with a line, column, length and flag, and
 * GetReferenceInfo returns that text. Column, Length, Line and Flag are serialized under those
 * contract names. The info text has no DataMember, so a DataContractSerializer does not write it.
 * Column and Length can only be set through constructors, while Line and Flag stay writable.
 */
using System;
using System.Runtime.Serialization;

namespace Kernel.Messages
{
    [DataContract(Name = "TunnelingEditorReference", Namespace = "Kernel.Messages")]
    public class TunnelingEditorReference : EditorReference
    {
        string m_info = "";
        [DataMember(Name = "Column")]
        int m_iColumn = -1;
        [DataMember(Name = "Length")]
        int m_iLength = -1;
        [DataMember(Name = "Line")]
        int m_iLine = -1;
        [DataMember(Name = "Flag")]
        bool m_bFlag;

        /// <summary>
        /// This restates the -1 field initializers, and the info text keeps its empty-string
        /// default.
        /// </summary>
        public TunnelingEditorReference()
        {
            m_iColumn = -1;
            m_iLength = -1;
            m_iLine = -1;
        }

        public TunnelingEditorReference(string info)
        {
            m_info = info;
        }

        /// <summary>
        /// Line keeps its -1 default because this overload does not take one.
        /// </summary>
        public TunnelingEditorReference(
            string info,
            int column,
            int length,
            bool flag)
        {
            m_info = info;
            m_iColumn = column;
            m_iLength = length;
            m_bFlag = flag;
        }

        public TunnelingEditorReference(
            string info,
            int line)
        {
            m_info = info;
            m_iLine = line;
        }

        public TunnelingEditorReference(
            string info,
            int column,
            int length,
            int line,
            bool flag)
        {
            m_info = info;
            m_iColumn = column;
            m_iLength = length;
            m_iLine = line;
            m_bFlag = flag;
        }

        public bool Flag
        {
            get
            {
                return m_bFlag;
            }
            set
            {
                m_bFlag = value;
            }
        }

        public Int32 Column
        {
            get
            {
                return m_iColumn;
            }
        }
        public Int32 Length
        {
            get
            {
                return m_iLength;
            }
        }
        public Int32 Line
        {
            get
            {
                return m_iLine;
            }
            set
            {
                m_iLine = value;
            }
        }

        public override String GetReferenceInfo()
        {
            return m_info;
        }
    }
}
