using ConfigSuite.Internationalization;
using Editors;
using Kernel.Helpers;
using System;
using System.Collections.Generic;
using System.Windows.Media.Imaging;
using WPFHelpers;


namespace ZentaDex
{
    /// <summary>
    /// Editor de las librerias de funciones
    /// </summary>
    public class ZentaDexEditor : AbstractEditor
    {
        public ZentaDexEditor() : base(new ZentaDexDocumentFactory(), new PhiViewFactories.PhiDockViewFactory())
        {
        }

        #region Cachés
        /// <summary>
        /// Caché de documentos
        /// </summary>
        private static IList<IDocument> m_loadAllDocuments;
        /// <summary>
        /// Caché de documentos
        /// </summary>
        private static IList<String> m_allDocs;
        #endregion
        /// <summary>
        /// Nombre dle icono del documento
        /// </summary>
        public override BitmapImage DocumentIcon
        {
            get { return Res.LoadBmpPackedImage(@"\Icons\PHIFLib.ico", "Suite"); }
        }

        /// <summary>
        /// Nombre del editor
        /// </summary>
        public override string Name
        {
            get { return StringTable.ZentaDexEditor_Name; }
        }
        /// <summary>
        /// Extensión de la libreria
        /// </summary>
        public override string Extention { get { return "plb"; } }

        /// <summary>
        /// Icono del editor
        /// </summary>
        public override BitmapImage EditorIcon
        {
            get { return Res.LoadBmpPackedImage(@"\Icons\PHIFLEditor.ico", "Suite"); }
        }


        /// <summary>
        /// Carpeta en la que se guarda esta libreria de funciones
        /// </summary>
        public override string DocDirectory
        {
            get { return "ZentaDex"; }
        }

        #region == IEditor Members ==

        /// <summary>
        /// Incluir el editor en el árbol lógico
        /// </summary>
        public override bool IncludeInLogicalTree
        {
            get { return true; }
        }
        /// <summary>
        /// Orden en el arbol logico
        /// </summary>
        public override ELogicalTreeOrder getLogicalTreeOrder
        {
            get { return ELogicalTreeOrder.PhiLibrary; }
        }

        /// <summary>
        /// Incluir los documentos del editor en el árbol lógico
        /// </summary>
        public override bool IncludeDocsInLogicalTree
        {
            get { return true; }
        }

        /// <summary>
        /// URI al icono del documento
        /// </summary>
        public override System.Uri DocumentIconUri
        {
            get
            {
                return Res.GetBmpPackedImageUri(@"\Icons\PHIFLib.ico", "Suite");
            }
        }

        /// <summary>
        /// URI al icono del editor
        /// </summary>
        public override System.Uri EditorIconUri
        {
            get
            {
                return Res.GetBmpPackedImageUri(@"\Icons\PHIFLEditor.ico", "Suite");
            }
        }

        /// <summary>
        /// Devuelve una colección con todos los documentos que hay en el editor
        /// </summary>
        /// <returns></returns>
        public override IList<IDocument> LoadAllDocuments()
        {
            // The list is static, so it is built once per process and shared by every editor
            // instance. The numeric setting is read only when the list is first built.
            if (m_loadAllDocuments != null)
                return m_loadAllDocuments;

            m_loadAllDocuments = new List<IDocument>();
            // Only exported types of this assembly are scanned. The false argument ignores the
            // library attribute on base classes.
            foreach (Type type in GetType().Assembly.GetExportedTypes())
            {
                object[] customAttributes = type.GetCustomAttributes(typeof(BriteDexAttribute), false);
                if (customAttributes == null)
                    continue;
                if (customAttributes.Length == 0)
                    continue;
                if (customAttributes[0] is BriteDexAttribute)
                {
                    // The cast throws InvalidCastException if m_docFactory is not a
                    // ZentaDexDocumentFactory.
                    ZentaDexDocument document = ((ZentaDexDocumentFactory)m_docFactory).CreateDocFromClass(type);
                    document.Editor = this;
                    // The file name is the type name plus Extention, for example class MathLib
                    // gives "MathLib.plb", combined with the editor Path.
                    document.Path = Paths.FormPath(Path, string.Format("{0}.{1}", type.Name, Extention));
                    m_loadAllDocuments.Add(document);
                }
            }
            return m_loadAllDocuments;
        }

        /// <summary>
        /// Crear un documento a partir de su path, pero el path solo tiene el nombre no el path base o la extensión
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public override IDocument CreateDocument(string path)
        {
            // This is a case-insensitive containment test, so the editor Path may appear anywhere
            // in the path, not only as a prefix.
            if (!path.ToUpper().Contains(Path.ToUpper()))
                return null;
            // Only types in the Libs namespace resolve. The lookup ignores case (true) and returns
            // null instead of throwing (false).
            string typename = String.Format("ZentaDex.Libs.{0}", Paths.GetNameFromPath(path));
            Type classType = GetType().Assembly.GetType(typename, false, true);
            if (classType == null)
                return null;
            ZentaDexDocument document = ((ZentaDexDocumentFactory)m_docFactory).CreateDocFromClass(classType);
            // The caller's path is kept as given rather than rebuilt from the type name.
            document.Path = path;
            document.Editor = this;
            return document;
        }

        /// <summary>
        /// Poder crear documentos
        /// </summary>
        public override bool CanCreateDocument
        {
            // Library documents are generated from code, so creating, deleting, renaming, folders
            // and save-as are all disabled.
            get { return false; }
        }

        /// <summary>
        /// Poder eliminar documentos
        /// </summary>
        public override bool CanDeleteDocument
        {
            get { return false; }
        }

        /// <summary>
        /// Poder renombrar documentos
        /// </summary>
        public override bool CanRenameDocument
        {
            get { return false; }
        }
        /// <summary>
        /// Poder crear carpetas
        /// </summary>
        public override bool CanCreateFolderDoc
        {
            get { return false; }
        }
        /// <summary>
        /// Poder guardar documentos como
        /// </summary>
        public override bool CanSaveAsDocument
        {
            get { return false; }
        }
        /// <summary>
        /// Retorna una lista con todos los documentos contenidos en el editor
        /// </summary>
        /// <returns></returns>
        public override IList<string> GetAllDocuments()
        {
            // This uses its own static list, built once per process. It uses the same attribute
            // filter and name pattern as LoadAllDocuments, so both must change together to keep
            // paths matching.
            if (m_allDocs != null)
                return m_allDocs;
            m_allDocs = new List<string>();
            foreach (Type type in GetType().Assembly.GetExportedTypes())
            {
                object[] customAttributes = type.GetCustomAttributes(typeof(BriteDexAttribute), false);
                if (customAttributes == null)
                    continue;
                if (customAttributes.Length == 0)
                    continue;
                m_allDocs.Add(Paths.FormPath(Path, string.Format("{0}.{1}", type.Name, Extention)));
            }
            return m_allDocs;
        }
        #endregion
    }
}
