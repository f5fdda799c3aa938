/*
 * Reports whether a property should be shown expanded.
 */
namespace Kernel.Helpers
{
    public interface IExpandProperty
    {
        bool ExpandProperty { get; }
    }
}
