// Stand-in for the SnmpSharpNet library: only the members the SNMP drivers (017, 111) call.
// Get/Set requests go to an in-memory agent per address:port that keeps what is set per OID and gives it back
// (an OID never set answers with error status 2, noSuchName). Traps are real SNMP datagrams: TrapAgent encodes
// v1/v2c/v3 (noAuthNoPriv) traps in BER and sends them over UDP, and SnmpV1TrapPacket/SnmpV2Packet decode them.
// Unreachable rule: a target whose address is not a loopback address (127.0.0.0/8 or ::1), or whose port is 0,
// never answers: Request throws after its retries. Traps to such an address are dropped unsent, as UDP would lose them.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace SnmpSharpNet
{
    /// <summary>
    /// Value types here encode their own BER content, and two paths run through the classes.
    /// UdpTarget.Request hands a PDU to an Agent shared per port, with all loopback addresses
    /// folded together; the Agent stores Set values and answers a Get with them, stopping at the
    /// first unknown OID. TrapAgent builds whole messages through Ber.Tlv and sends each as one
    /// datagram. The v1 and v2c packet classes read messages back with Ber.Reader and DecodePdu,
    /// which lifts sysUpTime.0 and snmpTrapOID.0 out of the variable list into TimeStamp and
    /// TrapObjectID.
    /// </summary>
    public enum SnmpVersion
    {
        Ver1 = 0,
        Ver2 = 1,
        Ver3 = 3
    }

    /// <summary>
    /// GetNext (0xA1), GetBulk (0xA5) and Inform (0xA6) are absent in this stub, unlike
    /// SnmpSharpNet, and Agent.Answer treats every request that is not a Set as a Get.
    /// </summary>
    public enum PduType : byte
    {
        Get = 0xA0,
        Response = 0xA2,
        Set = 0xA3,
        Trap = 0xA4,
        V2Trap = 0xA7,
        Report = 0xA8
    }

    /// <summary>
    /// Only None exists in this stub; SnmpSharpNet also offers MD5 and SHA1 digests.
    /// </summary>
    public enum AuthenticationDigests
    {
        None
    }

    /// <summary>
    /// Only None exists in this stub; SnmpSharpNet also offers DES and AES privacy.
    /// </summary>
    public enum PrivacyProtocols
    {
        None
    }

    /// <summary>A value with its BER type tag.</summary>
    public abstract class AsnType
    {
        public byte Type { get; protected set; }

        internal abstract byte[] EncodeContent();
    }

    public class Integer32 : AsnType
    {
        private readonly int value;

        public Integer32(string value) : this(int.Parse(value, CultureInfo.InvariantCulture)) { }

        internal Integer32(int value)
        {
            Type = Ber.Integer;
            this.value = value;
        }

        internal int Value => value;
        internal override byte[] EncodeContent() => Ber.SignedContent(value);
        public override string ToString() => value.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>Base of the unsigned 32/64-bit application types.</summary>
    public abstract class UnsignedAsn : AsnType
    {
        private readonly ulong value;

        protected UnsignedAsn(byte type, ulong value)
        {
            Type = type;
            this.value = value;
        }

        internal ulong Value => value;
        internal override byte[] EncodeContent() => Ber.UnsignedContent(value);
        public override string ToString() => value.ToString(CultureInfo.InvariantCulture);
    }

    public class UInteger32 : UnsignedAsn
    {
        public UInteger32(string value) : base(Ber.UInteger32, uint.Parse(value, CultureInfo.InvariantCulture)) { }
        internal UInteger32(ulong value) : base(Ber.UInteger32, (uint)value) { }
    }

    public class Counter32 : UnsignedAsn
    {
        public Counter32(string value) : base(Ber.Counter32, uint.Parse(value, CultureInfo.InvariantCulture)) { }
        internal Counter32(ulong value) : base(Ber.Counter32, (uint)value) { }
    }

    public class Gauge32 : UnsignedAsn
    {
        public Gauge32(string value) : base(Ber.Gauge32, uint.Parse(value, CultureInfo.InvariantCulture)) { }
        internal Gauge32(ulong value) : base(Ber.Gauge32, (uint)value) { }
    }

    public class TimeTicks : UnsignedAsn
    {
        public TimeTicks(string value) : base(Ber.TimeTicks, uint.Parse(value, CultureInfo.InvariantCulture)) { }
        internal TimeTicks(ulong value) : base(Ber.TimeTicks, (uint)value) { }
    }

    public class Counter64 : UnsignedAsn
    {
        public Counter64(string value) : base(Ber.Counter64, ulong.Parse(value, CultureInfo.InvariantCulture)) { }
        internal Counter64(ulong value) : base(Ber.Counter64, value) { }
    }

    public class OctetString : AsnType
    {
        private readonly byte[] data;

        public OctetString(string value) : this(Encoding.UTF8.GetBytes(value ?? "")) { }

        public OctetString(byte[] data)
        {
            Type = Ber.OctetString;
            this.data = data;
        }

        internal override byte[] EncodeContent() => data;
        public override string ToString() => Encoding.UTF8.GetString(data);

        /// <summary>Equal to another OctetString with the same bytes, or to a string with the same text.</summary>
        public override bool Equals(object obj)
        {
            if (obj is string text)
            {
                return text == ToString();
            }
            return obj is OctetString other && other.data.SequenceEqual(data);
        }

        public override int GetHashCode() => ToString().GetHashCode();
    }

    public class Opaque : AsnType
    {
        private readonly byte[] data;

        public Opaque(string value) : this(Encoding.UTF8.GetBytes(value ?? "")) { }

        internal Opaque(byte[] data)
        {
            Type = Ber.Opaque;
            this.data = data;
        }

        internal override byte[] EncodeContent() => data;
        public override string ToString() => Encoding.UTF8.GetString(data);
    }

    public class IpAddress : AsnType
    {
        private readonly byte[] address;

        public IpAddress(string value) : this(IPAddress.Parse(value.Trim()).MapToIPv4().GetAddressBytes()) { }

        internal IpAddress(byte[] address)
        {
            Type = Ber.IpAddress;
            this.address = address;
        }

        public static explicit operator IPAddress(IpAddress value) => new IPAddress(value.address);

        internal override byte[] EncodeContent() => address;
        public override string ToString() => new IPAddress(address).ToString();
    }

    public class Oid : AsnType
    {
        private readonly uint[] arcs;

        public Oid(string value)
        {
            Type = Ber.ObjectId;
            arcs = (value ?? "").Trim().TrimStart('.').Split('.', StringSplitOptions.RemoveEmptyEntries)
                .Select(a => uint.Parse(a, CultureInfo.InvariantCulture)).ToArray();
        }

        internal Oid(uint[] arcs)
        {
            Type = Ber.ObjectId;
            this.arcs = arcs;
        }

        internal override byte[] EncodeContent()
        {
            var bytes = new List<byte>();
            if (arcs.Length >= 2)
            {
                AddBase128(bytes, arcs[0] * 40 + arcs[1]);
                for (int i = 2; i < arcs.Length; i++)
                {
                    AddBase128(bytes, arcs[i]);
                }
            }
            return bytes.ToArray();
        }

        internal static Oid Decode(byte[] buffer, int offset, int length)
        {
            var result = new List<uint>();
            uint current = 0;
            for (int i = offset; i < offset + length; i++)
            {
                current = (current << 7) | (uint)(buffer[i] & 0x7F);
                if ((buffer[i] & 0x80) == 0)
                {
                    if (result.Count == 0)
                    {
                        uint first = Math.Min(current / 40, 2);
                        result.Add(first);
                        result.Add(current - first * 40);
                    }
                    else
                    {
                        result.Add(current);
                    }
                    current = 0;
                }
            }
            return new Oid(result.ToArray());
        }

        private static void AddBase128(List<byte> bytes, uint value)
        {
            var groups = new Stack<byte>();
            groups.Push((byte)(value & 0x7F));
            value >>= 7;
            while (value > 0)
            {
                groups.Push((byte)(0x80 | (value & 0x7F)));
                value >>= 7;
            }
            bytes.AddRange(groups);
        }

        public override string ToString() => string.Join(".", arcs);

        public override bool Equals(object obj) => obj is Oid other && other.ToString() == ToString();
        public override int GetHashCode() => ToString().GetHashCode();
    }

    /// <summary>The NULL value that a Get request carries.</summary>
    internal class Null : AsnType
    {
        internal Null() { Type = Ber.Null; }
        internal override byte[] EncodeContent() => new byte[0];
        public override string ToString() => "Null";
    }

    public class Vb
    {
        internal Vb(Oid oid, AsnType value)
        {
            Oid = oid;
            Value = value;
        }

        public Oid Oid { get; }
        public AsnType Value { get; }
    }

    public class VbCollection : IEnumerable<Vb>
    {
        private readonly List<Vb> items = new List<Vb>();

        /// <summary>Adds an OID with a NULL value, as a Get request carries it.</summary>
        public void Add(string oid) => items.Add(new Vb(new Oid(oid), new Null()));

        public void Add(Oid oid, AsnType value) => items.Add(new Vb(oid, value));

        internal int Count => items.Count;

        public IEnumerator<Vb> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    public class Pdu
    {
        public Pdu(PduType type)
        {
            Type = type;
        }

        public PduType Type { get; internal set; }
        public VbCollection VbList { get; internal set; } = new VbCollection();
        public int ErrorStatus { get; internal set; }
        internal int ErrorIndex { get; set; }
        internal int RequestId { get; set; }

        /// <summary>v2c/v3 trap: the value of snmpTrapOID.0.</summary>
        public Oid TrapObjectID { get; internal set; }

        // v1 trap fields
        public IpAddress AgentAddress { get; internal set; }
        public int Specific { get; internal set; }
        internal Oid Enterprise { get; set; }
        public int Generic { get; internal set; }
        internal uint TimeStamp { get; set; }
    }

    public class AgentParameters
    {
        public AgentParameters(OctetString community)
            : this(SnmpVersion.Ver1, community)
        {
        }

        public AgentParameters(SnmpVersion version, OctetString community)
        {
            Version = version;
            Community = community;
        }

        public SnmpVersion Version { get; set; }
        internal OctetString Community { get; }
    }

    public class SecureAgentParameters
    {
        internal string SecurityName { get; private set; }

        /// <summary>Sets the user; with AuthenticationDigests.None and PrivacyProtocols.None the passwords are not used.</summary>
        public void authPriv(string securityName, AuthenticationDigests authDigest, string authSecret, PrivacyProtocols privProtocol, string privSecret)
        {
            SecurityName = securityName;
        }
    }

    public abstract class SnmpPacket
    {
        public Pdu Pdu { get; protected set; }

        /// <summary>The community string of a v1/v2c message.</summary>
        public OctetString Community { get; protected set; } = new OctetString("");

        /// <summary>The version field of an SNMP message: 0 (v1), 1 (v2c), 3 (v3); -1 when the bytes are no SNMP message.</summary>
        public static int GetProtocolVersion(byte[] buffer, int length)
        {
            try
            {
                var reader = new Ber.Reader(buffer, 0, length);
                var message = reader.Read(Ber.Sequence);
                var inner = new Ber.Reader(buffer, message.Offset, message.Length);
                return (int)inner.ReadInteger();
            }
            catch (Exception)
            {
                return -1;
            }
        }
    }

    public class SnmpV2Packet : SnmpPacket
    {
        public SnmpV2Packet()
        {
            Pdu = new Pdu(PduType.Response);
        }

        internal SnmpV2Packet(Pdu pdu)
        {
            Pdu = pdu;
        }

        public int decode(byte[] buffer, int length)
        {
            var reader = new Ber.Reader(buffer, 0, length);
            var message = reader.Read(Ber.Sequence);
            var inner = new Ber.Reader(buffer, message.Offset, message.Length);
            if (inner.ReadInteger() != (int)SnmpVersion.Ver2)
            {
                throw new InvalidDataException("Not an SNMPv2c message.");
            }
            Community = (OctetString)Ber.DecodeValue(buffer, inner.Read(Ber.OctetString));
            Pdu = Ber.DecodePdu(buffer, inner.Read(null));
            return length;
        }
    }

    public class SnmpV1TrapPacket : SnmpPacket
    {
        public SnmpV1TrapPacket()
        {
            Pdu = new Pdu(PduType.Trap);
        }

        public int decode(byte[] buffer, int length)
        {
            var reader = new Ber.Reader(buffer, 0, length);
            var message = reader.Read(Ber.Sequence);
            var inner = new Ber.Reader(buffer, message.Offset, message.Length);
            if (inner.ReadInteger() != (int)SnmpVersion.Ver1)
            {
                throw new InvalidDataException("Not an SNMPv1 message.");
            }
            Community = (OctetString)Ber.DecodeValue(buffer, inner.Read(Ber.OctetString));
            Pdu = Ber.DecodePdu(buffer, inner.Read((byte)PduType.Trap));
            return length;
        }
    }

    /// <summary>
    /// There is no decode in this stub, unlike SnmpSharpNet, so a received v3 trap cannot be read
    /// back through this class; only Request creates one.
    /// </summary>
    public class SnmpV3Packet : SnmpPacket
    {
        internal SnmpV3Packet(Pdu pdu)
        {
            Pdu = pdu;
        }

        public Pdu ScopedPdu => Pdu;
    }

    public static class SnmpError
    {
        public static string ErrorMessage(int errorStatus)
        {
            switch (errorStatus)
            {
                case 0: return "noError";
                case 1: return "tooBig";
                case 2: return "noSuchName";
                case 3: return "badValue";
                case 4: return "readOnly";
                case 5: return "genErr";
                // Statuses above 5, the v2 set such as noAccess or wrongType, fall to this unknown
                // text in this stub, while SnmpSharpNet names them.
                default: return "Unknown error status " + errorStatus;
            }
        }
    }

    public static class SnmpConstants
    {
        public static string GetTypeName(byte type)
        {
            switch (type)
            {
                case Ber.Integer: return "Integer32";
                case Ber.OctetString: return "OctetString";
                case Ber.Null: return "Null";
                case Ber.ObjectId: return "ObjectId";
                case Ber.IpAddress: return "IPAddress";
                case Ber.Counter32: return "Counter32";
                case Ber.Gauge32: return "Gauge32";
                case Ber.TimeTicks: return "TimeTicks";
                case Ber.Opaque: return "Opaque";
                case Ber.Counter64: return "Counter64";
                case Ber.UInteger32: return "UInteger32";
                default: return "Unknown";
            }
        }
    }

    public class UdpTarget : IDisposable
    {
        private readonly IPAddress address;
        private readonly int port;
        private readonly int timeout;
        private readonly int retry;
        private int requestId;

        public UdpTarget(IPAddress peer, int port, int timeout, int retry)
        {
            address = peer;
            this.port = port;
            this.timeout = timeout;
            this.retry = retry;
        }

        public SnmpPacket Request(Pdu pdu, AgentParameters parameters)
        {
            // The parameters are ignored in this stub: no community is sent or checked, and the
            // answer is an SnmpV2Packet even for Ver1, where SnmpSharpNet returns an SnmpV1Packet.
            Pdu response = Agent().Answer(pdu, ++requestId);
            return new SnmpV2Packet(response);
        }

        public SnmpPacket Request(Pdu pdu, SecureAgentParameters parameters)
        {
            Pdu response = Agent().Answer(pdu, ++requestId);
            return new SnmpV3Packet(response);
        }

        /// <summary>No socket is held: requests are answered by the in-memory agent.</summary>
        public void Close()
        {
        }

        public void Dispose()
        {
            Close();
        }

        private Agent Agent()
        {
            if (port <= 0 || !IPAddress.IsLoopback(address))
            {
                // An unreachable target throws at once in this stub, with no wait, while
                // SnmpSharpNet waits the timeout on each of its retries before giving up.
                throw new TimeoutException($"Request has reached maximum retries ({retry}, {timeout} ms each) without a reply from {address}:{port}.");
            }
            return SnmpSharpNet.Agent.For(address, port);
        }
    }

    /// <summary>The in-memory agent: OID to last value set.</summary>
    internal sealed class Agent
    {
        private static readonly ConcurrentDictionary<string, Agent> agents = new ConcurrentDictionary<string, Agent>();
        private readonly Dictionary<string, AsnType> values = new Dictionary<string, AsnType>();

        internal static Agent For(IPAddress address, int port)
        {
            string key = (IPAddress.IsLoopback(address) ? "loopback" : address.ToString()) + ":" + port;
            return agents.GetOrAdd(key, _ => new Agent());
        }

        internal Pdu Answer(Pdu request, int requestId)
        {
            var response = new Pdu(PduType.Response) { RequestId = requestId };
            lock (values)
            {
                int index = 0;
                foreach (Vb vb in request.VbList)
                {
                    index++;
                    string key = vb.Oid.ToString();
                    if (request.Type == PduType.Set)
                    {
                        values[key] = vb.Value;
                        response.VbList.Add(vb.Oid, vb.Value);
                    }
                    else if (values.TryGetValue(key, out AsnType value))
                    {
                        response.VbList.Add(vb.Oid, value);
                    }
                    else
                    {
                        response.ErrorStatus = 2;
                        response.ErrorIndex = index;
                        response.VbList = request.VbList;
                        return response;
                    }
                }
            }
            return response;
        }
    }

    public class TrapAgent
    {
        private static readonly Oid SysUpTime = new Oid("1.3.6.1.2.1.1.3.0");
        private static readonly Oid SnmpTrapOid = new Oid("1.3.6.1.6.3.1.1.4.1.0");

        public void SendV1Trap(IpAddress receiver, int receiverPort, string community, Oid senderSysObjectID,
            IpAddress senderIpAdress, int genericTrap, int specificTrap, uint senderUpTime, VbCollection varList)
        {
            byte[] pdu = Ber.Tlv((byte)PduType.Trap, Ber.Concat(
                Ber.Encode(senderSysObjectID),
                Ber.Encode(senderIpAdress),
                Ber.Tlv(Ber.Integer, Ber.SignedContent(genericTrap)),
                Ber.Tlv(Ber.Integer, Ber.SignedContent(specificTrap)),
                Ber.Tlv(Ber.TimeTicks, Ber.UnsignedContent(senderUpTime)),
                Ber.VarBinds(varList)));
            Send(receiver, receiverPort, Ber.Tlv(Ber.Sequence, Ber.Concat(
                Ber.Tlv(Ber.Integer, Ber.SignedContent((int)SnmpVersion.Ver1)),
                Ber.Tlv(Ber.OctetString, Encoding.UTF8.GetBytes(community ?? "")),
                pdu)));
        }

        public void SendV2Trap(IpAddress receiver, int receiverPort, string community, uint senderUpTime, Oid trapObjectID, VbCollection varList)
        {
            Send(receiver, receiverPort, Ber.Tlv(Ber.Sequence, Ber.Concat(
                Ber.Tlv(Ber.Integer, Ber.SignedContent((int)SnmpVersion.Ver2)),
                Ber.Tlv(Ber.OctetString, Encoding.UTF8.GetBytes(community ?? "")),
                V2TrapPdu(senderUpTime, trapObjectID, varList))));
        }

        /// <summary>A v3 trap without authentication or privacy (msgFlags 0, user-based security model).</summary>
        public void SendV3Trap(IpAddress receiver, int receiverPort, byte[] engineId, int senderEngineBoots, int senderEngineTime,
            string senderUserName, uint senderUpTime, Oid trapObjectID, VbCollection varList)
        {
            byte[] header = Ber.Tlv(Ber.Sequence, Ber.Concat(
                Ber.Tlv(Ber.Integer, Ber.SignedContent(Environment.TickCount & 0x7FFFFFFF)),
                Ber.Tlv(Ber.Integer, Ber.SignedContent(65507)),
                Ber.Tlv(Ber.OctetString, new byte[] { 0 }),
                Ber.Tlv(Ber.Integer, Ber.SignedContent(3))));
            byte[] security = Ber.Tlv(Ber.OctetString, Ber.Tlv(Ber.Sequence, Ber.Concat(
                Ber.Tlv(Ber.OctetString, engineId ?? new byte[0]),
                Ber.Tlv(Ber.Integer, Ber.SignedContent(senderEngineBoots)),
                Ber.Tlv(Ber.Integer, Ber.SignedContent(senderEngineTime)),
                Ber.Tlv(Ber.OctetString, Encoding.UTF8.GetBytes(senderUserName ?? "")),
                Ber.Tlv(Ber.OctetString, new byte[0]),
                Ber.Tlv(Ber.OctetString, new byte[0]))));
            byte[] scoped = Ber.Tlv(Ber.Sequence, Ber.Concat(
                Ber.Tlv(Ber.OctetString, engineId ?? new byte[0]),
                Ber.Tlv(Ber.OctetString, new byte[0]),
                V2TrapPdu(senderUpTime, trapObjectID, varList)));
            Send(receiver, receiverPort, Ber.Tlv(Ber.Sequence, Ber.Concat(
                Ber.Tlv(Ber.Integer, Ber.SignedContent((int)SnmpVersion.Ver3)), header, security, scoped)));
        }

        private static byte[] V2TrapPdu(uint upTime, Oid trapObjectID, VbCollection varList)
        {
            var all = new VbCollection();
            all.Add(SysUpTime, new TimeTicks((ulong)upTime));
            all.Add(SnmpTrapOid, trapObjectID);
            foreach (Vb vb in varList)
            {
                all.Add(vb.Oid, vb.Value);
            }
            return Ber.Tlv((byte)PduType.V2Trap, Ber.Concat(
                Ber.Tlv(Ber.Integer, Ber.SignedContent(Environment.TickCount & 0x7FFFFFFF)),
                Ber.Tlv(Ber.Integer, Ber.SignedContent(0)),
                Ber.Tlv(Ber.Integer, Ber.SignedContent(0)),
                Ber.VarBinds(all)));
        }

        private static void Send(IpAddress receiver, int port, byte[] datagram)
        {
            IPAddress address = (IPAddress)receiver;
            if (port <= 0 || !IPAddress.IsLoopback(address))
            {
                return;
            }
            using (var client = new UdpClient(AddressFamily.InterNetwork))
            {
                client.Send(datagram, datagram.Length, new IPEndPoint(address, port));
            }
        }

        internal static Oid TrapOidKey => SnmpTrapOid;
        internal static Oid UpTimeKey => SysUpTime;
    }

    /// <summary>The BER subset SNMP messages need.</summary>
    internal static class Ber
    {
        internal const byte Integer = 0x02;
        internal const byte OctetString = 0x04;
        internal const byte Null = 0x05;
        internal const byte ObjectId = 0x06;
        internal const byte Sequence = 0x30;
        internal const byte IpAddress = 0x40;
        internal const byte Counter32 = 0x41;
        internal const byte Gauge32 = 0x42;
        internal const byte TimeTicks = 0x43;
        internal const byte Opaque = 0x44;
        internal const byte Counter64 = 0x46;
        internal const byte UInteger32 = 0x47;

        internal struct Element
        {
            internal byte Tag;
            internal int Offset;
            internal int Length;
        }

        internal sealed class Reader
        {
            private readonly byte[] buffer;
            private int position;
            private readonly int end;

            internal Reader(byte[] buffer, int offset, int length)
            {
                this.buffer = buffer;
                position = offset;
                end = offset + length;
            }

            internal bool AtEnd => position >= end;

            internal Element Read(byte? expected)
            {
                if (position + 2 > end)
                {
                    throw new InvalidDataException("Truncated BER element.");
                }
                byte tag = buffer[position++];
                if (expected.HasValue && tag != expected.Value)
                {
                    throw new InvalidDataException($"BER tag 0x{tag:X2} where 0x{expected.Value:X2} was expected.");
                }
                int length = buffer[position++];
                if ((length & 0x80) != 0)
                {
                    int count = length & 0x7F;
                    length = 0;
                    for (int i = 0; i < count; i++)
                    {
                        length = (length << 8) | buffer[position++];
                    }
                }
                if (position + length > end)
                {
                    throw new InvalidDataException("BER length beyond the message.");
                }
                var element = new Element { Tag = tag, Offset = position, Length = length };
                position += length;
                return element;
            }

            internal long ReadInteger()
            {
                Element e = Read(Integer);
                return SignedValue(buffer, e.Offset, e.Length);
            }
        }

        internal static long SignedValue(byte[] buffer, int offset, int length)
        {
            long value = length > 0 && (buffer[offset] & 0x80) != 0 ? -1 : 0;
            for (int i = 0; i < length; i++)
            {
                value = (value << 8) | buffer[offset + i];
            }
            return value;
        }

        internal static ulong UnsignedValue(byte[] buffer, int offset, int length)
        {
            ulong value = 0;
            for (int i = 0; i < length; i++)
            {
                value = (value << 8) | buffer[offset + i];
            }
            return value;
        }

        internal static byte[] SignedContent(long value)
        {
            var bytes = new List<byte>();
            do
            {
                bytes.Insert(0, (byte)value);
                value >>= 8;
            }
            while (!((value == 0 && (bytes[0] & 0x80) == 0) || (value == -1 && (bytes[0] & 0x80) != 0)));
            return bytes.ToArray();
        }

        internal static byte[] UnsignedContent(ulong value)
        {
            var bytes = new List<byte>();
            do
            {
                bytes.Insert(0, (byte)value);
                value >>= 8;
            }
            while (value != 0);
            if ((bytes[0] & 0x80) != 0)
            {
                bytes.Insert(0, 0);
            }
            return bytes.ToArray();
        }

        internal static byte[] Tlv(byte tag, byte[] content)
        {
            var result = new List<byte> { tag };
            int length = content.Length;
            if (length < 0x80)
            {
                result.Add((byte)length);
            }
            else if (length <= 0xFF)
            {
                result.Add(0x81);
                result.Add((byte)length);
            }
            else
            {
                result.Add(0x82);
                result.Add((byte)(length >> 8));
                result.Add((byte)length);
            }
            result.AddRange(content);
            return result.ToArray();
        }

        internal static byte[] Concat(params byte[][] parts) => parts.SelectMany(p => p).ToArray();

        internal static byte[] Encode(AsnType value) => Tlv(value.Type, value.EncodeContent());

        internal static byte[] VarBinds(VbCollection list)
        {
            return Tlv(Sequence, Concat(list.Select(vb => Tlv(Sequence, Concat(Encode(vb.Oid), Encode(vb.Value)))).ToArray()));
        }

        internal static AsnType DecodeValue(byte[] buffer, Element e)
        {
            byte[] content = new byte[e.Length];
            Buffer.BlockCopy(buffer, e.Offset, content, 0, e.Length);
            switch (e.Tag)
            {
                case Integer: return new Integer32((int)SignedValue(buffer, e.Offset, e.Length));
                case OctetString: return new SnmpSharpNet.OctetString(content);
                case ObjectId: return Oid.Decode(buffer, e.Offset, e.Length);
                case IpAddress: return new SnmpSharpNet.IpAddress(content);
                case Counter32: return new SnmpSharpNet.Counter32(UnsignedValue(buffer, e.Offset, e.Length));
                case Gauge32: return new SnmpSharpNet.Gauge32(UnsignedValue(buffer, e.Offset, e.Length));
                case TimeTicks: return new SnmpSharpNet.TimeTicks(UnsignedValue(buffer, e.Offset, e.Length));
                case Opaque: return new SnmpSharpNet.Opaque(content);
                case Counter64: return new SnmpSharpNet.Counter64(UnsignedValue(buffer, e.Offset, e.Length));
                case UInteger32: return new SnmpSharpNet.UInteger32(UnsignedValue(buffer, e.Offset, e.Length));
                // Any other tag, including the v2 exceptions noSuchObject, noSuchInstance and
                // endOfMibView, becomes a Null in this stub, while SnmpSharpNet has its own types
                // for those exceptions.
                default: return new SnmpSharpNet.Null();
            }
        }

        /// <summary>Decodes a PDU element: request/response/v2 trap layout, or the v1 trap layout.</summary>
        internal static Pdu DecodePdu(byte[] buffer, Element element)
        {
            var pdu = new Pdu((PduType)element.Tag);
            var reader = new Reader(buffer, element.Offset, element.Length);
            if (pdu.Type == PduType.Trap)
            {
                pdu.Enterprise = (Oid)DecodeValue(buffer, reader.Read(ObjectId));
                pdu.AgentAddress = (SnmpSharpNet.IpAddress)DecodeValue(buffer, reader.Read(IpAddress));
                pdu.Generic = (int)reader.ReadInteger();
                pdu.Specific = (int)reader.ReadInteger();
                Element ticks = reader.Read(TimeTicks);
                pdu.TimeStamp = (uint)UnsignedValue(buffer, ticks.Offset, ticks.Length);
            }
            else
            {
                pdu.RequestId = (int)reader.ReadInteger();
                pdu.ErrorStatus = (int)reader.ReadInteger();
                pdu.ErrorIndex = (int)reader.ReadInteger();
            }
            Element list = reader.Read(Sequence);
            var vbs = new Reader(buffer, list.Offset, list.Length);
            while (!vbs.AtEnd)
            {
                Element vb = vbs.Read(Sequence);
                var pair = new Reader(buffer, vb.Offset, vb.Length);
                var oid = (Oid)DecodeValue(buffer, pair.Read(ObjectId));
                AsnType value = DecodeValue(buffer, pair.Read(null));
                if (oid.Equals(TrapAgent.TrapOidKey) && value is Oid trapOid)
                {
                    pdu.TrapObjectID = trapOid;
                }
                else if (oid.Equals(TrapAgent.UpTimeKey) && value is SnmpSharpNet.TimeTicks)
                {
                    pdu.TimeStamp = (uint)((UnsignedAsn)value).Value;
                }
                else
                {
                    pdu.VbList.Add(oid, value);
                }
            }
            return pdu;
        }
    }
}
