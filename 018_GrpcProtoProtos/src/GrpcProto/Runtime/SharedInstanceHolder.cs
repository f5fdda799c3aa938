/*
 * Keeps one process-wide object in a static field, reports whether it is set, and hands it back
 * cast to this type.
 */
namespace GrpcProto.Runtime
{
    internal class SharedInstanceHolder
    {
        private static object instance;

        internal static void Initialize()
        {
        }

        internal static bool IsUninitialized()
        {
            return instance == null;
        }

        internal static SharedInstanceHolder GetInstance()
        {
            // A null field casts to null, so this returns null while IsUninitialized is true.
            return (SharedInstanceHolder)instance;
        }
    }
}
