/*
 * Points to a function in a function library by signature, backing file, line and a last-item
 * flag, all held in public serialized fields. Equality compares all four, and the hash combines
 * the same four using the current-culture string comparer, so equal instances hash alike.
 */
using System;
using System.Runtime.Serialization;

namespace Kernel.Messages
{
    [DataContract(Name = "FunctionLibraryEditorReference", Namespace = "Kernel.Messages")]
    public class FunctionLibraryEditorReference : EditorReference
    {
        [DataMember(Name = "Signature")]
        public string m_sSignature;
        [DataMember(Name = "RealFile")]
        public string m_sRealFile;
        [DataMember(Name = "Line")]
        public int m_iLine;
        [DataMember(Name = "IsLast")]
        public bool m_bIsLast;

        /// <summary>
        /// Seeds RealFile to empty and Line to -1; IsLast stays false.
        /// </summary>
        public FunctionLibraryEditorReference(string signature)
        {
            m_sSignature = "";
            m_sRealFile = "";
            m_iLine = -1;
            m_sSignature = signature;
        }

        /// <summary>
        /// Chains to the one-argument constructor for the defaults, then overrides them with the
        /// given file, line and flag.
        /// </summary>
        public FunctionLibraryEditorReference(string signature, string realFile, int line, bool isLast = false)
            : this(signature)
        {
            m_bIsLast = isLast;
            m_sRealFile = realFile;
            m_iLine = line;
        }

        /// <summary>
        /// Strings are compared with culture-sensitive CompareTo, which matches the current-culture
        /// comparer used in GetHashCode.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is FunctionLibraryEditorReference && m_sSignature.CompareTo(((FunctionLibraryEditorReference)obj).m_sSignature) == 0)
            {
                if (m_sRealFile.CompareTo(((FunctionLibraryEditorReference)obj).m_sRealFile) == 0)
                {
                    if (m_bIsLast.CompareTo(((FunctionLibraryEditorReference)obj).m_bIsLast) == 0)
                    {
                        if (m_iLine.CompareTo(((FunctionLibraryEditorReference)obj).m_iLine) == 0)
                        {
                            return true;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return false;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = m_iLine.GetHashCode();
                hash = hash * 31 + m_bIsLast.GetHashCode();
                hash = hash * 31 + (m_sSignature == null ? 0 : StringComparer.CurrentCulture.GetHashCode(m_sSignature));
                hash = hash * 31 + (m_sRealFile == null ? 0 : StringComparer.CurrentCulture.GetHashCode(m_sRealFile));
                return hash;
            }
        }
    }
}
