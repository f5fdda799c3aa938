/*
 * Turns metadata tokens into runtime type and field handles using the handle of this assembly's
 * first module, which the static constructor captures once before any lookup.
 */
using System;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.IO.Compression;

namespace Metadata
{
    internal class MetadataResolver
    {
        internal static System.ModuleHandle HostModuleHandle;
        internal static object cachedInstance;

        internal static RuntimeTypeHandle GetTypeHandle(int token) => HostModuleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
        internal static RuntimeFieldHandle GetFieldHandle(int token) => HostModuleHandle.GetRuntimeFieldHandleFromMetadataToken(token);

        static MetadataResolver()
        {
            HostModuleHandle = typeof(MetadataResolver).Assembly.GetModules()[0].ModuleHandle;
        }

        internal static bool IsEmpty() => cachedInstance == null;

        /// <summary>
        /// Returns null while the slot is empty, and throws InvalidCastException if the stored
        /// object is not a MetadataResolver.
        /// </summary>
        internal static MetadataResolver GetInstance() => (MetadataResolver)cachedInstance;
    }
}
