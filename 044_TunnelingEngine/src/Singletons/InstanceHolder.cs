/*
 * Holds one shared static object and offers a null check and a typed cast of it.
 */
namespace Singletons
{
    internal class InstanceHolder
    {
        private static object instance;
        internal static void Initialize()
        {
        }

        internal static bool IsUninitialized()
        {
            return instance == null;
        }

        internal static InstanceHolder GetInstance()
        {
            // A null field casts to null, while an object of another type throws
            // InvalidCastException.
            return (InstanceHolder)instance;
        }
    }
}
