/*
 * Creates new HistoryDocument objects for the IDocumentFactory contract and reports that type,
 * while a static Instance field with two accessors shares one factory once other code assigns it.
 */
using Editors;

using System;



namespace HistoryEditor
{
    public class HistoryDocumentFactory : IDocumentFactory
    {
        /// <summary>
        /// Nothing in this class assigns Instance, so it stays null and IsInstanceMissing returns
        /// true until it is set elsewhere.
        /// </summary>
        internal static HistoryDocumentFactory Instance;

        public IDocument Create()
        {
            return new HistoryDocument();
        }

        public Type DocumentType
        {
            get
            {
                return typeof(HistoryDocument);
            }
        }
        
        public HistoryDocumentFactory()
        {
        }
        
        internal static bool IsInstanceMissing()
        {
            return Instance == null;
        }
        
        internal static HistoryDocumentFactory GetInstance()
        {
            return Instance;
        }
    }
}
