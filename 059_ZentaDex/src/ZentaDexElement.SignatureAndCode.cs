/*
 * Holds one library entry, a signature and its code text, and wraps them into an editor reference.
 */
using Kernel.Tag;
using ConfigSuite.Internationalization;
using Kernel.Messages;

namespace ZentaDex
{
    public class ZentaDexElement : IReferencedObject
    {
        /// <summary>
        /// Fallback text returned by the Code getter whenever no code has been set.
        /// </summary>
        public const string m_sDefaultCode = "//FennoLixs";

        private string m_signature;
        private string m_code;


        public string m_sComentarios;

        public ZentaDexElement()
        {
           
        }

        
        public string Signature
        {
            get
            {
                return (m_signature);
            }
            set
            {
                m_signature = value;
            }
        }

        public string Code
        {
            get {

                // Null or empty code reads back as m_sDefaultCode, so the getter never returns
                // null or empty; setting "" restores the default.
                if (string.IsNullOrEmpty(m_code))
                {
                    return (m_sDefaultCode);
                }

                return (m_code);
            }

            set {
                m_code = value;
            }
        }

        /// <summary>
        /// Uses the Code getter, so an element with no code set passes the default text rather than
        /// null.
        /// </summary>
        public EditorReference GetEditorReference()
        {
            return new PHILibraryEditorReference(this.Signature, this.Code);
        }

        
    }
}
