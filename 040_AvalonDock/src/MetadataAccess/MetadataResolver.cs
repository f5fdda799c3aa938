/*
 * Resolves metadata tokens into runtime type and field handles, looking them up in the first
 * module of its own assembly. The static constructor stores that module handle once, before any
 * member is used, so every lookup relies on it.
 */
using System;
using System.CodeDom.Compiler;
using System.Reflection;

namespace MetadataAccess
{
    internal class MetadataResolver
    {
        static MetadataResolver()
        {
            MetadataResolver.AssemblyModuleHandle = typeof(MetadataResolver).Assembly.GetModules()[0].ModuleHandle;
        }

        internal static RuntimeTypeHandle GetTypeHandle(int token)
        {
            // The token must be valid in this module, or the lookup throws.
            return MetadataResolver.AssemblyModuleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
        }

        internal static RuntimeFieldHandle GetFieldHandle(int token)
        {
            return MetadataResolver.AssemblyModuleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
        }

        internal static bool IsInstanceNull()
        {
            return MetadataResolver.instance == null;
        }

        internal static MetadataResolver GetInstance()
        {
            // Returns null when instance has not been set.
            return (MetadataResolver)MetadataResolver.instance;
        }

        internal static ModuleHandle AssemblyModuleHandle;

        private static object instance;
    }
}
