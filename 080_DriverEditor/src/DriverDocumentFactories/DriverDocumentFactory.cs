/*
 * Creates a new default `DriverDocument` on each `Create` call, and reports `DriverDocument` as
 * the type it produces.
 */
#region

using System;

using DriverEditor;

using Editors;

#endregion

namespace DriverDocumentFactories
{

    internal class DriverDocumentFactory : IDocumentFactory
    {
        public IDocument Create()
        {
            return new DriverDocument();
        }
        public Type DocumentType
        {
            get
            {
                return typeof(DriverDocument);
            }
        }
    }
}
