/*
 * Pairs a PHI library signature with its code as a data contract. Two references count as equal
 * when both strings match.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;
namespace Kernel.Messages {
    [DataContract(Name = "PHILibraryEditorReference", Namespace = "Kernel.Messages")]
    public class PHILibraryEditorReference : EditorReference {
        [DataMember(Name = "Signature")]
        public string m_sSignature;
        [DataMember(Name = "Code")]
        public string m_sCode;
        public PHILibraryEditorReference(string signature, string code) {
            m_sSignature = signature;
            m_sCode = code;
        }
        public override bool Equals(object obj) {
            if (obj == null) {
                return false;
            }
            // The cast throws InvalidCastException if obj is another type, and a null m_sSignature
            // throws NullReferenceException. string.CompareTo is culture-sensitive, and 0 means
            // the values match.
            if (m_sSignature.CompareTo(((PHILibraryEditorReference)obj).m_sSignature) != 0) {
                return false;
            }
            if (m_sCode.CompareTo(((PHILibraryEditorReference)obj).m_sCode) != 0) {
                return false;
            }
            return true;
        }
        public override int GetHashCode() {
            return base.GetHashCode();
        }
    }
}
