using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace MetadataAccess
{
  internal class ModuleHandleCache
  {
    internal static ModuleHandle currentModuleHandle;

    private static object instance;

    /// <summary>
    /// Tokens are resolved only against this assembly's module, not the caller's.
    /// </summary>
    internal static RuntimeTypeHandle TypeHandleFromToken(int token)
    {
      return ModuleHandleCache.currentModuleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
    }

    internal static RuntimeFieldHandle FieldHandleFromToken(int token)
    {
      return ModuleHandleCache.currentModuleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
    }

    static ModuleHandleCache()
    {
      // Module 0 is the manifest module, whose metadata tokens both lookups resolve; the static
      // constructor sets it before either lookup can run.
      ModuleHandleCache.currentModuleHandle = typeof (ModuleHandleCache).Assembly.GetModules()[0].ModuleHandle;
    }

    internal static bool IsInstanceNull()
    {
      return ModuleHandleCache.instance == null;
    }

    internal static ModuleHandleCache GetInstance()
    {
      return (ModuleHandleCache) ModuleHandleCache.instance;
    }
  }
}
