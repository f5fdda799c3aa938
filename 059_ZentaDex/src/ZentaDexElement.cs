using Kernel.Messages;
using Kernel.Tag;

namespace ZentaDex
{
    /// <summary>
    /// Elemento de la libreria que contentra un elemento en concreto,
    /// </summary>
    public class ZentaDexElement : IReferencedObject
    {
        #region IReferencedObject
        private string m_signature;
        private string m_code;

        /// <summary>
        /// Comentario de la funcion
        /// </summary>
        public string m_sComentarios = null;

        /// <summary>
        /// Devolver la referencia
        /// </summary>
        /// <returns>Detalles de la referencia</returns>
        public EditorReference GetEditorReference()
        {
            // The reference is built from Code, so it carries the default text when no code was
            // set.
            return new PHILibraryEditorReference(Signature, Code);
        }
        #endregion

        #region Code
        /// <summary>
        /// Firma de la función, se calculará a partir de la función por reflexión
        /// </summary>
        public string Signature
        {
            get { return m_signature; }
            set { m_signature = value; }
        }

        /// <summary>
        /// Codigo de la función, se calculará del atributo de la función
        /// </summary>
        public string Code
        {
            get
            {
                // Null or empty code falls back to the default, so Code never returns null or
                // empty.
                if( !string.IsNullOrEmpty(m_code) )
                    return m_code;
                return m_sDefaultCode;
            }
            set
            {
                m_code = value;
            }
        }
        #endregion

        #region IReferencedObject Members
        /// <summary>
        /// Código por defecto
        /// </summary>
        public const string m_sDefaultCode = "//FennoLixs";
        #endregion
    }
}
