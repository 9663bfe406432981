/*
 * Workflow activity that takes the mailbox away from an Exchange user through remote PowerShell,
 * either by detaching it or by deleting it together with the account. Execute resolves credentials
 * and the server name from the session's connection bundle and builds a Kerberos WSMan connection
 * to the Exchange endpoint. It then asks MailboxExists whether get-mailbox finds the identity. A
 * missing mailbox gives Output false with no removal attempt. Otherwise RemoveADUser chooses
 * between Remove-Mailbox with -Permanent and -Force, or Disable-Mailbox. Errors set Output to
 * false, are always tracked, and are rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;

using System.Activities.Presentation.PropertyEditing;

using Microsoft.Exchange.WebServices.Data;
using OpenPop.Pop3;
using System.Security;

using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Mail.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Mail.Designers;
using RALVIDOR.Helpers.Cryptography;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Management.Automation.Remoting;

namespace RALVIDOR.Flowster.ActivityLibrary.Mail
{
	[Designer(typeof(EWSRemoveMailboxDesigner))]
    [CustomDescription("Removes the specified mailbox")]
    [ActivityTreePath("Flowster Solutions/Mail/Exchange/Administration")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.delete_16x16.png")]
    [DisplayName("Remove Mailbox")]
    [ShowInToolbox(true)]
    public sealed class EWS_RemoveMailbox : RALVIDORActivityBase
    {
        /// <summary>
        /// Defaults RemoveADUser to the False option, so the default action is Disable-Mailbox and
        /// bool.Parse in Execute has a valid value.
        /// </summary>
        public EWS_RemoveMailbox()
        {
            RemoveADUser = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
        }

		#region Arguments

		//This section exposes the Arguments that are visible in the Flowster Activity Editor within Flowster Studio
        /// <summary>
        /// Connection for this mailbox.
        /// </summary>       
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Mailbox Connection. The Output from Connect To Mailbox activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        /// <summary>
        /// Name of mailbox to be removed.
        /// </summary>        
        [Category("Parameters")]
        [DisplayName("Mailbox Name")]
        [Description("Specify the name for the mailbox to be removed")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> MailboxName { get; set; }

        [Category("Parameters")]
        [DisplayName("DomainController")]
        [Description("Enter the DomainController. This parameter is available only in on-premises Exchange 2016. The DomainController parameter specifies the domain controller that's used by this cmdlet to read data from or write data to Active Directory. You identify the domain controller by its fully qualified domain name (FQDN). For example, dc01.contoso.com")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DomainController { get; set; }

        /// <summary>
        /// Text chosen through the true/false editor. True selects Remove-Mailbox, which deletes
        /// the account as well, and False selects Disable-Mailbox.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Remove AD User")]
        [Description("Choose whether you want to remove the AD User as well, or not")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string RemoveADUser { get; set; }

        /// <summary>
        /// Output the task execution result. 
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs whether the mailbox has been removed or not")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

		#endregion

		protected override void Execute(NativeActivityContext context)
		{
			if (Enabled == YesNoEditor.YesNo.Yes.ToString())
			{
				try
				{
					var connection = HelperExchange.PersistanceConnectionCheck(session.Get(context));
					var credentials = connection[1] as PSCredential;
					string servername = connection[2] as string;

					// Parsed before the mailbox name is validated, so an unparsable value fails
					// first and lands in the catch block.
					bool removeAdUser = bool.Parse(RemoveADUser);

					if (string.IsNullOrWhiteSpace(MailboxName.Get(context)))
					{
						throw new Exception("Please specify a valid mailbox name");
					}

					// Unlike the create activity, this URI carries no query string after the
					// /powershell path.
					var connectionInfo = new WSManConnectionInfo(new Uri("http://" + servername + "/powershell"),
						"http://schemas.microsoft.com/powershell/Microsoft.Exchange", credentials) { AuthenticationMechanism = AuthenticationMechanism.Kerberos };

					RunspaceConfiguration runspaceConfiguration = RunspaceConfiguration.Create();

					// The existence check runs in its own runspace before any destructive command,
					// so an identity that is not found ends with Output false and nothing removed.
					if (!MailboxExists(MailboxName.Get(context), connectionInfo))
					{
						Output.Set(context, false);
						if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
						{
							TrackData("Output", "The specified mailbox could not be found", context);
						}
					}
					else
					{

						using (Runspace runspace = RunspaceFactory.CreateRunspace(connectionInfo))
						{
							runspace.Open();

							PowerShell powerShell = PowerShell.Create();
							powerShell.Runspace = runspace;

							PSCommand cmd = new PSCommand();
                            
                            // On the removal path -Permanent is set to true and -Force is added as
                            // a bare switch. Disable-Mailbox gets neither.
                            if (removeAdUser)
                            {
                                cmd.AddCommand("Remove-Mailbox");
                                cmd.AddParameter("permanent", true);
                                cmd.AddParameter("force");
                            }
                            else
                            {
                                cmd.AddCommand("Disable-Mailbox");
                            }

							cmd.AddParameter("Identity", MailboxName.Get(context));

							if (!string.IsNullOrWhiteSpace(DomainController.Get(context)))
							{
								cmd.AddParameter("DomainController", DomainController.Get(context));
							}

							// Passing false for -Confirm stops either cmdlet from prompting in the
							// remote session.
							cmd.AddParameter("confirm", false);
							powerShell.Commands = cmd;

							var result = powerShell.Invoke();
							// Success is judged by an empty result: no returned objects sets
							// Output to true, and any returned object sets it to false.
							if (result.Count == 0)
							{
								Output.Set(context, true);
							}
							else
							{
								Output.Set(context, false);
							}
							if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
							{
								// The message is chosen by reading back the Output value just set,
								// so the tracked text matches the result.
								if (Output.Get(context))
								{
									TrackData("Output", "The specified mailbox has been removed", context);
								}
								else
								{
									TrackData("Output", "Remove operation failed", context);
								}
							}
						}
					}
					// Reached after both the not-found branch and the removal branch, but not
					// after an exception.
					HelperExchange.CloseConnection(session.Get(context), connection);
				}
				catch (Exception ex)
				{
					// Unlike the create activity, TrackOutputs is not checked here, and only the
					// error message is tracked.
					Output.Set(context, false);
					string errorDetails = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
					if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
					{
						errorDetails += "\n" + "Additional error info: \"" + ex.InnerException.ToString() + "\"";
					}
					TrackData("", "Error : " + errorDetails, context);
					if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
					{
						throw new Exception(errorDetails);
					}
				}
			}
		}

        /// <summary>
        /// Method to check if the mailbox exists
        /// </summary>
        /// <param name="mailboxName">The name of the mailbox</param>
        /// <returns>True if the mailbox exists, otherwise false</returns>
        private bool MailboxExists(string mailboxName, WSManConnectionInfo connectionInfo)
        {
            using (Runspace runspace = RunspaceFactory.CreateRunspace(connectionInfo))
            {
                runspace.Open();

                PowerShell powerShell = PowerShell.Create();
                powerShell.Runspace = runspace;

                PSCommand cmd = new PSCommand();
                cmd.AddCommand("get-mailbox");
                cmd.AddParameter("Identity", mailboxName);
                powerShell.Commands = cmd;

                var result = powerShell.Invoke();
                // An empty get-mailbox result means the mailbox is not found, and any returned
                // object counts as existing. An exception here propagates to Execute's catch
                // block.
                if (result.Count == 0)
                {
                    return false;
                }
                return true;
            }
        }
	}
}
