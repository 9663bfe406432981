// Stands in for SnmpSharpNet (not served here): the SNMP value types, variable bindings, constants
// and enumerations that the SNMP activities (063) use, each encoded and decoded as BER.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;

namespace SnmpSharpNet
{
    public enum SnmpVersion
    {
        Ver1 = 0,
        Ver2 = 1,
        Ver3 = 3
    }

    public enum PduType : byte
    {
        Get = 0xA0,
        GetNext = 0xA1,
        Response = 0xA2,
        Set = 0xA3,
        Trap = 0xA4,
        GetBulk = 0xA5,
        Inform = 0xA6,
        V2Trap = 0xA7,
        Report = 0xA8
    }

    public enum AuthenticationDigests
    {
        None,
        MD5,
        SHA1
    }

    public enum PrivacyProtocols
    {
        None,
        DES,
        TripleDES,
        AES128,
        AES192,
        AES256
    }

    public class SnmpException : Exception
    {
        public SnmpException(string message)
            : base(message)
        {
        }
    }

    public abstract class AsnType
    {
        public byte Type { get; protected set; }

        internal abstract byte[] Content();

        internal byte[] Encode()
        {
            return Ber.Tlv(Type, Content());
        }

        internal static AsnType Decode(byte type, byte[] content)
        {
            switch (type)
            {
                case SnmpConstants.SMI_INTEGER: return new Integer32((int)Ber.ToInteger(content));
                case SnmpConstants.SMI_STRING: return new OctetString(content);
                case SnmpConstants.SMI_NULL: return new Null();
                case SnmpConstants.SMI_OBJECTID: return Oid.FromContent(content);
                case SnmpConstants.SMI_IPADDRESS: return new IpAddress(new IPAddress(content));
                case SnmpConstants.SMI_COUNTER32: return new Counter32((uint)Ber.ToUnsigned(content));
                case SnmpConstants.SMI_GAUGE32: return new Gauge32((uint)Ber.ToUnsigned(content));
                case SnmpConstants.SMI_TIMETICKS: return new TimeTicks((uint)Ber.ToUnsigned(content));
                case SnmpConstants.SMI_COUNTER64: return new Counter64(Ber.ToUnsigned(content));
                case SnmpConstants.SMI_NOSUCHOBJECT:
                case SnmpConstants.SMI_NOSUCHINSTANCE:
                case SnmpConstants.SMI_ENDOFMIBVIEW:
                    return new Null(type);
                default: return new Opaque(type, content);
            }
        }
    }

    public class Integer32 : AsnType
    {
        public Integer32(int value)
        {
            Type = SnmpConstants.SMI_INTEGER;
            Value = value;
        }

        public int Value { get; set; }

        internal override byte[] Content()
        {
            return Ber.Integer(Value);
        }

        public override string ToString()
        {
            return Value.ToString(CultureInfo.InvariantCulture);
        }
    }

    public class UInteger32 : AsnType
    {
        public UInteger32(byte type, uint value)
        {
            Type = type;
            Value = value;
        }

        public uint Value { get; set; }

        internal override byte[] Content()
        {
            return Ber.Unsigned(Value);
        }

        public override string ToString()
        {
            return Value.ToString(CultureInfo.InvariantCulture);
        }
    }

    public class Counter32 : UInteger32
    {
        public Counter32(uint value)
            : base(SnmpConstants.SMI_COUNTER32, value)
        {
        }
    }

    public class Gauge32 : UInteger32
    {
        public Gauge32(uint value)
            : base(SnmpConstants.SMI_GAUGE32, value)
        {
        }
    }

    public class TimeTicks : UInteger32
    {
        public TimeTicks()
            : this(0)
        {
        }

        public TimeTicks(uint value)
            : base(SnmpConstants.SMI_TIMETICKS, value)
        {
        }
    }

    public class Counter64 : AsnType
    {
        public Counter64(ulong value)
        {
            Type = SnmpConstants.SMI_COUNTER64;
            Value = value;
        }

        public ulong Value { get; set; }

        internal override byte[] Content()
        {
            return Ber.Unsigned(Value);
        }

        public override string ToString()
        {
            return Value.ToString(CultureInfo.InvariantCulture);
        }
    }

    /// <summary>Null, and the empty exception values (noSuchObject, noSuchInstance, endOfMibView).</summary>
    public class Null : AsnType
    {
        public Null()
            : this(SnmpConstants.SMI_NULL)
        {
        }

        internal Null(byte type)
        {
            Type = type;
        }

        internal override byte[] Content()
        {
            return new byte[0];
        }

        public override string ToString()
        {
            return Type == SnmpConstants.SMI_NULL ? "Null" : SnmpConstants.GetTypeName(Type);
        }
    }

    public class Opaque : AsnType
    {
        private readonly byte[] data;

        internal Opaque(byte type, byte[] data)
        {
            Type = type;
            this.data = data;
        }

        internal override byte[] Content()
        {
            return data;
        }

        public override string ToString()
        {
            return BitConverter.ToString(data).Replace('-', ' ');
        }
    }

    public class OctetString : AsnType
    {
        private byte[] data = new byte[0];

        public OctetString()
        {
            Type = SnmpConstants.SMI_STRING;
        }

        public OctetString(string value)
            : this()
        {
            Set(value);
        }

        public OctetString(byte[] value)
            : this()
        {
            Set(value);
        }

        public int Length
        {
            get { return data.Length; }
        }

        public void Set(string value)
        {
            data = Encoding.UTF8.GetBytes(value ?? "");
        }

        public void Set(byte[] value)
        {
            data = (byte[])(value ?? new byte[0]).Clone();
        }

        public void Set(OctetString value)
        {
            Set(value.data);
        }

        public byte[] ToArray()
        {
            return (byte[])data.Clone();
        }

        internal override byte[] Content()
        {
            return data;
        }

        /// <summary>The text, where every byte is printable (or a line end); else the bytes in hex.</summary>
        public override string ToString()
        {
            if (data.All(b => (b >= 0x20 && b < 0x7F) || b == '\r' || b == '\n' || b == '\t'))
                return Encoding.ASCII.GetString(data);
            return BitConverter.ToString(data).Replace('-', ' ');
        }
    }

    public class Oid : AsnType
    {
        private uint[] parts = new uint[0];

        public Oid()
        {
            Type = SnmpConstants.SMI_OBJECTID;
        }

        public Oid(string value)
            : this()
        {
            Set(value);
        }

        public Oid(int[] value)
            : this()
        {
            Set(value);
        }

        public void Set(string value)
        {
            try
            {
                parts = value.Trim().TrimStart('.').Split('.').Select(p => uint.Parse(p, CultureInfo.InvariantCulture)).ToArray();
            }
            catch (FormatException)
            {
                throw new SnmpException("Invalid object identifier '" + value + "'.");
            }
        }

        public void Set(int[] value)
        {
            parts = value.Select(p => (uint)p).ToArray();
        }

        internal static Oid FromContent(byte[] content)
        {
            List<uint> result = new List<uint>();
            uint current = 0;
            foreach (byte b in content)
            {
                current = (current << 7) | (uint)(b & 0x7F);
                if ((b & 0x80) == 0)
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
            return new Oid { parts = result.ToArray() };
        }

        internal override byte[] Content()
        {
            List<byte> result = new List<byte>();
            for (int i = parts.Length > 1 ? 1 : 0; i < parts.Length; i++)
            {
                uint value = i == 1 ? parts[0] * 40 + parts[1] : parts[i];
                List<byte> digits = new List<byte> { (byte)(value & 0x7F) };
                for (value >>= 7; value > 0; value >>= 7)
                    digits.Insert(0, (byte)(0x80 | (value & 0x7F)));
                result.AddRange(digits);
            }
            return result.ToArray();
        }

        public override bool Equals(object obj)
        {
            Oid other = obj as Oid;
            return other != null && other.parts.SequenceEqual(parts);
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        public override string ToString()
        {
            return string.Join(".", parts);
        }
    }

    public class IpAddress : AsnType
    {
        private IPAddress address;

        /// <summary>A dotted address, or a host name resolved to its first IPv4 address.</summary>
        public IpAddress(string value)
        {
            Type = SnmpConstants.SMI_IPADDRESS;
            if (!IPAddress.TryParse(value, out address))
                address = Dns.GetHostAddresses(value).First(a => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork);
        }

        internal IpAddress(IPAddress address)
        {
            Type = SnmpConstants.SMI_IPADDRESS;
            this.address = address;
        }

        public static explicit operator IPAddress(IpAddress value)
        {
            return value.address;
        }

        internal override byte[] Content()
        {
            return address.GetAddressBytes();
        }

        public override string ToString()
        {
            return address.ToString();
        }
    }

    /// <summary>A variable binding: an object identifier and its value.</summary>
    public class Vb
    {
        public Vb(Oid oid, AsnType value)
        {
            Oid = oid;
            Value = value;
        }

        public Oid Oid { get; set; }

        public AsnType Value { get; set; }

        public override string ToString()
        {
            return Oid + ": " + Value + " (" + SnmpConstants.GetTypeName(Value.Type) + ")";
        }
    }

    public class VbCollection : IEnumerable<Vb>
    {
        private readonly List<Vb> items = new List<Vb>();

        public int Count
        {
            get { return items.Count; }
        }

        public Vb this[int index]
        {
            get { return items[index]; }
        }

        /// <summary>An object identifier to ask for (its value Null).</summary>
        public void Add(string oid)
        {
            items.Add(new Vb(new Oid(oid), new Null()));
        }

        public void Add(Oid oid, AsnType value)
        {
            items.Add(new Vb(oid, value));
        }

        internal void Insert(int index, Vb vb)
        {
            items.Insert(index, vb);
        }

        internal void RemoveAt(int index)
        {
            items.RemoveAt(index);
        }

        internal byte[] Encode()
        {
            return Ber.Seq(items.Select(vb => Ber.Seq(vb.Oid.Encode(), vb.Value.Encode())).ToArray());
        }

        internal static VbCollection Decode(byte[] content)
        {
            VbCollection result = new VbCollection();
            int pos = 0;
            while (pos < content.Length)
            {
                byte[] binding = Ber.Read(content, ref pos, Ber.Sequence);
                int inner = 0;
                Oid oid = Oid.FromContent(Ber.Read(binding, ref inner, SnmpConstants.SMI_OBJECTID));
                byte type;
                byte[] value = Ber.Read(binding, ref inner, out type);
                result.Add(oid, AsnType.Decode(type, value));
            }
            return result;
        }

        public IEnumerator<Vb> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public static class SnmpConstants
    {
        public const byte SMI_INTEGER = 0x02;
        public const byte SMI_STRING = 0x04;
        public const byte SMI_NULL = 0x05;
        public const byte SMI_OBJECTID = 0x06;
        public const byte SMI_IPADDRESS = 0x40;
        public const byte SMI_COUNTER32 = 0x41;
        public const byte SMI_GAUGE32 = 0x42;
        public const byte SMI_TIMETICKS = 0x43;
        public const byte SMI_OPAQUE = 0x44;
        public const byte SMI_COUNTER64 = 0x46;
        public const byte SMI_NOSUCHOBJECT = 0x80;
        public const byte SMI_NOSUCHINSTANCE = 0x81;
        public const byte SMI_ENDOFMIBVIEW = 0x82;

        internal static readonly Oid SysUpTime = new Oid("1.3.6.1.2.1.1.3.0");
        internal static readonly Oid TrapObjectId = new Oid("1.3.6.1.6.3.1.1.4.1.0");
        internal static readonly Oid UsmStatsNotInTimeWindows = new Oid("1.3.6.1.6.3.15.1.1.2.0");

        public static string GetTypeName(byte type)
        {
            switch (type)
            {
                case SMI_INTEGER: return "Integer32";
                case SMI_STRING: return "OctetString";
                case SMI_NULL: return "Null";
                case SMI_OBJECTID: return "ObjectId";
                case SMI_IPADDRESS: return "IPAddress";
                case SMI_COUNTER32: return "Counter32";
                case SMI_GAUGE32: return "Gauge32";
                case SMI_TIMETICKS: return "TimeTicks";
                case SMI_OPAQUE: return "Opaque";
                case SMI_COUNTER64: return "Counter64";
                case SMI_NOSUCHOBJECT: return "NoSuchObject";
                case SMI_NOSUCHINSTANCE: return "NoSuchInstance";
                case SMI_ENDOFMIBVIEW: return "EndOfMibView";
                default: return "Unknown";
            }
        }
    }

    public static class SnmpError
    {
        private static readonly string[] Names =
        {
            "noError", "tooBig", "noSuchName", "badValue", "readOnly", "genErr", "noAccess", "wrongType",
            "wrongLength", "wrongEncoding", "wrongValue", "noCreation", "inconsistentValue",
            "resourceUnavailable", "commitFailed", "undoFailed", "authorizationError", "notWritable",
            "inconsistentName"
        };

        /// <summary>The RFC 3416 name of an error-status value.</summary>
        public static string ErrorMessage(int errorStatus)
        {
            return errorStatus >= 0 && errorStatus < Names.Length ? Names[errorStatus] : "Unknown error " + errorStatus;
        }
    }
}
