/*
 * Gives the editor framework new TunDocument instances and reports TunDocument as the type it
 * produces.
 */
using Editors;
using System;
namespace TunnelingEditor
{
	public class TunDocumentFactory : IDocumentFactory
	{
		IDocument IDocumentFactory.Create()
		{
			return new TunDocument();
		}

		public Type DocumentType
		{
			get
			{
				return typeof(TunDocument);
			}
		}
	}
}
