/*
 * Resolves metadata tokens to type and field handles through a module handle captured once, in a
 * static constructor, from this assembly's first module. It also keeps one object slot that
 * callers can test for null and cast back to the cache type.
 */
using System;

namespace Runtime.Metadata
{
    internal class ModuleHandleCache
    {
        internal static System.ModuleHandle CurrentModuleHandle;
        internal static System.RuntimeTypeHandle GetTypeHandleFromToken(int token)
        {
            // Tokens must belong to that module; a token outside it throws.
            return CurrentModuleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
        }
        internal static System.RuntimeFieldHandle GetFieldHandleFromToken(int token)
        {
            return CurrentModuleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
        }
        static ModuleHandleCache()
        {
            // Index 0 always exists, because every assembly has at least its manifest module.
            ModuleHandleCache.CurrentModuleHandle = typeof(ModuleHandleCache).Assembly.GetModules()[0].ModuleHandle;
        }
        internal static bool IsCacheEmpty()
        {
            return ModuleHandleCache.CachedInstance == null;
        }
        internal static ModuleHandleCache GetCachedInstance()
        {
            // Gives null while the slot is empty; an object of any other type makes the cast
            // throw.
            return (ModuleHandleCache)ModuleHandleCache.CachedInstance;
        }
        internal static object CachedInstance;
    }
}
namespace Startup
{
    internal class StartupHelper
    {
        internal static void Initialize()
        {
        }
        private static bool initialized;
    }
}
internal sealed class ModuleInitializer
{
    static ModuleInitializer()
    {
        // Runs once, when the runtime first initializes this type.
        RuntimeInitializer.tePCpa1rIU();
    }
}
