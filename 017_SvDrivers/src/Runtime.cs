/*
 * Drives an SNMP device over UDP with SnmpSharpNet. Connect checks a Configuration, opens a
 * UdpTarget to the device and starts a background loop that listens for traps; Disconnect shuts
 * both down. Read sends Get requests for plain DriverItems and registers trap items in a shared
 * list, which the listener checks incoming v1 and v2 trap packets against. Write sends Set
 * requests, or sends a trap to the device for trap items. Results come back through
 * ReadFinishEvent and WriteFinishEvent, with Status and Values set on the item, and problems
 * through SendLogEvent. Connect must run first, because Read, Write and the listener all use the
 * configuration and UdpTarget it stores.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SnmpSharpNet;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Linq;

namespace SvDrivers
{
    public partial class Runtime
    {
        /// <summary>
        /// UdpTarget aimed at the device address and Port. Null means not connected, which
        /// CheckConfig and IsConnected rely on.
        /// </summary>
        UdpTarget transporte;
        Configuration config;
        /// <summary>
        /// Cleared by CloseConnection so the receive loop in WaitForPackets stops on its next pass.
        /// </summary>
        bool running = true;
        /// <summary>
        /// Trap items registered by Read and matched by WaitForPackets on another thread. Every
        /// access goes through trapLock.
        /// </summary>
        List<DriverItem> TrapItem;
        /// <summary>
        /// Set by WaitForPackets once it has bound. CloseConnection closes it, which also
        /// interrupts a blocking ReceiveFrom.
        /// </summary>
        Socket trapSocket;
        private readonly object trapLock = new object();
        public event ReadFinishHandler ReadFinishEvent;
        public event WriteFinishHandler WriteFinishEvent;
        public event SendLogHandler SendLogEvent;

        // Connect
        public int Connect(Configuration config)
        {
            try
            {
                // Returns 11 for a null config, 12 for an empty Ip and 13 if any of the three
                // ports is outside 1..65535. It returns 0 on success and 1 on any exception. The
                // checks run in this order, so a config with an empty Ip and port 0 returns 12.
                if (config == null) return 11;
                if (String.IsNullOrEmpty(config.Ip)) return 12;
                if (config.Port < 1) return 13;
                if (config.Port > 65535) return 13;
                if (config.PortTrapReceiver < 1) return 13;
                if (config.PortTrapReceiver > 65535) return 13;
                if (config.PortTrapSender < 1) return 13;
                if (config.PortTrapSender > 65535) return 13;
                // Parsing throws for an invalid address; the catch turns that into return 1.
                IpAddress Ip = new IpAddress(config.Ip);
                TrapItem = new List<DriverItem>();
                // Closes any earlier target so a repeated Connect does not keep the old UDP socket
                // open.
                if (transporte != null) transporte.Close();
                // The arguments after the port are the library's timeout in milliseconds and its
                // retry count.
                transporte = new UdpTarget((IPAddress)Ip, config.Port, 2000, 1);
                running = true;
                // Stored before the listener starts, because WaitForPackets reads PortTrapReceiver
                // from this field.
                this.config = config;
                // The listener runs as a thread-pool task and Connect returns without waiting for
                // it. A failure to bind the trap port is reported only through SendLogEvent.
                Task.Run(() => WaitForPackets());
                return 0;
            }
            catch (Exception exc)
            {
                transporte = null;
                SendLogEvent?.Invoke(1,"Snmp - Unexpected exception on connect: " + exc.Message);
                CloseConnection();
                return 1;
            }
        }

        //Disconnection
        public int Disconnect()
        {
            // Returns 0 after cleanup, or 2 if CloseConnection throws.
            try
            {
                CloseConnection();
                return 0;
            }
            catch (Exception exc)
            {
                SendLogEvent?.Invoke(1, "Snmp - Unexpected exception on disconnect: " + exc.Message);
                return 2;
            }
        }

        //IsConnection
        public bool IsConnected()
        {
            // Shows only whether Connect has created a target. No packet is sent, so an
            // unreachable device still counts as connected.
            return transporte != null;
        }
        private void CloseConnection()
        {
            // Cleared first, so that when closing the socket below interrupts ReceiveFrom, the
            // loop sees the flag and exits.
            running = false;
            if (trapSocket != null)
            {
                trapSocket.Close();
                trapSocket = null;
            }
            // Done under trapLock so the listener never copies a half-cleared list. The listener
            // treats a null list as having no registered traps.
            lock (trapLock)
            {
                if (TrapItem != null)
                {
                    TrapItem.Clear();
                    TrapItem = null;
                }
            }
            if (transporte != null)
            {
                transporte.Close();
                transporte.Dispose();
                transporte = null;
            }
            // With config null, CheckConfig rejects later Read and Write items with 14 until
            // Connect runs again.
            config = null;
        }

        // Check config
        private int CheckConfig(DriverItem data)
        {
            // Returns 11 for a null item without raising any event, and 14 when not connected. It
            // returns 22 for a trap item whose TrapType GetTrapOid does not know, 21 for a plain
            // item with no Oid, and 0 otherwise. Failures go through ChangeItemStatus, which
            // raises ReadFinishEvent because its read flag defaults to true, even when Write is
            // the caller.
            if (data == null) return 11;
            if (transporte == null || config == null)
            {
                ChangeItemStatus(data, 14);
                return 14;
            }
            // Trap items are checked only for a known TrapType; their Oid is not required. A null
            // TrapType throws from ToUpper inside GetTrapOid.
            if (data.Trap)
            {
                if (string.IsNullOrEmpty(GetTrapOid(data.TrapType)))
                {
                    ChangeItemStatus(data, 22);
                    return 22;
                }
                return 0;
            }
            if (string.IsNullOrEmpty(data.Oid))
            {
                ChangeItemStatus(data, 21);
                return 21;
            }
            return 0;
        }

        //Read
        public int Read(Configuration config, List<DriverItem> items)
        {
            // Each item has its own try, so an exception marks only that item with status 3 and
            // the loop goes on. The method itself always returns 0. Addresses and credentials come
            // from the configuration stored by Connect.
            foreach (DriverItem d in items)
            {
                try
                {
                    int err = CheckConfig(d);
                    if (err != 0)
                    {
                        SendLogEvent?.Invoke(1, $"Read - Error on Driver Item configuration: '{err}'");
                        continue;
                    }
                    // Trap items are not polled. They are only registered so that WaitForPackets
                    // can match incoming traps against them.
                    if (d.Trap)
                    {
                        AddTrapitem(d);
                        continue;
                    }
                    Pdu pdu = new Pdu(PduType.Get);
                    pdu.VbList.Add(d.Oid);
                    SnmpPacket result = null;
                    // Only the exact string v3 takes the secure path. Any other Version, including
                    // null, sends with ReadCommunity as the community.
                    if (d.Version == "v3")
                    {
                        SecureAgentParameters param = new SecureAgentParameters();
                        param.authPriv("QuamelinSmartView",
                                    AuthenticationDigests.None,
                                    this.config.AuthPassword,
                                    PrivacyProtocols.None,
                                    this.config.PrivPassword);
                        result = transporte.Request(pdu, param);

                    }
                    else
                    {
                        AgentParameters param = new AgentParameters(new OctetString(this.config.ReadCommunity));
                        result = transporte.Request(pdu, param);
                    }
                    // A null result leaves the item's Status and Values unchanged and raises no
                    // event.
                    if (result != null)
                    {
                        if (result.Pdu.ErrorStatus != 0)
                        {
                            string error = SnmpError.ErrorMessage(result.Pdu.ErrorStatus);
                            SendLogEvent?.Invoke(1, $"It wasn't possible to read Snmp's item '{d.Oid}' from ip '{this.config.Ip}'.Error: '{error}'");
                            ChangeItemStatus(d, 3);
                        }
                        else
                        {
                            // Values is replaced, not appended to, and holds one string per
                            // returned variable binding.
                            d.Values = new List<object>();
                            foreach (Vb v in result.Pdu.VbList)
                            {
                                d.Values.Add(v.Value.ToString());
                            }
                            d.Status = 0;
                            ReadFinishEvent?.Invoke(d);
                        }
                    }
                }
                catch (Exception exc)
                {
                    SendLogEvent?.Invoke(1, "Snmp - Unexpected exception on read: " + exc.Message);
                    ChangeItemStatus(d, 3);
                }
            }
            return 0;
        }

        //Write
        public int Write(Configuration config, List<DriverItem> items)
        {
            // The try wraps the whole loop. An exception on any item, such as null Values or a v3
            // response of another packet type, skips the remaining items and returns 4 without
            // setting that item's status.
            try
            {
                foreach (DriverItem d in items)
                {
                    int check = CheckConfig(d);
                    if (check != 0)
                    {
                        SendLogEvent?.Invoke(1, $"Write - Error on Driver Item configuration: '{check}'");
                        continue;
                    }
                    // Trap items are sent as traps by GenerateTrap instead of being written with
                    // Set.
                    if (d.Trap)
                    {
                        GenerateTrap(d);
                        continue;
                    }
                    Pdu pdu = new Pdu(PduType.Set);
                    // Each entry in Values becomes its own variable binding on the same Oid, typed
                    // by CreateAsnType from d.Type. For example, Type INT with Values {5, 7} gives
                    // two Integer32 bindings for one Oid.
                    foreach (object var in d.Values)
                    {
                        AsnType mara = CreateAsnType(d, var);
                        if (mara == null) continue;
                        pdu.VbList.Add(new Oid(d.Oid), mara);
                    }
                    if (d.Version == "v3")
                    {
                        SecureAgentParameters param = new SecureAgentParameters();
                        param.authPriv("QuamelinSmartView",
                                    AuthenticationDigests.None,
                                    this.config.AuthPassword,
                                    PrivacyProtocols.None,
                                    this.config.PrivPassword);

                        // The cast throws if the response is not a v3 packet, and the outer catch
                        // turns that into return 4.
                        SnmpV3Packet result = (SnmpV3Packet)transporte.Request(pdu, param);

                        if (result != null)
                        {
                            // A Report response is only logged. The item's Status is not changed
                            // and WriteFinishEvent is not raised.
                            if (result.ScopedPdu.Type == PduType.Report)
                            {

                                //Report commandment is specific to SNMPv3 and it carries
                                //Errors or informational message. For the purpose of this sample
                                //we'll assume that the report contains a USM error.

                                //A Real implementation would analyze the status codes
                                string reportData = string.Empty;
                                reportData = "SNMPv3 Write report: ";

                                foreach (Vb v in result.ScopedPdu.VbList)
                                {
                                    reportData += $"{v.Oid.ToString()} -> ({SnmpConstants.GetTypeName(v.Value.Type)}) {v.Value.ToString()}.";
                                }

                                SendLogEvent?.Invoke(1, "Snmp - Unexpected exception on write: " + reportData);

                            }
                            else
                            {
                                if (result.ScopedPdu.ErrorStatus != 0)
                                {
                                    // agent reported an error with the request
                                    string err = SnmpError.ErrorMessage(result.ScopedPdu.ErrorStatus);
                                    SendLogEvent?.Invoke(1, $"It wasn't possible to write Snmp's item '{d.Oid}' from document '{this.config.Ip}'. Error: '{err}'");
                                    ChangeItemStatus(d, 4, false);
                                }
                                else
                                {
                                    // everything ok
                                    d.Status = 0;
                                    WriteFinishEvent?.Invoke(d);
                                }
                            }
                            
                        }
                    }
                    else
                    {
                        // Version v1 selects SNMPv1. Every other non-v3 value, such as v2 or an
                        // empty string, selects v2, both using WriteCommunity.
                        AgentParameters param = new AgentParameters(d.Version == "v1"?SnmpVersion.Ver1:SnmpVersion.Ver2, new OctetString(this.config.WriteCommunity));
                        SnmpV2Packet result;
                        try
                        {
                            // The as-cast gives null for a response that is not an SnmpV2Packet,
                            // which is then handled like no response.
                            result = transporte.Request(pdu, param) as SnmpV2Packet;
                        }
                        catch (Exception except)
                        {
                            SendLogEvent?.Invoke(1, $"It wasn't possible to write Snmp's item '{d.Oid}' from document '{this.config.Ip}'. Error: '{except.Message}'");
                            ChangeItemStatus(d, 4, false);
                            // Returning here marks only this item with status 4 and skips any
                            // items after it in the list.
                            return 4;
                        }
                        
                        if (result == null)
                        {
                            string err = "Error in sending SNMP request.";
                            SendLogEvent?.Invoke(1, $"It wasn't possible to write Snmp's item '{d.Oid}' from document '{this.config.Ip}'. Error: '{err}'");
                            ChangeItemStatus(d, 4, false);
                        }
                        else if (result.Pdu.ErrorStatus != 0)
                        {
                            // agent reported an error with the request
                            string err = SnmpError.ErrorMessage(result.Pdu.ErrorStatus);
                            SendLogEvent?.Invoke(1, $"It wasn't possible to write Snmp's item '{d.Oid}' from document '{this.config.Ip}'. Error: '{err}'");
                            ChangeItemStatus(d, 4, false);
                        }
                        else
                        {
                            // everything ok
                            d.Status = 0;
                            WriteFinishEvent?.Invoke(d);
                        }
                    }
                }
                return 0;
            }
            catch (Exception exc)
            {
                SendLogEvent?.Invoke(1, "Snmp - Unexpected exception on write: " + exc.Message);
                return 4;
            }
        }

        //Add a DriverITem Trap to list
        private void AddTrapitem(DriverItem item)
        {
            // Locked because WaitForPackets copies this list from its own thread.
            lock (trapLock)
            {
                if (TrapItem == null) TrapItem = new List<DriverItem>();
                // Contains uses DriverItem equality, so registering the same item on every Read
                // keeps a single entry.
                if (!TrapItem.Contains(item)) TrapItem.Add(item);
            }
        }

        //Generate Trap/Notification Packet
        private int GenerateTrap(DriverItem item)
        {
            // Checked again even when called from Write, so a disconnected runtime returns 14 and
            // an unknown TrapType returns 22.
            var result = CheckConfig(item);
            if (result != 0) return result;
            try
            {
                TrapAgent trap = new TrapAgent();
                VbCollection vbc = new VbCollection();
                AsnType agentVariable = null;

                // Values are attached only when the item has an Oid. Each one becomes a binding on
                // that Oid, typed by CreateAsnType.
                foreach (object obj in item.Values)
                {
                    if (!string.IsNullOrEmpty(item.Oid))
                    {
                        agentVariable = CreateAsnType(item, obj);
                        if (agentVariable != null) vbc.Add(new Oid(item.Oid), agentVariable);
                    }
                }

                // v1 traps carry the generic-trap number from GetTrapEnterprise; v2 and v3 traps
                // carry the notification OID from GetTrapOid. Uptime is always sent as 0.
                int enterprise = GetTrapEnterprise(item.TrapType);
                string trapOid = GetTrapOid(item.TrapType);
                IpAddress agent = new IpAddress(config.Ip);
                uint tick = 0;

                var version = item.Version;
                // Any Version other than v2 or v3, including null, falls into the v1 branch.
                switch (version)
                {
                    case "v1":
                    default:
                        IpAddress peerAddress = new IpAddress(GetLocalIPAddress());
                        // Sent to the configured Ip on PortTrapSender, with WriteCommunity as the
                        // community and this host's IPv4 address as the agent address.
                        trap.SendV1Trap(agent, config.PortTrapSender, config.WriteCommunity, new Oid(item.Oid), peerAddress, enterprise, 0, tick, vbc);
                        break;
                    case "v2":
                        trap.SendV2Trap(agent, config.PortTrapSender, config.WriteCommunity, tick, new Oid(trapOid), vbc);
                        break;
                    case "v3":
                        trap.SendV3Trap(agent, config.PortTrapSender, new byte[] { 0, 8, 2, 1, 32, 18, 20, 160, 177, 194 }, 1, 500, "QuamelinSmartView", tick, new Oid(trapOid), vbc);
                        break;
                }
                // Success is reported once the send call returns; the receiver sends no
                // acknowledgement.
                item.Status = 0;
                WriteFinishEvent?.Invoke(item);
                result = 0;
            }
            catch (Exception exc)
            {
                SendLogEvent?.Invoke(1, "Snmp - Unexpected exception on send trap: " + exc.Message);
                // On failure the item gets status 5, its values are cleared and WriteFinishEvent
                // is raised.
                ChangeItemStatus(item, 5, false);
                result = 5;
            }
            return result;
        }

        //Get enterprise Trap
        private int GetTrapEnterprise(string trapType)
        {
            // Matches case-insensitively through ToUpper, returning the SNMPv1 generic-trap
            // numbers. An unknown name also returns 0, the same as COLDSTART, and a null trapType
            // throws.
            string t = trapType.ToUpper();
            switch (t)
            {
                case "LINKUP":
                    return 3;
                case "LINKDOWN":
                    return 2;
                case "WARMSTART":
                    return 1;
                case "AUTHFAIL":
                    return 4;
                case "COLDSTART":
                    return 0;
            }
            return 0;
        }

        //Get Trap Oid by type
        private string GetTrapOid(string trapType)
        {
            // Maps the same five names to their standard snmpTraps notification OIDs. An unknown
            // name returns null, which CheckConfig turns into status 22 and WaitForPackets uses to
            // skip the item.
            string t = trapType.ToUpper();
            switch (t)
            {
                case "LINKUP":
                    return "1.3.6.1.6.3.1.1.5.4";
                case "LINKDOWN":
                    return "1.3.6.1.6.3.1.1.5.3";
                case "WARMSTART":
                    return "1.3.6.1.6.3.1.1.5.2";
                case "AUTHFAIL":
                    return "1.3.6.1.6.3.1.1.5.5";
                case "COLDSTART":
                    return "1.3.6.1.6.3.1.1.5.1";
            }
            return null;
        }

        //Create SnmpType from driverValue
        private AsnType CreateAsnType(DriverItem driver,object data)
        {
            // Type is matched case-insensitively, and a null Type throws. An unlisted type such as
            // STRING falls through to a plain OctetString of data.ToString(). The numeric types
            // parse the text and throw on values they cannot parse.
            string str = driver.Type.ToUpper();
            switch (str)
            {
                case "INT":
                    return new Integer32(data.ToString());
                case "UINT":
                    return new UInteger32(data.ToString());
                case "COUNTER32":
                    return new Counter32(data.ToString());
                case "COUNTER64":
                    return new Counter64(data.ToString());
                case "GAUGE":
                    return new Gauge32(data.ToString());
                case "TIMETICKS":
                    return new TimeTicks(data.ToString());
                case "OPAQUE":
                    return new Opaque(data.ToString());
                case "OID":
                    return new Oid(data.ToString());
                case "IPADDRESS":
                    return new IpAddress(data.ToString());
                case "OCTETSTRING":
                    return new OctetString(data.ToString());
                case "OCTETSTRINGHEX":
                    // Sends raw bytes decoded from hex text. For example, 0A FF becomes the two
                    // bytes 0x0A and 0xFF.
                    return new OctetString(HexToBytes(data.ToString()));
            }
            return new OctetString(data.ToString());
        }

        // Convert hex text to bytes
        private byte[] HexToBytes(string hex)
        {
            // Spaces are removed first. With an odd number of digits the last one is dropped,
            // because Length / 2 rounds down: ABC gives the single byte 0xAB. A pair that is not
            // hex throws FormatException.
            string h = hex.Replace(" ", "");
            byte[] bytes = new byte[h.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = Convert.ToByte(h.Substring(i * 2, 2), 16);
            return bytes;
        }

        // Get local IpAddress
        public string GetLocalIPAddress()
        {
            var host = Dns.GetHostEntry(Dns.GetHostName());
            foreach (var ip in host.AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    return ip.ToString();
                }
            }
            return "127.0.0.1";
        }

        // Wait Trap
        private void WaitForPackets()
        {
            byte[] buffer = null;
            EndPoint ep = null;
            try
            {

                Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                // Refuses to start when any UDP listener already holds PortTrapReceiver. The
                // socket is closed and the loop never runs, so no traps are received until Connect
                // runs again with a free port.
                if (IPGlobalProperties.GetIPGlobalProperties().GetActiveUdpListeners().Any(x => x.Port == config.PortTrapReceiver))
                {
                    string rx = $"Snmp - Trap Receiver port '{config.PortTrapReceiver}' is already in use. Please change it or free that port.";
                    SendLogEvent?.Invoke(1, rx);
                    s.Close();
                    return;
                }
                EndPoint endpoint = new IPEndPoint(IPAddress.Any, config.PortTrapReceiver);
                s.Bind(endpoint);
                trapSocket = s;
                // A receive timeout of 0 makes ReceiveFrom block with no limit, so the loop wakes
                // only for a packet or when CloseConnection closes the socket.
                s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 0);

                while (true)
                {
                    if (!running) break;
                    buffer = new byte[1024 * 16];
                    ep = new IPEndPoint(IPAddress.Any, 0);
                    int packetLength = -1;
                    try
                    {
                        packetLength = s.ReceiveFrom(buffer, ref ep);
                    }
                    catch (ObjectDisposedException)
                    {
                        // A disposed socket from CloseConnection ends the loop here. Other errors,
                        // such as an interrupted receive, are printed, and the loop checks running
                        // again on its next pass.
                        break;
                    }
                    catch (Exception ec)
                    {
                        Console.WriteLine("Exception {0}", ec.Message);
                        packetLength = -1;
                    }
                    if (packetLength <= 0) continue;
                    List<DriverItem> trapItems;
                    // The list is copied under the lock so matching can run while Read adds items.
                    // A null list means the connection was closed, and the packet is dropped.
                    lock (trapLock)
                    {
                        if (TrapItem == null) continue;
                        trapItems = TrapItem.ToList();
                    }
                    // The packet version picks the decoder. v1 packets are matched only against v1
                    // items, and every other version is decoded as v2 and matched against non-v1
                    // items.
                    int ver = SnmpPacket.GetProtocolVersion(buffer, packetLength);
                    foreach (DriverItem item in trapItems)
                    {
                        try
                        {
                            if (ver == (int)SnmpVersion.Ver1)
                            {
                                //SNMPv1 Trap Packet
                                if (item.Version != "v1") continue;
                                SnmpV1TrapPacket result = new SnmpV1TrapPacket();
                                result.decode(buffer, packetLength);
                                // A v1 trap is accepted only if its agent address text equals
                                // config.Ip, its community equals ReadCommunity, and its generic
                                // number equals the item's TrapType code. For example, a LINKDOWN
                                // item matches only generic 2.
                                if (!result.Pdu.AgentAddress.ToString().Equals(config.Ip)) continue;
                                if (!result.Community.Equals(config.ReadCommunity)) continue;
                                // parse SNMPv1 information
                                int enterprise = GetTrapEnterprise(item.TrapType);
                                if (!enterprise.Equals(result.Pdu.Generic)) continue;
                                string msg = $"Snmp - A '{item.TrapType}' trap received from '{ep.ToString()}'";
                                SendLogEvent?.Invoke(4, msg);
                                foreach (Vb v in result.Pdu.VbList)
                                {
                                    // Values is reset for each binding whose Oid matches, so with
                                    // duplicates the last one wins. ReadFinishEvent is raised even
                                    // when nothing matched, with Values left as before.
                                    if (!v.Oid.ToString().Equals(item.Oid)) continue;
                                    item.Values = new List<object>();
                                    item.Values.Add(v.Value.ToString());
                                    item.Status = 0;
                                }
                                ReadFinishEvent?.Invoke(item);
                            }
                            else
                            {
                                // SNMPv2 Trap  
                                if (item.Version == "v1") continue;
                                SnmpV2Packet result = new SnmpV2Packet();
                                result.decode(buffer, packetLength);
                                // This log line is written once for each non-v1 registered item,
                                // since the check runs inside the item loop.
                                if (result.Pdu.Type != PduType.V2Trap)
                                {
                                    SendLogEvent?.Invoke(4, "Snmp - A trap packet received as SNMPv2 but it isn't SNMPv2 trap");
                                    continue;
                                }
                                string trap = GetTrapOid(item.TrapType);
                                if (trap == null) continue;
                                if (result.Pdu.TrapObjectID == null) continue;
                                // An item matches when the packet's trap OID equals GetTrapOid for
                                // its TrapType. The "received" log entry is written before the
                                // community check below.
                                if (trap != result.Pdu.TrapObjectID.ToString()) continue;
                                string msg = $"Snmp - A '{item.TrapType}' trap received from '{ep.ToString()}'";
                                SendLogEvent?.Invoke(4, msg);
                                if (!result.Community.Equals(config.ReadCommunity)) continue;
                                foreach (Vb v in result.Pdu.VbList)
                                {
                                    // A leading dot in item.Oid is accepted: .1.3.6.1.2 matches a
                                    // binding whose Oid prints as 1.3.6.1.2.
                                    if (!v.Oid.ToString().Equals(item.Oid) && !string.Concat(".", v.Oid.ToString()).Equals(item.Oid)) continue;
                                    item.Values = new List<object>();
                                    item.Values.Add(v.Value.ToString());
                                    item.Status = 0;
                                }
                                ReadFinishEvent?.Invoke(item);
                            }
                        }
                        catch (Exception exc)
                        {
                            // A decode or matching failure on one item is logged, and the loop
                            // goes on with the next item.
                            SendLogEvent?.Invoke(4, "Snmp - An exception while received a SNMPv2 trap package: " + exc.Message);
                        }
                    }
                }
                s.Close();
            }
            catch (Exception exc)
            {
                // A failed bind, or config already set to null when the task first reads it, ends
                // up here with a log entry and no listener.
                SendLogEvent?.Invoke(1, "Snmp - Unexpected exception on trap receiver: " + exc.Message);
            }
        }

        // Change Item Status
        private void ChangeItemStatus(DriverItem items, int status, bool read = true)
        {
            // Sets Status, sets Values to null and raises ReadFinishEvent, or WriteFinishEvent
            // when read is false. A null item is ignored.
            if (items == null) return;
            items.Status = status;
            items.Values = null;
            if (read)
            {
                ReadFinishEvent?.Invoke(items);
            }
            else
            {
                WriteFinishEvent?.Invoke(items);
            }
        }
    }
}
