/*
 * Drives SNMP reads, writes and trap traffic against one agent through the SnmpSharpNet library,
 * and reports each item's outcome through events rather than return values. Connect checks the
 * configuration, opens a UDP target to the agent and starts a background trap receiver. Read and
 * Write then walk lists of items and validate each one. Ordinary items get a Get or Set request;
 * trap items are either registered for reception or sent as a trap. The receiver thread and the
 * request methods share the trap item list under a lock, and they share the isRunning flag that
 * Disconnect clears to stop the receiver. Results land on each item's Status and Values, followed
 * by the read or write finish event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace SvDrivers;

/// <summary>
/// Holds one agent connection at a time. Connect must come before Read and Write, because
/// ValidateItem rejects every item while the target or configuration is null.
/// </summary>
public class Runtime
{
    /// <summary>
    /// UDP session to the agent. Its presence alone is what IsConnected reports, and Connect closes
    /// any earlier one before replacing it.
    /// </summary>
    private SnmpSharpNet.UdpTarget? target;
    /// <summary>
    /// Settings kept by the last successful Connect. CloseConnection nulls them, after which
    /// ValidateItem fails every item with 14.
    /// </summary>
    private Configuration? configuration;
    /// <summary>
    /// Loop condition of the trap receiver thread. CloseConnection clears it before closing the
    /// socket, so the loop ends whichever exception the blocked receive finishes with.
    /// </summary>
    private bool isRunning;
    /// <summary>
    /// Trap items registered by Read. The receiver copies this list under trapLock for each
    /// datagram, so registering and matching can run on different threads.
    /// </summary>
    private List<DriverItem>? trapItems;
    /// <summary>
    /// Socket bound by the receiver thread, kept here so CloseConnection can close it and unblock
    /// the pending ReceiveFrom.
    /// </summary>
    private System.Net.Sockets.Socket? trapSocket;
    private readonly object trapLock = new object();
    /// <summary>
    /// Zero point for GetUpTime, reset on each Connect.
    /// </summary>
    private DateTime startTime;
    /// <summary>
    /// Backing fields of the three events, invoked directly by the methods below after a null
    /// check.
    /// </summary>
    private ReadFinishHandler? readFinishHandler;
    private WriteFinishHandler? writeFinishHandler;
    private SendLogHandler? sendLogHandler;

    public event ReadFinishHandler? ReadFinishEvent
    {
        // Lock-free subscribe. It combines the last seen delegate with the new one and swaps the
        // result in with CompareExchange. If another thread changed the field meanwhile, it
        // retries from the newer value, so concurrent subscriptions are never lost. Remove works
        // the same way with Delegate.Remove.
        add { var initialValue = readFinishHandler; var comparand = initialValue; do { initialValue = System.Threading.Interlocked.CompareExchange(ref readFinishHandler, (ReadFinishHandler)Delegate.Combine(comparand, value), comparand); if (object.ReferenceEquals(initialValue, comparand)) { break; } comparand = initialValue; } while (true); return; }
        remove { var initialValue = readFinishHandler; var comparand = initialValue; do { initialValue = System.Threading.Interlocked.CompareExchange(ref readFinishHandler, (ReadFinishHandler)Delegate.Remove(comparand, value), comparand); if (object.ReferenceEquals(initialValue, comparand)) { break; } comparand = initialValue; } while (true); return; }
    }

    /// <summary>
    /// Same compare-and-swap accessors as ReadFinishEvent, here over the write handler.
    /// </summary>
    public event WriteFinishHandler? WriteFinishEvent
    {
        add { var initialValue = writeFinishHandler; var comparand = initialValue; do { initialValue = System.Threading.Interlocked.CompareExchange(ref writeFinishHandler, (WriteFinishHandler)Delegate.Combine(comparand, value), comparand); if (object.ReferenceEquals(initialValue, comparand)) { break; } comparand = initialValue; } while (true); return; }
        remove { var initialValue = writeFinishHandler; var comparand = initialValue; do { initialValue = System.Threading.Interlocked.CompareExchange(ref writeFinishHandler, (WriteFinishHandler)Delegate.Remove(comparand, value), comparand); if (object.ReferenceEquals(initialValue, comparand)) { break; } comparand = initialValue; } while (true); return; }
    }

    /// <summary>
    /// Same compare-and-swap accessors, here over the log handler.
    /// </summary>
    public event SendLogHandler? SendLogEvent
    {
        add { var initialValue = sendLogHandler; var comparand = initialValue; do { initialValue = System.Threading.Interlocked.CompareExchange(ref sendLogHandler, (SendLogHandler)Delegate.Combine(comparand, value), comparand); if (object.ReferenceEquals(initialValue, comparand)) { break; } comparand = initialValue; } while (true); return; }
        remove { var initialValue = sendLogHandler; var comparand = initialValue; do { initialValue = System.Threading.Interlocked.CompareExchange(ref sendLogHandler, (SendLogHandler)Delegate.Remove(comparand, value), comparand); if (object.ReferenceEquals(initialValue, comparand)) { break; } comparand = initialValue; } while (true); return; }
    }

    /// <summary>
    /// Returns 0 on success and 11 for a null configuration. It returns 12 for an empty Ip, and 13
    /// when any of the three ports lies outside 1..65535. These checks return before any field
    /// changes. If building the target throws, it logs, tears everything down and returns 1.
    /// </summary>
    public int Connect(Configuration config)
    {
        var result = 0;
        try
        {
            if (config == null)
            {
                return 11;
            }
            if (string.IsNullOrEmpty(config.Ip))
            {
                return 12;
            }
            if (config.Port < 1 || config.Port > 65535)
            {
                return 13;
            }
            if (config.PortTrapReceiver < 1 || config.PortTrapReceiver > 65535)
            {
                return 13;
            }
            if (config.PortTrapSender < 1 || config.PortTrapSender > 65535)
            {
                return 13;
            }
            // A fresh empty list drops trap items registered under an earlier connection.
            trapItems = new List<DriverItem>();
            configuration = config;
            startTime = DateTime.Now;
            var address = new SnmpSharpNet.IpAddress(config.Ip);
            if (target != null)
            {
                target.Close();
            }
            // Per the UdpTarget constructor, each request waits 2000 ms and is retried once.
            target = new SnmpSharpNet.UdpTarget((System.Net.IPAddress)address, config.Port, 2000, 1);
            isRunning = true;
            // The receiver runs on a pool thread and is not awaited, so its failures reach only
            // the log handler.
            Task.Run(RunTrapReceiver);
        }
        catch (Exception ex)
        {
            target = null;
            if (sendLogHandler != null)
            {
                sendLogHandler(1, "Snmp - Unexpected exception on connect: " + ex.Message);
            }
            // CloseConnection also clears isRunning, so a receiver loop that has already started
            // stops too.
            CloseConnection();
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// Returns 0, or 2 if tearing down throws; the exception is logged rather than rethrown.
    /// </summary>
    public int Disconnect()
    {
        var result = 0;
        try
        {
            CloseConnection();
        }
        catch (Exception ex)
        {
            result = 2;
            if (sendLogHandler != null)
            {
                sendLogHandler(1, "Snmp - Unexpected exception on disconnect: " + ex.Message);
            }
        }
        return result;
    }

    /// <summary>
    /// True from a successful Connect until CloseConnection. It sends nothing to the agent.
    /// </summary>
    public bool IsConnected()
    {
        return target != null;
    }

    /// <summary>
    /// Looks the code up in Errors.TableOfErrors; an unknown code gives null instead of throwing.
    /// </summary>
    public string GetErrorInfo(int error)
    {
        return Errors.TableOfErrors.TryGetValue(error, out string text) ? text : null;
    }

    /// <summary>
    /// Order matters here. Clearing isRunning first means that when closing the socket breaks the
    /// receiver out of ReceiveFrom, its loop condition is already false.
    /// </summary>
    private void CloseConnection()
    {
        isRunning = false;
        if (trapSocket != null)
        {
            trapSocket.Close();
            trapSocket = null;
        }
        // Taken so the receiver never snapshots the list while it is being cleared.
        lock (trapLock)
        {
            if (trapItems != null)
            {
                trapItems.Clear();
                trapItems = null;
            }
        }
        if (target != null)
        {
            target.Close();
            target.Dispose();
            target = null;
        }
        configuration = null;
    }

    /// <summary>
    /// Uptime in hundredths of a second since Connect, the unit of SNMP TimeTicks; for example,
    /// 12.5 s elapsed gives 1250.
    /// </summary>
    private uint GetUpTime()
    {
        var elapsed = DateTime.Now - startTime;
        return (uint)(elapsed.TotalSeconds * 100);
    }

    /// <summary>
    /// Returns 0, or the code of the first check that fails. On failure it also stores that code on
    /// the item and raises the read finish event through SetStatus, even when called from Write or
    /// SendTrap. A null item returns 11 without any event, because SetStatus ignores null.
    /// </summary>
    private int ValidateItem(DriverItem item)
    {
        if (item == null)
        {
            SetStatus(item, 11, true);
            return 11;
        }
        if (target == null)
        {
            SetStatus(item, 14, true);
            return 14;
        }
        if (configuration == null)
        {
            SetStatus(item, 14, true);
            return 14;
        }
        // Trap items need a resolvable trap OID. For example, TrapType "specific" with an empty
        // TrapOid gives 22, while "linkUp" passes whatever TrapOid holds.
        if (item.Trap)
        {
            if (string.IsNullOrEmpty(GetTrapOid(item.TrapType, item.TrapOid)))
            {
                SetStatus(item, 22, true);
                return 22;
            }
        }
        else
        {
            if (string.IsNullOrEmpty(item.Oid))
            {
                SetStatus(item, 21, true);
                return 21;
            }
        }
        return 0;
    }

    /// <summary>
    /// Always returns 0; each item's outcome is reported through its Status and the events. Trap
    /// items are not queried here but registered, so the receiver fills them when a matching trap
    /// arrives.
    /// </summary>
    public int Read(Configuration config, List<DriverItem> items)
    {
        foreach (var item in items)
        {
            try
            {
                var validation = ValidateItem(item);
                if (validation != 0)
                {
                    if (sendLogHandler != null)
                    {
                        sendLogHandler(1, string.Format("Read - Error on Driver Item configuration: '{0}'", validation));
                    }
                    // ValidateItem has already marked the item and raised the read event, so the
                    // loop just moves on.
                    continue;
                }
                if (item.Trap)
                {
                    AddTrapItem(item);
                }
                else
                {
                    var pdu = new SnmpSharpNet.Pdu(SnmpSharpNet.PduType.Get);
                    pdu.VbList.Add(item.Oid);
                    SnmpSharpNet.SnmpPacket? response = null;
                    // Any version string other than "v1" and "v3", empty included, is sent as
                    // SNMPv2c through the else branch.
                    if (item.Version == "v3")
                    {
                        var secureParameters = new SnmpSharpNet.SecureAgentParameters();
                        secureParameters.authPriv("QuamelinSmartView",
                            SnmpSharpNet.AuthenticationDigests.None,
                            configuration.AuthPassword,
                            SnmpSharpNet.PrivacyProtocols.None,
                            configuration.PrivPassword
                        );
                        response = target.Request(pdu, secureParameters);
                    }
                    else
                    {
                        // v1 and v2c reads authenticate with ReadCommunity.
                        var agentParameters = new SnmpSharpNet.AgentParameters(new SnmpSharpNet.OctetString(configuration.ReadCommunity));
                        agentParameters.Version = item.Version == "v1"? SnmpSharpNet.SnmpVersion.Ver1 : SnmpSharpNet.SnmpVersion.Ver2;
                        response = target.Request(pdu, agentParameters);
                    }
                    // A null response leaves Status and Values as they were and raises no event.
                    if (response != null)
                    {
                        if (response.Pdu.ErrorStatus != 0)
                        {
                            var error = SnmpSharpNet.SnmpError.ErrorMessage(response.Pdu.ErrorStatus);
                            var message = string.Format("It wasn't possible to read Snmp\'s item \'{0}\' from ip \'{1}\'." +
                                "Error: \'{2}\'", item.Oid, configuration.Ip, error);
                            if (sendLogHandler != null)
                            {
                                sendLogHandler(1, message);
                            }
                            SetStatus(item, 3, true);
                        }
                        else
                        {
                            // Each returned variable binding is stored as its string form, so a
                            // Get for one OID yields a one-element list.
                            item.Values = new List<object>();
                            foreach (var vb in response.Pdu.VbList)
                            {
                                item.Values.Add(vb.Value.ToString());
                            }
                            item.Status = 0;
                            if (readFinishHandler != null)
                            {
                                readFinishHandler(item);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (sendLogHandler != null)
                {
                    sendLogHandler(1, "Snmp - Unexpected exception on read: " + ex.Message);
                }
                SetStatus(item, 3, true);
            }
        }
        return 0;
    }

    /// <summary>
    /// Returns 0 when the loop completes. It returns 4 when a v1/v2c request throws or any other
    /// exception escapes, and either case ends the loop, so later items get no request and no
    /// event. Failed validations only log and continue.
    /// </summary>
    public int Write(Configuration config, List<DriverItem> items)
    {
        try
        {
            foreach (var item in items)
            {
                var validation = ValidateItem(item);
                if (validation != 0)
                {
                    if (sendLogHandler != null)
                    {
                        sendLogHandler(1, string.Format("Write - Error on Driver Item configuration: '{0}'", validation));
                    }
                }
                else
                {
                    // Trap items are sent as traps instead of through a Set request.
                    if (item.Trap)
                    {
                        SendTrap(item);
                        continue;
                    }
                    var pdu = new SnmpSharpNet.Pdu(SnmpSharpNet.PduType.Set);
                    // Every value is bound to the same Oid; three values produce three bindings of
                    // one OID in a single Set PDU.
                    foreach (var value in item.Values)
                    {
                        var asnValue = ToAsnType(item, value);
                        if (asnValue != null)
                        {
                            pdu.VbList.Add(new SnmpSharpNet.Oid(item.Oid), asnValue);
                        }
                    }
                    if (item.Version == "v3")
                    {
                        var secureParameters = new SnmpSharpNet.SecureAgentParameters();
                        secureParameters.authPriv("QuamelinSmartView",
                            SnmpSharpNet.AuthenticationDigests.None,
                            configuration.AuthPassword,
                            SnmpSharpNet.PrivacyProtocols.None,
                            configuration.PrivPassword
                        );
                        var v3Response = (SnmpSharpNet.SnmpV3Packet)target.Request(pdu, secureParameters);
                        if (v3Response != null)
                        {
                            // When the agent answers with a Report PDU instead of a response, its
                            // bindings are joined into one log line of "oid -> (type) value."
                            // entries. The item keeps its status and no event fires.
                            if (v3Response.ScopedPdu.Type == SnmpSharpNet.PduType.Report)
                            {
                                var report = string.Empty;
                                report = "SNMPv3 Write report: ";
                                foreach (var vb in v3Response.ScopedPdu.VbList)
                                {
                                    report += string.Format("{0} -> ({1}) {2}.", vb.Oid.ToString(),
                                        SnmpSharpNet.SnmpConstants.GetTypeName(vb.Value.Type), vb.Value.ToString());
                                }
                                if (sendLogHandler != null)
                                {
                                    sendLogHandler(1, "Snmp - Unexpected exception on write: " + report);
                                }
                            }
                            else if (v3Response.ScopedPdu.ErrorStatus == 0)
                            {
                                item.Status = 0;
                                if (writeFinishHandler != null)
                                {
                                    writeFinishHandler(item);
                                }
                            }
                            else
                            {
                                var error = SnmpSharpNet.SnmpError.ErrorMessage(v3Response.ScopedPdu.ErrorStatus);
                                if (sendLogHandler != null)
                                {
                                    sendLogHandler(1, string.Format("It wasn't possible to write Snmp\'s item \'{0}\' from document \'{1}\'." +
                                        " Error: \'{2}\'", item.Oid, configuration.Ip, error));
                                }
                                // A nonzero error status marks the item 4, clears its values and
                                // raises the write finish event.
                                SetStatus(item, 4, false);
                            }
                        }
                    }
                    else
                    {
                        // v1 and v2c writes authenticate with WriteCommunity, unlike reads.
                        var agentParameters = new SnmpSharpNet.AgentParameters(
                            item.Version == "v1"? SnmpSharpNet.SnmpVersion.Ver1 : SnmpSharpNet.SnmpVersion.Ver2,
                            new SnmpSharpNet.OctetString(configuration.WriteCommunity)
                        );
                        SnmpSharpNet.SnmpPacket response;
                        try
                        {
                            // Caught separately so the failure can be logged with the item's Oid
                            // before the method returns.
                            response = target.Request(pdu, agentParameters);
                        }
                        catch (Exception ex)
                        {
                            if (sendLogHandler != null)
                            {
                                sendLogHandler(1, string.Format("It wasn't possible to write Snmp\'s item \'{0}\' from document \'{1}\'." +
                                    " Error: \'{2}\'", item.Oid, configuration.Ip, ex.Message));
                            }
                            SetStatus(item, 4, false);
                            // Returning here leaves any remaining items in the list unprocessed.
                            return 4;
                        }
                        // Unlike Read, a missing response counts as a failed write and raises the
                        // write event with status 4.
                        if (response == null)
                        {
                            var error = "Error in sending SNMP request.";
                            if (sendLogHandler != null)
                            {
                                sendLogHandler(1, string.Format("It wasn't possible to write Snmp\'s item \'{0}\' from document \'{1}\'." +
                                    " Error: \'{2}\'", item.Oid, configuration.Ip, error));
                            }
                            SetStatus(item, 4, false);
                        }
                        else if (response.Pdu.ErrorStatus != 0)
                        {
                            var error = SnmpSharpNet.SnmpError.ErrorMessage(response.Pdu.ErrorStatus);
                            if (sendLogHandler != null)
                            {
                                sendLogHandler(1, string.Format("It wasn't possible to write Snmp\'s item \'{0}\' from document \'{1}\'." +
                                    " Error: \'{2}\'", item.Oid, configuration.Ip, error));
                            }
                            SetStatus(item, 4, false);
                        }
                        else
                        {
                            item.Status = 0;
                            if (writeFinishHandler != null)
                            {
                                writeFinishHandler(item);
                            }
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            if (sendLogHandler != null)
            {
                sendLogHandler(1, "Snmp - Unexpected exception on write: " + ex.Message);
            }
            return 4;
        }
        return 0;
    }

    /// <summary>
    /// Registers an item once, under the lock. The list is recreated if a Disconnect nulled it, and
    /// Contains keeps repeated Reads of an equal item from adding it twice.
    /// </summary>
    private void AddTrapItem(DriverItem item)
    {
        lock (trapLock)
        {
            if (trapItems == null)
            {
                trapItems = new List<DriverItem>();
            }
            if (!trapItems.Contains(item))
            {
                trapItems.Add(item);
            }
        }
    }

    /// <summary>
    /// Sends one trap to the agent's Ip on PortTrapSender. It returns 0 after raising the write
    /// finish event, the validation code if ValidateItem fails, or 5 if sending throws.
    /// </summary>
    private int SendTrap(DriverItem item)
    {
        var validation = ValidateItem(item);
        if (validation != 0)
        {
            return validation;
        }
        var result = 0;
        try
        {
            var agent = new SnmpSharpNet.TrapAgent();
            var variables = new SnmpSharpNet.VbCollection();
            // Each value becomes a binding under item.Oid; with no Oid the trap carries no
            // bindings.
            foreach (var value in item.Values)
            {
                if (!string.IsNullOrEmpty(item.Oid))
                {
                    var asnValue = ToAsnType(item, value);
                    if (asnValue != null)
                    {
                        variables.Add(new SnmpSharpNet.Oid(item.Oid), asnValue);
                    }
                }
            }
            var genericTrap = GetGenericTrap(item.TrapType);
            var trapOid = GetTrapOid(item.TrapType, item.TrapOid);
            var receiver = new SnmpSharpNet.IpAddress(configuration.Ip);
            var upTime = GetUpTime();
            string community;
            // An empty TrapCommunity falls back to "public" for the v1 and v2 traps.
            if (!string.IsNullOrEmpty(configuration.TrapCommunity))
            {
                community = configuration.TrapCommunity;
            }
            else
            {
                community = "public";
            }
            var version = item.Version;
            // The version string selects the trap format; "v2" and "v3" are matched exactly, and
            // everything else goes to the v1 branch.
            if (version == "v2")
            {
                agent.SendV2Trap(receiver, configuration.PortTrapSender, community,
                    upTime, new SnmpSharpNet.Oid(trapOid), variables);
            }
            else if (version == "v3")
            {
                byte[] engineID = new byte[] { 0x00, 0x08, 0x02, 0x01, 0x20, 0x12, 0x14, 0xa0, 0xb1, 0xc2 };
                // The v3 trap carries no community; it uses the engine ID bytes, numeric arguments
                // and user name written inline.
                agent.SendV3Trap(
                    receiver,
                    configuration.PortTrapSender,
                    engineID,
                    1,
                    500,
                    "QuamelinSmartView",
                    upTime,
                    new SnmpSharpNet.Oid(trapOid),
                    variables
                );
            }
            else
            {
                // In a v1 trap, the item's Oid serves as the enterprise OID and the first local
                // IPv4 address as the agent address. The generic code comes from TrapType and the
                // specific code is 0.
                var sender = new SnmpSharpNet.IpAddress(GetLocalIPAddress());
                agent.SendV1Trap(receiver, configuration.PortTrapSender, community,
                    new SnmpSharpNet.Oid(item.Oid), sender, genericTrap, 0, upTime, variables);
            }
            // Success marks the item 0 and keeps its values, then raises the write finish event.
            item.Status = 0;
            if (writeFinishHandler != null)
            {
                writeFinishHandler(item);
            }
        }
        catch (Exception ex)
        {
            if (sendLogHandler != null)
            {
                sendLogHandler(1, "Snmp - Unexpected exception on send trap: " + ex.Message);
            }
            // Failure clears the values and raises the write finish event with status 5.
            SetStatus(item, 5, false);
            result = 5;
        }
        return result;
    }

    /// <summary>
    /// Maps the type name, ignoring case, to the SNMPv1 generic-trap code. SPECIFIC maps to 6, and
    /// any unlisted name yields 0, the same as COLDSTART.
    /// </summary>
    private int GetGenericTrap(string trapType)
    {
        var generic = 0;
        var upperType = trapType.ToUpper();
        switch (upperType)
        {
            case "COLDSTART":
                generic = 0;
                break;
            case "WARMSTART":
                generic = 1;
                break;
            case "LINKDOWN":
                generic = 2;
                break;
            case "LINKUP":
                generic = 3;
                break;
            case "AUTHFAIL":
                generic = 4;
                break;
            case "SPECIFIC":
                generic = 6;
                break;
        }
        return generic;
    }

    /// <summary>
    /// Returns the standard notification OID for the five generic types, the item's own TrapOid for
    /// SPECIFIC, and null otherwise. ValidateItem and the receiver both treat null as an unknown
    /// trap type.
    /// </summary>
    private string? GetTrapOid(string trapType, string specificOid)
    {
        switch (trapType.ToUpper())
        {
            case "COLDSTART":
                return "1.3.6.1.6.3.1.1.5.1";
            case "WARMSTART":
                return "1.3.6.1.6.3.1.1.5.2";
            case "LINKDOWN":
                return "1.3.6.1.6.3.1.1.5.3";
            case "LINKUP":
                return "1.3.6.1.6.3.1.1.5.4";
            case "AUTHFAIL":
                return "1.3.6.1.6.3.1.1.5.5";
            case "SPECIFIC":
                return specificOid;
        }
        return null;
    }

    /// <summary>
    /// Chooses the SNMP value type from item.Type, ignoring case, and parses the value's string
    /// form into it. An unlisted type falls back to OctetString; for example, "Integer" is sent as
    /// text, not as Integer32.
    /// </summary>
    private SnmpSharpNet.AsnType ToAsnType(DriverItem item, object value)
    {
        switch (item.Type.ToUpper())
        {
            case "INT":
                return new SnmpSharpNet.Integer32(value.ToString());
            case "UINT":
                return new SnmpSharpNet.UInteger32(value.ToString());
            case "OID":
                return new SnmpSharpNet.Oid(value.ToString());
            case "IPADDRESS":
                return new SnmpSharpNet.IpAddress(value.ToString());
            case "COUNTER32":
                return new SnmpSharpNet.Counter32(value.ToString());
            case "COUNTER64":
                return new SnmpSharpNet.Counter64(value.ToString());
            case "GAUGE":
                return new SnmpSharpNet.Gauge32(value.ToString());
            case "TIMETICKS":
                return new SnmpSharpNet.TimeTicks(value.ToString());
            case "OPAQUE":
                return new SnmpSharpNet.Opaque(value.ToString());
            case "OCTETSTRING":
                return new SnmpSharpNet.OctetString(value.ToString());
            case "OCTETSTRINGHEX":
                // Hex types send raw bytes rather than the characters of the string.
                return new SnmpSharpNet.OctetString(HexToBytes(value.ToString()));
            default:
                return new SnmpSharpNet.OctetString(value.ToString());
        }
    }

    /// <summary>
    /// Removes spaces, then turns each pair of hex digits into one byte; for example, "0A 1f" gives
    /// { 0x0A, 0x1F }. With an odd digit count the last digit is dropped, because the byte count is
    /// the length halved with integer division.
    /// </summary>
    private byte[] HexToBytes(string hex)
    {
        var digits = hex.Replace(" ", "");
        var bytes = new byte[digits.Length / 2];
        for (var index = 0; index < bytes.Length; index++)
        {
            bytes[index] = Convert.ToByte(digits.Substring(index * 2, 2), 16);
        }
        return bytes;
    }

    /// <summary>
    /// Returns the first IPv4 address the host name resolves to, or the loopback address when there
    /// is none. The v1 trap uses it as its agent address.
    /// </summary>
    public string GetLocalIPAddress()
    {
        var addresses = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName()).AddressList;
        for (var index = 0; index < addresses.Length; index++)
        {
            var address = addresses[index];
            if (address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
            {
                return address.ToString();
            }
        }
        return "127.0.0.1";
    }

    /// <summary>
    /// Loops until isRunning is cleared or the socket is closed. Each datagram is decoded once per
    /// registered trap item, and for every item it matches, the item's values are updated and the
    /// read finish event is raised. Exceptions for one item are logged and skipped, while setup
    /// failures end the receiver with a log line.
    /// </summary>
    private void ReceiveTraps()
    {
        try
        {
            var socket = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork,
                    System.Net.Sockets.SocketType.Dgram, System.Net.Sockets.ProtocolType.Udp);
            // If the port is already taken, the receiver logs and exits without binding, and Read
            // and Write keep working without trap reception.
            if (System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties().GetActiveUdpListeners().Any(IsTrapReceiverPort))
            {
                if (sendLogHandler != null)
                {
                    sendLogHandler(1, string.Format("Snmp - Trap Receiver port \'{0}\' is already in use." +
                        " Please change it or free that port.", configuration.PortTrapReceiver));
                }
                socket.Close();
                return;
            }
            System.Net.EndPoint localEndPoint = new System.Net.IPEndPoint(System.Net.IPAddress.Any, configuration.PortTrapReceiver);
            socket.Bind(localEndPoint);
            trapSocket = socket;
            // A timeout of 0 makes ReceiveFrom block without limit; CloseConnection ends the wait
            // by closing the socket.
            socket.SetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.ReceiveTimeout, 0);
            var length = -1;
            while (isRunning)
            {
                var buffer = new byte[16384];
                System.Net.EndPoint remoteEndPoint = new System.Net.IPEndPoint(System.Net.IPAddress.Any, 0);
                try
                {
                    length = socket.ReceiveFrom(buffer, ref remoteEndPoint);
                }
                catch (ObjectDisposedException)
                {
                    break;
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Exception {0}", ex.Message);
                    length = -1;
                }
                // Failed or empty receives are skipped, and isRunning is checked again before the
                // next wait.
                if (length <= 0)
                {
                    continue;
                }
                List<DriverItem> items;
                lock (trapLock)
                {
                    // After Disconnect the list is null and the datagram is dropped; continue also
                    // releases the lock.
                    if (trapItems == null)
                    {
                        continue;
                    }
                    // Items are matched against a copy, so Read can register new ones while this
                    // datagram is processed.
                    items = trapItems.ToList();
                }
                // A version field of 0 means SNMPv1; any other value is decoded as a v2 packet
                // here.
                var protocolVersion = SnmpSharpNet.SnmpPacket.GetProtocolVersion(buffer, length);
                foreach (var item in items)
                {
                    try
                    {
                        if (protocolVersion == 0)
                        {
                            if (item.Version != "v1")
                            {
                                continue;
                            }
                            var v1Packet = new SnmpSharpNet.SnmpV1TrapPacket();
                            v1Packet.decode(buffer, length);
                            // A v1 trap counts only if its embedded agent address equals the
                            // configured Ip and its community equals ReadCommunity. Its generic
                            // code must also match the item's TrapType.
                            if (!v1Packet.Pdu.AgentAddress.ToString().Equals(configuration.Ip))
                            {
                                continue;
                            }
                            if (!v1Packet.Community.Equals(configuration.ReadCommunity))
                            {
                                continue;
                            }
                            var genericTrap = GetGenericTrap(item.TrapType);
                            if (!genericTrap.Equals(v1Packet.Pdu.Generic))
                            {
                                continue;
                            }
                            var message = string.Format("Snmp - A \'{0}\' trap received from \'{1}\'", item.TrapType, remoteEndPoint.ToString());
                            if (sendLogHandler != null)
                            {
                                sendLogHandler(4, message);
                            }
                            // Only a binding whose OID text equals item.Oid replaces Values. The
                            // read event fires even when none matched, carrying the item's earlier
                            // values and status.
                            foreach (var vb in v1Packet.Pdu.VbList)
                            {
                                if (vb.Oid.ToString().Equals(item.Oid))
                                {
                                    item.Values = new List<object>() { vb.Value.ToString() };
                                    item.Status = 0;
                                }
                            }
                            if (readFinishHandler != null)
                            {
                                readFinishHandler(item);
                            }
                        }
                        else
                        {
                            // v1 items never match a non-v1 datagram.
                            if (item.Version == "v1")
                            {
                                continue;
                            }
                            var v2Packet = new SnmpSharpNet.SnmpV2Packet();
                            v2Packet.decode(buffer, length);
                            if (v2Packet.Pdu.Type != SnmpSharpNet.PduType.V2Trap)
                            {
                                if (sendLogHandler != null)
                                {
                                    sendLogHandler(4, "Snmp - A trap packet received as SNMPv2 but it isn\'t SNMPv2 trap");
                                }
                                continue;
                            }
                            var trapOid = GetTrapOid(item.TrapType, item.TrapOid);
                            if (trapOid == null || v2Packet.Pdu.TrapObjectID == null)
                            {
                                continue;
                            }
                            // Trap OIDs are compared as exact strings, with no tolerance for a
                            // leading dot.
                            if (trapOid != v2Packet.Pdu.TrapObjectID.ToString())
                            {
                                continue;
                            }
                            // This is logged before the community check, so a trap later rejected
                            // for its community still appears in the log.
                            var message = string.Format("Snmp - A \'{0}\' trap received from \'{1}\'", item.TrapType, remoteEndPoint.ToString());
                            if (sendLogHandler != null)
                            {
                                sendLogHandler(4, message);
                            }
                            if (!v2Packet.Community.Equals(configuration.ReadCommunity))
                            {
                                continue;
                            }
                            foreach (var vb in v2Packet.Pdu.VbList)
                            {
                                // The second form accepts an item Oid written with a leading dot,
                                // such as ".1.3.6.1.2.1.1.3.0".
                                if (vb.Oid.ToString().Equals(item.Oid) || ("." + vb.Oid).Equals(item.Oid))
                                {
                                    item.Values = new List<object>() { vb.Value.ToString() };
                                    item.Status = 0;
                                }
                            }
                            if (readFinishHandler != null)
                            {
                                readFinishHandler(item);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        if (sendLogHandler != null)
                        {
                            sendLogHandler(4, "Snmp - An exception while received a SNMPv2 trap package: " + ex.Message);
                        }
                    }
                }
            }
            // Reached once isRunning is false or a receive reported ObjectDisposedException.
            socket.Close();
        }
        catch (Exception ex)
        {
            if (sendLogHandler != null)
            {
                sendLogHandler(1, "Snmp - Unexpected exception on trap receiver: " + ex.Message);
            }
        }
    }

    /// <summary>
    /// Marks a failure by setting the status and nulling Values. It then raises the read or the
    /// write finish event depending on isRead; a null item returns without any event.
    /// </summary>
    private void SetStatus(DriverItem item, int status, bool isRead)
    {
        if (item == null)
        {
            return;
        }
        item.Status = status;
        item.Values = null;
        if (!isRead)
        {
            if (writeFinishHandler != null)
            {
                writeFinishHandler(item);
            }
            return;
        }
        if (readFinishHandler != null)
        {
            readFinishHandler(item);
        }
    }

    /// <summary>
    /// isRunning starts true; Connect sets it again before starting the receiver, and
    /// CloseConnection clears it.
    /// </summary>
    public Runtime()
    {
        isRunning = true;
    }

    /// <summary>
    /// Entry point passed to Task.Run in Connect.
    /// </summary>
    private void RunTrapReceiver()
    {
        ReceiveTraps();
    }

    /// <summary>
    /// Predicate for the active-listener scan. It reads configuration, which Connect assigns before
    /// starting the receiver.
    /// </summary>
    private bool IsTrapReceiverPort(System.Net.IPEndPoint endPoint)
    {
        return endPoint.Port == configuration.PortTrapReceiver;
    }

    public delegate void ReadFinishHandler(DriverItem item);
    public delegate void WriteFinishHandler(DriverItem item);
    /// <summary>
    /// Within this class, severity is 1 for failures and 4 for trap receipt notices.
    /// </summary>
    public delegate void SendLogHandler(int severity, string message);
}
