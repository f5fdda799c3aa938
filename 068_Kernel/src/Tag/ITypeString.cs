/*
 * Declares members shared by tag types: SetName takes a TagManager and a name, GetParent returns a
 * TagManager, and two read-only strings carry viewer flags.
 */
using ConfigSuite.AttributeHelper;

namespace Kernel.Tag
{    

    public interface ITypeString : System.IDisposable, System.ICloneable
    {
        void SetName(TagManager parent, string name);
        TagManager GetParent();

        [ShowOnDataWatcher(false)]
        [ShowOnTagViewer(false)]
        [ShowOnMultiTagViewer(false)]
        string StringType { get; }

        [ShowOnDataWatcher(false)]
        [ShowOnTagViewer(true)]
        [ShowOnMultiTagViewer(false)]
        string AtomicName { get; }
    }
}
