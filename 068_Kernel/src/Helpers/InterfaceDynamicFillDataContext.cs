/*
 * Data context exposing one settable value for dynamic fill.
 */
namespace Kernel.Helpers
{
    public interface InterfaceDynamicFillDataContext
    {
        object Value { get; set; }
    }
}
