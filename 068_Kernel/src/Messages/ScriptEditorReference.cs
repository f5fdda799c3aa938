/*
 * Points into a script by name and, optionally, by line, column and span length, and produces the
 * text shown for that location. The constructors fill different subsets of these values, and any
 * number a constructor doesn't set stays at -1. GetReferenceInfo prefers a supplied info string
 * and otherwise falls back to a localized line message.
 */
using System;
using System.Runtime.Serialization;
using ConfigSuite.Internationalization;

namespace Kernel.Messages
{
    [DataContract(Name="ScriptEditorReference", Namespace="Kernel.Messages")]
    public class ScriptEditorReference : EditorReference
    {
        [DataMember(Name = "Name")]
        private string m_sName = "";

        [DataMember(Name = "Line")]
        private Int32 m_Line = -1;

        [DataMember(Name = "Column")]
        private Int32 m_Column = -1;

        [DataMember(Name = "Length")]
        private Int32 m_Len = -1;

        /// <summary>
        /// Not a data member, so the info text isn't carried through serialization; only name,
        /// line, column and length are.
        /// </summary>
        private string m_sInfo = "";

        public string Name { get { return m_sName; } }
        public Int32 Line { get { return m_Line; } }
        public Int32 Column { get { return m_Column; } }
        public Int32 Length { get { return m_Len; } }

        public ScriptEditorReference(Int32 nLine)
        {
            m_Line = nLine;
        }

        public ScriptEditorReference(string name)
        {
            m_sName = name;
        }

        public ScriptEditorReference(string name, string info)
        {
            m_sName = name;
            m_sInfo = info;
        }

        public ScriptEditorReference(string name, Int32 line, Int32 column, Int32 lenght, string info)
        {
            m_sName = name;
            m_Line = line;
            m_Column = column;
            m_Len = lenght;
            m_sInfo = info;
        }

        public ScriptEditorReference(string name, Int32 line, Int32 column, Int32 lenght)
        {
            m_sName = name;
            m_Line = line;
            m_Column = column;
            m_Len = lenght;
        }

        public ScriptEditorReference(string name, Int32 line, Int32 column)
        {
            m_sName = name;
            m_Line = line;
            m_Column = column;
        }

        public override bool Equals(object obj)
        {
            // Two references are equal when name, line, column and length all match. The info text
            // is ignored, so the same location with different messages compares equal.
            if(obj is ScriptEditorReference)
                if( (m_sName.CompareTo(((ScriptEditorReference)obj).m_sName)==0) 
                    && (m_Line==((ScriptEditorReference)obj).m_Line) 
                    && (m_Column == ((ScriptEditorReference)obj).m_Column)
                    && (m_Len == ((ScriptEditorReference)obj).m_Len) )
                    return true;
                
            return false;
        }

        public override string GetReferenceInfo()
        {
            // An empty info string and the literal "Line: -1" both fall back to the StringTable
            // template filled with m_Line. For example, new ScriptEditorReference(12) yields the
            // template with "12".
            if (( m_sInfo=="" ) || (m_sInfo == "Line: -1")) return String.Format(StringTable.ScriptEditorReference_Line, m_Line.ToString());
            else return m_sInfo;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
