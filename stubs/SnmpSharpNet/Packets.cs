// Stands in for SnmpSharpNet (not served here): SNMP PDUs and the v1, v2c and v3 messages that
// carry them (RFC 1157, 3416, 3412), encoded and decoded as BER. Version 3 messages are signed
// and encrypted by the user-based security model in Usm.cs.
using System;
using System.Threading;

namespace SnmpSharpNet
{
    public class Pdu
    {
        private static int lastRequestId = new Random().Next(1, 1 << 30);

        public Pdu()
            : this(PduType.Get)
        {
        }

        public Pdu(PduType type)
        {
            Type = type;
            RequestId = Interlocked.Increment(ref lastRequestId);
            VbList = new VbCollection();
            TrapObjectID = new Oid();
            TrapSysUpTime = new TimeTicks();
        }

        public PduType Type { get; set; }

        public int RequestId { get; set; }

        public int ErrorStatus { get; set; }

        public int ErrorIndex { get; set; }

        /// <summary>GetBulk's name for the error-status field.</summary>
        public int NonRepeaters
        {
            get { return ErrorStatus; }
            set { ErrorStatus = value; }
        }

        /// <summary>GetBulk's name for the error-index field.</summary>
        public int MaxRepetitions
        {
            get { return ErrorIndex; }
            set { ErrorIndex = value; }
        }

        public VbCollection VbList { get; private set; }

        /// <summary>snmpTrapOID.0 of a v2 trap or inform, sent as its second binding.</summary>
        public Oid TrapObjectID { get; private set; }

        /// <summary>sysUpTime.0 of a v2 trap or inform, sent as its first binding.</summary>
        public TimeTicks TrapSysUpTime { get; private set; }

        public Vb this[int index]
        {
            get { return VbList[index]; }
        }

        private bool IsV2Notification
        {
            get { return Type == PduType.V2Trap || Type == PduType.Inform; }
        }

        internal byte[] Encode()
        {
            VbCollection bindings = VbList;
            if (IsV2Notification)
            {
                bindings = new VbCollection();
                bindings.Add(SnmpConstants.SysUpTime, TrapSysUpTime);
                bindings.Add(SnmpConstants.TrapObjectId, TrapObjectID);
                foreach (Vb vb in VbList)
                    bindings.Add(vb.Oid, vb.Value);
            }
            return Ber.Tlv((byte)Type, Ber.Join(Ber.IntegerTlv(RequestId), Ber.IntegerTlv(ErrorStatus), Ber.IntegerTlv(ErrorIndex), bindings.Encode()));
        }

        internal static Pdu Decode(byte[] buffer, ref int pos)
        {
            Pdu pdu = new Pdu();
            pdu.DecodeInto(buffer, ref pos);
            return pdu;
        }

        internal void DecodeInto(byte[] buffer, ref int pos)
        {
            byte type;
            byte[] content = Ber.Read(buffer, ref pos, out type);
            Pdu pdu = this;
            pdu.Type = (PduType)type;
            int inner = 0;
            pdu.RequestId = Ber.ReadInteger(content, ref inner);
            pdu.ErrorStatus = Ber.ReadInteger(content, ref inner);
            pdu.ErrorIndex = Ber.ReadInteger(content, ref inner);
            pdu.VbList = VbCollection.Decode(Ber.Read(content, ref inner, Ber.Sequence));
            if (pdu.IsV2Notification)
            {
                if (pdu.VbList.Count > 0 && pdu.VbList[0].Oid.Equals(SnmpConstants.SysUpTime) && pdu.VbList[0].Value is TimeTicks)
                {
                    pdu.TrapSysUpTime = (TimeTicks)pdu.VbList[0].Value;
                    pdu.VbList.RemoveAt(0);
                }
                if (pdu.VbList.Count > 0 && pdu.VbList[0].Oid.Equals(SnmpConstants.TrapObjectId) && pdu.VbList[0].Value is Oid)
                {
                    pdu.TrapObjectID = (Oid)pdu.VbList[0].Value;
                    pdu.VbList.RemoveAt(0);
                }
            }
        }
    }

    /// <summary>The SNMPv1 trap PDU (RFC 1157).</summary>
    public class TrapPdu
    {
        public TrapPdu()
        {
            Enterprise = new Oid();
            AgentAddress = new IpAddress("0.0.0.0");
            TimeStamp = new TimeTicks();
            VbList = new VbCollection();
        }

        public Oid Enterprise { get; set; }

        public IpAddress AgentAddress { get; set; }

        public int Generic { get; set; }

        public int Specific { get; set; }

        public TimeTicks TimeStamp { get; set; }

        public VbCollection VbList { get; private set; }

        internal byte[] Encode()
        {
            return Ber.Tlv((byte)PduType.Trap, Ber.Join(Enterprise.Encode(), AgentAddress.Encode(), Ber.IntegerTlv(Generic), Ber.IntegerTlv(Specific), TimeStamp.Encode(), VbList.Encode()));
        }

        internal void Decode(byte[] content)
        {
            int pos = 0;
            Enterprise = Oid.FromContent(Ber.Read(content, ref pos, SnmpConstants.SMI_OBJECTID));
            AgentAddress = (IpAddress)AsnType.Decode(SnmpConstants.SMI_IPADDRESS, Ber.Read(content, ref pos, SnmpConstants.SMI_IPADDRESS));
            Generic = Ber.ReadInteger(content, ref pos);
            Specific = Ber.ReadInteger(content, ref pos);
            TimeStamp = new TimeTicks((uint)Ber.ToUnsigned(Ber.Read(content, ref pos, SnmpConstants.SMI_TIMETICKS)));
            VbList = VbCollection.Decode(Ber.Read(content, ref pos, Ber.Sequence));
        }
    }

    public abstract class SnmpPacket
    {
        protected SnmpPacket(SnmpVersion version)
        {
            Version = version;
        }

        public SnmpVersion Version { get; private set; }

        public abstract Pdu Pdu { get; }

        public abstract byte[] encode();

        public abstract void decode(byte[] buffer, int length);

        /// <summary>The version field of a received message (0 v1, 1 v2c, 3 v3).</summary>
        public static int GetProtocolVersion(byte[] buffer, int length)
        {
            byte[] message = new byte[length];
            Array.Copy(buffer, message, length);
            int pos = 0;
            byte[] content = Ber.Read(message, ref pos, Ber.Sequence);
            int inner = 0;
            return Ber.ReadInteger(content, ref inner);
        }

        internal static byte[] Body(byte[] buffer, int length, SnmpVersion expected)
        {
            byte[] message = new byte[length];
            Array.Copy(buffer, message, length);
            int pos = 0;
            byte[] content = Ber.Read(message, ref pos, Ber.Sequence);
            int inner = 0;
            int version = Ber.ReadInteger(content, ref inner);
            if (version != (int)expected)
                throw new SnmpException("SNMP version " + version + " where " + (int)expected + " was expected.");
            byte[] body = new byte[content.Length - inner];
            Array.Copy(content, inner, body, 0, body.Length);
            return body;
        }
    }

    /// <summary>A community-based message (v1 or v2c).</summary>
    public abstract class SnmpCommunityPacket : SnmpPacket
    {
        private Pdu pdu = new Pdu();

        protected SnmpCommunityPacket(SnmpVersion version)
            : base(version)
        {
            Community = new OctetString("public");
        }

        public OctetString Community { get; set; }

        public override Pdu Pdu
        {
            get { return pdu; }
        }

        public override byte[] encode()
        {
            return Ber.Seq(Ber.IntegerTlv((int)Version), Community.Encode(), pdu.Encode());
        }

        public override void decode(byte[] buffer, int length)
        {
            byte[] body = Body(buffer, length, Version);
            int pos = 0;
            Community = new OctetString(Ber.Read(body, ref pos, SnmpConstants.SMI_STRING));
            pdu = Pdu.Decode(body, ref pos);
        }
    }

    public class SnmpV1Packet : SnmpCommunityPacket
    {
        public SnmpV1Packet()
            : base(SnmpVersion.Ver1)
        {
        }
    }

    public class SnmpV2Packet : SnmpCommunityPacket
    {
        public SnmpV2Packet()
            : base(SnmpVersion.Ver2)
        {
        }
    }

    /// <summary>An SNMPv1 trap message.</summary>
    public class SnmpV1TrapPacket
    {
        public SnmpV1TrapPacket()
        {
            Community = new OctetString("public");
            Pdu = new TrapPdu();
        }

        public OctetString Community { get; set; }

        public TrapPdu Pdu { get; private set; }

        public byte[] encode()
        {
            return Ber.Seq(Ber.IntegerTlv((int)SnmpVersion.Ver1), Community.Encode(), Pdu.Encode());
        }

        public void decode(byte[] buffer, int length)
        {
            byte[] body = SnmpPacket.Body(buffer, length, SnmpVersion.Ver1);
            int pos = 0;
            Community = new OctetString(Ber.Read(body, ref pos, SnmpConstants.SMI_STRING));
            Pdu = new TrapPdu();
            Pdu.Decode(Ber.Read(body, ref pos, (byte)PduType.Trap));
        }
    }

    public class MsgFlags
    {
        public bool Authentication { get; set; }

        public bool Privacy { get; set; }

        public bool Reportable { get; set; }

        internal byte ToByte()
        {
            return (byte)((Authentication ? 1 : 0) | (Privacy ? 2 : 0) | (Reportable ? 4 : 0));
        }

        internal static MsgFlags FromByte(byte value)
        {
            return new MsgFlags { Authentication = (value & 1) != 0, Privacy = (value & 2) != 0, Reportable = (value & 4) != 0 };
        }
    }

    public class ScopedPdu : Pdu
    {
        public ScopedPdu()
        {
            ContextEngineId = new OctetString();
            ContextName = new OctetString();
        }

        public OctetString ContextEngineId { get; private set; }

        public OctetString ContextName { get; private set; }

        internal byte[] EncodeScoped()
        {
            return Ber.Seq(ContextEngineId.Encode(), ContextName.Encode(), Encode());
        }

        internal static ScopedPdu DecodeScoped(byte[] buffer, ref int pos)
        {
            byte[] content = Ber.Read(buffer, ref pos, Ber.Sequence);
            int inner = 0;
            ScopedPdu scoped = new ScopedPdu();
            scoped.ContextEngineId.Set(Ber.Read(content, ref inner, SnmpConstants.SMI_STRING));
            scoped.ContextName.Set(Ber.Read(content, ref inner, SnmpConstants.SMI_STRING));
            scoped.DecodeInto(content, ref inner);
            return scoped;
        }
    }

    /// <summary>An SNMPv3 message (RFC 3412) under the user-based security model.</summary>
    public class SnmpV3Packet : SnmpPacket
    {
        private static int lastMessageId = new Random().Next(1, 1 << 30);

        public SnmpV3Packet()
            : base(SnmpVersion.Ver3)
        {
            MessageId = Interlocked.Increment(ref lastMessageId);
            MaxMessageSize = 65507;
            MsgFlags = new MsgFlags { Reportable = true };
            USM = new UserSecurityModel();
            ScopedPdu = new ScopedPdu();
        }

        public int MessageId { get; set; }

        public int MaxMessageSize { get; set; }

        public MsgFlags MsgFlags { get; private set; }

        public UserSecurityModel USM { get; private set; }

        public ScopedPdu ScopedPdu { get; private set; }

        public override Pdu Pdu
        {
            get { return ScopedPdu; }
        }

        /// <summary>Neither signed nor encrypted, sent for the given security (user) name.</summary>
        public void NoAuthNoPriv(byte[] securityName)
        {
            USM.SecurityName.Set(securityName);
            USM.Authentication = AuthenticationDigests.None;
            USM.Privacy = PrivacyProtocols.None;
            MsgFlags.Authentication = false;
            MsgFlags.Privacy = false;
        }

        public override byte[] encode()
        {
            MsgFlags.Authentication = USM.Authentication != AuthenticationDigests.None;
            MsgFlags.Privacy = MsgFlags.Authentication && USM.Privacy != PrivacyProtocols.None;
            byte[] scoped = ScopedPdu.EncodeScoped();
            byte[] privParameters = new byte[0];
            if (MsgFlags.Privacy)
            {
                scoped = Ber.Tlv(SnmpConstants.SMI_STRING, USM.Encrypt(scoped, out privParameters));
            }
            byte[] authPlaceholder = MsgFlags.Authentication ? new byte[12] : new byte[0];
            byte[] securityParameters = Ber.Seq(USM.EngineId.Encode(), Ber.IntegerTlv(USM.EngineBoots), Ber.IntegerTlv(USM.EngineTime), USM.SecurityName.Encode(),
                Ber.Tlv(SnmpConstants.SMI_STRING, authPlaceholder), Ber.Tlv(SnmpConstants.SMI_STRING, privParameters));
            byte[] globalData = Ber.Seq(Ber.IntegerTlv(MessageId), Ber.IntegerTlv(MaxMessageSize), Ber.Tlv(SnmpConstants.SMI_STRING, new[] { MsgFlags.ToByte() }), Ber.IntegerTlv(3));
            byte[] message = Ber.Seq(Ber.IntegerTlv(3), globalData, Ber.Tlv(SnmpConstants.SMI_STRING, securityParameters), scoped);
            if (MsgFlags.Authentication)
            {
                // The signature replaces the twelve zero bytes that stood in for it while signing.
                int at = AuthParametersOffset(message, securityParameters);
                byte[] signature = USM.Sign(message);
                Array.Copy(signature, 0, message, at, 12);
            }
            return message;
        }

        public override void decode(byte[] buffer, int length)
        {
            byte[] message = new byte[length];
            Array.Copy(buffer, message, length);
            byte[] body = Body(message, length, SnmpVersion.Ver3);
            int pos = 0;
            byte[] globalData = Ber.Read(body, ref pos, Ber.Sequence);
            int inner = 0;
            MessageId = Ber.ReadInteger(globalData, ref inner);
            MaxMessageSize = Ber.ReadInteger(globalData, ref inner);
            MsgFlags = MsgFlags.FromByte(Ber.Read(globalData, ref inner, SnmpConstants.SMI_STRING)[0]);

            byte[] securityParameters = Ber.Read(body, ref pos, SnmpConstants.SMI_STRING);
            int sp = 0;
            byte[] usm = Ber.Read(securityParameters, ref sp, Ber.Sequence);
            int u = 0;
            USM.EngineId.Set(Ber.Read(usm, ref u, SnmpConstants.SMI_STRING));
            USM.EngineBoots = Ber.ReadInteger(usm, ref u);
            USM.EngineTime = (uint)Ber.ReadInteger(usm, ref u);
            USM.SecurityName.Set(Ber.Read(usm, ref u, SnmpConstants.SMI_STRING));
            byte[] authParameters = Ber.Read(usm, ref u, SnmpConstants.SMI_STRING);
            byte[] privParameters = Ber.Read(usm, ref u, SnmpConstants.SMI_STRING);

            if (MsgFlags.Authentication && USM.Authentication != AuthenticationDigests.None && authParameters.Length == 12)
            {
                int at = AuthParametersOffset(message, securityParameters);
                byte[] unsigned = (byte[])message.Clone();
                Array.Clear(unsigned, at, 12);
                byte[] expected = USM.Sign(unsigned);
                for (int i = 0; i < 12; i++)
                {
                    if (expected[i] != authParameters[i])
                        throw new SnmpException("The reply's authentication does not match the user's key.");
                }
            }

            if (MsgFlags.Privacy)
            {
                byte[] plain = USM.Decrypt(Ber.Read(body, ref pos, SnmpConstants.SMI_STRING), privParameters);
                int p = 0;
                ScopedPdu = ScopedPdu.DecodeScoped(plain, ref p);
            }
            else
            {
                ScopedPdu = ScopedPdu.DecodeScoped(body, ref pos);
            }
        }

        // Where the authentication parameters (an OCTET STRING of 12 bytes, the fifth field of the
        // security parameters) sit in the whole message.
        private static int AuthParametersOffset(byte[] message, byte[] securityParameters)
        {
            int start = IndexOf(message, securityParameters);
            byte type;
            int inner = securityParameters[1] < 0x80 ? 2 : 2 + (securityParameters[1] & 0x7F);
            for (int field = 0; field < 4; field++)
                Ber.Read(securityParameters, ref inner, out type);
            return start + inner + 2;
        }

        private static int IndexOf(byte[] haystack, byte[] needle)
        {
            for (int i = 0; i + needle.Length <= haystack.Length; i++)
            {
                int j = 0;
                while (j < needle.Length && haystack[i + j] == needle[j])
                    j++;
                if (j == needle.Length)
                    return i;
            }
            throw new SnmpException("Security parameters not found in the message.");
        }
    }
}
