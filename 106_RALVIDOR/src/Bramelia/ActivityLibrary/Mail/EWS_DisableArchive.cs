/*
 * Disables the archive of an existing mailbox by running remote PowerShell cmdlets over
 * WS-Management. Execute reads the persisted connection from the session argument and builds a
 * Kerberos-authenticated WSManConnectionInfo from the stored credential and host. It then calls
 * MailboxExists, which opens its own runspace and runs get-mailbox. Only when that finds the
 * mailbox does Execute open a second runspace and run Disable-Mailbox with the Archive switch. The
 * result goes to the Output list as error messages, returned properties or a True/False flag. An
 * exception is turned into a tracked message and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Collections.Generic;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.Collections.ObjectModel;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using RALVIDOR.Flowster.ActivityLibrary.Mail.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Mail.Designers;


namespace RALVIDOR.Flowster.ActivityLibrary.Mail
{
    /// <summary>
    /// Enabled, TrackOutputs, StopOnError and TrackData are used below but not declared here, so
    /// they come from RALVIDORActivityBase.
    /// </summary>
    [ActivityTreePathAttribute("Flowster Solutions/Mail/Exchange/Administration")]
    [DisplayName("Disable Archive for Mailbox")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.delete_16x16.png")]
    [CustomDescriptionAttribute("Disables an on-premises archive for existing mailbox")]
    [Designer(typeof(EWSDisableMailboxDesigner))]
    [ShowInToolbox(true)]
    public sealed class EWS_DisableArchive : RALVIDORActivityBase
    {
        public EWS_DisableArchive()
            : base()
        {

        }

        /// <summary>
        /// Execute passes this object to HelperExchange.PersistanceConnectionCheck, reads the
        /// credential from index 1 and the host from index 2 of the returned array, and hands both
        /// back to CloseConnection at the end.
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
        /// Used as the Identity for both the get-mailbox check and Disable-Mailbox. A null, empty
        /// or whitespace value throws before any runspace is opened.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Mailbox Name")]
        [Description("Specify the name of the mailbox whose archive will be disabled")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> MailboxName
        { get; set; }

        /// <summary>
        /// Optional. It is added to Disable-Mailbox only when not blank, and it is never passed to
        /// the get-mailbox existence check.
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
        /// Holds ["False"] when the mailbox is missing or an exception occurs, and ["True"] when
        /// the cmdlet succeeds with no output. Otherwise it holds the error messages when the error
        /// stream has entries, or one "Name: Value" string per returned property.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs whether the archive mailbox has been disabled or not")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<List<string>> Output
        { get; set; }


        protected override void Execute(NativeActivityContext context)
        {
            // All work is skipped, and Output is left unset, unless the inherited Enabled value
            // equals the string form of YesNo.Yes.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // verify if session is valid and get the persisted settings
                    object[] session_values = HelperExchange.PersistanceConnectionCheck(session.Get(context));

                    // get the shared variables
                    PSCredential user = session_values[1] as PSCredential;
                    string ConnectionUrl = session_values[2] as string;

                    #region GET PARAMETERS

                    #endregion

                    if (string.IsNullOrWhiteSpace(MailboxName.Get(context)))
                        throw new Exception("Please specify a valid mailbox name");

                    // The /powershell path and the Microsoft.Exchange shell URI pick the remote
                    // configuration, and the credential comes from the persisted session.
                    WSManConnectionInfo connectionInfo = new WSManConnectionInfo(new Uri(string.Format("http://{0}/powershell", ConnectionUrl)), "http://schemas.microsoft.com/powershell/Microsoft.Exchange", user);
                    connectionInfo.AuthenticationMechanism = AuthenticationMechanism.Kerberos;
                    var connectionConfiguration = RunspaceConfiguration.Create();

                    // The existence check opens its own runspace from the same connection info. A
                    // found mailbox therefore costs two remote sessions.
                    if (!MailboxExists(MailboxName.Get(context), connectionInfo))
                    {
                        // A missing mailbox is reported without throwing, so StopOnError does not
                        // apply and the session is still closed below.
                        Output.Set(context, new List<string>() { "False" });

                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            TrackData("Output", "The specified mailbox could not be found", context);
                    }
                    else
                    {
                        // The using block disposes the runspace even if Open or Invoke throws,
                        // after which the catch reports the failure.
                        using (Runspace runspace = RunspaceFactory.CreateRunspace(connectionInfo))
                        {
                            runspace.Open();

                            PowerShell powerShellCmd = PowerShell.Create();
                            powerShellCmd.Runspace = runspace;

                            PSCommand cmd = new PSCommand();
                            cmd.AddCommand("Disable-Mailbox");
                            cmd.AddParameter("Identity", MailboxName.Get(context));

                            if (!string.IsNullOrWhiteSpace(DomainController.Get(context)))
                                cmd.AddParameter("DomainController", DomainController.Get(context));

                            // Archive is a switch, so adding it by name alone turns it on. Passing
                            // confirm as false suppresses the cmdlet's confirmation prompt.
                            cmd.AddParameter("Archive");
                            cmd.AddParameter("confirm", false);

                            powerShellCmd.Commands = cmd;
                            // Non-terminating errors go to Streams.Error instead of being thrown,
                            // which is why HadErrors is checked next.
                            Collection<PSObject> results = powerShellCmd.Invoke();

                            List<string> exceptions = new List<string>();

                            if (powerShellCmd.HadErrors)
                                foreach (ErrorRecord err in powerShellCmd.Streams.Error)
                                    exceptions.Add(err.Exception.Message);

                            // Errors take precedence over output, and an empty result with no
                            // errors counts as success.
                            if (exceptions.Count != 0)
                                Output.Set(context, exceptions);
                            else if (results.Count == 0)
                                Output.Set(context, new List<string>() { "True" });
                            else
                            {
                                // Each property of each returned object becomes one entry. For
                                // example, a property Name whose value is null yields "Name: ".
                                List<string> items = new List<string>();
                                foreach (PSObject result in results)
                                {
                                    foreach (PSPropertyInfo attribute in result.Properties)
                                    {
                                        items.Add(attribute.Name + ": " + (attribute.Value ?? ""));
                                    }
                                }

                                Output.Set(context, items);
                            }

                            // Entries are tracked under indexed keys Output[0], Output[1] and so
                            // on. The non-error branch reads the list back from Output, so it also
                            // covers the single "True" entry.
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                if (exceptions.Count != 0)
                                {
                                    int i = 0;

                                    foreach (string exception in exceptions)
                                    {
                                        TrackData("Output[" + i.ToString() + "]", exception, context);
                                        i++;
                                    }
                                }
                                else
                                {
                                    int i = 0;

                                    foreach (string item in Output.Get(context))
                                    {
                                        TrackData("Output[" + i.ToString() + "]", item, context);
                                        i++;
                                    }
                                }
                            }

                        }
                    }

                    // Reached only when nothing above threw. An exception jumps straight to the
                    // catch, so CloseConnection does not run on that path.
                    HelperExchange.CloseConnection(session.Get(context), session_values);
                }
                catch (Exception ex)
                {
                    // Every failure lands here, including the blank-name check. Output becomes
                    // ["False"] and the message is tracked under an empty key.
                    Output.Set(context, new List<string>() { "False" });

                    string errorMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    // The inner exception is appended in its full ToString form, which includes
                    // its type and stack trace.
                    if (ex.InnerException != null && (ex.InnerException.ToString().Length > 0))
                        errorMsg = errorMsg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", "Error : " + errorMsg, context);

                    // The rethrown exception carries only the combined message text, not the
                    // original exception.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(errorMsg);
                }
            }
        }

        /// <summary>
        /// Returns true when get-mailbox yields at least one object. Errors that arrive only on the
        /// error stream produce no objects and so count as not found, while an exception propagates
        /// to Execute's catch.
        /// </summary>
        private bool MailboxExists(string mailboxName, WSManConnectionInfo connectionInfo)
        {
            using (Runspace runspace = RunspaceFactory.CreateRunspace(connectionInfo))
            {
                runspace.Open();

                PowerShell powerShellCmd = PowerShell.Create();
                powerShellCmd.Runspace = runspace;

                PSCommand cmd = new PSCommand();
                cmd.AddCommand("get-mailbox");
                cmd.AddParameter("Identity", mailboxName);

                powerShellCmd.Commands = cmd;

                Collection<PSObject> results = powerShellCmd.Invoke();

                if (results.Count == 0)
                    return false;
                else
                    return true;
            }
        }
    }
}
