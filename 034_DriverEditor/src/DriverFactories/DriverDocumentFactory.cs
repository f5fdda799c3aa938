using DriverEditor;
using Editors;
using System;

namespace DriverFactories
{
    /// <summary>
    /// Factory Class of DriverEditor = DriverDocuments
    /// </summary>
    internal class DriverDocumentFactory : IDocumentFactory
    {
        #region IDocumentFactory Member
        /// <summary>
        /// Creates a DriverDocument
        /// </summary>
        /// <returns><see cref="DriverEditor.DriverDocument"/></returns>
        public IDocument Create()
        {
            // Every call builds a new, separate DriverDocument; DocumentType below must name this
            // same type so the host reports what Create returns.
            return new DriverDocument();
        }
        /// <summary>
        /// Returns the document type, created by this factory as a <see cref="Type"/>.
        /// </summary>
        public Type DocumentType { get { return typeof(DriverDocument); } }
        #endregion
    }
}
