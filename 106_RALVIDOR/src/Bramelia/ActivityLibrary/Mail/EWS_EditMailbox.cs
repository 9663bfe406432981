/*
 * Updates an existing mailbox by running Set-Mailbox in a remote PowerShell runspace. Execute
 * first validates Identity and gets the custom attribute list from the base OverwriteAttribute. It
 * then reads the credential and host from the persisted session and decrypts the password from
 * either the Password property or the PasswordBinding argument. One Set-Mailbox command is built,
 * with each optional parameter added only when its value is not blank and every custom attribute
 * appended as a named parameter, and it is invoked once through a pipeline. Output becomes true
 * when that call returns and false when any step throws; the error is then tracked and rethrown
 * only if StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Collections.Generic;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.Collections.ObjectModel;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using ExchangeWebService = Microsoft.Exchange.WebServices.Data;
using RALVIDOR.Flowster.ActivityLibrary.Mail.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Mail.Designers;
using RALVIDOR.Helpers.Cryptography;


namespace RALVIDOR.Flowster.ActivityLibrary.Mail
{
    [ActivityTreePathAttribute("Flowster Solutions/Mail/Exchange/Administration")]
    [DisplayName("Edit Mailbox")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [CustomDescriptionAttribute("Edits the specified mailbox")]
    [Designer(typeof(EWSEditMailboxDesigner))]
    [ShowInToolbox(true)]
    public sealed class EWS_EditMailbox : RALVIDORActivityBase
    {
        public EWS_EditMailbox()
            : base()
        {
            // The string converts implicitly to a literal InArgument. Unless the workflow changes
            // it, the cmdlet therefore receives ResetPasswordOnNextLogon true on every run, even
            // when no password is set.
            this.ResetPasswordOnNextLogon = TrueFalseEditor.TrueFalse.True.ToString();
            // Starts empty, so a newly created activity has a non-null collection to pass to
            // OverwriteAttribute.
            customAttributes = new ObservableCollection<NameValuePair>();
        }

        /// <summary>
        /// Execute hands this object to PersistanceConnectionCheck for the credential and host, and
        /// passes it back to CloseConnection after a successful run.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Mailbox Connection. The Output from Connect To Mailbox activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> session
        { get; set; }

        /// <summary>
        /// This is the only parameter Set-Mailbox always receives. A blank value throws before the
        /// session is checked.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Identity")]
        [Description("Specify the Name or the UserPrincipalName for the mailbox to be edited")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Identity
        { get; set; }

        [Category("Parameters")]
        [DisplayName("Alias")]
        [Description("The user's alias is the portion of the email address on the left side of the @ symbol. It must be unique in your organization")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Alias
        { get; set; }

        /// <summary>
        /// Sent to Set-Mailbox under the parameter name DisplayName, and only when not blank.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Display name")]
        [Description("This name will appear in the address book and on the To: and From: lines when email is sent to and from this mailbox")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ADDisplayName
        { get; set; }

        /// <summary>
        /// Sent as Name when not blank, independently of the display name.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Name")]
        [Description("This is the name that will be listed in Active Directory. This name can be different from the display name")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Name
        { get; set; }

        /// <summary>
        /// Sent as UserPrincipalName when not blank.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("UserPrincipalName")]
        [Description("The user principal name. E.g. demo@DemoDomain.intern")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> UserPrincipalName
        { get; set; }

        /// <summary>
        /// Added under the spelling Domaincontroller, which still binds because PowerShell
        /// parameter names are case-insensitive.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("DomainController")]
        [Description("Enter the DomainController. This parameter is available only in on-premises Exchange 2016. The DomainController parameter specifies the domain controller that's used by this cmdlet to read data from or write data to Active Directory. You identify the domain controller by its fully qualified domain name (FQDN). For example, dc01.contoso.com")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> DomainController
        { get; set; }

        /// <summary>
        /// Holds the encrypted password, not plain text. When non-null it takes precedence over
        /// PasswordBinding, even if it decrypts to a blank value.
        /// </summary>
        [Description("Enter the new password for the mailbox")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string Password
        { get; set; }

        /// <summary>
        /// Consulted only when Password is null, and decrypted with the same TripleDES call and
        /// key.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the remote computer. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// Parsed with bool.Parse, so any non-blank value other than True or False (case ignored)
        /// throws a FormatException that the catch reports.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("ResetPasswordOnNextLogon")]
        [Description("Choose whether you want to reset the password on the next logon, or not")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        public InArgument<string> ResetPasswordOnNextLogon
        { get; set; }

        /// <summary>
        /// Execute appends the list returned by OverwriteAttribute, not this property directly.
        /// Each pair's Name is used verbatim as a Set-Mailbox parameter name and its Value as the
        /// argument.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Custom Attributes")]
        [Description("Specify the custom attribute names and their values. Values can be only of type String")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> customAttributes
        { get; set; }

        /// <summary>
        /// True only after the pipeline invocation returns, and set to false in the catch.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs whether the operation succeeded or not")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Output
        { get; set; }


        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    #region GET PARAMETERS

                    // Checked first, so a blank identity fails before the session is touched or
                    // any password is decrypted.
                    if (string.IsNullOrWhiteSpace(Identity.Get(context)))
                        throw new Exception("Please specify a valid mailbox identity");

                    List<NameValuePair> customAttribute = base.OverwriteAttribute(context, customAttributes);

                    #endregion

                    // verify if session is valid and get the persisted settings
                    object[] session_values = HelperExchange.PersistanceConnectionCheck(session.Get(context));

                    // get the shared variables
                    PSCredential user = session_values[1] as PSCredential;
                    // The host from the session becomes part of the endpoint URL below.
                    string ConnectionUrl = session_values[2] as string;

                    // Stays empty when neither password source is set, in which case no Password
                    // parameter is sent.
                    string password = "";

                    // Both sources are decrypted with the same TripleDES key obtained from
                    // Globals.
                    if (Password != null)
                        password = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    else if (PasswordBinding.Get(context) != null)
                        password = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));

                    WSManConnectionInfo connectionInfo = new WSManConnectionInfo(new Uri(string.Format("http://{0}/powershell?serializationLevel=Full", ConnectionUrl)), "http://schemas.microsoft.com/powershell/Microsoft.Exchange", user);
                    connectionInfo.AuthenticationMechanism = AuthenticationMechanism.Kerberos;

                    // The using block disposes the runspace whether the invocation succeeds or
                    // throws.
                    using (Runspace runspace = RunspaceFactory.CreateRunspace(connectionInfo))
                    {
                        runspace.Open();

                        PowerShell powerShellCmd = PowerShell.Create();
                        powerShellCmd.Runspace = runspace;

                        // All parameters are collected on one Command, so every change goes to the
                        // server in a single Set-Mailbox call.
                        Pipeline pipeLine = runspace.CreatePipeline();
                        Command myCommand = new Command("Set-Mailbox");

                        myCommand.Parameters.Add(new CommandParameter("Identity", (Identity.Get(context))));

                        if (!string.IsNullOrWhiteSpace(UserPrincipalName.Get(context)))
                            myCommand.Parameters.Add(new CommandParameter("UserPrincipalName", (UserPrincipalName.Get(context))));

                        if (!string.IsNullOrWhiteSpace(ADDisplayName.Get(context)))
                            myCommand.Parameters.Add(new CommandParameter("DisplayName", (ADDisplayName.Get(context))));

                        if (!string.IsNullOrWhiteSpace(Name.Get(context)))
                            myCommand.Parameters.Add(new CommandParameter("Name", (Name.Get(context))));

                        // The decrypted text is passed as a SecureString built by
                        // createSecuredPass.
                        if (!string.IsNullOrWhiteSpace(password))
                            myCommand.Parameters.Add(new CommandParameter("Password", createSecuredPass(password)));

                        if (!string.IsNullOrWhiteSpace(ResetPasswordOnNextLogon.Get(context)))
                            myCommand.Parameters.Add(new CommandParameter("ResetPasswordOnNextLogon", bool.Parse(ResetPasswordOnNextLogon.Get(context))));

                        if(!string.IsNullOrWhiteSpace(DomainController.Get(context)))
                            myCommand.Parameters.Add(new CommandParameter("Domaincontroller", (DomainController.Get(context))));

                        // Custom attributes are added after the fixed parameters, in the order of
                        // the resolved list.
                        foreach (NameValuePair pair in customAttribute)
                            myCommand.Parameters.Add(new CommandParameter(pair.Name, pair.Value));

                        pipeLine.Commands.Add(myCommand);

                        // Execute PowerShell script
                        pipeLine.Invoke();

                        // Set as soon as Invoke returns, and the pipeline's results are not
                        // inspected. Output turns false only when Invoke or an earlier step
                        // throws.
                        Output.Set(context, true);
                    }

                    // Reached only on the success path. An exception skips this call and goes
                    // straight to the catch.
                    HelperExchange.CloseConnection(session.Get(context), session_values);
                }
                catch (Exception ex)
                {
                    // Every failure ends here, including the blank identity check and a bad
                    // ResetPasswordOnNextLogon value.
                    Output.Set(context, false);

                    string errorMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    // The inner exception is appended in full ToString form, which includes its
                    // type and stack trace.
                    if (ex.InnerException != null && (ex.InnerException.ToString().Length > 0))
                        errorMsg = errorMsg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", "Error : " + errorMsg, context);

                    // The rethrown exception carries only the combined message, not the original
                    // exception.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(errorMsg);
                }
            }
        }

        /// <summary>
        /// Copies the string into a new SecureString one character at a time, so "abc" gives a
        /// three-character SecureString. Execute calls this only for non-blank passwords.
        /// </summary>
        private System.Security.SecureString createSecuredPass(string pass)
        {
            System.Security.SecureString secureStr = new System.Security.SecureString();
            secureStr.Clear();
            string str = pass;
            for (int i = 0; i < str.Length; i++)
            {
                char c = str[i];
                secureStr.AppendChar(c);
            }
            return secureStr;
        }
    }
}
