/*
 * Joins a remote Windows machine to a domain by calling the WMI JoinDomainOrWorkgroup method on
 * that machine's Win32_ComputerSystem instance. Execute decrypts the password from either the
 * Password property or the PasswordBinding argument. It turns the two Yes/No properties into a bit
 * mask of join options and connects to root\cimv2 on the target with the supplied username. The
 * method's return code is mapped to a readable message written to Output, so a non-zero code does
 * not raise an error. Only exceptions reach the catch block, which rethrows only when StopOnError
 * is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Helpers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using RALVIDOR.Helpers.Cryptography;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Management;

namespace RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Activities
{
    /// <summary>
    /// Workflow activity that joins a remote computer to a domain over WMI; its designer metadata
    /// comes from the attributes below.
    /// </summary>
    [CustomDescription("Joins a computer to the specified domain")]
    [ActivityTreePath("Flowster Solutions/Directory/Active Directory")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Join computer to Domain")]
    [Designer(typeof(Designers.JoinComputerToDomainDesigner))]
    public sealed class JoinComputerToDomain : RALVIDORActivityBase
    {
        /// <summary>
        /// Both options default to Yes, so an unchanged activity creates the account and allows a
        /// rejoin, giving options 1|2|32 = 35.
        /// </summary>
        public JoinComputerToDomain():base()
        {
            acctCreate = Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString();
            domainJoinIfJoined = Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString();
        }
        [Category("Parameters")]
        [DisplayName("Machine Name")]
        [Description("The name of the machine to be joined")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Machine { get; set; }

        [Category("Parameters")]
        [DisplayName("Username")]
        [Description("The username that must have permission to join the object in the AD")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// A plain string property, not a workflow argument. Execute decrypts it only when
        /// PasswordBinding evaluates to null.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Password")]
        [Description("The password for the username")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        
        /// <summary>
        /// When this evaluates to a value, it replaces Password; it goes through the same TripleDES
        /// decryption, so it must hold text encrypted with the same key.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Password Binding")]
        [Description("Bind to a variable containing the encrypted password for connection." +
            " (This parameter is used only when the user wants to send an encripted password" +
            " from outside the task, for example Flowster Studio Portal)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        [Category("Parameters")]
        [DisplayName("Domain")]
        [Description("The domain where the computer will be joined. E.g.: 'DOM1.intern'")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Domain { get; set; }

        /// <summary>
        /// Used only as the suffix after '@' in the account name passed to the join call; the WMI
        /// connection itself uses the bare username.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("User Domain")]
        [Description("The domain of the specified username. E.g.:'DOM2.intern'")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
        public InArgument<string> UserDomain { get; set; }

        /// <summary>
        /// Compared case-insensitively with "yes"; any other text counts as no. A null value makes
        /// ToLower throw, which ends in the catch block.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Account Create")]
        [Description("Boolean for enabling or disabling the computer account creation.")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(YesNoEditor), typeof(PropertyValueEditor))]
        public String acctCreate { get; set; }

        /// <summary>
        /// Read the same way as acctCreate: only a case-insensitive "yes" adds the rejoin flag.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Domain Join if Joined")]
        [Description("Boolean for enabling or disabling rejoining the domain.")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(YesNoEditor), typeof(PropertyValueEditor))]
        public String domainJoinIfJoined { get; set; } //Opciones


        /// <summary>
        /// Passed unchanged as the fourth argument of the join call; the ACCT_CREATE bit depends
        /// only on acctCreate, not on whether this is set.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Destination OU")]
        [Description("The organizational unit (OU) for the computer account."+
            " If you specify this parameter a computer account will be created." +
            " If empty this will be ignored. Example: 'OU=testOU; DC=domain; DC=Domain; DC=com'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DestinationOU { get; set; }

        /// <summary>
        /// Receives "Joined Successfully!" or the mapped failure text; it stays unset only when an
        /// exception occurs.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Output of the operation")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        /// <summary>
        /// Does nothing when Enabled is not Yes. Otherwise it builds the join arguments, runs the
        /// WMI call on the target machine and writes the outcome to Output.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {


                try
                {
                    // Bit flags that are ORed into the options argument of JoinDomainOrWorkgroup.
                    int JOIN_DOMAIN = 1;
                    int ACCT_CREATE = 2;
                    int DOMAIN_JOIN_IF_JOINED = 32;

                    String strDomain = Domain.Get(context);
                    String strDomainUser = UserDomain.Get(context);
                    string pass = "";
                    // When PasswordBinding is unbound or evaluates to null, the designer-set
                    // Password is decrypted instead.
                    if (PasswordBinding.Get(context) == null)
                        pass = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    else
                        pass = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));

                    // strPassword holds the Username argument. It is the bare WMI connection user
                    // and, joined with UserDomain, the account name in the join call.
                    String strPassword = Username.Get(context);
                    String strOU = DestinationOU.Get(context);
                    String strMachine = Machine.Get(context);
                    // JOIN_DOMAIN is always set. Yes/No gives 3, No/Yes gives 33, No/No gives 1,
                    // and Yes/Yes gives 35.
                    int options = JOIN_DOMAIN;
                    if (acctCreate.ToLower() == "yes")
                    {
                        options = JOIN_DOMAIN | ACCT_CREATE;
                        if (domainJoinIfJoined.ToLower() == "yes")
                        {
                            options = JOIN_DOMAIN | ACCT_CREATE | DOMAIN_JOIN_IF_JOINED;
                        }
                    }
                    else if (domainJoinIfJoined.ToLower() == "yes")
                    {
                        options = JOIN_DOMAIN | DOMAIN_JOIN_IF_JOINED;
                    }


                    object[] myArray = new object[5] { strDomain, pass, strPassword + "@" + strDomainUser, strOU, options };

                    // Picks the Win32_ComputerSystem instance by machine name; the scope set below
                    // makes the lookup happen on that machine.
                    ManagementObject managementObject = new ManagementObject(@"Win32_ComputerSystem.Name='" + strMachine + "'");
                    ConnectionOptions m_connection = new ConnectionOptions();

                    // The connection uses the bare username without a domain suffix, together with
                    // the decrypted password.
                    m_connection.Username = strPassword;
                    m_connection.Password = pass;

                    managementObject.Scope = new ManagementScope(string.Format(@"\\{0}\root\cimv2", strMachine), m_connection);
                    // PacketPrivacy encrypts the WMI traffic, which carries the password among the
                    // method arguments. Impersonate and EnablePrivileges let the call run with the
                    // connecting user's rights.
                    managementObject.Scope.Options.Authentication = System.Management.AuthenticationLevel.PacketPrivacy;
                    managementObject.Scope.Options.Impersonation = System.Management.ImpersonationLevel.Impersonate;
                    managementObject.Scope.Options.EnablePrivileges = true;

                    // InvokeMethod returns the method's ReturnValue as an object; Convert.ToInt32
                    // turns it into the code checked below.
                    int ret_val = System.Convert.ToInt32(managementObject.InvokeMethod("JoinDomainOrWorkgroup", myArray));

                    string data = " ";

                    // Only code 0 counts as success.
                    if (ret_val == 0)
                    {
                        data = "Joined Successfully!";

                        Output.Set(context, data);
                        if (TrackOutputs == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString()) { TrackData("Output", data, context); }


                    }
                    else
                    {
                        // Codes not listed here map to "Unknown error", and the numeric code
                        // itself is not kept in Output.
                        switch (ret_val)
                        {
                            case 5:
                                data = "Access is denied";
                                break;
                            case 87:
                                data = "The parameter is incorrect";
                                break;
                            case 110:
                                data = "The system cannot open the specified object";
                                break;
                            case 1323:
                                data = "Unable to update the password";
                                break;
                            case 1326:
                                data = "Logon failure: unknown username or bad password";
                                break;
                            case 1355:
                                data = "The specified domain either does not exist or could not be contacted";
                                break;
                            case 2224:
                                data = "The account already exists";
                                break;
                            case 2691:
                                data = "The machine is already joined to the domain";
                                break;
                            case 2692:
                                data = "The machine is not currently joined to a domain";
                                break;
                            default:
                                data = "Unknown error";
                                break;
                        }

                        // A failure message is written to Output the same way as success and
                        // raises no exception, so later steps must check the text.
                        Output.Set(context, data);
                        if (TrackOutputs == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString()) { TrackData("Output", data, context); }


                    }
                }
                catch (Exception ex)
                {
                    // When an inner exception exists, its full ToString text is added to the
                    // message.
                    string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        message = message + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    // The error is tracked in every case but becomes an exception only when
                    // StopOnError is Yes; otherwise the activity ends with Output unset.
                    TrackData("", "Error : " + message, context);
                    //Throw an exception to indicate failure only if the StopOnError parameter is set on Yes
                    if (StopOnError == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(message);
                }


            }

        }

    }
}
