using System;
using System.Reflection;

namespace Metadata.Tokens
{
    internal class ModuleTokenResolver
    {
        static ModuleTokenResolver()
        {
            // Handles come only from the first module of this assembly, so tokens from any other
            // module resolve wrongly.
            ModuleTokenResolver.ModuleHandle = typeof(ModuleTokenResolver).Assembly.GetModules()[0].ModuleHandle;
        }

        /// <summary>
        /// The token must be a type token of that module; an invalid one makes the lookup throw.
        /// </summary>
        internal static RuntimeTypeHandle GetTypeHandle(int token)
        {
            return ModuleTokenResolver.ModuleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
        }

        internal static RuntimeFieldHandle GetFieldHandle(int token)
        {
            return ModuleTokenResolver.ModuleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
        }

        internal static bool IsUninitialized()
        {
            return ModuleTokenResolver.instance == null;
        }

        internal static ModuleTokenResolver GetInstance()
        {
            // Returns null whenever IsUninitialized is true.
            return (ModuleTokenResolver)ModuleTokenResolver.instance;
        }

        internal static ModuleHandle ModuleHandle;

        private static object instance;
    }
}
