/*
 * Keeps static per-document subscriptions for several events and resolves assemblies the runtime
 * cannot find on its own. For each event, a dictionary keyed by a document string holds the
 * handler last registered for that document, while the static event carries the live
 * subscriptions. Register replaces a document's handler by passing through Unregister before
 * subscribing the new one, and Unregister with disposing set also drops the key. The Raise methods
 * fire each event to every subscribed handler of every document. The assembly-resolve handler
 * looks for a missing assembly in the function library or control folders, reading it through a
 * remote stream when the program runs remotely, and may load it again from disk when it carries
 * user-function methods.
 */
using Kernel.Logic;
using Kernel.Messages;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
namespace WPFHelpers.Utils;
public partial class Events
{
    /// <summary>
    /// Each dictionary keeps one handler per document key, and the matching static event holds the
    /// actual subscriptions, so a Raise call reaches the handlers of all documents, not only one.
    /// </summary>
    public static Dictionary<string, GViewBeginCompoundDoHandler> GViewBeginDic = new Dictionary<string, GViewBeginCompoundDoHandler>();
    public static Dictionary<string, GViewEndCompoundDoHandler> GViewEndDic = new Dictionary<string, GViewEndCompoundDoHandler>();
    public static Dictionary<string, SetAnchorColors> SetAnchorColorsDic = new Dictionary<string, SetAnchorColors>();
    public static Dictionary<string, SetAnchorValue> SetAnchorValueDic = new Dictionary<string, SetAnchorValue>();
    public static Dictionary<string, AnchorItem> SetAnchorItemDic = new Dictionary<string, AnchorItem>();
    public static Dictionary<string, RemoveItem> SetAnchorRemoveDic = new Dictionary<string, RemoveItem>();
    public static EditorReference LateHighlight = null;
    public static event GViewBeginCompoundDoHandler GViewBeginCompoundDoEvent;
    /// <summary>
    /// A document already present keeps its key: Unregister is called with disposing false, and
    /// then the stored value is overwritten instead of a second entry being added.
    /// </summary>
    public static void RegisterGViewBeginCompoundDo(GViewBeginCompoundDoHandler handler, string doc)
    {
        if (!GViewBeginDic.ContainsKey(doc))
        {
            GViewBeginDic.Add(doc, handler);
        }
        else
        {
            // A null stored entry, which arises when null was registered, skips Unregister,
            // because Unregister calls GetInvocationList directly on the stored value.
            if (GViewBeginDic[doc] != null)
            {
                UnregisterGViewBeginCompoundDoHandlerEvent(handler, doc, false);
            }
            GViewBeginDic[doc] = handler;
        }
        // Runs on both paths, so each registration adds the new handler to the event once.
        GViewBeginCompoundDoEvent += handler;
    }
    public static void UnregisterGViewBeginCompoundDoHandlerEvent(GViewBeginCompoundDoHandler handler, string doc, bool disposing)
    {
        // Unknown documents are ignored, so unregistering twice, or before registering, does
        // nothing.
        if (GViewBeginDic.ContainsKey(doc))
        {
            // The stored handler's invocation list is walked. An entry is taken off the event when
            // it points at the same method as handler, whatever object either one is bound to.
            Delegate[] invocationList = GViewBeginDic[doc].GetInvocationList();
            foreach (var @delegate in invocationList)
            {
                if (@delegate.Method == handler.Method)
                {
                    // The stored delegate itself is removed, not handler, so the event drops the
                    // subscription bound to the stored instance. Delegate removal takes the last
                    // equal entry from the event's list.
                    GViewBeginCompoundDoEvent -= (GViewBeginCompoundDoHandler)@delegate;
                }
            }
            // With disposing false the key stays, which Register relies on before overwriting it.
            // With disposing true the document is removed entirely.
            if (disposing)
            {
                GViewBeginDic.Remove(doc);
            }
        }
    }
    /// <summary>
    /// The flag is passed unchanged to every subscribed handler, in subscription order. With no
    /// subscribers the call does nothing.
    /// </summary>
    public static void RaiseBeginPropertiesChanged(bool canStopCompoundDo = true)
    {
        GViewBeginCompoundDoEvent?.Invoke(canStopCompoundDo);
    }
    public static event GViewEndCompoundDoHandler GViewEndCompoundDoEvent;
    /// <summary>
    /// Uses the same register-and-replace scheme as the begin event, keyed in GViewEndDic.
    /// </summary>
    public static void RegisterGViewEndCompoundDo(GViewEndCompoundDoHandler handler, string doc)
    {
        if (!GViewEndDic.ContainsKey(doc))
        {
            GViewEndDic.Add(doc, handler);
        }
        else
        {
            if (GViewEndDic[doc] != null)
            {
                UnregisterGViewEndCompoundDoHandlerEvent(handler, doc, false);
            }
            GViewEndDic[doc] = handler;
        }
        GViewEndCompoundDoEvent += handler;
    }
    public static void UnregisterGViewEndCompoundDoHandlerEvent(GViewEndCompoundDoHandler handler, string doc, bool disposing)
    {
        if (GViewEndDic.ContainsKey(doc))
        {
            Delegate[] invocationList = GViewEndDic[doc].GetInvocationList();
            foreach (var @delegate in invocationList)
            {
                if (@delegate.Method == handler.Method)
                {
                    GViewEndCompoundDoEvent -= (GViewEndCompoundDoHandler)@delegate;
                }
            }
            if (disposing)
            {
                GViewEndDic.Remove(doc);
            }
        }
    }
    public static void RaiseEndPropertiesChanged(bool canStopCompoundDo = true)
    {
        GViewEndCompoundDoEvent?.Invoke(canStopCompoundDo);
    }
    public static event SetAnchorColors SetAnchorColorsEvent;
    public static void RegisterSetAnchorColorsEvent(SetAnchorColors handler, string doc)
    {
        // A null stored entry is overwritten and subscribed, with an early return that skips
        // Unregister. The non-null path ends at the shared subscribe below.
        if (!SetAnchorColorsDic.ContainsKey(doc))
        {
            SetAnchorColorsDic.Add(doc, handler);
        }
        else
        {
            if (SetAnchorColorsDic[doc] == null)
            {
                SetAnchorColorsDic[doc] = handler;
                SetAnchorColorsEvent += handler;
                return;
            }
            // The handler stored for this document is passed, so matching uses its own method.
            UnregisterSetAnchorColorsEvent(SetAnchorColorsDic[doc], doc, false);
            SetAnchorColorsDic[doc] = handler;
        }
        SetAnchorColorsEvent += handler;
    }
    /// <summary>
    /// When Register passes the stored handler, a single-method stored delegate matches its own
    /// entry, so that subscription is removed.
    /// </summary>
    public static void UnregisterSetAnchorColorsEvent(SetAnchorColors handler, string doc, bool disposing)
    {
        if (SetAnchorColorsDic.ContainsKey(doc))
        {
            Delegate[] invocationList = SetAnchorColorsDic[doc].GetInvocationList();
            for (int i = 0; i < invocationList.Length; i++)
            {
                if (invocationList[i].Method == handler.Method)
                {
                    SetAnchorColorsEvent -= (SetAnchorColors)invocationList[i];
                }
            }
            if (disposing)
            {
                SetAnchorColorsDic.Remove(doc);
            }
        }
    }
    /// <summary>
    /// isClean goes to every subscribed handler of every document.
    /// </summary>
    public static void RaiseSetAnchorColorsEvent(bool isClean)
    {
        SetAnchorColorsEvent?.Invoke(isClean);
    }
    public static event SetAnchorValue SetAnchorValueEvent;
    public static void RegisterSetAnchorValueEvent(SetAnchorValue handler, string doc)
    {
        if (!SetAnchorValueDic.ContainsKey(doc))
        {
            SetAnchorValueDic.Add(doc, handler);
        }
        else
        {
            if (SetAnchorValueDic[doc] == null)
            {
                SetAnchorValueDic[doc] = handler;
                SetAnchorValueEvent += handler;
                return;
            }
            UnregisterSetAnchorValueEvent(SetAnchorValueDic[doc], doc, false);
            SetAnchorValueDic[doc] = handler;
        }
        SetAnchorValueEvent += handler;
    }
    public static void UnregisterSetAnchorValueEvent(SetAnchorValue handler, string doc, bool disposing)
    {
        if (SetAnchorValueDic.ContainsKey(doc))
        {
            Delegate[] invocationList = SetAnchorValueDic[doc].GetInvocationList();
            foreach (var @delegate in invocationList)
            {
                if (@delegate.Method == handler.Method)
                {
                    SetAnchorValueEvent -= (SetAnchorValue)@delegate;
                }
            }
            if (disposing)
            {
                SetAnchorValueDic.Remove(doc);
            }
        }
    }
    /// <summary>
    /// The delegate takes item by ref, so a multicast invoke passes the same variable along the
    /// chain. Each handler sees any replacement made by the one before it, and the caller gets the
    /// value left by the last.
    /// </summary>
    public static void RaiseSetAnchorValueEvent(ref object item)
    {
        SetAnchorValueEvent?.Invoke(ref item);
    }
    public static event AnchorItem AnchorItemEvent;
    public static void RegisterAnchorItemEvent(AnchorItem handler, string doc)
    {
        if (!SetAnchorItemDic.ContainsKey(doc))
        {
            SetAnchorItemDic.Add(doc, handler);
        }
        else
        {
            if (SetAnchorItemDic[doc] == null)
            {
                SetAnchorItemDic[doc] = handler;
                AnchorItemEvent += handler;
                return;
            }
            UnregisterAnchorItemEvent(SetAnchorItemDic[doc], doc, false);
            SetAnchorItemDic[doc] = handler;
        }
        AnchorItemEvent += handler;
    }
    public static void UnregisterAnchorItemEvent(AnchorItem handler, string doc, bool disposing)
    {
        if (SetAnchorItemDic.ContainsKey(doc))
        {
            Delegate[] invocationList = SetAnchorItemDic[doc].GetInvocationList();
            for (int i = 0; i < invocationList.Length; i++)
            {
                if (invocationList[i].Method == handler.Method)
                {
                    AnchorItemEvent -= (AnchorItem)invocationList[i];
                }
            }
            if (disposing)
            {
                SetAnchorItemDic.Remove(doc);
            }
        }
    }
    /// <summary>
    /// selectedIndex reaches every handler unchanged, while item is shared by reference as in
    /// RaiseSetAnchorValueEvent.
    /// </summary>
    public static void RaiseAnchorItemEvent(int selectedIndex, ref object item)
    {
        AnchorItemEvent?.Invoke(selectedIndex, ref item);
    }
    public static event RemoveItem RemoveItemEvent;
    public static void RegisterRemoveItemEvent(RemoveItem handler, string doc)
    {
        if (!SetAnchorRemoveDic.ContainsKey(doc))
        {
            SetAnchorRemoveDic.Add(doc, handler);
        }
        else
        {
            if (SetAnchorRemoveDic[doc] == null)
            {
                SetAnchorRemoveDic[doc] = handler;
                RemoveItemEvent += handler;
                return;
            }
            UnregisterRemoveItemEvent(SetAnchorRemoveDic[doc], doc, false);
            SetAnchorRemoveDic[doc] = handler;
        }
        RemoveItemEvent += handler;
    }
    public static void UnregisterRemoveItemEvent(RemoveItem handler, string doc, bool disposing)
    {
        if (SetAnchorRemoveDic.ContainsKey(doc))
        {
            Delegate[] invocationList = SetAnchorRemoveDic[doc].GetInvocationList();
            for (int i = 0; i < invocationList.Length; i++)
            {
                if (invocationList[i].Method == handler.Method)
                {
                    RemoveItemEvent -= (RemoveItem)invocationList[i];
                }
            }
            if (disposing)
            {
                SetAnchorRemoveDic.Remove(doc);
            }
        }
    }
    /// <summary>
    /// parentLine is -1 unless the caller supplies it. With no subscribers the item goes nowhere.
    /// </summary>
    public static void RaiseRemoveItemEvent(object item, int parentLine = -1)
    {
        RemoveItemEvent?.Invoke(item, parentLine);
    }
    /// <summary>
    /// This event is not keyed by document: there is one event and no dictionary, and it is used to
    /// ask subscribers for an object.
    /// </summary>
    public static event SelectedPGInstance GetSelectedPGInstance;
    /// <summary>
    /// When subscribers exist, every subscription whose method matches handler's is removed first.
    /// Registering the same method again, even on a new instance, therefore leaves one subscription
    /// for it.
    /// </summary>
    public static void RegisterGetSelectedPGInstance(SelectedPGInstance handler)
    {
        if (GetSelectedPGInstance == null)
        {
            GetSelectedPGInstance += handler;
            return;
        }
        UnregisterGetSelectedPGInstance(handler);
        GetSelectedPGInstance += handler;
    }
    public static void UnregisterGetSelectedPGInstance(SelectedPGInstance handler)
    {
        if (GetSelectedPGInstance != null)
        {
            Delegate[] invocationList = GetSelectedPGInstance.GetInvocationList();
            for (int i = 0; i < invocationList.Length; i++)
            {
                if (invocationList[i].Method == handler.Method)
                {
                    GetSelectedPGInstance -= (SelectedPGInstance)invocationList[i];
                }
            }
        }
    }
    /// <summary>
    /// With several subscribers only the last handler's return value comes back. Null means no
    /// subscriber, or a handler that returned null.
    /// </summary>
    public static object RaiseGetSelectedPGInstance()
    {
        if (GetSelectedPGInstance != null)
        {
            return GetSelectedPGInstance();
        }
        return null;
    }
    /// <summary>
    /// Has the ResolveEventHandler shape; returning null tells the runtime that the name could not
    /// be resolved here.
    /// </summary>
    public static Assembly currentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
    {
        Assembly assembly = null;
        // path is cleared when the assembly comes from the loaded-assembly branch, so no reload
        // happens at the end in that case.
        string path = Path.Combine(Kernel.Helpers.Paths.FunctionLibraryPath, "SmartView.CustomLogic.UserFunction.dll");
        // Names containing the user-function assembly name are served only from the function
        // library path. If that file is missing, assembly stays null and null is returned.
        if (args.Name.Contains("SmartView.CustomLogic.UserFunction"))
        {
            if (Kernel.Helpers.Paths.Exists(path))
            {
                // In remote mode the file is read fully into memory through RStream and loaded
                // from bytes, so the assembly has no file location. Locally, LoadFile loads it
                // from the path.
                if (ConfigSuite.RuntimeConfiguration.Program.IsRemote)
                {
                    Stream stream = new Kernel.AppClient.RStream(path, (Kernel.Clients.FileServiceClients)null, false);
                    byte[] buffer;
                    try
                    {
                        // The buffer is sized from the stream's length, so ReadFully must fill
                        // exactly that many bytes.
                        buffer = new byte[stream.Length];
                        ReadFully(stream, buffer);
                    }
                    finally
                    {
                        stream.Close();
                        stream.Dispose();
                    }
                    assembly = Assembly.Load(buffer);
                }
                else
                {
                    assembly = Assembly.LoadFile(path);
                }
            }
        }
        else if (LogicalHelper.IsAssemblyLoaded(args.Name))
        {
            // LogicalHelper is consulted before the folder search, so an assembly it reports as
            // loaded is never read from NetControlPath.
            assembly = LogicalHelper.GetLoadedAssembly(args.Name);
            path = string.Empty;
        }
        else if (!args.Name.StartsWith("System.Net.Sockets.resources"))
        {
            // The first comma-separated part of the display name is the simple name. Names
            // starting with System.Net.Sockets.resources never reach here and resolve to null.
            var array = args.Name.Split(',');
            if (array.Length != 0)
            {
                // For example, "Foo.Controls, Version=..., Culture=neutral" looks for
                // Foo.Controls.dll under NetControlPath.
                path = Path.Combine(Kernel.Helpers.Paths.NetControlPath, array[0] + ".dll");
                if (Kernel.Helpers.Paths.Exists(path))
                {
                    if (ConfigSuite.RuntimeConfiguration.Program.IsRemote)
                    {
                        Stream stream = new Kernel.AppClient.RStream(path, (Kernel.Clients.FileServiceClients)null, false);
                        byte[] buffer = new byte[stream.Length];
                        ReadFully(stream, buffer);
                        stream.Close();
                        stream.Dispose();
                        assembly = Assembly.Load(buffer);
                    }
                    else
                    {
                        assembly = Assembly.LoadFile(path);
                    }
                }
            }
        }
        if (assembly == null)
        {
            return null;
        }
        // The scan stops at the first public static method, on any type, that carries
        // UserFunctionAttribute, with inherit set to true.
        bool hasAttributedMethod = false;
        Type[] types = assembly.GetTypes();
        for (int i = 0; i < types.Length && !hasAttributedMethod; i++)
        {
            MethodInfo[] methods = types[i].GetMethods(BindingFlags.Static | BindingFlags.Public);
            for (int j = 0; j < methods.Length && !hasAttributedMethod; j++)
            {
                hasAttributedMethod = methods[j].GetCustomAttributes(typeof(UserFunctionAttribute), true).Any();
            }
        }
        // Assemblies with no public static method carrying UserFunctionAttribute are returned as
        // loaded. Otherwise they are loaded again from the path when it is on the local disk, and
        // the assembly already loaded is returned when it is not.
        if (!hasAttributedMethod)
        {
            return assembly;
        }
        if (File.Exists(path))
        {
            // LoadFrom loads through the path itself, so the returned assembly has that file as
            // its location.
            return Assembly.LoadFrom(path);
        }
        return assembly;
    }
    /// <summary>
    /// Stream.Read may return fewer bytes than asked, so reads repeat until the buffer is full. A
    /// 10-byte buffer read as 6 and then 4 ends with offset 10, and a zero-length buffer reads
    /// nothing.
    /// </summary>
    private static void ReadFully(Stream stream, byte[] buffer)
    {
        int offset = 0;
        while (offset < buffer.Length)
        {
            int read = stream.Read(buffer, offset, buffer.Length - offset);
            // A read of zero before the buffer is full means the stream ended short of its
            // reported length. That throws EndOfStreamException instead of leaving a partly filled
            // buffer.
            if (read <= 0)
            {
                throw new EndOfStreamException();
            }
            offset += read;
        }
    }
}
