/*
 * Sends one SNMP Set request to the agent at IP, with every name/value pair in SNMPValues becoming
 * a variable binding: the name is parsed as an OID and the value is sent as an OctetString. Any
 * version other than V3 goes out as SNMPv2 with community "private". V3 first runs discovery, then
 * fills SecureAgentParameters with the digest, the decrypted passwords, the privacy protocol and
 * the security name. Output and TrackData messages report the outcome. A single outer catch logs
 * any exception, sets Output to false and rethrows only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Windows;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using System.Net;
using SnmpSharpNet;
using RALVIDOR.Flowster.ActivityLibrary.SNMP.Designers;
using RALVIDOR.Helpers.Cryptography;
namespace RALVIDOR.Flowster.ActivityLibrary.SNMP.Activities
{
    [DisplayName("SNMP Set Request")]
    [CustomDescription("Send an SNMP Set Request")]
    [ActivityTreePath("Flowster Solutions/Communication/SNMP")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png")]
    [Designer(typeof(SNMPTriggerDesigner))]
    [ShowInToolbox(true)]
    public sealed class SetSNMP : RALVIDORActivityBase
    {
        public SetSNMP()
        {
            // A plain string converts implicitly to a literal InArgument<string>, so a new
            // activity targets the loopback agent until IP is bound or edited.
            IP = "127.0.0.1";
            // Starts with an empty collection so the collection editor and both foreach loops in
            // Execute never see null; an empty collection sends a Set PDU with no bindings.
            this.SNMPValues = new System.Collections.ObjectModel.ObservableCollection<NameValuePair>();
        }
        #region Properties
        /// <summary>
        /// Backing field for AuthenticationDigests, so that its setter can raise a change
        /// notification; it starts empty, which Execute maps to no authentication.
        /// </summary>
        private string _authenticationDigests = "";

        /// <summary>
        /// Read at run time and parsed into an SnmpSharpNet IpAddress, which is then cast to
        /// IPAddress for the UDP target.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [Description("SNMP IP")]
        [DisplayName("IP")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> IP { get; set; }
        /// <summary>
        /// Each pair's Name must be a dotted OID such as 1.3.6.1.2.1.1.6.0; its Value is always
        /// sent as an OctetString, whatever the object's real SNMP type is.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [Description("Enter Oid and OctetString(the value you want to set for the respective Oid) for SNMP Set Request. Oid(Name) example:1.3.6.1.2.1.1.6.0 & Value:'some value'")]
        [DisplayName("Values")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public System.Collections.ObjectModel.ObservableCollection<NameValuePair> SNMPValues { get; set; }
        /// <summary>
        /// Compared only against the V3 enum name; any other value, empty or unset included, takes
        /// the v2 branch.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [Description("Choose SNMP Communication Version")]
        [DisplayName("Version")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(SNMPVersionEditor), typeof(DialogPropertyValueEditor))]
        public string SNMPVersion { get; set; }

        //SNMPv3 fields
        [Category("Parameters")]
        [Description("SNMP V3 security name")]
        [DisplayName("Security Name")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SecurityName { get; set; }

        /// <summary>
        /// Matched by enum name in Execute; any unmatched or null value leaves privacy at None.
        /// </summary>
        [Description("Select PrivacyProtocols for SNMP V3")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Privacy Protocols")]
        [Editor(typeof(SNMPPrivacyProtocolsEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PrivacyProtocols { get; set; }
        /// <summary>
        /// Holds the encrypted authentication password, which Execute decrypts with TripleDES; it
        /// is used only when PasswordBinding1V3 evaluates to null.
        /// </summary>
        [Description("Enter password1 for SNMP V3 - Authentication is performed by using a user's authKey to sign the message being sent. The authProtocol can be either MD5 or SHA at this time. authKeys (and privKeys) are generated from a passphrase that must be at least 8 characters in length.")]
        [Category("Parameters")]
        [Browsable(true)]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("Password 1")]
        public string Password1V3
        {
            get; set;
        }
        /// <summary>
        /// When this binding yields a non-null value, that value is decrypted and takes priority
        /// over Password1V3.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password1 for SNMP V3. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [DisplayName("Password Binding 1")]
        public InArgument<string> PasswordBinding1V3
        {
            get; set;
        }
        /// <summary>
        /// Encrypted privacy password; it is used only when PasswordBinding2V3 evaluates to null.
        /// </summary>
        [Description("Enter password2 for SNMP V3.  - Encryption is performed by using a user's privKey to encrypt the data portion of the message being sent. The privProtocol can be either AES or DES.")]
        [Category("Parameters")]
        [Browsable(true)]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("Password 2")]
        public string Password2V3
        {
            get; set;
        }
        /// <summary>
        /// Takes priority over Password2V3 when non-null, and must also hold TripleDES-encrypted
        /// text.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password2 for SNMP V3. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [DisplayName("Password Binding 2")]
        public InArgument<string> PasswordBinding2V3
        {
            get; set;
        }
        /// <summary>
        /// Matched by name against the MD5 and SHA1 enum members; any other text, including the
        /// default "", keeps authentication at None.
        /// </summary>
        [Description("The protocol used for identifying the integrity of a received message ")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("")]
        [Editor(typeof(AuthenticationDigestEditor), typeof(PropertyValueEditor))]
        public string AuthenticationDigests
        {
            get { return _authenticationDigests; }
            set
            {
                _authenticationDigests = value;
                OnPropertyChanged("AuthenticationDigests");
            }
        }

        /// <summary>
        /// True when the agent accepts the Set or returns a Report, false on a missing v2 reply, an
        /// agent error status or an exception.
        /// </summary>
        [Category("Read-Only Output")]
        [Browsable(true)]
        [DisplayName("Output")]
        [Description("Output status of the operation")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Boolean> Output { get; set; }
        #endregion

        /// <summary>
        /// When Enabled is not Yes, nothing is sent and Output is never assigned.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //SNMPv1 and SNMPv2
                    if (SNMPVersion != SNMPVersionEditor.Version.V3.ToString())
                    {
                        //Parameter.  This is the IP address of the agent you will query.
                        IpAddress agent = new IpAddress(IP.Get(context));

                        // SNMP community name
                        OctetString community = new OctetString("private");

                        // Create a target
                        UdpTarget target = new UdpTarget((IPAddress)agent);

                        // Create a SET PDU
                        Pdu pdu = new Pdu(PduType.Set);
                        // Bindings are added in collection order; each variable binding's position
                        // in this list is what an agent's ErrorIndex counts.
                        foreach (NameValuePair nvp in base.OverwriteAttribute(context, this.SNMPValues))
                        {
                            pdu.VbList.Add(new Oid(nvp.Name), new OctetString(nvp.Value));
                        }

                        // Create SNMPv2 packet
                        AgentParameters param = new AgentParameters(SnmpVersion.Ver2, community);

                        // an SNMPv2 packet.
                        SnmpV2Packet result;

                        // The inner catch only closes the target before handing the exception to
                        // the outer catch.
                        try
                        {
                            // Make SNMP request
                            result = target.Request(pdu, param) as SnmpV2Packet;
                        }
                        catch (Exception ex)
                        {
                            // If exception happens, it will be returned here
                            target.Close();
                            throw ex;
                        }

                        // Make sure we received a response
                        if (result == null)
                        {
                            // No reply, or an unparsable one, counts as failure.
                            Output.Set(context, false);
                            base.TrackData("", "Error in sending SNMP request", context);
                        }
                        else
                        {
                            // Check if we received an SNMP error from the agent
                            if (result.Pdu.ErrorStatus != 0)
                            {
                                // ErrorStatus is the agent's SNMP error code, and ErrorIndex
                                // counts from 1 to the binding that failed; for example, status 17
                                // on index 2 reports that the second binding was rejected.
                                Output.Set(context, false);
                                base.TrackData("", String.Format("SNMP agent returned ErrorStatus {0} on index {1}", result.Pdu.ErrorStatus,
                                  result.Pdu.ErrorIndex), context);
                            }
                            else
                            {
                                Output.Set(context, true);
                                // Only the first returned binding is logged, even when several
                                // were set.
                                base.TrackData("", String.Format("Agent response {0}: {1}", result.Pdu[0].Oid.ToString(), result.Pdu[0].Value.ToString()), context);
                            }
                        }
                        // Tracks one extra entry named "Output" when TrackOutputs is Yes.
                        if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            base.TrackData("Output", Output.ToString(), context);
                        }
                    } //SNMPv3
                    else
                    {
                        // V3 uses the same IP parsing and UDP target as the v2 branch.
                        IpAddress agent = new IpAddress(IP.Get(context));
                        // Create a target
                        UdpTarget target = new UdpTarget((IPAddress)agent);

                        // Create a secure agent parameter collection
                        SecureAgentParameters param = new SecureAgentParameters();

                        // First perform discovery of authoritative security paramters.
                        if (!target.Discovery(param))
                        {
                            // On a failed discovery the activity returns quietly: Output is not
                            // set and the outer catch is not reached.
                            base.TrackData("", "Discovery failed. Unable to continue...", context);
                            target.Close();
                            return;
                        }

                        // Create a pdu
                        Pdu pdu = new Pdu();
                        // The PDU is built only after discovery has filled param with the agent's
                        // authoritative engine values, which the secure Request needs.
                        pdu.Type = PduType.Set;
                        foreach (NameValuePair nvp in base.OverwriteAttribute(context, this.SNMPValues))
                        {
                            pdu.VbList.Add(new Oid(nvp.Name), new OctetString(nvp.Value));
                        }

                        string Pass1;
                        string Pass2;
                        SnmpV3Packet result;

                        Pass1 = "";
                        Pass2 = "";
                        // Authentication defaults to None, so the digest selection below only
                        // raises it.
                        param.Authentication = SnmpSharpNet.AuthenticationDigests.None;

                        if (AuthenticationDigests == AuthenticationDigestEditor.AuthenticationDigestEnum.MD5.ToString())
                        {
                            param.Authentication = SnmpSharpNet.AuthenticationDigests.MD5;
                        }
                        else if (AuthenticationDigests == AuthenticationDigestEditor.AuthenticationDigestEnum.SHA1.ToString())
                        {
                            param.Authentication = SnmpSharpNet.AuthenticationDigests.SHA1;
                        }

                        // Both the bound value and the stored field go through the same TripleDES
                        // decryption with the key from Globals.lsb, so plain text in either one
                        // will not decrypt.
                        if (PasswordBinding1V3.Get(context) == null)
                        {
                            Pass1 = Decrypt.TripleDES(Password1V3, Classes.Globals.GetString(Classes.Globals.lsb));
                        }
                        else
                        {
                            Pass1 = Decrypt.TripleDES(PasswordBinding1V3.Get(context), Classes.Globals.GetString(Classes.Globals.lsb));
                        }

                        // The authentication secret is set even when authentication stays None.
                        param.AuthenticationSecret.Set(Pass1);

                        if (PasswordBinding2V3.Get(context) == null)
                        {
                            Pass2 = Decrypt.TripleDES(Password2V3, Classes.Globals.GetString(Classes.Globals.lsb));
                        }
                        else
                        {
                            Pass2 = Decrypt.TripleDES(PasswordBinding2V3.Get(context), Classes.Globals.GetString(Classes.Globals.lsb));
                        }

                        // Privacy resets to None, and PrivacyProtocols is evaluated again for each
                        // comparison; an unmatched or null value keeps None.
                        param.Privacy = SnmpSharpNet.PrivacyProtocols.None;
                        if (PrivacyProtocols.Get(context) == SNMPPrivacyProtocolsEditor.SNMPPrivacyProtocols.DES.ToString())
                        {
                            param.Privacy = SnmpSharpNet.PrivacyProtocols.DES;
                        }
                        else if (PrivacyProtocols.Get(context) == SNMPPrivacyProtocolsEditor.SNMPPrivacyProtocols.AES128.ToString())
                        {
                            param.Privacy = SnmpSharpNet.PrivacyProtocols.AES128;
                        }
                        else if (PrivacyProtocols.Get(context) == SNMPPrivacyProtocolsEditor.SNMPPrivacyProtocols.AES192.ToString())
                        {
                            param.Privacy = SnmpSharpNet.PrivacyProtocols.AES192;
                        }
                        else if (PrivacyProtocols.Get(context) == SNMPPrivacyProtocolsEditor.SNMPPrivacyProtocols.AES256.ToString())
                        {
                            param.Privacy = SnmpSharpNet.PrivacyProtocols.AES256;
                        }
                        else if (PrivacyProtocols.Get(context) == SNMPPrivacyProtocolsEditor.SNMPPrivacyProtocols.None.ToString())
                        {
                            param.Privacy = SnmpSharpNet.PrivacyProtocols.None;
                        }
                        else if (PrivacyProtocols.Get(context) == SNMPPrivacyProtocolsEditor.SNMPPrivacyProtocols.TripleDes.ToString())
                        {
                            // The editor's TripleDes name maps to the library's TripleDES member.
                            param.Privacy = SnmpSharpNet.PrivacyProtocols.TripleDES;
                        }
                        // The privacy secret is set even when privacy stays None.
                        param.PrivacySecret.Set(Pass2);

                        // A null security name falls back to "priv1"; an empty string is not null
                        // and is sent as it is.
                        if (SecurityName.Get(context) != null)
                        {
                            param.SecurityName.Set(SecurityName.Get(context));
                        }
                        else
                        {
                            param.SecurityName.Set("priv1");
                        }
                        // The direct cast throws when the reply is not an SnmpV3Packet, and that
                        // exception also goes to the outer catch.
                        try
                        {
                            // Make secure SNMP set
                            result = (SnmpV3Packet)target.Request(pdu, param);

                        }
                        catch (Exception ex)
                        {
                            // Rethrown to the outer catch, which sets Output to false.
                            result = null;
                            throw ex;
                        }

                        // If result is null then agent didn't reply or we couldn't parse the reply.
                        if (result != null)
                        {
                            // ScopedPdu is an easy access pointer to
                            // the ScopedPdu.Pdu. It can be null if
                            // header and authentication do not succeed
                            // (i.e. invalid credentials).
                            if (result.ScopedPdu.Type == PduType.Report)
                            {
                                // A Report PDU is logged binding by binding and still sets Output
                                // to true, so callers that need the value actually written must
                                // read these tracked lines.
                                base.TrackData("", "SNMPv3 report:", context);
                                foreach (Vb v in result.ScopedPdu.VbList)
                                {
                                    base.TrackData("", string.Format("{0} -> ({1}) {2}", v.Oid.ToString(), SnmpConstants.GetTypeName(v.Value.Type), v.Value.ToString()), context);
                                }
                                Output.Set(context, true);
                            }
                            else if (result.ScopedPdu.ErrorStatus == 0)
                            {
                                // On success every returned binding is tracked as "oid -> (type)
                                // value".
                                foreach (Vb v in result.ScopedPdu.VbList)
                                {
                                    base.TrackData("", string.Format("{0} -> ({1}) {2}", v.Oid.ToString(), SnmpConstants.GetTypeName(v.Value.Type), v.Value.ToString()), context);
                                }
                                Output.Set(context, true);
                            }
                            else
                            {
                                // SnmpError.ErrorMessage turns the numeric status into text,
                                // followed by the raw status and the 1-based index of the failing
                                // binding.
                                base.TrackData("", String.Format("SNMPError: {0} ({1}): {2}", SnmpError.ErrorMessage(result.ScopedPdu.ErrorStatus), result.ScopedPdu.ErrorStatus,
                                         result.ScopedPdu.ErrorIndex), context);
                                Output.Set(context, false);
                            }
                        }
                        // Reached for both a null and a non-null result; when the result is null,
                        // Output is left unassigned.
                        target.Close();
                        if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            base.TrackData("Output", Output.ToString(), context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in either branch ends here with Output set to false before the
                    // message is built.
                    Output.Set(context, false);
                    // For example, a message "Timeout" with no inner exception becomes: An error
                    // has occurred. The error is "Timeout".
                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        // Appends the inner exception's full ToString, stack trace included, not
                        // just its message.
                        errorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    base.TrackData("", errorMessage, context);
                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // With StopOnError not set to Yes, the activity completes normally after
                        // logging, so the workflow continues and only Output shows the failure.
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
    }
}
