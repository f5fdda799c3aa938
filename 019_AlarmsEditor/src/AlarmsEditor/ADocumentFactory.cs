/*
 * Produces new ADocument instances and reports ADocument as the type it creates.
 */
using System;
using AlarmsEditor;
using Editors;
using System.IO;

namespace AlarmsEditor
{
	public class ADocumentFactory : IDocumentFactory
	{
		/// <summary>
		/// Explicit implementation, so Create is callable only through an IDocumentFactory
		/// reference.
		/// </summary>
		IDocument IDocumentFactory.Create() { return new ADocument(); }
		public Type DocumentType { get { return typeof(ADocument); } }
	}
}
