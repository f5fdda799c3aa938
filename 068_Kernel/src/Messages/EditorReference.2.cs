/*
 * The base type for references to editor items that travel in Kernel.Messages data contracts. The
 * KnownType list lets the data contract serializer accept each listed subclass wherever an
 * EditorReference is declared. Subclasses override GetReferenceInfo to give display text and
 * override Equals to define identity, which CompareTo depends on.
 */
using System;
using System.Runtime.Serialization;

namespace Kernel.Messages
{
	[DataContract(Name = "EditorReference", Namespace = "Kernel.Messages")]
	[KnownType(typeof(ScriptEditorReference))]
	[KnownType(typeof(TagEditorReference))]
	[KnownType(typeof(GraphicEditorReference))]
	[KnownType(typeof(EventsEditorReference))]
	[KnownType(typeof(AlarmEditorReference))]
	[KnownType(typeof(FunctionLibraryEditorReference))]
	[KnownType(typeof(OPCHDAEditorReference))]
	[KnownType(typeof(DriverEditorReference))]
	[KnownType(typeof(ReportEditorReference))]
	[KnownType(typeof(HistoryEditorReference))]
	[KnownType(typeof(TunnelingEditorReference))]
	[KnownType(typeof(RecipeEditorReference))]
	[KnownType(typeof(DataBaseEditorReference))]
	[KnownType(typeof(OPCDAEditorReference))]
	[KnownType(typeof(OPCUAEditorReference))]
	[KnownType(typeof(VXLEditorReference))]
	[KnownType(typeof(PIEditorReference))]
	[KnownType(typeof(RuntimeReference))]
	[KnownType(typeof(PIEditorReference))]
	public class EditorReference : IComparable
	{
		/// <summary>
		/// Returns an empty string unless a subclass overrides it.
		/// </summary>
		public virtual string GetReferenceInfo()
		{
			return "";
		}

		/// <summary>
		/// Ordering here is only an equality test. It returns 0 when obj has the same runtime type
		/// and the subclass Equals accepts it, and -1 otherwise, including when obj is null.
		/// </summary>
		public int CompareTo(Object obj)
		{
			if (obj == null)
				return -1;
			if (GetType().Equals(obj.GetType()))
			{
				if (Equals(obj))
					return 0;

			}
			return -1;
		}
	}
}
