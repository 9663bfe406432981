/*
 * Produces the connection that the other provisioning server activities take as their session
 * input. Execute decrypts the password from PasswordBinding or Password and maps the protocol text
 * onto ConnectProtocol. It then follows one of two paths depending on Persistable. One path stores
 * the connection settings, with the password re-encrypted, in a PersistanceConnection. The other
 * builds a CommandSetClient through openChannel, which chooses the URL scheme and WCF binding for
 * the protocol, attaches Windows credentials and sets timeouts. Whichever object is built becomes
 * Output, each step is written out by TrackData, and errors are tracked and rethrown only when
 * StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Activities.Tracking;
using RALVIDOR;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Classes;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.SOAP;
using System.ServiceModel;
using System.Net;
using System.Security.Principal;

namespace OSVirtualization.Activities.Citrix_Provisioning_Server_5_0
{

    [CustomDescription(@"Connects to a Provisioning Server Host")]
    [DisplayName("Connect to PVS")]
    [ActivityTreePath("Flowster Solutions/OS Virtualization/Citrix Provisioning Server")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Designers.ConnectToPVSDesigner))]
    [ShowInToolbox(true)]
    public sealed class ConnectToPVS : RALVIDORActivityBase
    {
        /// <summary>
        /// Each name's index plus one equals the matching ConnectProtocol value: HTTP at 0 is 1,
        /// and HTTPS at 3 is 4.
        /// </summary>
        public string[] protocolArray = null;

        /// <summary>
        /// The defaults are port "54321" (converted implicitly into a literal InArgument), protocol
        /// HTTP and Persistable False, so a newly placed activity opens a live channel.
        /// </summary>
        public ConnectToPVS()
            : base()
        {
            //set defaults
            //port
            port = "54321";
            
            //protocol
            protocolArray = new string[4];
            protocolArray[0] = "HTTP";
            protocolArray[1] = "TCP";
            protocolArray[2] = "IPC";
            protocolArray[3] = "HTTPS";
            protocol = protocolArray[0];
             
            //persistence
            Persistable = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Site IP")]
        [Description(@"Enter the IP of the Provisioning Server Host machine - example: ""10.10.10.1""")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> siteIP { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Username")]
        [Description(@"Enter the username of the Provisioning Server Admistrator")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> username { get; set; }

        /// <summary>
        /// Kept as text and converted with Convert.ToInt32 in Execute; non-numeric input throws
        /// there and is handled by the catch block.
        /// </summary>
        [DefaultValue("54321")]
        [Category("Parameters")]
        [DisplayName("Site Port")]
        [Description(@"Enter the Port of the Provisioning Server Host machine - example: ""8000""")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> port { get; set; }

        /// <summary>
        /// Execute matches these names exactly and case-sensitively; any other text, for example
        /// "http", falls back to HTTP.
        /// </summary>
        [DefaultValue("HTTP")]
        [Category("Parameters")]
        [DisplayName("Protocol")]
        [Description("Enter the Protocol used for connecting to the Provisioning Server: HTTP - Communicate using XML over HTTP.  HTTPS - Communicate using XML over HTTPS. Useful when GUI is outside of firewall or router.  TCP - Communicate using TCP/IP. Uses binary stream for increased performance when GUI is on local area network.  IPC - Communicate using named pipes. Can only be used when GUI is installed on same computer as the server. Useful for high security environments.")]
        [Browsable(true)]
        [Editor(typeof(ConnectToPVSEditor), typeof(ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> protocol { get; set; }

        /// <summary>
        /// Holds encrypted text that Execute decrypts, and it is read only when PasswordBinding
        /// evaluates to null.
        /// </summary>
        [Description("Enter the password for the user to query to the remote computer. If querying the local computer this property is ignored")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        [Description("Bind to a variable containing the encrypted password for the remote computer. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// Any non-blank value other than the string form of TrueFalse.False selects the persistent
        /// path, while a blank value behaves like False.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Persistance")]
        [Description("Enable this parameter in order to serialize activities for persistance")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        [ShowDropDown(true)]
        public string Persistable { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("User Domain")]
        [Description(@"Enter the Domain Name where the Provision Server is a member")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> domain { get; set; }

        /// <summary>
        /// Receives a PersistanceConnection on the persistent path and a CommandSetClient
        /// otherwise.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Connection")]
        [Description("Outputs a Citrix PVS connection. The Output of this activity should be used as input for all Connection parameters used for all " +
                        " activities placed under Citrix Provisioning Server " +
                        " category")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Object> Output { get; set; }

        /// <summary>
        /// Numbering starts at 1, and the int value is what PersistanceConnection.ConnectProtocol
        /// stores, so reordering members changes the meaning of stored connections.
        /// </summary>
        public enum ConnectProtocol : int
        {
            PROTOCOL_HTTP = 1,
            PROTOCOL_TCP,
            PROTOCOL_IPC,
            PROTOCOL_HTTPS
        }

        /// <summary>
        /// Applied to the TCP, HTTPS and HTTP bindings; the named pipe binding keeps its own
        /// default.
        /// </summary>
        private const long DEFAULT_MAX_RECEIVED_MESSAGE_SIZE = 594244;
        private const string HTTP_PROTOCOL = "http://";
        private const string HTTPS_PROTOCOL = "https://";
        private const string TCP_PROTOCOL = "net.tcp://";
        private const string IPC_PROTOCOL = "net.pipe://";

        /// <summary>
        /// Appended to every URL, whatever the scheme.
        /// </summary>
        private const string CHANNEL_PATH = "/pvs/mapi/commandset";

        public int openChannel (ref CommandSetClient channel_, string hostname, int port, ConnectProtocol protocol, string username, string password, string domain, System.Activities.NativeActivityContext context)
        {
            int result_ = 0;
            string url = null;
            System.ServiceModel.Channels.Binding binding_ = null;

            switch (protocol) 
            {
                case ConnectProtocol.PROTOCOL_IPC: 
                // The named pipe URL carries no port, so the port argument is ignored for IPC.
                url = IPC_PROTOCOL + hostname + CHANNEL_PATH;
                binding_ = new NetNamedPipeBinding ();
                TrackData("", "protocol is: IPC", context);
                break;
                
                case ConnectProtocol.PROTOCOL_TCP:
                port++;
                url = TCP_PROTOCOL + hostname + ":" + port.ToString () + CHANNEL_PATH;
                binding_ = new NetTcpBinding ();
                ((NetTcpBinding)binding_).MaxReceivedMessageSize = DEFAULT_MAX_RECEIVED_MESSAGE_SIZE;
                TrackData("", "protocol is: TCP", context);
                break;
                
                case ConnectProtocol.PROTOCOL_HTTPS: 
                url = HTTPS_PROTOCOL + hostname + ":" + port.ToString () + CHANNEL_PATH;
                binding_ = new WSHttpBinding ();
                ((WSHttpBinding)binding_).MaxReceivedMessageSize = DEFAULT_MAX_RECEIVED_MESSAGE_SIZE;
                TrackData("", "protocol is: HTTPS", context);
                break;
                
                // This case also serves any other enum value, and it is the only one that sets a
                // two-hour receive timeout and text message encoding.
                case ConnectProtocol.PROTOCOL_HTTP:
                default: 
                url = HTTP_PROTOCOL + hostname + ":" + port.ToString () + CHANNEL_PATH;
                binding_ = new WSHttpBinding ();
                ((WSHttpBinding)binding_).MaxReceivedMessageSize = DEFAULT_MAX_RECEIVED_MESSAGE_SIZE;
                ((WSHttpBinding)binding_).ReceiveTimeout = new TimeSpan (2, 0, 0);
                ((WSHttpBinding)binding_).MessageEncoding = WSMessageEncoding.Text;
                TrackData("", "protocol is: HTTP", context);
                break;
            }

            TrackData("", "url is: " + url, context);
            EndpointAddress endpointAddress_ = new EndpointAddress (url);
            TrackData("", "endpoint created", context);
            
            channel_ = new CommandSetClient (binding_, endpointAddress_);
            TrackData("", "channel created", context);
            
            // A null username leaves the client's default Windows credential in place, while an
            // empty string still installs an explicit credential.
            if (username != null) 
            {
                NetworkCredential credential_ = new NetworkCredential (username, password, domain);
                channel_.ClientCredentials.Windows.ClientCredential = credential_;
            }

            // The impersonation level is set whether or not explicit credentials were supplied.
            channel_.ClientCredentials.Windows.AllowedImpersonationLevel = TokenImpersonationLevel.Impersonation;
            TrackData("", "set credentials", context);
            
            // The two-hour operation timeout applies to all four protocols.
            channel_.InnerChannel.OperationTimeout = new TimeSpan (2, 0, 0);
            TrackData("", "set timeout", context);
            
            return result_;
        }

        /// <summary>
        /// Shares its signature with the base class's TrackData, so calls inside this class reach
        /// this version. Each call emits one CustomTrackingRecord named "*" whose only data entry
        /// is the given text, delivered to whatever tracking participants the host registered.
        /// </summary>
        void TrackData (string title, string data, NativeActivityContext context)
        {
            CustomTrackingRecord rec = new CustomTrackingRecord ("*");
            rec.Data.Add ("", data);
            context.Track (rec);
        }

        protected override void Execute(NativeActivityContext context)
        {
            if (base.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    CommandSetClient channel_ = null;
                    // Holds the decrypted password for the rest of Execute.
                    string passwordCheck = "";
                    
                    // KEEP FOR BACKWARD COMPATIBILITY ///////////////////////////////////////////////////////////
                    if (PasswordBinding.Get(context) == null)
                    {
                        // Password and PasswordBinding are decrypted with the same Globals key
                        // that is used below to re-encrypt for the persistent store.
                        passwordCheck = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        // A non-null binding wins even when it is an empty string.
                        passwordCheck = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    ConnectProtocol protocol_ = ConnectProtocol.PROTOCOL_HTTP;
                    switch (protocol.Get (context))
                    {
                    case "HTTP":
                        protocol_ = ConnectProtocol.PROTOCOL_HTTP;
                        break;
                    case "HTTPS":
                        protocol_ = ConnectProtocol.PROTOCOL_HTTPS;
                        break;
                    case "TCP":
                        protocol_ = ConnectProtocol.PROTOCOL_TCP;
                        break;
                    case "IPC":
                        protocol_ = ConnectProtocol.PROTOCOL_IPC;
                        break;
                    default:
                        protocol_ = ConnectProtocol.PROTOCOL_HTTP;  // default
                        break;
                    }
                    
                    // The persistent path opens no network connection; it only records what a
                    // later activity needs to connect.
                    if (!String.IsNullOrWhiteSpace(Persistable) && Persistable != RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString())    // persistent store  - "True"
                    {
                        var store = new RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Classes.PersistanceConnection();
                        // Stored as the enum's int value, for example 2 for TCP.
                        store.ConnectProtocol = (int)protocol_;
                        store.Domain = domain.Get(context);
                        // Re-encrypted so the stored object carries ciphertext rather than the
                        // decrypted password.
                        store.Password = Encrypt.TripleDES(passwordCheck, Globals.GetString(Globals.lsb));
                        store.Port = Convert.ToInt32(port.Get(context));
                        store.SiteIP = siteIP.Get(context);
                        store.Username = username.Get(context);

                        Output.Set(context, store);
                    }
                    else    // non-persistent store - "False"
                    {
                        // The client is constructed but not opened here, so the tracked State is
                        // that of a freshly built WCF client.
                        if (openChannel(ref channel_, siteIP.Get(context), Convert.ToInt32(port.Get(context)), protocol_, username.Get(context), passwordCheck, domain.Get(context), context) == 0)
                        {
                            TrackData("", "Connection successfull. State: " + channel_.State.ToString(), context);
                        }
                        else
                        {
                            TrackData("", "Connection failed. ", context);
                        }

                        // The client is assigned to Output whichever tracking message was written.
                        Output.Set(context, channel_);
                    }

                    // track
                    if (base.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Output was set on both paths just above, so Get returns the object that
                        // was built.
                        TrackData("Output", Output.Get(context).ToString(), context);
                    }
                }
                catch (System.Exception e)
                {
                    // Same format as the other activities: the quoted message, plus the inner
                    // exception's full text on a new line when one exists.
                    string msg = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        msg = msg + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    TrackData("", msg, context);

                    // Otherwise the failure is only tracked, and Output may be left unset for the
                    // activities that follow.
                    if (base.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(msg);
                }
            }
        }
    }
}
