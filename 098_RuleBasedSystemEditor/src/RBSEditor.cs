using System;
using System.IO;
using ConfigSuite.Internationalization;
using Editors;
using Kernel.Helpers;

namespace RuleBasedSystemEditor
{
    /// <summary>
    /// The editor of the rule-based system documents (.rbs), declared in no part and written from its callers
    /// (Helpers/RbsHelper: CreateDocument, Extention, GetFactDocument; the engines: LoadAllDocuments). Each rule
    /// set is a folder of Paths.RuleBasedSystemPath holding its rule set document, its rules, its facts and its
    /// assertions.
    /// </summary>
    public class RBSEditor : AbstractEditor
    {
        public RBSEditor() : base(new RBSDocumentFactory(), null)
        {
        }

        public override string Name => StringTable.DisplayName_RuleBasedSystem;

        public override string Extention => "rbs";

        public override string DocDirectory => Paths.DOC_DIRECTORY_RULEBASEDSYSTEM;

        /// <summary>
        /// The facts document (RBSDocument.Type 2) of a rule set folder, or null when the folder has none.
        /// </summary>
        public IDocument GetFactDocument(string folder)
        {
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                return null;

            foreach (string file in Directory.GetFiles(folder, "*." + Extention))
            {
                IDocument document = m_docFactory.Create();
                document.Editor = this;
                RBSDocument rbs = document.Open(file) as RBSDocument;
                if (rbs != null && rbs.Type == (int)Objects.DocumentsTypesEnum.FactsDocument)
                    return rbs;
            }
            return null;
        }
    }

    /// <summary>
    /// Gives the rule-based system editor a new, empty RBSDocument on every Create call.
    /// </summary>
    public class RBSDocumentFactory : IDocumentFactory
    {
        IDocument IDocumentFactory.Create()
        {
            return new RBSDocument();
        }

        public Type DocumentType => typeof(RBSDocument);
    }
}
