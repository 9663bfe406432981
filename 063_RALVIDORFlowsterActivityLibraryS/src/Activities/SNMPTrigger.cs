/*
 * Suspends a workflow until one SNMP datagram arrives on a UDP port or a timeout elapses, then
 * exposes the sender, byte count, version and variable bindings as outputs. Execute creates a
 * named bookmark, binds a UDP socket, starts one asynchronous receive and starts a timer. When a
 * packet arrives, receiveData stores the version and a matching packet object and resumes the
 * bookmark through DisplayTimeEvent; when the timer elapses, its Elapsed event resumes it the same
 * way but with no packet. BookmarkResumed then decodes the buffer, logs each field through
 * TrackData, sets the output arguments and removes the bookmark. The timer, socket and captured
 * context are static, so every instance of the activity shares them.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Serialization;
using RALVIDOR.Flowster.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.SNMP.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using SnmpSharpNet;
using System.Timers;

namespace RALVIDOR.Flowster.ActivityLibrary.SNMP.Activities
{
    /// <summary>
    /// Native activity that waits on a bookmark rather than blocking a thread, so the workflow can
    /// go idle while no trap has arrived.
    /// </summary>
    [DisplayName("SNMP Trigger")]
    [CustomDescriptionAttribute("Wait for an SNMP message (v1, v2, v3)")]
    [ActivityTreePath("Flowster Solutions/Communication/SNMP"),
        ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png"),
        Designer(typeof(Designers.SNMPTriggerDesigner))]
    [ShowInToolbox(true)]
    public sealed class SNMPTrigger : RALVIDORActivityBase
    {
        private AutoResetEvent autoResetEvent = new AutoResetEvent(false);
        /// <summary>
        /// Static, so one timer serves every instance; Execute sets its interval per run, and its
        /// Elapsed event is the timeout path that resumes the bookmark without data.
        /// </summary>
        private static System.Timers.Timer delay = new System.Timers.Timer();
        private Bookmark _bookmark;
        private BookmarksExtension _extension;
        /// <summary>
        /// Kept static so a later Execute can close a socket left open by an earlier run before
        /// binding the same port again.
        /// </summary>
        static Socket _socket = null;
        /// <summary>
        /// Set by Execute and read by receiveData only as a non-null check before a packet is
        /// processed.
        /// </summary>
        static NativeActivityContext _context = null;

        /// <summary>
        /// Bookmarks can only be created by an activity that declares it can induce idle, so
        /// returning true is required for CreateBookmark in Execute.
        /// </summary>
        protected override bool CanInduceIdle { get { return true; } }

        public SNMPTrigger()
        {
            // Defaults are the standard SNMP trap port and one hour, in seconds.
            this.Port = 162;
            TimeOut = 3600;
        }

        [DefaultValue("162")]
        [RequiredArgument]
        [Category("Parameters"), DisplayName("Port"), Description("SNMP UDP communication port. By Default: 162")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<UInt16> Port { get; set; }

        [DefaultValue("3600")]
        [RequiredArgument]
        [Category("Parameters"), DisplayName("TimeOut"), Description("Specify timeout value(in seconds) for SNMP activity")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<UInt32> TimeOut { get; set; }
        //End Of Editable Properties

        // OutPut Properties
        [Category("Read-Only Output"), DisplayName("OutputVarBind"), Description("Output VarBind Content Type:List<KeyValuePair<object,object>> key:Oid, value:value")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<KeyValuePair<object,object>>> OutputVarBind { get; set; }

        /// <summary>
        /// Holds 1 for v1 and 2 for v2c, converted from the zero-based wire value, and the v3 wire
        /// value unchanged.
        /// </summary>
        [Category("Read-Only Output"), DisplayName("OutputVersion"), Description("Output SNMP version Type:int")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Int32> OutputVersion { get; set; }

        /// <summary>
        /// Holds the sender's endpoint as address:port text, taken from EndReceiveFrom.
        /// </summary>
        [Category("Read-Only Output"), DisplayName("OutputSenderIp"), Description("OutputSender IP Type:string")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputIP { get; set; }

        /// <summary>
        /// Holds the byte count returned by EndReceiveFrom, which is also the length handed to
        /// decode.
        /// </summary>
        [Category("Read-Only Output"), DisplayName("OutputBufferLength"), Description("Output Buffer Length Type:int")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Int32> OutputBufferCount { get; set; }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            // The factory runs only when the host supplies no BookmarksExtension, so GetExtension
            // in Execute always finds one.
            metadata.AddDefaultExtensionProvider(() => new BookmarksExtension());
            base.CacheMetadata(metadata);
        }

        /// <summary>
        /// Shared resume path: receiveData passes the filled StateObject as source, while the timer
        /// passes itself, which BookmarkResumed treats as no data. Depends on _extension and
        /// _bookmark having been set by Execute; stopping the timer afterwards keeps a later
        /// timeout from firing once a packet has resumed the bookmark.
        /// </summary>
        public void DisplayTimeEvent(Object source, ElapsedEventArgs e)
        {
           
            _extension.ResumeBookmark(_bookmark, source);
            delay.Stop();
        }

        /// <summary>
        /// Runs when the bookmark is resumed. On a timeout or a null value the cast yields null, no
        /// output is set and only the bookmark is removed.
        /// </summary>
        private void BookmarkResumed(NativeActivityContext context, Bookmark bookmark, object value)
        {
            // No need to pass the Snmp packet object directly since the Object implicitly contains the packet
            //Cast the value into a StateObject.
            StateObject state = value as StateObject;
            if (state != null)
            {
                // ipep is the sender here, because receiveData overwrote the local endpoint that
                // Execute stored.
                EndPoint datagramEndPoint = state.ipep;
                OutputIP.Set(context, datagramEndPoint.ToString());
                OutputBufferCount.Set(context, state.LengthReceived); 

                // Version holds the SNMP wire number: 0 for v1, 1 for v2c, and anything else is
                // handled as v3.
                if (state.Version == 0)
                {

                    SnmpV1TrapPacket trap = (SnmpV1TrapPacket)state.SnmpPacket;
                    // Decodes only the first LengthReceived bytes of the 32768-byte receive
                    // buffer.
                    trap.decode(state.buffer, state.LengthReceived);

                    TrackData("", string.Format("** SNMP Version 1 TRAP received from {0}:", datagramEndPoint.ToString()), context);
                    TrackData("", string.Format("*** Trap generic: {0}", trap.Pdu.Generic), context);
                    TrackData("", string.Format("*** Trap specific: {0}", trap.Pdu.Specific), context);
                    TrackData("", string.Format("*** Agent address: {0}", trap.Pdu.AgentAddress.ToString()), context);
                    TrackData("", string.Format("*** Timestamp: {0}", trap.Pdu.TimeStamp.ToString()), context);
                    TrackData("", string.Format("*** VarBind count: {0}", trap.Pdu.VbList.Count), context);
                    TrackData("", string.Format("*** VarBind content:"), context);

                    // Keys are Oid objects and values the library's typed values, not strings, so
                    // consumers convert them themselves.
                    List<KeyValuePair<object,object>> VbList = new List<KeyValuePair<object,object>>();
                    foreach (Vb v in trap.Pdu.VbList)
                    {
                        TrackData("", string.Format("**** {0} {1}: {2}",
                            v.Oid.ToString(), SnmpConstants.GetTypeName(v.Value.Type), v.Value.ToString()), context);
                        VbList.Add(new KeyValuePair<object,object>(v.Oid, v.Value));
                    }
                    OutputVarBind.Set(context, VbList);
                    TrackData("", string.Format("** End of SNMP Version 1 TRAP data."), context);
                    // Adds 1 so wire value 0 is reported as version 1.
                    OutputVersion.Set(context, state.Version + 1);
                }

                else if (state.Version == 1)
                {
                    SnmpV2Packet result = (SnmpV2Packet)state.SnmpPacket;
                    result.decode(state.buffer, state.LengthReceived);
                    //We parse the packet
                    TrackData("", string.Format("** SNMP Version 2 TRAP received from {0}:", datagramEndPoint.ToString()), context);
                    TrackData("", string.Format("***** TYPE SNMP:{0}", result.Pdu.Type), context);
                    // The empty catches let logging go on if reading these values throws for the
                    // PDU type received.
                    try
                    {
                        TrackData("", string.Format("*** Max repetitions: {0}", result.Pdu.MaxRepetitions), context);
                    }
                    catch { }

                    try
                    {
                        TrackData("", string.Format("*** Non Repeaters: {0}", result.Pdu.NonRepeaters), context);
                    }
                    catch { }

                    TrackData("", string.Format("*** Request Id: {0}", result.Pdu.RequestId), context);
                    TrackData("", string.Format("*** Trap Sys UpTime: {0}", result.Pdu.TrapSysUpTime), context);

                    // Only a V2Trap PDU fills OutputVarBind; any other v2c PDU leaves it unset but
                    // the version is still reported.
                    if (result.Pdu.Type != PduType.V2Trap)
                    {
                        TrackData("", string.Format("*** NOT an SNMPv2 trap ****"), context);
                    }
                    else
                    {
                        TrackData("", string.Format("*** TrapObjectID: {0}", result.Pdu.TrapObjectID), context);
                        TrackData("", string.Format("*** VarBind count: {0}", result.Pdu.VbList.Count), context);
                        TrackData("", string.Format("*** VarBind content:"), context);
                        List<KeyValuePair<object,object>> VbList = new List<KeyValuePair<object,object>>();
                        foreach (Vb v in result.Pdu.VbList)
                        {
                            TrackData("", string.Format("**** {0} {1}: {2}",
                                v.Oid.ToString(), SnmpConstants.GetTypeName(v.Value.Type), v.Value.ToString()), context);
                            VbList.Add(new KeyValuePair<object, object>(v.Oid, v.Value));
                        }
                        OutputVarBind.Set(context, VbList);
                        TrackData("", string.Format("** End of SNMP Version 2 TRAP data."), context);
                    }
                    // Wire value 1 is reported as version 2.
                    OutputVersion.Set(context, state.Version + 1);
                }
                else // IF PACKET VERSION IS V3
                {
                    SnmpV3Packet results = (SnmpV3Packet)state.SnmpPacket;
                    results.decode(state.buffer, state.LengthReceived);

                    TrackData("", string.Format("** SNMP Version 3 TRAP received from {0}:", datagramEndPoint.ToString()), context);
                    TrackData("", string.Format("***** TYPE SNMP:{0}", results.Pdu.Type), context);
                    try
                    {
                        TrackData("", string.Format("*** Max repetitions: {0}", results.Pdu.MaxRepetitions), context);
                    }
                    catch { }

                    try
                    {
                        TrackData("", string.Format("*** Non Repeaters: {0}", results.Pdu.NonRepeaters), context);
                    }
                    catch { }

                    TrackData("", string.Format("*** Request Id: {0}", results.Pdu.RequestId), context);
                    TrackData("", string.Format("*** Trap Sys UpTime: {0}", results.Pdu.TrapSysUpTime), context);

                    // Unlike the v2c branch, the PDU type is not checked, so var binds are output
                    // for any v3 PDU.
                    TrackData("", string.Format("*** TrapObjectID: {0}", results.Pdu.TrapObjectID), context);
                    TrackData("", string.Format("*** VarBind count: {0}", results.Pdu.VbList.Count), context);
                    TrackData("", string.Format("*** VarBind content:"), context);
                    List<KeyValuePair<object, object>> VbList = new List<KeyValuePair<object, object>>();
                    foreach (Vb v in results.Pdu.VbList)
                    {
                        TrackData("", string.Format("**** {0} {1}: {2}",
                            v.Oid.ToString(), SnmpConstants.GetTypeName(v.Value.Type), v.Value.ToString()), context);
                        VbList.Add(new KeyValuePair<object, object>(v.Oid, v.Value));
                    }
                    OutputVarBind.Set(context, VbList);
                    TrackData("", string.Format("** End of SNMP Version 3 TRAP data."), context);
                    // The v3 wire value is already 3, so no adjustment is made.
                    OutputVersion.Set(context, state.Version);
                }
            }
            // Reached on both the data and the timeout path, so the activity can complete after
            // any resume.
            context.RemoveBookmark("SNMPTriggerBookmark");
        }


        protected override void Execute(NativeActivityContext context)
        {
            // Enabled and StopOnError are strings compared against the YesNo enum names; when
            // disabled, the activity completes at once without listening.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Stops a run that may still be active from an earlier execution, since the
                    // timer is static.
                    delay.Stop();
                    delay.Enabled = false;
                    _extension = context.GetExtension<BookmarksExtension>();

                    // The fixed name must match the one removed at the end of BookmarkResumed.
                    _bookmark = context.CreateBookmark("SNMPTriggerBookmark", BookmarkResumed);

                    // Stored statically because receiveData runs on a socket callback thread with
                    // no access to the activity context.
                    _context = context;
                    // TimeOut is in seconds and Interval in milliseconds, so the default 3600
                    // becomes 3,600,000. A TimeOut of 0 makes the Interval setter throw, which the
                    // outer catch reports.
                    delay.Interval = TimeOut.Get(context) * 1000;
                    delay.Enabled = true;

                    TrackData("", string.Format("* Waiting for packets..."), context);

                    // Buffer to hold received messages.
                    Byte[] receiveBuffer = new Byte[32768];

                    // Datagram End Point(can be send or receive)
                    // Any IP or port can contact this port
                    EndPoint datagramEndPoint = new IPEndPoint(IPAddress.Any, 0);

                    try
                    {
                        //State Object
                        StateObject stateObjectSocket = new StateObject();

                        // Callback function initialization
                        AsyncCallback pCallback = new AsyncCallback(receiveData);

                        // If _socket has been closed before, set it to null.
                        if (_socket != null)
                        {
                            // Frees the port before rebinding; binding while the old socket is
                            // still open would fail.
                            _socket.Close();
                            _socket = null;
                        }
                        // Create socket.
                        _socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);

                        //Creates the local endpoint
                        IPEndPoint ipep = new IPEndPoint(IPAddress.Any, Port.Get(context));
                        // Binds on every local interface at the configured port.
                        EndPoint ep = (EndPoint)ipep;

                        // Binds the socket to the local endpoint
                        _socket.Bind(ep);
                        // The wait is bounded by the timer, not by the socket.
                        _socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 0);

                        // Listen permanently to the socket.
                        stateObjectSocket.workSocket = _socket;
                        stateObjectSocket.context = context;
                        // At this point ipep is the local endpoint; receiveData replaces it with
                        // the sender's.
                        stateObjectSocket.ipep = ipep;
                        // Only one receive is started and receiveData never starts another, so
                        // each execution handles at most the first datagram.
                        _socket.BeginReceiveFrom(stateObjectSocket.buffer, 0, 32768, SocketFlags.None, ref datagramEndPoint, pCallback, stateObjectSocket);
                        // Timeout path: when the interval elapses, DisplayTimeEvent resumes the
                        // bookmark with the timer as value.
                        delay.Elapsed += new ElapsedEventHandler(DisplayTimeEvent);
                        delay.Start();
                    }
                    // Something has gone wrong. Display the error.
                    catch (Exception ex)
                    {
                        // Socket errors such as a port already in use are only logged here;
                        // StopOnError is not consulted in this catch.
                        TrackData("", ex.Message, context);
                        if (_socket != null)
                        {
                            _socket.Close();
                            _socket = null;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Appends the inner exception's text when there is one, then logs the message
                    // and rethrows it only when StopOnError is Yes.
                    string strException = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        strException += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", strException, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(strException);
                    }
                }
            }
        }

        /// <summary>
        /// Completion callback for the single receive. Any exception, including one raised because
        /// a later Execute already closed this socket, is swallowed by the empty catch.
        /// </summary>
        private void receiveData(IAsyncResult ar)
        {
            try
            {

                StateObject stateObjectSocket = (StateObject)ar.AsyncState;
                Socket socketListener = stateObjectSocket.workSocket;

                // Datagram End Point(can be send or receive)
                // Any IP or port can contact this port
                EndPoint datagramEndPoint = new IPEndPoint(IPAddress.Any, 0);

                // Number of byte recieved.
                int sizeOfPacket = socketListener.EndReceiveFrom(ar, ref datagramEndPoint);

                // Get buffer receive from socket.
                Byte[] receiveBuffer = stateObjectSocket.buffer;

                // Used only to check that an execution is still waiting before the packet is
                // processed.
                NativeActivityContext ctxt = _context;

                stateObjectSocket.LengthReceived = sizeOfPacket;
                stateObjectSocket.ipep = datagramEndPoint;

                // Get buffer in order to construct SNMP packet.
                if (sizeOfPacket > 0 && ctxt != null)
                {

                    // We try to parse the packet
                    // First we find out what version it is by using the static method
                    // SnmpPacket.GetProtocolVersion
                    int version = SnmpPacket.GetProtocolVersion(receiveBuffer, sizeOfPacket);

                    // Based on the version, we create an instance of the appropriate
                    // SnmpPacket: SnmpV1TrapPacket for SNMPv1, SnmpV3Packet for SNMPv3
                    // or SnmpV2Packet for SNMPv2c.
                    if (version == (int)SnmpVersion.Ver1)
                    {
                        // This is TRAP v1 packet
                        SnmpV1TrapPacket packetTrap = new SnmpV1TrapPacket();
                        // Keeps the wire version as GetProtocolVersion returned it;
                        // BookmarkResumed branches on this value.
                        stateObjectSocket.Version = version;
                        stateObjectSocket.SnmpPacket = packetTrap;
                        stateObjectSocket.buffer = receiveBuffer;
                        // Resumes with the filled state; decoding is left to BookmarkResumed on
                        // the workflow side.
                        DisplayTimeEvent(stateObjectSocket, null);
                    }
                    else if (version == (int)SnmpVersion.Ver3)
                    {
                        // This is V3 packet send
                        SnmpV3Packet inform = new SnmpV3Packet();
                        stateObjectSocket.Version = version;
                        stateObjectSocket.SnmpPacket = inform;
                        stateObjectSocket.buffer = receiveBuffer;
                        DisplayTimeEvent(stateObjectSocket, null);
                    }
                    else if (version == (int)SnmpVersion.Ver2) // TrapV2
                    {
                        SnmpV2Packet trapV2 = new SnmpV2Packet();
                        // Parse SNMP Version 2 TRAP packet
                        stateObjectSocket.Version = version;
                        stateObjectSocket.SnmpPacket = trapV2;
                        stateObjectSocket.buffer = receiveBuffer;
                        DisplayTimeEvent(stateObjectSocket, null);
                    }
                }

                // The socket serves one datagram; the next Execute creates a new one.
                socketListener.Close();

                // Resumes once more with a null value, which BookmarkResumed treats like a
                // timeout. This is the only resume when the length was zero, _context was null or
                // the version matched none of the three branches.
                DisplayTimeEvent(null, null);
            }
            catch{ }
        }
    }
}
