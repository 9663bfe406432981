/*
 * Lists mailboxes by running the Get-MailBox cmdlet in a remote PowerShell runspace. The
 * credential and host for that runspace come from the session array. Elements 1 and 2 of the array
 * are used here, not the ExchangeService at element 0. Each returned object is turned into a
 * string and collected into Output, and each one can be tracked under an indexed label. The same
 * Enabled, error message and StopOnError pattern as the other mail activities wraps the whole
 * call.
 */
using System;
using System.Collections.ObjectModel;
using System.Activities;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Security;
using VariableModifiers = System.Int32;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.Management.Automation;
using System.Management.Automation.Runspaces;


namespace RALVIDOR.Flowster.ActivityLibrary.Mail
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("List Mailboxes")]
    [CustomDescriptionAttribute("List all the mailboxes")]
    [ActivityTreePath("Flowster Solutions/Mail/Exchange/Administration")]
    [System.ComponentModel.Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.Mail.Designers.EWSListMailboxesDesigner))]
    [ShowInToolbox(true)]
    public sealed class EWS_ListMailboxes : RALVIDORActivityBase
    {
        public EWS_ListMailboxes()
        {

        }


        
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Mailbox Connection. The Output from Connect To Mailbox activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [RequiredArgument()]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<object> session
        {
            get;
            set;
        }

        /// <summary>
        /// Optional. A blank value leaves the cmdlet's own choice of domain controller in place,
        /// because the parameter is then not added.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("DomainController")]
        [Description("Enter the DomainController. This parameter is available only in on-premises Exchange 2016. The DomainController parameter specifies the domain controller that's used by this cmdlet to read data from or write data to Active Directory. You identify the domain controller by its fully qualified domain name (FQDN). For example, dc01.contoso.com")]
        [DefaultValue("")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<string> DomainController
        {
            get;
            set;
        }

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of strings containing the names of every mailbox found")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<Collection<string>> Output
        {
            get;
            set;
        }

        protected override void Execute(NativeActivityContext context)
        {

            // Nothing runs, and Output stays unset, unless Enabled is exactly "Yes".
            if (Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {



                    object[] oSessObjectArray = Classes.HelperExchange.PersistanceConnectionCheck(session.Get(context));
                    // The "as" casts give null rather than throwing when element 1 or element 2
                    // has another type. The connection then fails later, inside the try block.
                    PSCredential oPSCredential = oSessObjectArray[1] as PSCredential;
                    string sHostURI = oSessObjectArray[2] as string;

                    Collection<string> outputList = new Collection<string>();

                    // The host string is placed directly into the URI's host part, together with a
                    // /powershell path and a query asking for full serialization. A null host
                    // gives an empty host part, and the Uri constructor rejects it.
                    WSManConnectionInfo oConnectionInfo = new WSManConnectionInfo(new Uri(string.Format("http://{0}/powershell?serializationLevel=Full", sHostURI)),
                                               @"http://schemas.microsoft.com/powershell/Microsoft.Exchange", oPSCredential);
                    // Kerberos authentication is forced here, so the supplied credential must work
                    // under Kerberos for the host given.
                    oConnectionInfo.AuthenticationMechanism = AuthenticationMechanism.Kerberos;

                    // The using block disposes the runspace once the pipeline has run, even when
                    // Invoke throws.
                    using (Runspace runSpace = RunspaceFactory.CreateRunspace(oConnectionInfo))
                    {
                        runSpace.Open();

                        PowerShell powershell = PowerShell.Create();
                        powershell.Runspace = runSpace;
                        // The cmdlet runs through this pipeline, which is created on the opened
                        // remote runspace.
                        Pipeline pipeLine = runSpace.CreatePipeline();

                        //Get the command mailbox  
                        Command myCommand = new Command("Get-MailBox");
                        //Add the Parameters  
                        if (!string.IsNullOrWhiteSpace(DomainController.Get(context)))
                        {
                            // The cmdlet receives the value as it was entered, for example "dc01"
                            // becomes -Domaincontroller dc01.
                            myCommand.Parameters.Add(new CommandParameter("Domaincontroller", DomainController.Get(context)));
                        }
                        pipeLine.Commands.Add(myCommand);

                        // Invoke blocks until the remote command finishes. Each PSObject's
                        // ToString becomes one entry, in the order returned.
                        foreach (PSObject result in pipeLine.Invoke())
                        {
                            outputList.Add(result.ToString());
                        }

                        // An empty collection is set, not null, when no mailboxes come back.
                        Output.Set(context, outputList);

                        if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        {
                            // Labels run from Mailbox[0] upward. Three results, for example, give
                            // Mailbox[0], Mailbox[1] and Mailbox[2].
                            for (int i = 0; i < outputList.Count; i++)
                            {
                                TrackData("Mailbox["+ i.ToString() +"]", outputList[i], context);
                            }
                        }
                    }

                    // Called after the using block, so the runspace is already disposed before the
                    // session is closed.
                    Classes.HelperExchange.CloseConnection(session.Get(context), oSessObjectArray);

                }
                catch (Exception e)
                {
                    // The inner exception is added through ToString, so its type and stack trace
                    // appear as well as its message.
                    string errorMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        errorMessage = errorMessage + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    this.TrackData("", "Error : " + errorMessage, context);

                    // Without StopOnError set to "Yes", a failure leaves Output unset and the
                    // workflow goes on.
                    if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new System.Exception(errorMessage);
                    }
                }
            }

        }

    }
}
