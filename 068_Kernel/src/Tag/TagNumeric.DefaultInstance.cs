/*
 * Exposes the shared static TagNumeric held in g_manipulatededValue and reports whether that field
 * is still null.
 */
namespace Kernel.Tag
{
    public abstract partial class TagNumeric:AbstractTag,ITagNumeric,ITag,System.ICloneable,ITypeString,System.IDisposable,IReferencedObject,ITagComm
    {
        internal static bool IsDefaultInstanceMissing()
        {
            return g_manipulatededValue == null;
        }

        /// <summary>
        /// Returns null while the field is unset, so callers can check IsDefaultInstanceMissing
        /// first.
        /// </summary>
        internal static TagNumeric GetDefaultInstance()
        {
            return g_manipulatededValue;
        }
    }

}
