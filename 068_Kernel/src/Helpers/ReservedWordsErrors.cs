/*
 * Categories of reserved-name clash, from keywords and file names to service, graphic and trigger
 * names; None is zero.
 */
namespace Kernel.Helpers
{
    public enum ReservedWordsErrors
    {
        None,
        KeyWords,
        ObjectsName,
        ReservedFileNames,
        SharpKeyWords,
        SharpCompilerReservedWords,
        InvalidDigitAsInitialChar,
        DllReservedName,
        ServiceName,
        GraphicName,
        TriggerName,
        ReservedFolderNames
    }
}
