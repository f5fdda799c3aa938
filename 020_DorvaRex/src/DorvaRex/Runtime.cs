/*
 * Declares the state of a partial Runtime class built around an S7CommPlusDriver connection, plus
 * three events for read completion, write completion and log messages. Static dictionaries keyed
 * by string are shared by every instance. Per-instance fields hold the configuration, the
 * connection, CPU information, variable and datablock lists, and lookup tables keyed by name or
 * numeric id. The static Instance field exposes one Runtime reference inside the assembly. Each
 * event keeps its subscribers in a private delegate field that is updated without a lock, so
 * concurrent subscriptions lose no handler.
 */
using System;
using System.Net.Sockets;
using System.Threading;
using System.Collections.Generic;
using System.Buffers;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Collections.Concurrent;
using System.Text.Json;
using static System.Net.Mime.MediaTypeNames;
using S7CommPlusDriver;
using S7CommPlusDriver.ClientApi;
using CacheLocking;
namespace SvDrivers {
public partial class Runtime {
/// <summary>
/// The static readonly fields can only be assigned in an initializer or static constructor, though
/// the three ConcurrentDictionary caches they reference stay mutable and tolerate concurrent
/// access. The instance collections are ordinary Dictionary, List and HashSet objects, and syncRoot
/// is a separate object that the class can lock on.
/// </summary>
private static readonly bool IsSetupDone; private static readonly bool DumpXmlEnabled; private static readonly System.Text.Json.JsonSerializerOptions JsonOptions; private static readonly System.Collections.Concurrent.ConcurrentDictionary<string, CacheLocking.LockedResource> ConnectionsByName; private static readonly System.Collections.Concurrent.ConcurrentDictionary<string, object> ObjectCache; private static readonly System.Collections.Concurrent.ConcurrentDictionary<string, bool> FlagsByKey; private bool IsStarted; private bool IsAborted; private bool IsConnecting; private bool IsBusy; private bool IsClosed; private int RetryCount; private readonly object syncRoot; private Configuration config; private S7CommPlusDriver.S7CommPlusConnection connection; private S7CommPlusDriver.S7CommPlusConnection.CpuInfo cpuInfo; private string symbolSource; private bool IsPolling; private bool treeMetadataComplete; private readonly string channelRuntimeId; private System.Collections.Generic.List<S7CommPlusDriver.VarInfo> plcVariables; private System.Collections.Generic.List<S7CommPlusDriver.S7CommPlusConnection.DatablockInfo> datablocks; private System.Collections.Generic.Dictionary<string, S7CommPlusDriver.VarInfo> TagCache; private System.Collections.Generic.Dictionary<string, Runtime.ArrayInfo> TypeInfoByName; private System.Collections.Generic.Dictionary<uint, string> BlockNamesById; private System.Collections.Generic.Dictionary<uint, string> ObjectNamesById; private System.Collections.Generic.Dictionary<string, string> AliasMap; private System.Collections.Generic.Dictionary<string, string> LooseShapeNames; private System.Collections.Generic.Dictionary<string, S7CommPlusDriver.S7CommPlusConnection.UdtInfo> udtsByName; private System.Collections.Generic.Dictionary<uint, System.Collections.Generic.List<Runtime.DbMember>> ChildrenByParentId; private System.Collections.Generic.HashSet<string> ProcessedNames; private bool HasPartialUdtLoad; private int nodeCounter; private Runtime.ReadFinishHandler readFinishHandler; private Runtime.WriteFinishHandler writeFinishHandler; private Runtime.SendLogHandler sendLogHandler; internal static Runtime Instance;
/// <summary>
/// Reads the field, builds a new combined delegate, and publishes it with
/// Interlocked.CompareExchange only if the field still holds the value read. If another thread
/// changed it in between, the comparison fails and the loop retries with the fresh value. For
/// example, with A and B subscribed, adding C yields A+B+C. Because delegates are immutable, a
/// raiser holding the old value still sees a consistent list. Removing the last handler sets the
/// field to null.
/// </summary>
public event Runtime.ReadFinishHandler ReadFinishEvent { add { Runtime.ReadFinishHandler current, expected, updated; do { current = readFinishHandler; expected = current; updated = (Runtime.ReadFinishHandler)System.Delegate.Combine(expected, value); } while (current != System.Threading.Interlocked.CompareExchange<Runtime.ReadFinishHandler>(ref readFinishHandler, updated, expected)); } remove { Runtime.ReadFinishHandler current, expected, updated; do { current = readFinishHandler; expected = current; updated = (Runtime.ReadFinishHandler)System.Delegate.Remove(expected, value); } while (current != System.Threading.Interlocked.CompareExchange<Runtime.ReadFinishHandler>(ref readFinishHandler, updated, expected)); } }

/// <summary>
/// Uses the same compare-and-swap loop as ReadFinishEvent, applied to writeFinishHandler.
/// </summary>
public event Runtime.WriteFinishHandler WriteFinishEvent { add { Runtime.WriteFinishHandler current, expected, updated; do { current = writeFinishHandler; expected = current; updated = (Runtime.WriteFinishHandler)System.Delegate.Combine(expected, value); } while (current != System.Threading.Interlocked.CompareExchange<Runtime.WriteFinishHandler>(ref writeFinishHandler, updated, expected)); } remove { Runtime.WriteFinishHandler current, expected, updated; do { current = writeFinishHandler; expected = current; updated = (Runtime.WriteFinishHandler)System.Delegate.Remove(expected, value); } while (current != System.Threading.Interlocked.CompareExchange<Runtime.WriteFinishHandler>(ref writeFinishHandler, updated, expected)); } }

/// <summary>
/// Uses the same lock-free pattern for sendLogHandler. If a handler was added twice, one remove
/// call drops only its last occurrence.
/// </summary>
public event Runtime.SendLogHandler SendLogEvent { add { Runtime.SendLogHandler current, expected, updated; do { current = sendLogHandler; expected = current; updated = (Runtime.SendLogHandler)System.Delegate.Combine(expected, value); } while (current != System.Threading.Interlocked.CompareExchange<Runtime.SendLogHandler>(ref sendLogHandler, updated, expected)); } remove { Runtime.SendLogHandler current, expected, updated; do { current = sendLogHandler; expected = current; updated = (Runtime.SendLogHandler)System.Delegate.Remove(expected, value); } while (current != System.Threading.Interlocked.CompareExchange<Runtime.SendLogHandler>(ref sendLogHandler, updated, expected)); } }
}
}
