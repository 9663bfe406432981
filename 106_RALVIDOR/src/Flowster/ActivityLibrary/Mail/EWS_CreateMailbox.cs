/*
 * Workflow activity that gives an Active Directory account an Exchange mailbox through remote
 * PowerShell over WSMan. Execute reads the connection object from the session argument, takes the
 * credentials and server name out of it, and builds a Kerberos-authenticated connection to the
 * server's Exchange PowerShell endpoint. It first tries Enable-Mailbox on the account named by
 * Name. Only when that returns nothing does it build a New-Mailbox command that also creates the
 * account, and that path needs a user principal name and a display name. The result goes to the
 * boolean Output and, when tracking is on, to tracked messages. Errors are tracked and are
 * rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;

using System.Activities.Presentation.PropertyEditing;
using System.Management.Automation;
using System.Management.Automation.Runspaces;

using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Mail.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Mail.Designers;
using RALVIDOR.Helpers.Cryptography;

using System.Security;
using System.IO;
using System.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.Mail
{
    /// <summary>
    /// The attributes place the activity in the Exchange administration branch of the toolbox and
    /// attach its designer.
    /// </summary>
    [Designer(typeof(EWSCreateMailboxDesigner))]
    [CustomDescription("Create new mailbox")]
    [ActivityTreePath("Flowster Solutions/Mail/Exchange/Administration")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.add_Dir_16x16.png")]
    [DisplayName("Create Mailbox")]
    [ShowInToolbox(true)]
    public sealed class EWS_CreateMailbox : RALVIDORActivityBase
    {
        /// <summary>
        /// Seeds the toggle with the editor's False option text, so bool.Parse in Execute gets a
        /// parsable value even if the designer never sets the field.
        /// </summary>
        public EWS_CreateMailbox()
        {
            ResetPasswordOnNextLogon = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
        }

        //This section exposes the Arguments that are visible in the Flowster Activity Editor within Flowster Studio

        #region Arguments

        /// <summary>
        /// Connection for this mailbox.
        /// </summary>       
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Mailbox Connection. The Output from Connect To Mailbox activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        [Category("Parameters")]
        [DisplayName("Alias")]
        [Description("The user's alias is the portion of the email address on the left side of the @ symbol. It must be unique in your organization")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Alias { get; set; }

        [Category("Parameters")]
        [DisplayName("First name")]
        [Description("The user's First Name")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> FirstName { get; set; }

        [Category("Parameters")]
        [DisplayName("Last name")]
        [Description("The user's Last Name")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LastName { get; set; }

        /// <summary>
        /// Not needed when Enable-Mailbox succeeds. On the New-Mailbox fallback a blank value makes
        /// Execute throw before any command is sent.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Display name")]
        [Description("This name will appear in the address book and on the To: and From: lines when email is sent to and from this mailbox")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ADDisplayName { get; set; }

        /// <summary>
        /// Used as -Identity for Enable-Mailbox and as -Name for New-Mailbox. Execute rejects a
        /// null or whitespace value before the connection is resolved.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("SamAccountName")]
        [Description("Enter the SAM-Account-Name for the user in Active Directory. If the user account with the specified SAM-Account-Name already exists, the other parameters (e.g. Display name) are not necessary.")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Name { get; set; }

        /// <summary>
        /// Added to New-Mailbox only when non-blank.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("DomainController")]
        [Description("Enter the DomainController. This parameter is available only in on-premises Exchange 2016. The DomainController parameter specifies the domain controller that's used by this cmdlet to read data from or write data to Active Directory. You identify the domain controller by its fully qualified domain name (FQDN). For example, dc01.contoso.com")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DomainController { get; set; }

        /// <summary>
        /// Added to New-Mailbox only when non-blank, so a blank field leaves the placement to
        /// Exchange.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Organizational unit")]
        [Description("This is the organizational unit in Active Directory where you want to store the user account. The default location for new user accounts is typically the Users container. E.g. 'DemoDomain/__DEV-Testing/Users'")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> OrganizationalUnit { get; set; }

        /// <summary>
        /// Optional when the account already exists, but Execute throws on a blank value once it
        /// falls back to New-Mailbox.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("UserPrincipalName")]
        [Description("The user principal name. E.g. demo@DemoDomain.intern")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> UserPrincipalName { get; set; }

        /// <summary>
        /// Sent as New-Mailbox's -Database parameter, and only when non-blank.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Mailbox database")] 
        [Description("Specify the mailbox database to store the primary mailbox in. If you don't, Exchange will automatically choose one for you")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> MailboxDatabase { get; set; }

        /// <summary>
        /// Execute treats this value as TripleDES ciphertext and decrypts it. When it is non-blank
        /// it takes precedence over PasswordBinding.
        /// </summary>
        [Description("Enter the password for the new mailbox")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// Read only when Password is blank or whitespace, and decrypted with the same key.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the remote computer. (This parameter is used only when the user wants to send an encrypted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// Stored as text because the editor writes its option name. Execute parses it with
        /// bool.Parse, so any value other than true or false (case-insensitive) throws into the
        /// catch block.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("ResetPasswordOnNextLogon")]
        [Description("Choose whether you want to reset the password on the next logon, or not")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string ResetPasswordOnNextLogon { get; set; }

        /// <summary>
        /// Output the task execution result. 
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the result status. 'True' if the mailbox was created, otherwise 'False'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        #endregion

        protected override void Execute(NativeActivityContext context)
        {

            // When the activity is not enabled nothing runs and Output is never set.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {


                try
                {
                    // Checked before the connection is resolved, so a missing name fails without
                    // contacting the server.
                    if (string.IsNullOrWhiteSpace(this.Name.Get(context)))
                    {
                        throw new Exception("Please specify a valid name");
                    }

                    // The helper returns an indexable connection bundle: slot 1 holds the
                    // PSCredential and slot 2 the Exchange server host name. The same bundle is
                    // passed back to CloseConnection at the end.
                    var connection = HelperExchange.PersistanceConnectionCheck(session.Get(context));
                    var credentials = connection[1] as PSCredential;
                    string servername = connection[2] as string;

                    // Stays empty when neither password source is filled, and in that case
                    // New-Mailbox gets no -Password argument.
                    string pass = "";

                    // The designer-entered Password wins, and PasswordBinding is consulted only
                    // when it is blank. Both sources are decrypted with the same key from Globals.
                    if (!string.IsNullOrWhiteSpace(Password))
                    {
                        pass = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else if (!string.IsNullOrWhiteSpace(PasswordBinding.Get(context)))
                    {
                        pass = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    // The server name is placed between the http scheme and the /powershell path,
                    // and the Exchange configuration name selects the Exchange session.
                    var connectionInfo = new WSManConnectionInfo(new Uri("http://" + servername + "/powershell?serializationLevel=Full"),
                        "http://schemas.microsoft.com/powershell/Microsoft.Exchange", credentials) { AuthenticationMechanism = AuthenticationMechanism.Kerberos };

                    // Enable-Mailbox on an existing account is tried first. If it returns any
                    // object the mailbox counts as created and New-Mailbox is skipped. An
                    // exception from this call skips the fallback and goes straight to the catch
                    // block.
                    if (!TryCreateMailboxForUser(Name.Get(context), OrganizationalUnit.Get(context), connectionInfo))
                    {
                        // These checks apply only on the fallback path, so an account that already
                        // exists needs neither value.
                        if (string.IsNullOrWhiteSpace(UserPrincipalName.Get(context)))
                        {
                            throw new Exception("Please specify a valid user principal name");
                        }
                        if (string.IsNullOrWhiteSpace(ADDisplayName.Get(context)))
                        {
                            throw new Exception("Please specify a valid display name");
                        }

                        // A new runspace is opened here because the one used by
                        // TryCreateMailboxForUser is disposed before that method returns.
                        using (var runspace = RunspaceFactory.CreateRunspace(connectionInfo))
                        {
                            runspace.Open();

                            PowerShell powerShell = PowerShell.Create();
                            powerShell.Runspace = runspace;

                            var pipeline = runspace.CreatePipeline();
                            // The three identity parameters are always added. The optional ones
                            // below are added only when non-blank, so empty designer fields never
                            // reach the cmdlet as empty strings.
                            var newMailbox = new Command("New-Mailbox");
                            newMailbox.Parameters.Add(new CommandParameter("UserPrincipalName", UserPrincipalName.Get(context)));
                            newMailbox.Parameters.Add(new CommandParameter("DisplayName", ADDisplayName.Get(context)));
                            newMailbox.Parameters.Add(new CommandParameter("Name", Name.Get(context)));

                            if (!string.IsNullOrWhiteSpace(FirstName.Get(context)))
                            {
                                newMailbox.Parameters.Add(new CommandParameter("FirstName", FirstName.Get(context)));
                            }
                            if (!string.IsNullOrWhiteSpace(LastName.Get(context)))
                            {
                                newMailbox.Parameters.Add(new CommandParameter("LastName", LastName.Get(context)));
                            }

                            if (!string.IsNullOrWhiteSpace(MailboxDatabase.Get(context)))
                            {
                                newMailbox.Parameters.Add(new CommandParameter("Database", MailboxDatabase.Get(context)));
                            }

                            if (!string.IsNullOrWhiteSpace(DomainController.Get(context)))
                            {
                                // PowerShell parameter names are case-insensitive, so this
                                // spelling binds the same as DomainController.
                                newMailbox.Parameters.Add(new CommandParameter("Domaincontroller", DomainController.Get(context)));
                            }
                            if (!string.IsNullOrWhiteSpace(OrganizationalUnit.Get(context)))
                            {
                                newMailbox.Parameters.Add(new CommandParameter("OrganizationalUnit", OrganizationalUnit.Get(context)));
                            }

                            if (!string.IsNullOrWhiteSpace(pass))
                            {
                                // createSecuredPass copies the decrypted plain text into a
                                // SecureString before it is handed to the cmdlet.
                                newMailbox.Parameters.Add(new CommandParameter("Password", createSecuredPass(pass)));
                            }

                            // Always sent. A value bool.Parse cannot read throws here, and the
                            // catch block reports the failure.
                            newMailbox.Parameters.Add(new CommandParameter("ResetPasswordOnNextLogon", bool.Parse(ResetPasswordOnNextLogon)));

                            pipeline.Commands.Add(newMailbox);

                            var result = pipeline.Invoke();

                            // Success means at least one object came back and the first one's text
                            // is not blank. That text is included in the tracked message.
                            if ((result.Count > 0) && (!string.IsNullOrWhiteSpace(result[0].ToString())))
                            {
                                Output.Set(context, true);
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    TrackData("", "The new mailbox has been created: " + result[0].ToString(), context);
                                }
                            }
                            else
                            {
                                Output.Set(context, false);
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    TrackData("", "The new mailbox could not be created", context);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Enable-Mailbox returned an object, so the existing account now has a
                        // mailbox. Unlike the New-Mailbox branch, the message carries no returned
                        // text.
                        Output.Set(context, true);
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "The new mailbox has been created", context);
                        }
                    }

                    // Hands the bundle back to the helper. This line is reached only when nothing
                    // above threw.
                    HelperExchange.CloseConnection(session.Get(context), connection);

                }
                catch (Exception ex)
                {
                    // Any failure, including the validation throws above, sets Output to false.
                    // The error text is tracked whatever TrackOutputs says, and only StopOnError
                    // decides whether the workflow faults.
                    Output.Set(context, false);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("", "The new mailbox could not be created", context);
                    }
                    string errorDetails = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // Inner exception text is appended when present, so the tracked and rethrown
                    // messages include both layers.
                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                    {
                        errorDetails += "\n" + "Additional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + errorDetails, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The new exception carries only the composed message text, not the
                        // original exception object.
                        throw new Exception(errorDetails);
                    }
                }
            }
        }

        /// <summary>
        /// Method to create the mailbox for the user
        /// </summary>
        /// <param name="userName">The name of the user</param>
        /// <param name="ou">The organizational unit</param>
        /// <returns>True if the mailbox has been created, otherwise false</returns>
        private bool TryCreateMailboxForUser(string userName, string ou, WSManConnectionInfo connectionInfo)
        {
            // Opens its own runspace and disposes it before returning.
            using (Runspace runspace = RunspaceFactory.CreateRunspace(connectionInfo))
            {
                runspace.Open();

                PowerShell powerShell = PowerShell.Create();
                powerShell.Runspace = runspace;

                PSCommand cmd = new PSCommand();
                cmd.AddCommand("Enable-Mailbox");
                cmd.AddParameter("Identity", userName);
                // Passing false for -Confirm stops the cmdlet from prompting in the
                // non-interactive remote session.
                cmd.AddParameter("confirm", false);
                powerShell.Commands = cmd;

                var result = powerShell.Invoke();
                // An empty result is treated as "not enabled" and sends Execute to the New-Mailbox
                // path. Any returned object counts as success.
                if (result.Count == 0)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Builds the SecureString one character at a time. Execute calls this only with non-blank
        /// text, and the caller receives the new instance.
        /// </summary>
        private SecureString createSecuredPass(string pass)
        {
            SecureString securedPass = new SecureString();
            securedPass.Clear();
            foreach (char c in pass)
            {
                securedPass.AppendChar(c);
            }

            return securedPass;
        }

    }
}
