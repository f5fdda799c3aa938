/*
 * Declares one method returning an EditorReference for the implementing object.
 */
using Kernel.Messages;

namespace Kernel.Tag
{
    public interface IReferencedObject
    {
        EditorReference GetEditorReference();
    }
}
