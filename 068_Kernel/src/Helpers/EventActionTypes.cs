/*
 * What an event runs: expressions or services.
 */
namespace Kernel.Helpers
{
    public enum EventActionTypes
    {
        Expressions,
        Services
    }
}
