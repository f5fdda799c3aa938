/*
 * Creates TunDocument objects for the editor framework through IDocumentFactory and reports
 * TunDocument as the type it produces.
 */
using System;
using Editors;

namespace TunnelingEditor
{
	public class TunDocumentFactory : IDocumentFactory
	{
		private static TunDocumentFactory instance = (TunDocumentFactory)null;

		/// <summary>
		/// Explicit implementation, so this is callable only through an IDocumentFactory reference.
		/// </summary>
		IDocument IDocumentFactory.Create()
		{
			return (IDocument) new TunDocument();
		}

		public Type DocumentType => typeof (TunDocument);

		internal static bool IsInstanceNull()
		{
			return TunDocumentFactory.instance == null;
		}

		internal static TunDocumentFactory GetInstance()
		{
			return TunDocumentFactory.instance;
		}
	}
}
