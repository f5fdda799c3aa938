/*
 * Base type for references that point into a specific editor. The KnownType list lets the data
 * contract serializer read and write any of the listed subclasses wherever an EditorReference is
 * declared.
 */
using System;
using System.Runtime.Serialization;

namespace Kernel.Messages
{
    [KnownType(typeof(HistoryEditorReference))]
    [KnownType(typeof(GraphicEditorReference))]
    [KnownType(typeof(TagEditorReference))]
    [KnownType(typeof(OPCDAEditorReference))]
    [KnownType(typeof(OPCUAEditorReference))]
    [KnownType(typeof(OPCHDAEditorReference))]
    [KnownType(typeof(EventsEditorReference))]
    [KnownType(typeof(AlarmEditorReference))]
    [KnownType(typeof(TunnelingEditorReference))]
    [KnownType(typeof(ReportEditorReference))]
    [KnownType(typeof(ScriptEditorReference))]
    [KnownType(typeof(VXLEditorReference))]
    [KnownType(typeof(RuntimeReference))]
    [KnownType(typeof(PIEditorReference))]
    [KnownType(typeof(RecipeEditorReference))]
    [KnownType(typeof(DriverEditorReference))]
    [KnownType(typeof(FunctionLibraryEditorReference))]
    [KnownType(typeof(DataBaseEditorReference))]
    [DataContract(Name = "EditorReference", Namespace = "Kernel.Messages")]
    public class EditorReference : IComparable
    {
        /// <summary>
        /// Subclasses override this to supply display text; the base returns an empty string.
        /// </summary>
        public virtual string GetReferenceInfo()
        {
            return "";
        }

        /// <summary>
        /// Yields 0 only when obj has the same runtime type and Equals holds; every other case,
        /// including null, gives -1, so it never returns a positive value.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj != null && GetType().Equals(obj.GetType()))
            {
                return this.Equals(obj) ? 0 : -1;
            }
            return -1;
        }
    }
}
