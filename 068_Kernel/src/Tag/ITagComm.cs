/*
 * Declares Comm and CommUri; ITag restates both with matching viewer flags, so one public
 * implementing member serves both.
 */
using ConfigSuite.AttributeHelper;
using Kernel.Helpers;

namespace Kernel.Tag
{
    public interface ITagComm
    {
        [ShowOnDataWatcher(false)]
        [ShowOnTagViewer(true)]
        [ShowOnMultiTagViewer(true)]
        ITagProperty Comm { get; }

        [ShowOnMultiTagViewer(false)]
        [ShowOnDataWatcher(false)]
        [ShowOnTagViewer(false)]
        ICommURI CommUri { get; }
    }
}
