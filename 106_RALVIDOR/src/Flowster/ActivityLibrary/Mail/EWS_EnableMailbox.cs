/*
 * Enables a mailbox for an existing identity by running Enable-Mailbox over remote PowerShell, and
 * reports a Boolean result. Execute gets the credential and host through HelperExchange, opens one
 * Kerberos-authenticated WSMan runspace, runs the cmdlet and sets Output from the number of
 * returned objects. With TrackOutputs Yes it logs a success or failure sentence. Any exception
 * sets Output false and records the composed message, which is rethrown only when StopOnError is
 * Yes. Nothing runs unless Enabled is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Mail.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Mail.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.Mail
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.add_Dir_16x16.png")]
    [DisplayName("Enable Mailbox")]
    [CustomDescriptionAttribute("Enables the specified mailbox")]
    [ActivityTreePathAttribute("Flowster Solutions/Mail/Exchange/Administration")]
    [Designer(typeof(EWSEnableMailboxDesigner))]
    [ShowInToolboxAttribute(true)]
    public sealed class EWS_EnableMailbox : RALVIDORActivityBase
    {
        public EWS_EnableMailbox()
        {

        }

        /// <summary>
        /// Handed to HelperExchange to get the credential and host, and again to close the
        /// connection once the cmdlet is done.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Mailbox Connection. The Output from Connect To Mailbox activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<System.Object> session { get; set; }

        /// <summary>
        /// Required identity passed to Enable-Mailbox. Null, empty or whitespace values cause an
        /// exception that the catch block handles.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Mailbox Name")]
        [Description("Specify the name for the mailbox to be enabled")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> MailboxName { get; set; }

        /// <summary>
        /// Omitted from the cmdlet when blank.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("DomainController")]
        [Description("Enter the DomainController. This parameter is available only in on-premises Exchange 2016. The DomainController parameter specifies the domain controller that's used by this cmdlet to read data from or write data to Active Directory. You identify the domain controller by its fully qualified domain name (FQDN). For example, dc01.contoso.com")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DomainController { get; set; }

        /// <summary>
        /// True only when Enable-Mailbox returns exactly one object; false otherwise or on any
        /// exception.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs whether the mailbox has been enabled or not")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Boolean> Output { get; set; }


        protected override void Execute(NativeActivityContext context)
        {

            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Only elements 1 and 2 are read. A mismatched type becomes null through "as",
                    // so a bad credential or host surfaces later, when connecting.
                    object[] PersistanceCheck = HelperExchange.PersistanceConnectionCheck(session.Get(context));
                    PSCredential credentialsSession = PersistanceCheck[1] as PSCredential;
                    string hostSesion = PersistanceCheck[2] as string;

                    if (string.IsNullOrWhiteSpace(MailboxName.Get(context)))
                    {
                        throw new Exception("Please specify a valid mailbox name");
                    }

                    WSManConnectionInfo connectionInfo = new WSManConnectionInfo(
                        new Uri(string.Format("http://{0}/powershell", hostSesion)),
                        "http://schemas.microsoft.com/powershell/Microsoft.Exchange", credentialsSession);
                    connectionInfo.AuthenticationMechanism = AuthenticationMechanism.Kerberos;
                    RunspaceConfiguration.Create();



                    // The runspace is disposed when the using block ends, before the connection is
                    // closed through HelperExchange.
                    using (Runspace runspace = RunspaceFactory.CreateRunspace(connectionInfo))
                    {
                        runspace.Open();
                        PowerShell ps = PowerShell.Create();
                        ps.Runspace = runspace;

                        PSCommand command = new PSCommand();
                        command.AddCommand("Enable-Mailbox");
                        command.AddParameter("Identity", MailboxName.Get(context));
                        if (!string.IsNullOrWhiteSpace(DomainController.Get(context)))
                        {
                            command.AddParameter("DomainController", DomainController.Get(context));
                        }
                        // Suppresses the cmdlet's confirmation prompt.
                        command.AddParameter("confirm", false);

                        ps.Commands = command;

                        var result = ps.Invoke();
                        // One object gives true, while zero or two give false. The error stream is
                        // not checked, so a call that writes non-terminating errors but returns
                        // one object still counts as true.
                        if (result.Count == 1)
                        {
                            
                            Output.Set(context, true);
                        }
                        else
                        {
                            
                            Output.Set(context, false);
                        }

                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // Reads back the value just stored to choose the tracked sentence.
                            if (Output.Get(context))
                            {
                                TrackData("Output", "The specified mailbox has been enabled", context);
                            }
                            else
                            {
                                TrackData("Output", "Enable operation failed", context);
                            }
                        }

                    }
                    // Runs only when no exception was thrown in the try block.
                    HelperExchange.CloseConnection(session.Get(context),PersistanceCheck);
                }
                catch (Exception e_)
                {
                    // Set before the message is built so Output is defined even when the error is
                    // not rethrown.
                    Output.Set(context, false);
                    string errorMessage = "An error has occurred. The error is \"" + e_.Message.ToString() + "\"";
                    // The inner exception's full ToString text, stack trace included, is appended
                    // on a second line when present.
                    if (e_.InnerException != null && e_.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + e_.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + errorMessage, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Only the composed text is kept; the caught exception is not attached as
                        // the inner exception.
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
        /// <summary>
        /// Opens its own runspace with the given connection info and returns true when get-mailbox
        /// yields at least one object. Exceptions propagate to the caller.
        /// </summary>
        private bool MailboxExists(string mailboxName, WSManConnectionInfo connectionInfo)
        {
            using (Runspace runspace = RunspaceFactory.CreateRunspace(connectionInfo))
            {
                runspace.Open();
                PowerShell ps = PowerShell.Create();
                ps.Runspace = runspace;
                PSCommand command = new PSCommand();
                command.AddCommand("get-mailbox");
                command.AddParameter("Identity", mailboxName);
                ps.Commands = command;

                var result = ps.Invoke();
                if (result.Count == 0)
                    return false;
                return true;
            }
        }
    }

   
}
