namespace Kernel.Tag
{
    public abstract partial class TagNumeric:AbstractTag,ITagNumeric,ITag,System.ICloneable,ITypeString,System.IDisposable,IReferencedObject,ITagComm
    {
        internal static bool IsDefaultInstanceMissing()
        {
            return wfOlWXbECOMMXbHSepO2 == null;
        }

        /// <summary>
        /// Returns null while the shared instance is unset; check IsDefaultInstanceMissing first.
        /// </summary>
        internal static TagNumeric GetDefaultInstance()
        {
            return wfOlWXbECOMMXbHSepO2;
        }
    }

}
