/*
 * When Enabled is "Yes", the activity builds an SNMP Get request from the VarBind pairs and sends
 * it over UDP with SnmpSharpNet to the agent at IP and Port. Each returned variable binding is
 * split into four parallel string lists and a list of per-binding dictionaries, and these are set
 * as output arguments. For v1 and v2 the request carries a community string. For "v3" the two
 * passwords are decrypted with TripleDES, the auth and privacy protocols are chosen by matching
 * strings, and discovery runs before a secure request. Failures go to TrackData and are rethrown
 * only when StopOnError is "Yes".
 */
#region USINGS
    using RALVIDOR.Flowster.ActivityLibrary.SNMP.Designers;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
    using SnmpSharpNet;
    using System;
    using System.Activities;
    using System.Activities.DynamicUpdate;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Threading;
    using System.Windows.Controls;
    using RALVIDOR.Helpers.Cryptography;
    using System.Net;
using System.Collections.ObjectModel;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.AuthenticationDigestEditor;
using ParameterEditors = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

#endregion USINGS

namespace RALVIDOR.Flowster.ActivityLibrary.SNMP.Activities
{
    /// <summary>
    /// Workflow activity listed in the toolbox under this tree path. The designer and the property
    /// editors below fill in its arguments, and Execute does all the network work in one pass.
    /// </summary>
    [DisplayName("SNMP Get Request")]
    [CustomDescription("Send an SNMP Get Request")]
    [ActivityTreePath("Flowster Solutions/Communication/SNMP")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png")]
    [Designer(typeof(SNMPTriggerDesigner))]
    [ShowInToolbox(true)]
    
    public sealed class GetSNMP :
    RALVIDORActivityBase
    {

        /// <summary>
        /// Created unsignaled; receiveData is the only code shown that sets it, and each Set
        /// releases one waiting thread.
        /// </summary>
        AutoResetEvent autoResetEvent = new AutoResetEvent(false);
        /// <summary>
        /// Backing field for AuthenticationDigests. It starts empty, so until the editor sets it,
        /// neither the MD5 nor the SHA1 branch in Execute matches and
        /// SecurityParameters.Authentication keeps its default.
        /// </summary>
        string _authenticationDigests = "";

        /// <summary>
        ///  constructor
        /// </summary>
        public GetSNMP()
        {

            // DEFAULT PARAMETERS
            Port = 161;
            // Loopback default, so a newly dropped activity queries an agent on the local machine.
            IP = "127.0.0.1";
            // Milliseconds; the same value is passed to both UdpTarget instances in Execute.
            Timeout = 2000;
            Try = 1;
            // Starts empty so the collection editor has something to add pairs to. An empty
            // collection yields a Get PDU with no bindings.
            SNMPValues = new ObservableCollection<NameValuePair>();
        }


        /// <summary>
        /// The designer reads the string "161" from this attribute; the runtime default comes from
        /// the constructor.
        /// </summary>
        [DefaultValue("161")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Port")]
        [Description("SNMP UDP communication port. By Default: 161")]
        [ShowDropDown(true)]
        [Editor(typeof(ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
       

        public InArgument<int> Port { get; set; }


        
        /// <summary>
        /// Needed only on the "v3" path, where a null value stops Execute with a TrackData error
        /// after discovery has already run.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Username")]
        [Description("SNMP V3 security name")]
        [ShowDropDown(true)]
        [Editor(typeof(ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }



        /// <summary>
        /// Filled in reply order. Index i in this list and in the other three output lists
        /// describes the same binding.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("OutputSNMPOIDs")]
        [Description("Output a list of SNMP OIDs; Type:List<string>")]
        [ShowDropDown(true)]
        [Editor(typeof(ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<System.Collections.Generic.List<string>> OutputOIDs { get; set; } 



        [Category("Read-Only Output")]
        [DisplayName("OutputSNMPValues")]
        [Description("Output a list of SNMP values; Type:List<string>")]
        [ShowDropDown(true)]
        [Editor(typeof(ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<System.Collections.Generic.List<string>> OutputSNMPValues { get; set; }



        

        /// <summary>
        /// Type names produced by SnmpConstants.GetTypeName from each value's type code.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("OutputSNMPValueTypes")]
        [Description("Output a list of SNMP ValueTypes; Type:List<string>")]
        [ShowDropDown(true)]
        [Editor(typeof(ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<System.Collections.Generic.List<string>> OutputSNMPValueTypes { get; set; }
        


        /// <summary>
        /// Text cut from inside the last pair of parentheses in each binding's ToString output.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("OutputSNMPTypes")]
        [Description("Output a list of SNMP Types; Type:List<string>")]
        [ShowDropDown(true)]
        [Editor(typeof(ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<System.Collections.Generic.List<string>> OutputSNMPTypes { get; set; }


        /// <summary>
        /// Each dictionary has exactly the keys Oid, Value, ValueType and Type, holding the same
        /// strings that go into the four parallel lists.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("OutputSNMPPackets")]
        [Description("Output a list of SNMP Packets; Type:List<Dictionary<string,string>>")]
        [ShowDropDown(true)]
        [Editor(typeof(ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<List<Dictionary<string, string>>> OutputSNMPPackets { get; set; }


        /// <summary>
        /// Used as the UDP timeout in milliseconds for both the plain target and the v3 target.
        /// </summary>
        [DefaultValue("2000")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Timeout")]
        [Description("SNMP UDP communication timeout(ms). By Default: 2000")]
        [ShowDropDown(true)]
        [Editor(typeof(ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> Timeout { get; set; }


        /// <summary>
        /// Declared uint, so a negative retry count cannot be entered.
        /// </summary>
        [DefaultValue("1")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Try")]
        [Description("Number of retries. By Default: 1")]
        [ShowDropDown(true)]
        [Editor(typeof(ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<uint> Try { get; set; }

        

        /// <summary>
        /// Only each pair's Value goes into the PDU, as an OID string; Name is never sent. Execute
        /// reads the list returned by OverwriteAttribute, not this collection directly.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("VarBind")]
        [Description("Enter Name and OID for SNMP packet")]
        [Browsable(true)]
        [RequiredArgument]
        [Editor(typeof(ParameterEditors.NamedValueCollectionEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]     
        public ObservableCollection<NameValuePair> SNMPValues { get; set; }


        /// <summary>
        /// Parsed by SnmpSharpNet's IpAddress and then cast to System.Net.IPAddress for UdpTarget,
        /// so text that is not an address fails inside the outer try.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("IP")]
        [Description("SNMP IP")]
        [ShowDropDown(true)]
        [Editor(typeof(ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> IP { get; set; }



        /// <summary>
        /// When null, Execute sends an empty OctetString as the community.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("CommunityName")]
        [Description("Enter the SNMP Community Name. Ex.'public', 'private', only for V1 and V2")]
        
        [ShowDropDown(true)]
        [Editor(typeof(ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> CommunityName { get; set; }


        /// <summary>
        /// Compared by exact string against the SNMPPrivacyProtocols enum names; a value that
        /// matches none leaves privacy at None.
        /// </summary>
        [Description("Select PrivacyProtocols for SNMP V3")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Privacy Protocols")]
        [Editor(typeof(ParameterEditors.SNMPPrivacyProtocolsEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PrivacyProtocols { get; set; }

        /// <summary>
        /// Holds TripleDES-encrypted text that Execute decrypts. It is used only when
        /// PasswordBinding1V3 evaluates to null.
        /// </summary>
        [Description("Enter password1 for SNMP V3 - Authentication is performed by using a user's authKey to sign the message being sent. The authProtocol can be either MD5 or SHA at this time. authKeys (and privKeys) are generated from a passphrase that must be at least 8 characters in length.")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password 1")]
        [Editor(typeof(ParameterEditors.PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string Password1V3 { get; set; }

        /// <summary>
        /// Takes precedence over Password1V3 whenever it evaluates to non-null, and is decrypted
        /// with the same key.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password1 for SNMP V3. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding 1")]
        [ShowDropDown(true)]
        [Editor(typeof(ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding1V3 { get; set; }

        /// <summary>
        /// Encrypted privacy passphrase, decrypted in Execute and used only when PasswordBinding2V3
        /// evaluates to null.
        /// </summary>
        [Description("Enter password2 for SNMP V3.  - Encryption is performed by using a user's privKey to encrypt the data portion of the message being sent. The privProtocol can be either AES or DES.")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password 2")]
        [Editor(typeof(ParameterEditors.PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string Password2V3 { get; set; }

        /// <summary>
        /// Overrides Password2V3 whenever it evaluates to non-null.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password2 for SNMP V3. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding 2")]   
        [ShowDropDown(true)]
        [Editor(typeof(ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding2V3 { get; set; }

      

        /// <summary>
        /// Matched after ToLower against "v1", "v2" and "v3". A null value makes ToLower throw,
        /// which lands in the outer catch.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("SNMP Version")]
        [Description("Choose from the drop down list the version of snmp to perform")]
        [Browsable(true)]
        [Editor(typeof(ParameterEditors.SNMPVersionProviderEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> SNMPVersion { get; set; }      


        /// <summary>
        /// Plain string rather than an InArgument, so it is fixed at design time. Execute compares
        /// it with the AuthenticationDigestEnum names.
        /// </summary>
        [RequiredArgument]
        [Browsable(true)]
        [Description("The protocol used for identifying the integrity of a received message ")]
        [Category("Parameters")]
        [DisplayName("")]
        [Editor(typeof(ParameterEditors.AuthenticationDigestEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string AuthenticationDigests
        {
            get { return _authenticationDigests; }

            set
            {
                _authenticationDigests = value;
                // Raises change notification so the bound editor and designer refresh when the
                // digest changes.
                OnPropertyChanged("AuthenticationDigests");
            }

        }


        #region Overrides of Activity

        /// <summary>
        /// Sends the SNMP get request and sets the output arguments from the reply.
        /// </summary>
        /// <param name="context"></param>
        protected override void Execute(NativeActivityContext context)
        {
            // String comparison with "Yes". Any other value makes Execute do nothing and leaves
            // every output unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    TrackData("", string.Format("* Sending packets..."), context);
                    // The foreach loops that build both PDUs read this list.
                    List<NameValuePair> KeyValueDataList = OverwriteAttribute(context, this.SNMPValues);
                    // These four lists grow together inside one try block per binding, so they
                    // always have the same length.
                    List<string> oids = new List<string>();
                    List<string> values = new List<string>();
                    List<string> valueTypes = new List<string>();
                    List<string> types = new List<string>();
                    List<Dictionary<string, string>> packets = new List<Dictionary<string, string>>();

                    // An empty community is the fallback when CommunityName is null, so
                    // AgentParameters always gets a non-null value.
                    OctetString community = new OctetString();
                    if (CommunityName.Get(context) != null)
                    {
                        community = new OctetString(CommunityName.Get(context));
                    }
                    AgentParameters param = new AgentParameters(community);
                    IpAddress agentIP = new IpAddress(IP.Get(context));
                    // Sends with one retry; this target carries the v1/v2 request and also the
                    // final v3 request.
                    UdpTarget target = new UdpTarget((IPAddress)agentIP, Port.Get(context), Timeout.Get(context), 1);

                    Pdu pdu = new Pdu(PduType.Get);


                    foreach (NameValuePair valBind in KeyValueDataList)
                    {
                        pdu.VbList.Add(valBind.Value);
                    }
                    
                    // These stay empty outside the v3 branch, and the check before sending relies
                    // on that to choose between the community path and the secure path.
                    string Password1 = "";
                    string Password2 = "";
                    SnmpPacket result;
                    // Only a holder for the chosen auth and privacy values, which are copied into
                    // param3 by authPriv below.
                    SecureAgentParameters SecurityParameters = new SecureAgentParameters();
                    // Starts blank and is filled in by Discovery, then configured by authPriv. It
                    // is the parameter set used for both v3 requests.
                    SecureAgentParameters param3 = new SecureAgentParameters();
                    Pdu SecurePdu = new Pdu();
                    if (SNMPVersion.Get(context).ToLower() == "v3")
                    {

                        // An AuthenticationDigests value that matches neither enum name leaves the
                        // authentication setting at its default.
                        if (AuthenticationDigests == AuthenticationDigestEnum.MD5.ToString())
                        {
                          
                            SecurityParameters.Authentication = SnmpSharpNet.AuthenticationDigests.MD5;
                        }
                        else if (AuthenticationDigests == AuthenticationDigestEnum.SHA1.ToString())
                        {
                            SecurityParameters.Authentication = SnmpSharpNet.AuthenticationDigests.SHA1;
                        }


                        // A non-null binding wins over the stored password. Both sources are
                        // decrypted with the same key taken from Globals.
                        if (PasswordBinding1V3.Get(context) == null)
                        {
                            Password1 = Decrypt.TripleDES(Password1V3, Classes.Globals.GetString(Classes.Globals.lsb));
                        }
                        else
                        {
                            Password1 = Decrypt.TripleDES(PasswordBinding1V3.Get(context), Classes.Globals.GetString(Classes.Globals.lsb));
                        }
                        if (PasswordBinding2V3.Get(context) == null)
                        {
                            Password2 = Decrypt.TripleDES(Password2V3, Classes.Globals.GetString(Classes.Globals.lsb));
                        }
                        else
                        {
                            Password2 = Decrypt.TripleDES(PasswordBinding2V3.Get(context), Classes.Globals.GetString(Classes.Globals.lsb));
                        }

                        

                        // Preset to None so that an unmatched PrivacyProtocols string still leaves
                        // a defined value.
                        SecurityParameters.Privacy = SnmpSharpNet.PrivacyProtocols.None;

                        if (PrivacyProtocols.Get(context) == SNMPPrivacyProtocolsEditor.SNMPPrivacyProtocols.AES128.ToString())
                        {
                            SecurityParameters.Privacy = SnmpSharpNet.PrivacyProtocols.AES128;
                        }
                        else if (PrivacyProtocols.Get(context) == SNMPPrivacyProtocolsEditor.SNMPPrivacyProtocols.AES192.ToString())
                        {
                            SecurityParameters.Privacy = SnmpSharpNet.PrivacyProtocols.AES192;

                        }
                        else if (PrivacyProtocols.Get(context) == SNMPPrivacyProtocolsEditor.SNMPPrivacyProtocols.AES256.ToString())
                        {

                            SecurityParameters.Privacy = SnmpSharpNet.PrivacyProtocols.AES256;
                        }
                        else if (PrivacyProtocols.Get(context) == SNMPPrivacyProtocolsEditor.SNMPPrivacyProtocols.DES.ToString())
                        {

                            SecurityParameters.Privacy = SnmpSharpNet.PrivacyProtocols.DES;

                        }
                        else if (PrivacyProtocols.Get(context) == SNMPPrivacyProtocolsEditor.SNMPPrivacyProtocols.None.ToString())
                        {


                            SecurityParameters.Privacy = SnmpSharpNet.PrivacyProtocols.None;

                        }
                        else if (PrivacyProtocols.Get(context) == SNMPPrivacyProtocolsEditor.SNMPPrivacyProtocols.TripleDes.ToString())
                        {

                            SecurityParameters.Privacy = SnmpSharpNet.PrivacyProtocols.TripleDES;


                        }

                        // A separate target with five retries, used for discovery and the first
                        // secure request.
                        UdpTarget target3 = new UdpTarget((IPAddress)agentIP, Port.Get(context), Timeout.Get(context), 5);
                        // Discovery fills param3 with the agent's engine details. If it fails,
                        // Execute returns early and no outputs are set.
                        if (!(target3.Discovery(param3)))
                        {
                            // Written to the console, not to TrackData, so it does not appear in
                            // the workflow tracking log.
                            Console.WriteLine("Discovery failed. Unable to continue...");
                            target3.Close();
                            return;
                        }

                        // Carries the same OIDs as pdu, in the same order.
                        SecurePdu.Type = PduType.Get;
                        foreach (NameValuePair valBind in KeyValueDataList)
                        {
                            SecurePdu.VbList.Add(valBind.Value);
                        }

                        // Checked only after discovery has succeeded. Returning here leaves the
                        // outputs unset.
                        if (Username.Get(context) == null)
                        {
                                TrackData("Error", "For V3 Username is mandatory", context);
                                return;
                        }

                        
                        // Sets the user name, the auth digest with Password1 and the privacy
                        // protocol with Password2 on param3, which the request below uses.
                        param3.authPriv(Username.Get(context), SecurityParameters.Authentication, Password1, SecurityParameters.Privacy, Password2);

                           

                        // Failures of this request are printed and swallowed, so execution still
                        // reaches the version checks and the final send.
                        try
                        {
                            SnmpV3Packet packet = (SnmpV3Packet)target3.Request(SecurePdu, param3);
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Error: {0}", ex.Message);
                        }

                
                    }

                    // No version is set for "v3"; that path uses param3 instead of param.
                    if (SNMPVersion.Get(context).ToLower() == "v2")
                    {
                        param.Version = SnmpVersion.Ver2;
                    }
                    else if (SNMPVersion.Get(context).ToLower() == "v1")
                    {
                        param.Version = SnmpVersion.Ver1;
                    }


                    // Both passwords must be non-empty. For example, "v3" with Password2 empty
                    // skips this branch and sends through param with the community string.
                    if (SNMPVersion.Get(context).ToLower() == "v3" && Password1 != "" && Password2 != "")
                    {

                        
                        SnmpV3Packet response = (SnmpV3Packet)target.Request(pdu, param3);
                        // Logs whether the reply's message flags mark it as authenticated.
                        TrackData("Is Authenticated", response.MsgFlags.Authentication.ToString() ?? "", context);
                        result = response;

                    }
                    else
                    {
                        // Community-based request for v1, v2, and v3 without both passwords.
                        result = target.Request(pdu, param);
                    }



                    // If result is null then agent didn't reply or we couldn't parse the reply.
                    if (result != null)
                    {
                        // ErrorStatus other then 0 is an error returned by 
                        // the Agent - see SnmpConstants for error definitions

                        if (result.Pdu.ErrorStatus != 0)
                        {
                            // agent reported an error with the request
                            TrackData("", string.Format("Error in SNMP reply. Error {0} index {1}",
                                result.Pdu.ErrorStatus,
                                result.Pdu.ErrorIndex), context);
                        }
                        else
                        {



                            // Reply variables are returned in the same order as they were added
                            //  to the VbList

                            foreach (Vb vb in result.Pdu.VbList)
                            {
                                // Each binding is logged before parsing, so it shows in tracking
                                // even if the parsing below fails.
                                TrackData("", string.Format("sysDescr({0}) ({1}): {2}",
                                    vb.Oid.ToString(),
                                    SnmpConstants.GetTypeName(vb.Value.Type),
                                    vb.Value.ToString()), context);
                                // Every Add comes after the Substring, so a parse failure adds
                                // nothing for that binding and the lists stay aligned.
                                try
                                {
                                    // Example: for text "a (b) c", firstlevel is 2 and lastlevel
                                    // is 4, so Substring(3, 1) gives "b". Without parentheses both
                                    // indexes are -1, Substring throws, and the empty catch skips
                                    // the binding.
                                    int lastlevel = vb.ToString().LastIndexOf(")");
                                    int firstlevel = vb.ToString().LastIndexOf("(");
                                    string type = vb.ToString().Substring(firstlevel + 1, lastlevel - firstlevel - 1);
                                    oids.Add(vb.Oid.ToString());
                                    values.Add(vb.Value.ToString());
                                    valueTypes.Add(SnmpConstants.GetTypeName(vb.Value.Type));
                                    types.Add(type);

                                    // A new dictionary per binding, so the entries in packets
                                    // never share state.
                                    Dictionary<string, string> packet = new Dictionary<string, string>();
                                    packet.Add("Oid", vb.Oid.ToString());
                                    packet.Add("Value", vb.Value.ToString());
                                    packet.Add("ValueType", SnmpConstants.GetTypeName(vb.Value.Type));
                                    packet.Add("Type", type);
                                    packets.Add(packet);
                                }
                                catch
                                {

                                }
                            }
                            // Outputs are set only when a reply arrived with ErrorStatus 0; the
                            // error and no-reply paths leave them unset.
                            OutputOIDs.Set(context, oids);
                            OutputSNMPTypes.Set(context, types);
                            OutputSNMPValues.Set(context, values);
                            OutputSNMPValueTypes.Set(context, valueTypes);
                            OutputSNMPPackets.Set(context, packets);

                        }
                    }
                    else
                    {
                        // A null result means no reply or an unparsable one. This is reported only
                        // on the console and the outputs stay unset.
                        Console.WriteLine("No response received from SNMP agent.");
                    }
                    // Reached only on paths that do not return early or throw.
                    target.Close();

                }
                catch (Exception ex)
                {
                    // Adds the inner exception text when present, so wrapped SnmpSharpNet or
                    // decryption failures are visible in tracking.
                    string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        msg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    TrackData("", msg, context);
                    // Rethrows a new Exception carrying only the message text. With any other
                    // setting the error is logged and the workflow continues.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(msg);

                }

            }
        }

        #endregion Overrides of Activity

        #region Event Handler

        /// <summary>
        /// Has the AsyncCallback signature; it only signals autoResetEvent to wake a thread waiting
        /// on it.
        /// </summary>
        void receiveData(IAsyncResult ar)
        {
            autoResetEvent.Set();
        }
        #endregion
    } // end of class
}
