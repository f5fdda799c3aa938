/*
 * Describes a function library entry in a serializable form, identified by its signature, real
 * file, line and last flag. Equality compares all four of these fields.
 */
using System;
using System.Runtime.Serialization;

namespace Kernel.Messages {
    [DataContract(Name = "FunctionLibraryEditorReference", Namespace = "Kernel.Messages")]
    public class FunctionLibraryEditorReference : EditorReference {
        [DataMember(Name = "Signature")]
        public string m_sSignature;

        [DataMember(Name = "RealFile")]
        public string m_sRealFile;

        [DataMember(Name = "Line")]
        public int m_iLine;

        [DataMember(Name = "IsLast")]
        public bool m_bIsLast;

        /// <summary>
        /// The real file starts as an empty string and the line as -1. Because the file is not
        /// null, Equals can call CompareTo on it when only a signature is known.
        /// </summary>
        public FunctionLibraryEditorReference(string signature) {
            m_sSignature = "";
            m_sRealFile = "";

            m_sSignature = signature;
            m_iLine = -1;

        }

        /// <summary>
        /// Runs the signature constructor first, then overwrites the file and line; isLast is false
        /// unless given.
        /// </summary>
        public FunctionLibraryEditorReference(string signature, string realFile, int line, bool isLast = false) : this(signature) {
            m_sRealFile = realFile;
            m_iLine = line;
            m_bIsLast = isLast;
        }

        /// <summary>
        /// Returns true only when the signature, file, last flag and line all match. String
        /// CompareTo is culture-sensitive.
        /// </summary>
        public override bool Equals(object obj) {
            if (obj != null) {
                if (this.m_sSignature.CompareTo(((FunctionLibraryEditorReference)obj).m_sSignature) == 0
                    && this.m_sRealFile.CompareTo(((FunctionLibraryEditorReference)obj).m_sRealFile) == 0
                    && this.m_bIsLast.CompareTo(((FunctionLibraryEditorReference)obj).m_bIsLast) == 0
                    && this.m_iLine.CompareTo(((FunctionLibraryEditorReference)obj).m_iLine) == 0) {
                    return true;
                }
            }
            return false;
        }
        public override int GetHashCode() {
            return base.GetHashCode();
        }
    }
}
