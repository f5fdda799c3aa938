/*
 * Lists the distinct type names, or the distinct declared member names, of an assembly file by
 * loading it into a collectible load context, unloading it, then forcing garbage collections until
 * the context is gone or ten passes have run. Each public method calls a non-inlined helper that
 * returns only a weak reference to the context, so the caller's frame holds nothing that keeps the
 * context alive while it collects. A missing file gives an empty list and a null weak reference,
 * which skips the collection loop.
 */
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Loader;
using ConfigSuite.ProjectSettings;
using Kernel.Messages;

namespace Kernel.Helpers;

public static class AssemblyHelper
{
    public static List<string> GetAssemblyTypesName(string dllPath)
    {
        List<string> dllTypes = GetAssemblyTypesNameInternal(out WeakReference alcWeakRef, dllPath);
        // The loop stops as soon as the context has been collected; if it is still alive after ten
        // passes, the list is returned anyway.
        if (alcWeakRef != null)
            for (var i = 0; alcWeakRef.IsAlive && (i < 10); i++)
            {
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }

        return dllTypes;
    }

    /// <summary>
    /// NoInlining keeps the context and assembly locals in their own frame, so they are unreachable
    /// once this returns and the caller's collections can free them.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static List<string> GetAssemblyTypesNameInternal(out WeakReference alcWeakRef, string dllPath)
    {
        List<string> dllTypes = new List<string>();
        if (File.Exists(dllPath))
        {
            var alc = new CollectibleAssemblyLoadContext();
            alcWeakRef = new WeakReference(alc);
            try
            {
                var assembly = alc.LoadFromAssemblyPath(dllPath);
                var assemblyTypes = assembly.GetTypes();
                // Only the simple name is kept, so two types with the same name in different
                // namespaces give one entry.
                foreach (var assemblyType in assemblyTypes)
                    if (!dllTypes.Contains(assemblyType.Name))
                        dllTypes.Add(assemblyType.Name);
            }
            catch (Exception x)
            {
                // The load or GetTypes call throws before the loop runs, so a failure returns an
                // empty list after the warning is logged.
                RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.FunctionLibrary, x);
            }

            // Unload only starts unloading; the memory is freed later by the caller's garbage
            // collections.
            alc.Unload();
        }
        else
        {
            alcWeakRef = null;
        }

        return dllTypes;
    }

    public static List<string> GetAssemblyMembersName(string dllPath)
    {
        List<string> dllMembers = GetAssemblyMembersNameInternal(out WeakReference alcWeakRef, dllPath);
        if (alcWeakRef != null)
            for (var i = 0; alcWeakRef.IsAlive && (i < 10); i++)
            {
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }

        return dllMembers;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static List<string> GetAssemblyMembersNameInternal(out WeakReference alcWeakRef, string dllPath)
    {
        List<string> dllMembers = new List<string>();
        if (File.Exists(dllPath))
        {
            var alc = new CollectibleAssemblyLoadContext();
            alcWeakRef = new WeakReference(alc);
            // Unlike the type listing, a load or GetTypes failure here propagates to the caller;
            // the context is still unloaded.
            try
            {
                var assembly = alc.LoadFromAssemblyPath(dllPath);
                var assemblyTypes = assembly.GetTypes();
                foreach (var assemblyType in assemblyTypes)
                    if (assemblyType is TypeInfo tInfo)
                        if (tInfo.DeclaredMembers != null)
                        {
                            // Overloads share one name, so two Add methods produce a single "Add"
                            // entry.
                            var memberList = tInfo.DeclaredMembers.ToList();
                            foreach (var memberInfo in memberList)
                                if (!dllMembers.Contains(memberInfo.Name))
                                    dllMembers.Add(memberInfo.Name);

                            memberList.Clear();
                            memberList = null;
                        }
            }
            finally
            {
                alc.Unload();
            }
        }
        else
        {
            alcWeakRef = null;
        }

        return dllMembers;
    }
}

public class CollectibleAssemblyLoadContext : AssemblyLoadContext
{
    /// <summary>
    /// Passing true makes the context collectible, which is what allows Unload.
    /// </summary>
    public CollectibleAssemblyLoadContext() : base(true)
    {
    }

    /// <summary>
    /// Returning null sends dependency resolution to the default context, so only the requested
    /// file is loaded into this one.
    /// </summary>
    protected override Assembly? Load(AssemblyName assemblyName) => null;
}
