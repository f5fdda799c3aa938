/*
 * Builds a new HistoryDocument on each Create call and keeps a static factory slot that two
 * helpers only read.
 */
using Editors;
using System;

namespace HistoryEditor
{
    public class HistoryDocumentFactory : IDocumentFactory
    {
        /// <summary>
        /// Starts null and this class never assigns it, so GetInstance returns null until it is
        /// set.
        /// </summary>
        internal static HistoryDocumentFactory Instance;

        public IDocument Create()
        {
            return new HistoryDocument();
        }

        /// <summary>
        /// Reports the type that Create instantiates.
        /// </summary>
        public Type DocumentType
        {
            get { return typeof(HistoryDocument); }
        }

        internal static bool HasNoInstance()
        {
            return Instance == null;
        }

        internal static HistoryDocumentFactory GetInstance()
        {
            return Instance;
        }
    }
}
