/*
 * Editor that shows library classes of this assembly as read-only documents: every exported type
 * marked with BriteDexAttribute becomes one document named after the type with the plb extension
 * under the editor's Path. LoadAllDocuments builds the documents through the factory's
 * CreateDocFromClass, while GetAllDocuments lists only their paths. Both scan the assembly once
 * and then return a static cached list. CreateDocument turns a path back into a type name and
 * rebuilds a fresh document. Creating, deleting, renaming, folders and save-as are all refused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Editors;
using System.IO;
using System.Reflection;
using Kernel.Helpers;
using ConfigSuite.Internationalization;

namespace ZentaDex
{
    public class ZentaDexEditor : AbstractEditor 
    {
        /* documentos del editor */
        private static List<IDocument> m_listDocs = null;
        /// <summary>
        /// Both caches are static, so they are shared by every editor instance and keep whatever
        /// the first call built with that instance's Path and factory; nothing in this class clears
        /// them.
        /// </summary>
        private static List<string> m_paths = null;


        public override string Name
        {
            get { return (StringTable.ZentaDexEditor_Name); }
        }

        public override string Extention
        {
            get
            {
                // Given without a leading dot; callers add the dot when forming file names.
                return ("plb");
            }
        }


        public override string DocDirectory
        {
            get
            {
                return "ZentaDex";
            }
        }

        public override bool IncludeInLogicalTree
        {
            get
            {
                return true;
            }
        }

        public override ELogicalTreeOrder getLogicalTreeOrder
        {
            get
            {
                return ELogicalTreeOrder.PhiLibrary;
            }
        }

        public override bool IncludeDocsInLogicalTree
        {
            get
            {
                return true;
            }
        }


        public override Uri DocumentIconUri
        {
            get { throw new NotSupportedException(); }
        }

        public override Uri EditorIconUri
        {
            get { throw new NotSupportedException(); }
        }

        public override IList<IDocument> LoadAllDocuments()
        {
            // Later calls return the same list object, so changes a caller makes to it persist,
            // and the scan is not repeated even if Path changes.
            if (m_listDocs != null)
            {
                return (m_listDocs);
            }

            m_listDocs = new List<IDocument>();

            // Find all the classes that includes the attribute of an PHILibrary, it means is a PHILibrary document
            Type[] isCorrectType = this.GetType().Assembly.GetExportedTypes();

            foreach (Type item in isCorrectType)
            {
                object[] customVariables = new object[item.GetCustomAttributes(typeof(BriteDexAttribute), false).Length];

                customVariables = item.GetCustomAttributes(typeof(BriteDexAttribute), false);

                // GetCustomAttributes is called with inherit false, so a subclass of a marked
                // class is listed only if it carries the attribute itself.
                if (customVariables == null || customVariables.Length == 0)
                    continue;


                // The cast assumes m_docFactory is a ZentaDexDocumentFactory. A marked
                // class with no methods yields null here, and the next line then throws.
                ZentaDexDocument functionLibrayDoc = ((ZentaDexDocumentFactory)m_docFactory).CreateDocFromClass(item);
                functionLibrayDoc.Editor = this;
                // For a type named Matrix the path is FormPath(Path, "Matrix.plb"), the same
                // string GetAllDocuments produces.
                functionLibrayDoc.Path = Paths.FormPath(Path, string.Format("{0}.{1}", item.Name, Extention));

                m_listDocs.Add(functionLibrayDoc);
            }
            return (m_listDocs);
        }

       

        public override IDocument CreateDocument(string path)
        {
            // Both strings are upper-cased, so the path only has to contain the editor's Path
            // somewhere, in any case, to be accepted.
            if (path.ToUpper().Contains(Path.ToUpper()))
            {


                // The file name is mapped back to a type in the ZentaDex.Libs namespace,
                // and the type lookup ignores case. Library classes in any other namespace are
                // listed but cannot be reopened by path.
                string typeName = string.Format("{0}.{1}", "ZentaDex.Libs", Paths.GetNameFromPath(path));

                // Get the type
                Type type = this.GetType().Assembly.GetType(typeName, false, true);

                // The lookup was called with throwOnError false, so an unknown name gives null
                // here instead of an exception.
                if( type == null) return null;

                // Each call builds a new document, so it is a different object from the cached one
                // LoadAllDocuments returned.
                var functionLibraryDoc = ((ZentaDexDocumentFactory)m_docFactory).CreateDocFromClass(type);
                functionLibraryDoc.Path = path;
                functionLibraryDoc.Editor = this;

                return (functionLibraryDoc);
            }
            else
                return (null);
        }

        /// <summary>
        /// All five capability flags return false; these documents exist only as reflections of
        /// compiled classes.
        /// </summary>
        public override bool CanCreateDocument
        {
            get { return (false); }
        }

        public override bool CanDeleteDocument
        {
            get { return (false); }
        }

        public override bool CanRenameDocument
        {
            get { return (false); }
        }

        public override bool CanCreateFolderDoc
        {
            get { return (false); }
        }

        public override bool CanSaveAsDocument
        {
            get { return (false); }
        }

        /// <summary>
        /// Runs the same scan as LoadAllDocuments and forms identical paths, but caches them
        /// separately in m_paths, so the two lists are built independently.
        /// </summary>
        public override IList<string> GetAllDocuments()
        {
            if (m_paths != null)
            {
                return (m_paths);
            }

            m_paths = new List<string>();

            // Find all the classes that includes the attribute of an PHILibrary, it means is a PHILibrary document
            Type[] isCorrectType = this.GetType().Assembly.GetExportedTypes();

            foreach (Type item in isCorrectType)
            {
                object[] customVariables = new object[item.GetCustomAttributes(typeof(BriteDexAttribute), false).Length];

                customVariables = item.GetCustomAttributes(typeof(BriteDexAttribute), false);

                if (customVariables == null || customVariables.Length == 0)
                    continue;


                m_paths.Add(Paths.FormPath(Path, string.Format("{0}.{1}", item.Name, Extention)));
            }

            return (m_paths);
        }




        
    }
}
