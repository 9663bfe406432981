/*
 * Turns on the archive for an existing Exchange mailbox by running Enable-Mailbox with the Archive
 * switch over remote PowerShell. Execute gets the credential and host through HelperExchange,
 * opens one Kerberos-authenticated WSMan runspace and invokes the cmdlet. It turns the outcome
 * into a list of strings: the error messages when the error stream has entries, a single "True"
 * when nothing is returned, and otherwise every property of every returned object as "Name:
 * value". With TrackOutputs Yes, each list element is tracked under an indexed key. Exceptions set
 * Output to a single "False" and are rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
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
    /// <summary>
    /// Shares EWSEnableMailboxDesigner with the Enable Mailbox activity and sits in the same
    /// Exchange Administration tree path.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.add_Dir_16x16.png")]
    [DisplayName("Enable Archive for Mailbox")]
    [CustomDescriptionAttribute("Enables an on-premises archive for existing mailbox")]
    [ActivityTreePathAttribute("Flowster Solutions/Mail/Exchange/Administration")]
    [Designer(typeof(EWSEnableMailboxDesigner))]
    [ShowInToolboxAttribute(true)]
    public sealed class EWS_EnableArchive : RALVIDORActivityBase
    {
        public EWS_EnableArchive()
        {

        }

        /// <summary>
        /// Passed to HelperExchange both to get the credential and host and to close the connection
        /// after the cmdlet has run.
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
        /// Required. Whitespace-only or empty values are rejected inside Execute, which routes them
        /// through the catch block.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Mailbox Name")]
        [Description("Specify the name of the mailbox whose archive will be enabled")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> MailboxName { get; set; }

        /// <summary>
        /// Forwarded to the cmdlet only when it holds non-whitespace text.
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
        /// Callers must read the contents, not just the presence of a value. "True" and "False" are
        /// plain strings, and the same argument can instead hold error messages or property lines.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs whether the archive mailbox has been enabled or not")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<string>> Output { get; set; }



        protected override void Execute(NativeActivityContext context)
        {

            // When Enabled is not "Yes" the activity does nothing and leaves Output unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Elements 1 and 2 supply the credential and host; "as" turns a mismatched
                    // type into null rather than an exception. The array is kept for the
                    // CloseConnection call.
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



                    // No existence check is made first, so an unknown identity shows up only
                    // through the cmdlet's errors or an exception.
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
                        // Added without a value, so it is sent as a switch parameter.
                        command.AddParameter("Archive");
                        // Suppresses the cmdlet's confirmation prompt.
                        command.AddParameter("confirm", false);


                        ps.Commands = command;

                        var result = ps.Invoke();
                        List<string> errorList = new List<string>();
                        // Non-terminating errors do not make Invoke throw. They are collected here
                        // from the error stream, one message per ErrorRecord.
                        if (ps.HadErrors)
                        {
                            foreach (var r in ps.Streams.Error)
                            {
                                errorList.Add(r.Exception.Message);
                            }
                        }

                        // Errors win over any returned objects. For example, one error "X" plus
                        // one returned object gives Output ["X"], not the object's properties.
                        if (errorList.Count != 0)
                        {
                            Output.Set(context, errorList);
                        }
                        else if (result.Count == 0)
                        {

                            Output.Set(context, new List<string> { "True" });
                        }
                        else
                        {
                            List<string> opList = new List<string>();

                            foreach (var item in result)
                            {
                                foreach (PSPropertyInfo mbItem2 in item.Properties)
                                {

                                    // For example, an object with Name = "u1" and a null Archive
                                    // adds "Name: u1" and "Archive: ". Objects are flattened into
                                    // one list with no separator between them.
                                    opList.Add(mbItem2.Name + ": " + (mbItem2.Value ?? ""));
                                }
                            }

                            Output.Set(context, opList);
                        }

                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // Keys run "Output[0]", "Output[1]", and so on. After an empty result,
                            // the single tracked entry is Output[0] = "True".
                            if (errorList.Count != 0)
                            {
                                int index = 0;
                                foreach (var err in errorList)
                                {
                                    TrackData("Output[" + index.ToString() + "]", err, context);
                                    index++;
                                }

                            }
                            else
                            {
                                int index = 0;
                                // Reads the list just stored in Output, so this covers both the
                                // "True" case and the property-line case.
                                foreach (var op in Output.Get(context))
                                {
                                    TrackData("Output[" + index.ToString() + "]", op, context);
                                    index++;
                                }
                            }


                        }

                    }
                    // Skipped when an exception reaches the catch block.
                    HelperExchange.CloseConnection(session.Get(context),PersistanceCheck);
                }
                catch (Exception e_)
                {
                    // Replaces any list already stored earlier in the try block with the single
                    // string "False".
                    Output.Set(context, new List<string> { "False" });
                    string errorMessage = "An error has occurred. The error is \"" + e_.Message.ToString() + "\"";
                    if (e_.InnerException != null && e_.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + e_.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + errorMessage, context);
                    // The rethrown exception holds only the composed message text.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
        /// <summary>
        /// Runs get-mailbox in a runspace it opens and disposes itself, and returns true when at
        /// least one object comes back.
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
