/*
 * Lets the editor framework create new, empty driver documents and learn their concrete type.
 */
using System;
using DriverEditor;


namespace DriverEditorFactories
{
    class DriverDocumentFactory : Editors.IDocumentFactory
    {
		public Editors.IDocument Create()
		{
			return new DriverDocument();
		}

		public Type DocumentType {
			get { return typeof(DriverDocument); }
		}
	}
}
