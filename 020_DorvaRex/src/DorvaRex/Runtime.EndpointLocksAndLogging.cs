/*
 * Resolves S7CommPlus soft data type names to numeric constants through reflection. It also
 * coordinates per-host endpoint locks and opens connections, writing structured log lines.
 * Endpoint keys come from the configured IP and index two static lookups, so configurations naming
 * the same host share one lock object and one cached object. AcquireEndpointLock takes a write
 * lock for lifecycle work or a read lock for I/O and logs the waiting and acquired states.
 * OpenConnection fills the shared connection field, clears it again on a nonzero result or an
 * exception, and logs the outcome with timing and a classified code.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Authentication;
using System.Text.Json;
using System.Threading;
using S7CommPlusDriver;
using CacheLocking;

namespace SvDrivers
{
// S7CommPlus connection lifecycle, endpoint locks and connect diagnostics.
public partial class Runtime
{
    /// <summary>
    /// Returns 0 for blank input or when no uint constant matches. Both sides are compared after
    /// compaction, so "Date_And_Time" and "DateAndTime" find the same field.
    /// </summary>
    private uint ResolveSoftDataType(string value)
    {
        if (string.IsNullOrWhiteSpace(value))
            return 0;

        string wanted = CompactS7TypeName(value);
        FieldInfo[] fields = typeof(S7CommPlusDriver.S7CommPlusTagDescription.SoftDataType).GetFields(BindingFlags.Public | BindingFlags.Static);

        for (int i = 0; i < fields.Length; i++)
        {
            FieldInfo field = fields[i];

            // Skipping non-uint fields keeps the cast in the return from failing.
            if (field.FieldType != typeof(uint))
                continue;

            // Strips the prefix so a field named S7COMMP_SOFTDATATYPE_X is compared as just X.
            string normalized = field.Name.Replace("S7COMMP_SOFTDATATYPE_", string.Empty);

            // The first field in reflection order that matches wins.
            if (string.Equals(CompactS7TypeName(normalized), wanted, StringComparison.OrdinalIgnoreCase))
                return (uint)field.GetValue(null);
        }

        return 0;
    }

    /// <summary>
    /// After CompactUpperTypeName, a leading "S7_" and all underscores are dropped, e.g.
    /// "S7_Date_And_Time" becomes "DateAndTime".
    /// </summary>
    private string CompactS7TypeName(string value)
    {
        string clean = CompactUpperTypeName(value);

        // The prefix test ignores case; Substring(3) drops exactly the three characters "S7_".
        if (clean.StartsWith("S7_", StringComparison.OrdinalIgnoreCase))
            clean = clean.Substring(3);

        return clean.Replace("_", string.Empty);
    }

    private static LockedResource GetEndpointLock(object item)
    {
        return ConnectionsByName.GetOrAdd(BuildEndpointKey(item), _ => new LockedResource());
    }

    private static object GetCachedValue(object item)
    {
        return ObjectCache.GetOrAdd(BuildEndpointKey(item), _ => new object());
    }

    private static string BuildEndpointKey(object item)
    {
        // A null item gives "Unknown"; a non-null item that is not a Configuration throws on the
        // cast.
        string host = item == null ? null : ((Configuration)item).IP;
        if (string.IsNullOrWhiteSpace(host))
            host = "Unknown";
        // Example: IP " plc-a " gives "SiemensTIA-TLS|PLC-A|TLS", and a blank IP gives
        // "SiemensTIA-TLS|UNKNOWN|TLS".
        return "SiemensTIA-TLS|" + host.Trim().ToUpperInvariant() + "|TLS";
    }

    private string GetEndpointKey(Configuration item)
    {
        return BuildEndpointKey(item);
    }

    /// <summary>
    /// The caller must dispose the returned object to release the lock.
    /// </summary>
    private IDisposable AcquireEndpointLock(Configuration item, bool exclusive, string operation)
    {
        String key = GetEndpointKey(item);
        string lockName = exclusive ? "exclusive-lifecycle" : "shared-io";
        LockedResource coordinator = GetEndpointLock(item);

        // When the coordinator reports a write lock already held, an exclusive request returns a
        // no-op disposable instead of asking for the write lock again. Disposing that object
        // releases nothing.
        if (exclusive && coordinator.IsWriteLockHeld())
        {
            LogInfo("Driver Siemens-TIA-TLS - Operation=" + operation + " ChannelRuntimeId=" + channelRuntimeId + " EndpointKey=" + key + " Lock=" + lockName + " state=inherited");
            return EmptyDisposable.Instance;
        }

        LogInfo("Driver Siemens-TIA-TLS - Operation=" + operation + " ChannelRuntimeId=" + channelRuntimeId + " EndpointKey=" + key + " Lock=" + lockName + " state=waiting");

        // Blocks until the lock is granted; the returned scope reports how long the wait took.
        LockedResource.LockScope wait = exclusive ? coordinator.AcquireWriteLock() : coordinator.AcquireReadLock();

        LogInfo("Driver Siemens-TIA-TLS - Operation=" + operation + " ChannelRuntimeId=" + channelRuntimeId + " EndpointKey=" + key + " Lock=" + lockName + " state=acquired waitMs=" + wait.WaitMilliseconds());

        return new LockScope(this, wait, operation, key, lockName);
    }

    private string FormatResultCode(int errorCode)
    {
        // Example: 5 gives "5 (0x00000005)", and -1 gives "-1 (0xFFFFFFFF)".
        return errorCode + " (0x" + errorCode.ToString("X8") + ")";
    }

    private string DescribeErrorCode(int errnr)
    {
        // Any code that is not listed falls to the generic transport classification.
        switch (errnr)
        {
            case 0: return "success";
            case 4: return "TCP receive timeout before a new frame started";
            case 5: return "TCP receive failed or timed out after a frame started";
            case 6: return "TCP send timeout";
            case 7: return "TCP send failed";
            case 8: return "TCP connection reset by peer";
            case 196613: return "response SequenceNumber differs from request SequenceNumber";
            case 196608: case 196609: case 196610: case 196611: case 196612:
            case 196614: case 196615: case 196616: case 196617:
            case 196624: case 196625: case 196626: return "malformed or truncated S7CommPlus PDU/metadata";
            case 33554432: return "S7CommPlus response timeout";
            case 51380224: return "TLS/OpenSSL session failure";
            default: return "S7CommPlus/transport error";
        }
    }

    private string DescribeException(System.Exception x)
    {
        if (x == null) return "runtime/lib exception";
        // Does a case-insensitive substring test; a null message falls through to the generic
        // text.
        if (x.Message != null && x.Message.IndexOf("LinkedList is empty", StringComparison.OrdinalIgnoreCase) >= 0) return "OpenSSL pending buffer race/corruption";
        return "runtime/lib exception";
    }

    private string NormalizeHost(string value)
    {
        // Unlike BuildEndpointKey, keeps the original letter case for display.
        if (string.IsNullOrWhiteSpace(value)) return "Unknown";
        return value.Trim();
    }

    private void LogInfo(string message)
    {
        // Copies the delegate to a local so the null check and the call both use the same handler.
        SendLogHandler handler = sendLogHandler;

        if (handler != null)
            handler(LogLevels.Information, message);
    }

    private void LogError(string message)
    {
        SendLogHandler handler = sendLogHandler;
        if (handler != null) handler(LogLevels.Error, message);
    }

    /// <summary>
    /// Reads the shared config and connection fields.
    /// </summary>
    private void LogConnectionFailure(string stage, int err)
    {
        {
            // After OpenConnection fails, connection is null, so detail is empty here.
            string detail = connection?.LastErrorDetail ?? string.Empty;
            LogError("Driver Siemens-TIA-TLS - Connection operation failed stage=" + stage + " ChannelRuntimeId=" + channelRuntimeId + " EndpointKey=" + GetEndpointKey(config) + " result=" + FormatResultCode(err) + " classification=" + DescribeErrorCode(err) + (string.IsNullOrWhiteSpace(detail) ? string.Empty : " detail=" + detail));
        }
    }

    private int OpenConnection(int connectTimeout)
    {
        // Returns 6 without logging or creating a connection.
        if (config == null)
            return 6;

        string endpoint = NormalizeHost(config.IP);
        Stopwatch sw = Stopwatch.StartNew();
        int result = 6;
        string detail = string.Empty;

        try
        {
            LogInfo("Driver Siemens-TIA-TLS - Connect begin endpoint=" + endpoint + " timeout=" + connectTimeout);

            connection = new S7CommPlusDriver.S7CommPlusConnection();

            result = connection.Connect(config.IP, config.Password, config.User, connectTimeout);

            if (result != 0)
            {
                // Takes the detail before Disconnect and the null assignment so the failure log
                // can still include it.
                detail = connection.LastErrorDetail;

                try
                {
                    // Errors from Disconnect are swallowed so the Connect result is what gets
                    // returned.
                    connection.Disconnect();
                }
                catch
                {
                }

                connection = null;
            }
        }
        catch
        {
            // On an exception, disconnects and clears the field, then rethrows. No failure log is
            // written on this path.
            try
            {
                if (connection != null)
                    connection.Disconnect();
            }
            catch
            {
            }

            connection = null;
            throw;
        }
        finally
        {
            sw.Stop();
        }

        // The elapsed time covers creating the connection and Connect, including the cleanup after
        // a failed result.
        if (result != 0)
        {
            LogError(
                "Driver Siemens-TIA-TLS - Connect failed endpoint=" + endpoint +
                " ChannelRuntimeId=" + channelRuntimeId +
                " timeout=" + connectTimeout +
                " elapsedMs=" + sw.ElapsedMilliseconds +
                " result=" + FormatResultCode(result) +
                " classification=" + DescribeErrorCode(result) +
                (string.IsNullOrWhiteSpace(detail) ? string.Empty : " detail=" + detail));

            return result;
        }

        LogInfo("Driver Siemens-TIA-TLS - Connect succeeded endpoint=" + endpoint + " timeout=" + connectTimeout + " elapsedMs=" + sw.ElapsedMilliseconds + " result=" + FormatResultCode(result));
        return result;
    }
}
}
