/*
 * Sends one SNMP trap over UDP to a configured IP and port, with one variable binding per
 * user-entered name/value pair after the pairs pass through OverwriteAttribute. The SNMPVersion
 * string picks the path: V3 and V2 build a V2Trap PDU by hand, encode it and send it from a new
 * socket, while any other value sends a v1 trap through the library's TrapAgent. Every path uses
 * fixed trap identifiers and timestamps and sends only the user pairs as payload. Errors are
 * logged through TrackData and rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Net.Sockets;
using System.Threading;
using System.Net;
using SnmpSharpNet;
using System.Collections.ObjectModel;

namespace RALVIDOR.Flowster.ActivityLibrary.SNMP.Activities
{
    /// <summary>
    /// Fire-and-forget sender: nothing is read back from the target.
    /// </summary>
    [DisplayName("Send SNMP Trap")]
    [CustomDescriptionAttribute("Send an SNMP Trap")]
    [ActivityTreePath("Flowster Solutions/Communication/SNMP"),
        ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png"),
        Designer(typeof(Designers.SNMPTriggerDesigner))]
    [ShowInToolbox(true)]
    public sealed class SendSNMPTrap : RALVIDORActivityBase
    {
        private AutoResetEvent autoResetEvent =  new AutoResetEvent(false);
        public SendSNMPTrap()
        {
            // The collection starts empty rather than null, so the foreach loops in Execute never
            // see null.
            this.Port = 162;
            this.IP = "127.0.0.1";
            this.SNMPTraps = new ObservableCollection<NameValuePair>();
        }

        [DefaultValue("162")]
        [RequiredArgument]
        [Category("Parameters"), DisplayName("Port"), Description("SNMP UDP communication port. By Default: 162")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<UInt16> Port { get; set; }

        /// <summary>
        /// Each Name is parsed as an Oid and each Value is sent as an OctetString, whatever text it
        /// holds.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters"), DisplayName("VarBind"), Description("Enter Oid and OctetString for SNMP Trap. Oid(Name) example:1.3.6.1.2.1.1.1.0 & Value:example")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> SNMPTraps { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters"), DisplayName("IP"), Description("SNMP IP")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> IP { get; set; }

        /// <summary>
        /// Read only on the V3 path; a null value becomes an empty security name.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters"), DisplayName("SecurityName"), Description("SNMP Security Name (only for SNMP v3)")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SecurityName { get; set; }

        /// <summary>
        /// A plain string compared with the V3 and V2 enum names; any other value, including empty,
        /// selects the v1 path.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters"), DisplayName("Version"), Description("Choose SNMP Communication Version")]
        [ShowDropDown(true)]
        [Editor(typeof(SNMPVersionEditor), typeof(DialogPropertyValueEditor))]
        public string SNMPVersion { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    TrackData("", string.Format("* Sending packets..."), context);
                    // Resolved once before branching, so every version sends the same list.
                    List<NameValuePair> overriddenTraps = OverwriteAttribute(context, SNMPTraps);
                    if (SNMPVersion == SNMPVersionEditor.Version.V3.ToString())
                    {
                        SnmpV3Packet packet = new SnmpV3Packet();
                        string strong = SecurityName.Get(context) ?? "";
                        // Builds the message at the noAuthNoPriv level: the security name is sent
                        // with neither authentication nor encryption.
                        packet.NoAuthNoPriv(Encoding.UTF8.GetBytes(strong));
                        byte[] array = new byte[10]
                        {
                        0x00,
                        0x08,
                        0x02,
                        0x01,
                        0x10,
                        0x12,
                        0x14,
                        0xA0,
                        0xB1,
                        0xC2
                        };
                        // The same fixed engine id is used as the authoritative engine and, on the
                        // next line, as the context engine, on every send.
                        packet.USM.EngineId.Set(array);
                        packet.ScopedPdu.ContextEngineId.Set(packet.USM.EngineId);
                        // Boots and time are fixed values, not taken from any clock.
                        packet.USM.EngineBoots = 20;
                        packet.USM.EngineTime = 200u;
                        // Clearing the reportable flag asks the receiver not to answer with a
                        // Report PDU; this code never reads from the socket.
                        packet.MsgFlags.Reportable = false;
                        packet.Pdu.Type = PduType.V2Trap;
                        // The trap OID is fixed and identical on the v3 and v2c paths.
                        packet.Pdu.TrapObjectID.Set(new int[10]
                        {
                        1,
                        3,
                        6,
                        1,
                        2,
                        1,
                        2,
                        2,
                        1,
                        0
                        });
                        packet.Pdu.TrapSysUpTime.Value = 23456u;
                        foreach (NameValuePair trap in overriddenTraps)
                        {
                            // One var bind per pair, in collection order.
                            packet.Pdu.VbList.Add(new Oid(trap.Name), new OctetString(trap.Value));
                        }
                        byte[] bufferData = packet.encode();
                        Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                        // IPAddress.Parse accepts only a literal address, so a host name in IP
                        // throws FormatException and reaches the catch below.
                        socket.SendTo(bufferData, new IPEndPoint(IPAddress.Parse(IP.Get(context)), this.Port.Get(context)));
                        Encoding.ASCII.GetString(bufferData);
                        socket.Close();
                        // Returning here keeps the v1 path from sending a second trap.
                        return;
                    }
                    if (SNMPVersion == SNMPVersionEditor.Version.V2.ToString())
                    {
                        SnmpV2Packet packet2 = new SnmpV2Packet();
                        packet2.Pdu.Type = PduType.V2Trap;
                        packet2.Pdu.TrapObjectID.Set(new int[10]
                        {
                        1,
                        3,
                        6,
                        1,
                        2,
                        1,
                        2,
                        2,
                        1,
                        0
                        });
                        packet2.Pdu.TrapSysUpTime.Value = 23456u;
                        foreach (NameValuePair trap2 in overriddenTraps)
                        {
                            // Same var bind rule as the v3 path.
                            packet2.Pdu.VbList.Add(new Oid(trap2.Name), new OctetString(trap2.Value));
                        }
                        byte[] bufferData = packet2.encode();
                        Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                        // A new unbound UDP socket is used per send, with the same literal address
                        // rule as the v3 path.
                        socket.SendTo(bufferData, new IPEndPoint(IPAddress.Parse(IP.Get(context)), this.Port.Get(context)));
                        Encoding.ASCII.GetString(bufferData);
                        socket.Close();
                        return;
                    }
                    // Reached when SNMPVersion matches neither V3 nor V2.
                    TrapAgent trapAgent = new TrapAgent();
                    VbCollection vbCollection = new VbCollection();
                    Dns.GetHostEntry(Dns.GetHostName());
                    foreach (NameValuePair trap3 in overriddenTraps)
                    {
                        vbCollection.Add(new Oid(trap3.Name), new OctetString(trap3.Value));
                    }
                    trapAgent.SendV1Trap(new IpAddress(IP.Get(context)), this.Port.Get(context), "public", new Oid("1.3.6.1.2.1.1.1.0"), new IpAddress("127.0.0.1"), 3, 0, 13432u, vbCollection);
                }
                catch (Exception ex)
                {
                    // Adds the inner exception's text when present; the activity completes
                    // normally unless StopOnError is Yes.
                    string str = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        str = str + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", str, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(str);
                    }
                }
            }
        }

        private void receiveData(IAsyncResult ar)
        {
            autoResetEvent.Set();
        }
    }
}
