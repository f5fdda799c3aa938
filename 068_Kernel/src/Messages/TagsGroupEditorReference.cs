/*
 * Identifies a tag group document for editor navigation, optionally narrowed to a tag within it
 * and a line. Equals compares all three values, and GetReferenceInfo reports the most specific
 * name available. None of the fields carry DataMember, so a DataContractSerializer writes none of
 * them.
 */
using System;
using System.Runtime.Serialization;

namespace Kernel.Messages
{
    [DataContract(Name = "TagsGroupEditorReference", Namespace = "Kernel.Messages")]
    public class TagsGroupEditorReference: EditorReference
    {
        string m_documentName = "";
        string m_tagName = "";
        /// <summary>
        /// This stays 0 until Line is set, since no constructor takes it.
        /// </summary>
        Int32 m_lineNumber;

        public TagsGroupEditorReference(string docName)
        {
            m_documentName = docName;
        }

        public TagsGroupEditorReference(string docName, string tagName)
        {
            m_documentName = docName;
            m_tagName = tagName;
        }

        public Int32 Line
        {
            get
            {
                return m_lineNumber;
            }
            set
            {
                m_lineNumber = value;
            }
        }

        public string TagName
        {
            get
            {
                return m_tagName;
            }
            set
            {
                m_tagName = value;
            }
        }

        public override string GetReferenceInfo()
        {
            // A null or empty tag name falls back to the document name. For example, ("Doc1")
            // gives "Doc1" and ("Doc1", "T1") gives "T1".
            if (!string.IsNullOrEmpty(m_tagName))
                return m_tagName;
            else
                return m_documentName;
        }

        public override bool Equals(object obj)
        {
            TagsGroupEditorReference editorReference =
                obj as TagsGroupEditorReference;
                // A null tag or document name on this instance throws here. A null on the other
                // side only makes CompareTo return nonzero, so the match fails.
                if ((editorReference != null) &&
                (m_lineNumber == editorReference.Line) &&
                (m_tagName.CompareTo(editorReference.m_tagName) == 0) &&
                (m_documentName.CompareTo(editorReference.m_documentName) == 0))
            {
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
} 
