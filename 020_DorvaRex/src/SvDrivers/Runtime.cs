/*
 * Connects a runtime channel to a Siemens CPU through the S7CommPlusDriver library and reports
 * whether that channel is usable. Connect holds the instance lock syncRoot, then an endpoint lock
 * from AcquireEndpointLock, and while holding both it shuts down any old session, opens a new
 * connection, reads CPU information and loads symbol metadata. The fields connection, cpuInfo and
 * the IsClosed, IsAborted, IsConnecting and IsStarted flags are shared with IsConnected, which
 * reads them without taking syncRoot.
 */
using S7CommPlusDriver;
using S7CommPlusDriver.ClientApi;
using System;
using System.Collections.Concurrent;
using System.Net.NetworkInformation;
using System.Text.Json;
using static System.Runtime.CompilerServices.RuntimeHelpers;

namespace SvDrivers
{
    public partial class Runtime
    {
        /// <summary>
        /// Returns 0 on success, 6 when opening, CPU-info reading or symbol loading fails, and 5
        /// when an exception escapes; the outer finally resets IsConnecting and IsStarted on every
        /// exit.
        /// </summary>
        public int Connect(Configuration config)
        {
            int result = 0;
            IDisposable connectLockHandle = null;
            try
            {
                lock (syncRoot)
                {
                    this.config = config;
                    IsConnecting = true;
                    // The default applies unless the configured value is positive: a Timeout of 0
                    // or -1 keeps 5000, while 3000 replaces it.
                    int timeout = 5000;
                    if (config.Timeout > 0)
                    {
                        timeout = config.Timeout;
                    }

                    string endpointKey = GetEndpointKey(config);
                    LogInfo("Driver Siemens-TIA-TLS - v2.0");
                    LogInfo("Driver Siemens-TIA-TLS - Operation=Connect ChannelRuntimeId=" + channelRuntimeId + " EndpointKey=" + endpointKey + " Lock=local-lock");
                    // Captured before any cleanup runs. A channel counts as a reconnect when it
                    // was closed or aborted, and Shutdown then receives false.
                    bool isReconnect = IsClosed || IsAborted;
                    // The endpoint lock is taken after syncRoot, and the inner finally releases it
                    // on each early return as well as on success.
                    connectLockHandle = AcquireEndpointLock(config, true, "ConnectBootstrap");
                    try
                    {
                        Shutdown(!isReconnect);
                        result = OpenConnection(timeout);
                        if (result != 0)
                        {
                            LogError("Driver Siemens-TIA-TLS - Error on Connect result=" + FormatResultCode(result));

                            // Clearing the field makes IsConnected report false after a failed
                            // open.
                            connection = null;
                            return 6;
                        }

                        S7CommPlusConnection.CpuInfo cpuInfos = null;
                        // The CPU info arrives through the ref argument, so a null object counts
                        // as a failure even when the result code is 0.
                        result = connection.GetCpuInfos(ref cpuInfos);
                        if (result != 0 || cpuInfos == null)
                        {
                            LogConnectionFailure("cpu-info", result);
                            Shutdown(!isReconnect);
                            return 6;
                        }

                        LogInfo("Driver Siemens-TIA-TLS - MLFB: " + cpuInfos.CpuMlfb);
                        LogInfo("Driver Siemens-TIA-TLS - CPU Firmware: " + cpuInfos.CpuFirmware?.ToString());
                        LogInfo("Driver Siemens-TIA-TLS - PlcName: " + cpuInfos.PlcName);
                        LogInfo("Driver Siemens-TIA-TLS - Version Tia: " + cpuInfos.VersionTia?.ToString());
                        LogInfo("Driver Siemens-TIA-TLS - Project Name: " + cpuInfos.ProjectName);
                        // The CPU info is kept only after a successful read, before the symbol
                        // metadata is loaded.
                        cpuInfo = cpuInfos;

                        result = LoadSymbolMetadataTimed(config, cpuInfos, isReconnect);
                        if (result != 0)
                        {
                            LogConnectionFailure("symbol-metadata", result);
                            Shutdown(!isReconnect);
                            return 6;
                        }

                        IsAborted = true;
                        IsClosed = false;
                        return 0;
                    }
                    finally
                    {
                        if (connectLockHandle != null)
                        {
                            connectLockHandle.Dispose();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The driver's error detail is appended to the log only when it is not blank.
                string detailError = string.Empty;
                if (connection != null)
                {
                    detailError = connection.LastErrorDetail;
                }

                LogError("Driver Siemens-TIA-TLS - Unexpected exception on connect: " + ex.Message + " - ChannelRuntimeId: " + channelRuntimeId + (string.IsNullOrWhiteSpace(detailError) ? string.Empty : " - detail: " + detailError));
                lock (syncRoot)
                {
                    // Falls back to the stored configuration when the argument is null, so cleanup
                    // can still pick the endpoint lock.
                    connectLockHandle = AcquireEndpointLock(config ?? this.config, true, "ConnectFailureCleanup");
                    try
                    {
                        // Applies the same reconnect rule as isReconnect, recomputed from the
                        // flags as they stand after the failure.
                        Shutdown(!IsClosed && !IsAborted);
                    }
                    finally
                    {
                        if (connectLockHandle != null)
                        {
                            connectLockHandle.Dispose();
                        }
                    }
                }

                result = 5;
            }
            finally
            {
                IsConnecting = false;
                IsStarted = false;
            }

            return result;
        }

        public bool IsConnected()
        {
            // It waits only when IsStarted is set, polling every 5 s until
            // connecting and disconnecting both end. Otherwise it answers at once.
            if (IsStarted)
            {
                // These waits hold no lock and block the calling thread for as long as either flag
                // stays set.
                while (IsConnecting)
                {
                    System.Threading.Thread.Sleep(5000);
                    LogInfo("Driver Siemens-TIA-TLS - Is Connecting...");
                }

                while (IsBusy)
                {
                    System.Threading.Thread.Sleep(5000);
                    LogInfo("Driver Siemens-TIA-TLS - Is Disconnecting...");
                }
            }

            // A closed channel reads as disconnected even if a connection object still exists.
            if (IsClosed)
            {
                return false;
            }

            return connection != null;
        }
    }
}
