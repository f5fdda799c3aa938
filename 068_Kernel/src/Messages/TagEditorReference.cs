using System;
using System.Runtime.Serialization;

namespace Kernel.Messages
{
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
        /// Parameterless constructor leaves all fields null or false.
        /// </summary>
        public TagEditorReference()
        {
        }

        public TagEditorReference(
            string sTagManager, string sName, bool isUDT)
        {
            m_sTagManager = sTagManager;
            m_sName = sName;
            m_isUDT = isUDT;
        }

        /// <summary>
        /// Matches on name and tag manager only; the UDT flag is ignored. A non-null object of
        /// another type does not match, and a null name or manager on this instance throws.
        /// </summary>
        public override bool Equals(object obj)
        {
            if ((obj is TagEditorReference) && (m_sName.CompareTo(((TagEditorReference)obj).m_sName) == 0))
            {
                if (m_sTagManager.CompareTo(((TagEditorReference)obj).m_sTagManager) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The tag manager, not the tag name, is reported as the description.
        /// </summary>
        public override String GetReferenceInfo()
        {
            return m_sTagManager;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

    }
} 
