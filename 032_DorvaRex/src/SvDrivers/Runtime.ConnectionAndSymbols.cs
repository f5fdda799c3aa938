/*
 * Connects the driver to a PLC through the AGL4 API and reads and writes its tags by symbol.
 * Connect walks plcTiaHandles.State up through NotInit, DevOpened, InitAdapter and Connected,
 * fetches the symbol tree into a cache file when needed and then loads the tree back from that
 * file, while Disconnect walks the states back down and frees the tree. Read and Write look each
 * item's address up in a map of symbol handles that FindSymbol rebuilds, through AddSymbols,
 * whenever plcTiaHandles.RootHandle changes, and report each item through the finish events or
 * ReportItemError. Connect, Disconnect, Read and Write all take lockSermutex, so none of them
 * overlaps another. The remaining helpers read type handles and names from symbol nodes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Security;
using Accon.AGLink;

namespace SvDrivers
{
    public partial class Runtime
    {
        /// <summary>
        /// Severities passed to SendLogEvent: the engine logs 1 as an error and 3 as information.
        /// </summary>
        private static class LogLevels
        {
            public const int Error = 1;
            public const int Info = 3;
        }

        /// <summary>
        /// Set by the first Connect that loaded the symbols; later connects read the cache file.
        /// </summary>
        private bool start;

        /// <summary>
        /// Symbol handles of the tags by address ("Blocks.DB1.Speed"), for the symbol tree whose root is symbolRoot.
        /// </summary>
        private readonly Dictionary<string, IntPtr> symbolHandles = new Dictionary<string, IntPtr>(StringComparer.Ordinal);

        /// <summary>
        /// The root handle symbolHandles was built from; it starts at zero, so no walk happens
        /// while RootHandle is still zero.
        /// </summary>
        private IntPtr symbolRoot;

        /// <summary>
        /// HandleProcessCorruptedStateExceptions lets the catch below receive corrupted-state
        /// exceptions such as access violations raised inside the native library, which .NET
        /// Framework otherwise does not deliver to managed catch blocks. The result is 0 on
        /// success, 6 (ERR.ERROR_PLCCONNECT) when a library step fails and 5 (ERR.ERROR_CONNECT) on
        /// an exception.
        /// </summary>
        [HandleProcessCorruptedStateExceptions, SecurityCritical]
        public int Connect(Configuration config)
        {
            int ret = 0;
            try
            {
                // lockSermutex is held for the whole run, so Read, Write and Disconnect from other
                // threads wait; the Disconnect calls made inside Connect take the same lock again
                // on the same thread, which Monitor allows.
                lock ("a")
                lock (lockSermutex)
                {
                    string plcMLFB, symbolsFile, symbolName, ret_tmp;
                    int errorAGLink, timeout;

                    // The configuration is stored even when the early return below is taken.
                    externalData = config;

                    // An existing connection returns 0 at once, so the symbols are not reloaded.
                    // The finally block still clears runConnect and loop.
                    if (plcTiaHandles.State == ConnectionState.Connected)
                    {
                        ret = 0;
                        return ret;
                    }

                    // runConnect stays true until the finally block; PlcConnectionNumber is -1
                    // until PLCConnect hands out the number that the reads, writes, order number
                    // and symbol calls use.
                    runConnect = true;
                    plcTiaHandles.DeviceNumber = 0;
                    plcTiaHandles.ConnectionNumber = 0;
                    plcTiaHandles.PlcConnectionNumber = -1;

                    // The configured value is scaled by 1000 before use; 0 or below becomes 30, so
                    // 30000 is passed to every library call that takes plcTiaHandles.Timeout.
                    timeout = config.Timeout;
                    if (timeout <= 0)
                        timeout = 30;
                    plcTiaHandles.Timeout = timeout * 1000;

                    // The library is activated on every attempt, before any device call.
                    AGL4.Activate("YOUR-AGLINK-LICENSE-KEY");
                    SendLogEvent?.Invoke(LogLevels.Info, "Driver Siemens-TIA - v1.2b2");

                    // The state blocks below run in order within one call: each moves State one
                    // step on, so a connection starting from NotInit passes through DevOpened and
                    // InitAdapter to Connected. SetDevType, OpenDevice and DialUp errors are only
                    // logged and the state still advances, so the first failures that stop Connect
                    // are SetParas and PLCConnect.
                    if (plcTiaHandles.State == ConnectionState.NotInit)
                    {
                        SendLogEvent?.Invoke(LogLevels.Info, "Driver Siemens-TIA - NotInit");

                        string devNrError = "";
                        // The device type here must match the one ReserveDeviceId probed with
                        // and the one passed to SetParas below.
                        plcTiaHandles.DeviceNumber = ReserveDeviceId(ref devNrError);
                        errorAGLink = AGL4.SetDevType(plcTiaHandles.DeviceNumber, 21);
                        if (errorAGLink != 0)
                        {
                            AGL4.GetErrorMsg(errorAGLink, out ret_tmp);
                            SendLogEvent?.Invoke(LogLevels.Info, "Driver Siemens-TIA: " + errorAGLink.ToString("x") + " - " + ret_tmp);
                        }

                        SendLogEvent?.Invoke(LogLevels.Info, "Driver Siemens-TIA - DevNr: " + plcTiaHandles.DeviceNumber.ToString());

                        AGL4.S7tcpipTia tiaParas = new AGL4.S7tcpipTia();
                        // connParas is the entry at index ConnectionNumber, which is still 0 here;
                        // the switch then sets ConnectionNumber, which becomes the PLC number, the
                        // PLCConnect connection number and part of the cache file names.
                        AGL4.S7tcpipTia1 connParas = tiaParas.Conn[plcTiaHandles.ConnectionNumber];

                        // ConnType picks the connection type and number: HMI 1, ES 2, Other 3, DL
                        // 4; any other text, null included, falls to HMI with 1.
                        switch (config.ConnType)
                        {
                            case "HMI":
                                plcTiaHandles.ConnectionNumber = 1; connParas.ConnTypeEx = AGL4.ConnTypeEx.HMI;
                                break;
                            case "ES":
                                plcTiaHandles.ConnectionNumber = 2; connParas.ConnTypeEx = AGL4.ConnTypeEx.ES;
                                break;
                            case "Other":
                                plcTiaHandles.ConnectionNumber = 3; connParas.ConnTypeEx = AGL4.ConnTypeEx.Other;
                                break;
                            case "DL":
                                plcTiaHandles.ConnectionNumber = 4; connParas.ConnTypeEx = AGL4.ConnTypeEx.DL;
                                break;
                            default:
                                plcTiaHandles.ConnectionNumber = 1; connParas.ConnTypeEx = AGL4.ConnTypeEx.HMI;
                                break;
                        }

                        connParas.Address = config.IP;
                        connParas.PlcNr = (ushort)plcTiaHandles.ConnectionNumber;
                        connParas.TimeOut = plcTiaHandles.Timeout;
                        connParas.PLCClassEx = AGL4.PLC_ClassEx.S7_1500;

                        // A SetParas failure returns 6 without calling Disconnect; State is still
                        // NotInit since OpenDevice has not run.
                        errorAGLink = AGL4.SetParas<object>(plcTiaHandles.DeviceNumber, 21, tiaParas);
                        if (errorAGLink != 0)
                        {
                            AGL4.GetErrorMsg(errorAGLink, out ret_tmp);
                            SendLogEvent?.Invoke(LogLevels.Error, "Driver Siemens-TIA: " + ret_tmp);
                            ret = 6;
                            return ret;
                        }

                        SendLogEvent?.Invoke(LogLevels.Info, "Driver Siemens-TIA - OpenDevice");
                        errorAGLink = AGL4.OpenDevice(plcTiaHandles.DeviceNumber);
                        if (errorAGLink != 0)
                        {
                            AGL4.GetErrorMsg(errorAGLink, out ret_tmp);
                            SendLogEvent?.Invoke(LogLevels.Info, "Error Driver Siemens-TIA: " + ret_tmp);
                        }

                        plcTiaHandles.State = ConnectionState.DevOpened;
                    }

                    if (plcTiaHandles.State == ConnectionState.DevOpened)
                    {
                        SendLogEvent?.Invoke(LogLevels.Info, "Driver Siemens-TIA - DevOpened");
                        errorAGLink = AGL4.DialUp(plcTiaHandles.DeviceNumber, plcTiaHandles.Timeout);
                        if (errorAGLink != 0)
                        {
                            AGL4.GetErrorMsg(errorAGLink, out ret_tmp);
                            SendLogEvent?.Invoke(LogLevels.Info, "Error Driver Siemens-TIA: " + ret_tmp);
                        }

                        plcTiaHandles.State = ConnectionState.InitAdapter;
                    }

                    if (plcTiaHandles.State == ConnectionState.InitAdapter)
                    {
                        SendLogEvent?.Invoke(LogLevels.Info, "Driver Siemens-TIA - InitAdapter");
                        // On success the library hands out PlcConnectionNumber, the number every
                        // later read, write and symbol call goes through.
                        errorAGLink = AGL4.PLCConnect(plcTiaHandles.DeviceNumber, plcTiaHandles.ConnectionNumber, out plcTiaHandles.PlcConnectionNumber, plcTiaHandles.Timeout);
                        if (errorAGLink != 0)
                        {
                            AGL4.GetErrorMsg(errorAGLink, out ret_tmp);
                            SendLogEvent?.Invoke(LogLevels.Info, "Error Driver Siemens-TIA: " + ret_tmp);
                            // Disconnect starts from InitAdapter here, so it runs ExitAdapter and
                            // CloseDevice and leaves State at NotInit; the next Connect begins
                            // again from the device setup.
                            Disconnect();
                            ret = 6;
                            return ret;
                        }

                        plcTiaHandles.State = ConnectionState.Connected;
                    }

                    SendLogEvent?.Invoke(LogLevels.Info, "Driver Siemens-TIA - ReadMLFBNr ConnNr: " + plcTiaHandles.PlcConnectionNumber.ToString());

                    plcMLFB = "";
                    // The order number is read when symbols come from the PLC or no project path
                    // is set; GetSymbols "TIA Project" with an empty TiaProjectPath still reads
                    // it. An empty order number counts as a failed connection and returns 6.
                    if (config.GetSymbols == "PLC" || config.TiaProjectPath == "")
                    {
                        errorAGLink = AGL4.ReadMLFBNr(plcTiaHandles.PlcConnectionNumber, out plcMLFB, plcTiaHandles.Timeout);
                        if (errorAGLink != 0)
                        {
                            AGL4.GetErrorMsg(errorAGLink, out ret_tmp);
                            SendLogEvent?.Invoke(LogLevels.Error, "Error - Driver Siemens-TIA: " + ret_tmp);
                            Disconnect();
                            ret = 6;
                            return ret;
                        }

                        SendLogEvent?.Invoke(LogLevels.Info, "Driver Siemens-TIA - MLFBNr: " + plcMLFB);

                        if (plcMLFB == "")
                        {
                            SendLogEvent?.Invoke(LogLevels.Error, "Error - Driver Siemens-TIA - MLFBNr is empty ");
                            SendLogEvent?.Invoke(LogLevels.Info, "Driver Siemens-TIA - Disconnecting");
                            Disconnect();
                            ret = 6;
                            return ret;
                        }
                    }

                    // Both names depend on the address and connection number: IP "plc1" with
                    // ConnType "ES" gives TiaPointsplc1_2.agl and TiaPointsplc1_2.nodes, so each
                    // address and connection type keeps its own cache.
                    symbolsFile = "TiaPoints" + config.IP + "_" + plcTiaHandles.ConnectionNumber.ToString() + ".agl";
                    globalPath = "TiaPoints" + config.IP + "_" + plcTiaHandles.ConnectionNumber.ToString() + ".nodes";
                    symbolName = "";

                    // Symbols are fetched only before the first successful Connect of this
                    // instance, and then only when forced or when the cache file is missing; once
                    // start is true, later connects read the file whatever ForceDonwloadPoints
                    // says.
                    if (!start && (config.ForceDonwloadPoints || !File.Exists(symbolsFile)))
                    {
                        // The project file is used only when a path is set and GetSymbols is "TIA
                        // Project"; every other combination loads the symbols from the PLC over
                        // the connection just made.
                        if (config.TiaProjectPath != "" && config.GetSymbols == "TIA Project")
                        {
                            SendLogEvent?.Invoke(LogLevels.Info, "Driver Siemens-TIA - Symbolic_LoadTIAProjectSymbols");
                            errorAGLink = AGL4.Symbolic_LoadTIAProjectSymbols(config.TiaProjectPath, ref plcTiaHandles.RootHandle);
                        }
                        else
                        {
                            SendLogEvent?.Invoke(LogLevels.Info, "Driver Siemens-TIA - Symbolic_LoadAGLinkSymbolsFromPLC");
                            errorAGLink = AGL4.Symbolic_LoadAGLinkSymbolsFromPLC(plcTiaHandles.PlcConnectionNumber, ref plcTiaHandles.RootHandle);
                        }

                        if (errorAGLink != 0)
                        {
                            AGL4.GetErrorMsg(errorAGLink, out ret_tmp);
                            SendLogEvent?.Invoke(LogLevels.Error, "Error - Driver Siemens-TIA: " + ret_tmp);
                            Disconnect();
                            ret = 6;
                            return ret;
                        }

                        if (config.TiaProjectPath != "")
                            SendLogEvent?.Invoke(LogLevels.Info, "Driver Siemens-TIA - Symbolic_LoadTIAProjectSymbols OK");
                        else
                            SendLogEvent?.Invoke(LogLevels.Info, "Driver Siemens-TIA - Symbolic_LoadAGLinkSymbolsFromPLC OK");

                        // The fetched tree is written to the cache file, then named, freed and
                        // zeroed, so the load below takes its tree from the file in both cases.
                        errorAGLink = AGL4.Symbolic_SaveAGLinkSymbolsToFile(plcTiaHandles.RootHandle, symbolsFile);
                        if (errorAGLink != 0)
                        {
                            AGL4.GetErrorMsg(errorAGLink, out ret_tmp);
                            SendLogEvent?.Invoke(LogLevels.Error, "Error - Driver Siemens-TIA: " + ret_tmp);
                            Disconnect();
                            ret = 6;
                            return ret;
                        }

                        SendLogEvent?.Invoke(LogLevels.Info, "Driver Siemens-TIA - Symbolic_SaveAGLinkSymbolsToFile OK");

                        AGL4.Symbolic_GetName(plcTiaHandles.RootHandle, ref symbolName);
                        AGL4.Symbolic_FreeHandle(plcTiaHandles.RootHandle);
                        SendLogEvent?.Invoke(LogLevels.Info, "Driver Siemens-TIA - Symbolic_GetName 1:" + symbolName);
                        plcTiaHandles.RootHandle = IntPtr.Zero;
                    }

                    // Every successful Connect ends with a tree loaded from the cache file in
                    // RootHandle; a handle different from symbolRoot makes the next FindSymbol
                    // rebuild its address map.
                    errorAGLink = AGL4.Symbolic_LoadAGLinkSymbolsFromFile(symbolsFile, ref plcTiaHandles.RootHandle);
                    if (errorAGLink != 0)
                    {
                        AGL4.GetErrorMsg(errorAGLink, out ret_tmp);
                        SendLogEvent?.Invoke(LogLevels.Error, "Error - Driver Siemens-TIA: " + ret_tmp);
                        Disconnect();
                        ret = 6;
                        return ret;
                    }

                    AGL4.Symbolic_GetName(plcTiaHandles.RootHandle, ref symbolName);
                    SendLogEvent?.Invoke(LogLevels.Info, "Driver Siemens-TIA - Symbolic_GetName 2:" + symbolName);
                    SendLogEvent?.Invoke(LogLevels.Info, "Driver Siemens-TIA - Symbolic_LoadAGLinkSymbolsFromFile OK");

                    // start is set only here, after the file load succeeded; a failing first
                    // attempt leaves it false, so the next attempt may fetch the symbols again.
                    start = true;
                    ret = 0;
                }
            }
            catch (Exception exception)
            {
                SendLogEvent?.Invoke(LogLevels.Error, "Error - Driver Siemens-TIA - Unexpected exception on connect: " + exception.Message);

                // 5 is ERR.ERROR_CONNECT; no Disconnect runs on this path, so State stays at
                // whatever step was reached.
                ret = 5;
            }
            finally
            {
                // These run after every return inside the try; a Disconnect called inside Connect
                // sets loop to true in its own finally, and this clears it again afterwards.
                runConnect = false;
                loop = false;
            }
            return (ret);
        }

        /// <summary>
        /// Unwinds the states opposite to Connect: PLCDisconnect takes Connected to InitAdapter,
        /// ExitAdapter to DevOpened, CloseDevice to NotInit. Each step runs when State is at its
        /// level, so a call from any state ends at NotInit unless an exception interrupts it, and
        /// failing steps are only logged. Returns the last library result, or 4
        /// (ERR.ERROR_DISCONNECT) on an exception.
        /// </summary>
        [HandleProcessCorruptedStateExceptions, SecurityCritical]
        public int Disconnect()
        {
            int ret = 0;
            string ret_tmp_proj;
            try
            {
                lock (lockSermutex)
                {
                    ret = 0;
                    runConnect = false;
                    // runConnect is cleared and runDisconect stays set until the finally block.
                    runDisconect = true;

                    if (plcTiaHandles.State == ConnectionState.Connected)
                    {
                        ret = AGL4.PLCDisconnect(plcTiaHandles.PlcConnectionNumber, plcTiaHandles.Timeout);
                        if (ret != 0)
                        {
                            AGL4.GetErrorMsg(ret, out ret_tmp_proj);
                            SendLogEvent?.Invoke(LogLevels.Info, "Error Driver Siemens-TIA: " + ret_tmp_proj);
                        }
                        plcTiaHandles.State = ConnectionState.InitAdapter;
                    }

                    if (plcTiaHandles.State == ConnectionState.InitAdapter)
                    {
                        ret = AGL4.ExitAdapter(plcTiaHandles.DeviceNumber, plcTiaHandles.Timeout);
                        if (ret != 0)
                        {
                            AGL4.GetErrorMsg(ret, out ret_tmp_proj);
                            SendLogEvent?.Invoke(LogLevels.Info, "Error Driver Siemens-TIA: " + ret_tmp_proj);
                        }
                        plcTiaHandles.State = ConnectionState.DevOpened;
                    }

                    if (plcTiaHandles.State == ConnectionState.DevOpened)
                    {
                        ret = AGL4.CloseDevice(plcTiaHandles.DeviceNumber);
                        if (ret != 0)
                        {
                            AGL4.GetErrorMsg(ret, out ret_tmp_proj);
                            SendLogEvent?.Invoke(LogLevels.Info, "Error Driver Siemens-TIA: " + ret_tmp_proj);
                        }
                        plcTiaHandles.State = ConnectionState.NotInit;
                    }

                    // ret holds only the result of the last step that ran, so the message and the
                    // return value reflect that step; starting from Connected it is the
                    // CloseDevice result.
                    if (ret == 0)
                        SendLogEvent?.Invoke(LogLevels.Info, "Driver Siemens-TIA - Disconnected Successfully");
                    else
                        SendLogEvent?.Invoke(LogLevels.Error, "Driver Siemens-TIA - Disconnected NOT Successfully");

                    // The root is freed on every Disconnect; with RootHandle zero, the next
                    // FindSymbol clears the address map and leaves it empty, so every read or
                    // write reports an item error until Connect loads symbols again.
                    AGL4.Symbolic_FreeHandle(plcTiaHandles.RootHandle);
                    plcTiaHandles.RootHandle = IntPtr.Zero;

                    SendLogEvent?.Invoke(LogLevels.Info, "Driver Siemens-TIA - ConnectionState: " + plcTiaHandles.State.ToString());
                }
            }
            catch (Exception exception)
            {
                SendLogEvent?.Invoke(LogLevels.Error, "Driver Siemens-TIA - Unexpected exception on disconnecting: " + exception.Message);

                ret = 4;
            }
            finally
            {
                // loop is set so that later IsConnected calls wait for any Connect that starts
                // next.
                runDisconect = false;
                loop = true;
            }
            return ret;
        }

        /// <summary>
        /// Reads each item's tag from the PLC through its symbol. An item whose symbol is not in the loaded symbols,
        /// or that the PLC does not answer, gets the error status and no values.
        /// </summary>
        public int Read(Configuration config, List<DriverItem> items)
        {
            // runRead is set for the whole batch under lockSermutex, so Connect and Disconnect
            // cannot change the handles while it reads.
            lock (lockSermutex)
            {
                runRead = true;
                try
                {
                    foreach (DriverItem item in items)
                    {
                        object value = null;
                        IntPtr handle = FindSymbol(item.Address);
                        // An address with no symbol gets 7 (ERR.ERROR_PLCREAD) without a library
                        // call; otherwise the library's own code is passed on, and ReportItemError
                        // gets true for a read, false for a write.
                        int result = handle == IntPtr.Zero ? (int)ERR.ERROR_PLCREAD : AGL4.Symbolic_ReadValue(plcTiaHandles.PlcConnectionNumber, handle, ref value, plcTiaHandles.Timeout);
                        if (result != 0)
                        {
                            ReportItemError(item, result, true);
                            continue;
                        }

                        // The value is wrapped in a one-element list with status 0 before
                        // ReadFinishEvent is raised for the item.
                        item.Values = new List<object> { value };
                        item.Status = 0;
                        ReadFinishEvent?.Invoke(item);
                    }
                }
                catch (Exception exception)
                {
                    // An exception ends the whole batch with 2 (ERR.ERROR_READ); items already
                    // handled keep their values and events, the rest are left as they were.
                    SendLogEvent?.Invoke(LogLevels.Error, "Error - Driver Siemens-TIA - Unexpected exception on read: " + exception.Message);
                    return (int)ERR.ERROR_READ;
                }
                finally
                {
                    runRead = false;
                }
            }
            return 0;
        }

        /// <summary>
        /// Writes each item's first value to its tag in the PLC through its symbol.
        /// </summary>
        public int Write(Configuration config, List<DriverItem> items)
        {
            // Unlike Read, Write sets no run flag while it holds the lock.
            lock (lockSermutex)
            {
                try
                {
                    foreach (DriverItem item in items)
                    {
                        IntPtr handle = FindSymbol(item.Address);
                        // A missing symbol or an item with no values gets 3 (ERR.ERROR_WRITE)
                        // without a library call; only Values[0] is written, so Values {5, 6}
                        // writes 5.
                        int result = handle == IntPtr.Zero || item.Values == null || item.Values.Count == 0
                            ? (int)ERR.ERROR_WRITE
                            : AGL4.Symbolic_WriteValue(plcTiaHandles.PlcConnectionNumber, handle, item.Values[0], plcTiaHandles.Timeout);
                        if (result != 0)
                        {
                            ReportItemError(item, result, false);
                            continue;
                        }

                        item.Status = 0;
                        WriteFinishEvent?.Invoke(item);
                    }
                }
                catch (Exception exception)
                {
                    // An exception stops the remaining items and returns 3 for the batch.
                    SendLogEvent?.Invoke(LogLevels.Error, "Error - Driver Siemens-TIA - Unexpected exception on write: " + exception.Message);
                    return (int)ERR.ERROR_WRITE;
                }
            }
            return 0;
        }

        /// <summary>
        /// The symbol handle of a tag address, or zero. The addresses are those the browse gives: the tree is walked
        /// once per loaded symbol tree, through structures and expanded arrays.
        /// </summary>
        private IntPtr FindSymbol(string address)
        {
            // The map is rebuilt whenever RootHandle differs from the root it was built from, as
            // after a Connect loads symbols or a Disconnect frees them; in between, a lookup costs
            // one dictionary access.
            if (symbolRoot != plcTiaHandles.RootHandle)
            {
                symbolHandles.Clear();
                symbolRoot = plcTiaHandles.RootHandle;
                AddSymbols(symbolRoot, string.Empty);
            }

            // Addresses match ordinally, so case matters; a null or unknown address gives zero,
            // which Read and Write turn into an item error.
            return address != null && symbolHandles.TryGetValue(address, out IntPtr handle) ? handle : IntPtr.Zero;
        }

        private void AddSymbols(IntPtr parentHandle, string parentPath)
        {
            if (parentHandle == IntPtr.Zero)
                return;

            // The array is expanded first so that the child count below includes its elements.
            ReleaseTiaOutputForTraversal(parentHandle);

            int childCount = 0;
            // If the count fails the node and everything under it stay out of the map; a child
            // that cannot be fetched is skipped on its own and its siblings are still added.
            if (AGL4.Symbolic_GetChildCount(parentHandle, ref childCount) != 0)
                return;

            for (int i = 0; i < childCount; i++)
            {
                IntPtr childHandle = IntPtr.Zero;
                if (AGL4.Symbolic_GetChild(parentHandle, i, ref childHandle) != 0 || childHandle == IntPtr.Zero)
                    continue;

                string address = BuildNodeAddress(parentPath, childHandle, GetRawName(childHandle));
                // The type starts as -1 so a failed Symbolic_GetHierarchyType leaves a value
                // matching neither structures nor arrays, and the child is stored as a tag.
                AGL4.HierarchyType hierarchyType = unchecked((AGL4.HierarchyType)(-1));
                AGL4.Symbolic_GetHierarchyType(childHandle, ref hierarchyType);
                // Structures and arrays are walked into with their address as the new parent path;
                // every other node is stored under its display name, and a name met twice keeps
                // the later handle.
                if (hierarchyType == HierarchyStructure || hierarchyType == HierarchyArray)
                    AddSymbols(childHandle, address);
                else
                    symbolHandles[ResolveDisplayName(address)] = childHandle;
            }
        }

        /// <summary>
        /// An array lists its elements once expanded; other nodes list their children as they are.
        /// </summary>
        private void ReleaseTiaOutputForTraversal(IntPtr handle)
        {
            AGL4.HierarchyType hierarchyType = unchecked((AGL4.HierarchyType)(-1));
            // When the hierarchy type cannot be read the node is not expanded.
            if (AGL4.Symbolic_GetHierarchyType(handle, ref hierarchyType) == 0 && hierarchyType == HierarchyArray)
                AGL4.Symbolic_Expand(handle, 0);
        }

        /// <summary>
        /// The handle of a node's type, or zero when the library gives none (structures are browsed through their own
        /// handle).
        /// </summary>
        private IntPtr GetContainerHandle(IntPtr handle)
        {
            IntPtr typeHandle = IntPtr.Zero;
            // A zero handle and a failing Symbolic_GetType both give zero, so callers cannot tell
            // them apart.
            if (handle == IntPtr.Zero || AGL4.Symbolic_GetType(handle, ref typeHandle) != 0)
                return IntPtr.Zero;

            return typeHandle;
        }

        /// <summary>
        /// The system type of a type handle; UnknownSystemType for no handle, so the node's own type applies.
        /// </summary>
        private AGL4.SystemType GetTypeSystemType(IntPtr typeHandle)
        {
            AGL4.SystemType systemType = UnknownSystemType;
            // A zero handle or a failing Symbolic_GetSystemType both give UnknownSystemType.
            if (typeHandle == IntPtr.Zero || AGL4.Symbolic_GetSystemType(typeHandle, ref systemType) != 0)
                return UnknownSystemType;

            return systemType;
        }

        /// <summary>
        /// The name of a data type without its S7_ prefix: S7_Int gives Int, a type handle without a name gives STRUCT.
        /// </summary>
        private string GetDataTypeName(IntPtr typeHandle, SymbolNode node)
        {
            string name = string.Empty;
            // Without a type handle the empty name is passed on to GetNameFromSymbolPath.
            if (typeHandle != IntPtr.Zero)
                AGL4.Symbolic_GetName(typeHandle, ref name);

            return GetNameFromSymbolPath(name);
        }

        /// <summary>
        /// The elements of a struct array, each a structure of the array's type.
        /// </summary>
        private List<DriverTagTreeNode> GetStructArrayTypeChildren(SymbolNode node)
        {
            // The elements come from the generic child listing, started at the array node's own
            // handle and address.
            return GetChildren(node.Handle, node.Address);
        }
    }
}
