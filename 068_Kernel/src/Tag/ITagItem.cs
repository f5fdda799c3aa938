/*
 * Declares the parts of a tag string: tag, name, index, main tag, indexes, property, path and
 * parent, with Member returning a further ITagItem, plus IsValid and an ErrorCode pairing an
 * EnumTagStringErrors value with text.
 */
using System.Collections.Generic;


namespace Kernel.Tag
{
    public interface ITagItem : System.IDisposable
    {
        string Tag { get; }
        string TagFull { get; }
        string TagName { get; }
        int TagIndex { get; }
        int DictionaryVersion { get; }
        int Position { get; }
        string MainTag { get; }
        string[] Indexes { get; }
        ITagItem Member { get; }
        ITagProperty Prop { get; }
        int PropIndex { get; }
        bool IsValid { get; }
        KeyValuePair<EnumTagStringErrors, string> ErrorCode { get; }
        string Path { get; }
        string Parent { get; }
    }

    /// <summary>
    /// NoError is 0, so a default ErrorCode pair holds NoError with a null string.
    /// </summary>
    public enum EnumTagStringErrors
    {
        NoError,
        InvalidTag,
        InvalidPath,
        InvalidMember,
        InvalidIndex,
        InvalidProperty,
        MissingMember,
        InvalidDynamicVector
    }
}
