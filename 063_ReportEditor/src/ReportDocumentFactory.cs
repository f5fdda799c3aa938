/*
 * Creates ReportDocument instances through IDocumentFactory and reports ReportDocument as the
 * produced type.
 */
using System;

using Editors;

namespace ReportEditor
{

    public class ReportDocumentFactory : IDocumentFactory
    {

        #region IDocumentFactory Members

        /// <summary>
        /// Explicit implementation, so callers can only reach Create through an IDocumentFactory
        /// reference.
        /// </summary>
        IDocument IDocumentFactory.Create()
        {
            return (IDocument)new ReportDocument();
        }

        public Type DocumentType
        {
            get { return typeof(ReportDocument); }
        }

        #endregion
    }
}
