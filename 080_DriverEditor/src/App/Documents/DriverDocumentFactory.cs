/*
 * Supplies the editor framework with new, empty DriverDocument instances and reports that document
 * type.
 */
using System;
using DriverEditor;

namespace App.Documents
{
	internal class DriverDocumentFactory : Editors.IDocumentFactory
	{

		public Editors.IDocument Create()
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
