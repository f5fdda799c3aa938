using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Kernel.Helpers
{
    /// <summary>
    /// Reads names from a plug-in assembly through a collectible load context, then unloads it so
    /// the file is not left locked.
    /// </summary>
    public static class AssemblyHelper
    {
        /// <summary>
        /// Loads the assembly assemblyName.dll of the install folder into the process, with withInfrastructure also
        /// the assemblies it references. A missing or bad file throws only with throwError (null otherwise).
        /// </summary>
        public static Assembly Load(string assemblyName, bool throwError, bool withInfrastructure)
        {
            try
            {
                Assembly assembly = Assembly.LoadFrom(Paths.AppendInstallPath(assemblyName + ".dll"));
                if (withInfrastructure)
                {
                    foreach (AssemblyName reference in assembly.GetReferencedAssemblies())
                        Assembly.Load(reference);
                }
                return assembly;
            }
            catch (Exception)
            {
                if (throwError)
                    throw;
                return null;
            }
        }

        /// <summary>
        /// Returns all compiled public classes, interfaces, structs and enums from the assembly
        /// </summary>
        /// <param name="dllPath"></param>
        /// <returns></returns>
        public static List<string> GetAssemblyTypesName(string dllPath)
        {
            WeakReference? contextReference;
            List<string> typeNames;

            // Loading runs in a separate non-inlined method, so no strong reference to the context
            // stays on this frame. Unloading only finishes once the context is collected. The
            // names are returned even if it survives all ten attempts.
            typeNames = LoadAssemblyTypesName(out contextReference, dllPath);

            if (contextReference != null)
            {
                for (int attempt = 0; contextReference.IsAlive && (attempt < 10); attempt++)
                {
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }
            }

            return typeNames;
        }

        //do it in another method
        [MethodImpl(MethodImplOptions.NoInlining)]
        static List<string> LoadAssemblyTypesName(out WeakReference? contextReference, string dllPath)
        {
            List<string> typeNames = new List<string>();

            // A missing file yields an empty list and a null reference.
            if (File.Exists(dllPath))
            {
                //https://learn.microsoft.com/en-us/dotnet/standard/assembly/unloadability
                CollectibleAssemblyLoadContext loadContext = new CollectibleAssemblyLoadContext();

                //and we can include asweakreferece to ensure we can unload it...
                contextReference = new WeakReference(loadContext);

                try
                {
                    //Load the assembly
                    Assembly? assembly;
                    // LoadFromAssemblyPath needs an absolute path.
                    assembly = loadContext.LoadFromAssemblyPath(dllPath);

                    // GetTypes also returns non-public and nested types. Names are unqualified, so
                    // equal names from different namespaces appear once.
                    foreach (Type type in assembly.GetTypes())
                    {
                        if (!typeNames.Contains(type.Name))
                        {
                            typeNames.Add(type.Name);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors, such as unresolved dependencies, are logged. Whatever names were
                    // gathered before the failure are still returned.
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Messages.RuntimeSource.FunctionLibrary, ex);
                }

                // Called after the try/catch, so unloading is also requested when loading fails.
                loadContext.Unload();
            }
            else
            {
                contextReference = null;
            }

            return typeNames;
        }

        /// <summary>
        /// Returns a list with all public members and types in the assembly
        /// </summary>
        /// <param name="dllPath"></param>
        /// <returns></returns>
        public static List<string> GetAssemblyMembersName(string dllPath)
        {
            List<string> memberNames;
            WeakReference? contextReference;

            memberNames = LoadAssemblyMembersName(out contextReference, dllPath);

            if (contextReference != null)
            {
                for (int attempt = 0; contextReference.IsAlive && (attempt < 10); attempt++)
                {
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }
            }

            return memberNames;
        }

        //do it in another method
        [MethodImpl(MethodImplOptions.NoInlining)]
        static List<string> LoadAssemblyMembersName(out WeakReference? contextReference, string dllPath)
        {
            List<string> memberNames;

            memberNames = new List<string>();

            if (File.Exists(dllPath))
            {
                //https://learn.microsoft.com/en-us/dotnet/standard/assembly/unloadability
                CollectibleAssemblyLoadContext loadContext;
                loadContext = new CollectibleAssemblyLoadContext();

                //and we can include asweakreferece to ensure we can unload it...
                contextReference = new WeakReference(loadContext);
                Assembly? assembly;
                // This method has no catch: load or reflection failures propagate to the caller,
                // and Unload still runs in the finally block.
                try
                {
                assembly = loadContext.LoadFromAssemblyPath(dllPath);

                //Load the assembly
                foreach (Type? type in assembly.GetTypes())
                {
                    TypeInfo? typeInfo;
                    typeInfo = type as TypeInfo;

                    if ((typeInfo != null) && (typeInfo.DeclaredMembers != null))
                    {
                        List<MemberInfo>? members;
                        // DeclaredMembers includes non-public members, constructors and nested
                        // types. Overloads collapse to one name.
                        members = typeInfo.DeclaredMembers.ToList<MemberInfo>();

                        foreach (MemberInfo member in members)
                        {
                            if (!memberNames.Contains(member.Name))
                            {
                                memberNames.Add(member.Name);
                            }
                        }

                        members.Clear();

                        //otherwise the asm will be locked
                        members = null;
                    }
                }
                }
                finally
                {
                    loadContext.Unload();
                }
            }
            else
            {
                contextReference = null;
            }

            return memberNames;
        }
    }

    /// <summary>
    /// Load returns null, so dependencies resolve through the default context. Only the requested
    /// assembly lives in this collectible context.
    /// </summary>
    public class CollectibleAssemblyLoadContext : System.Runtime.Loader.AssemblyLoadContext
    {
        public CollectibleAssemblyLoadContext() : base(isCollectible: true)
        {

        }

        protected override Assembly? Load(AssemblyName assemblyName)
        {
            return null;
        }
    }
}
