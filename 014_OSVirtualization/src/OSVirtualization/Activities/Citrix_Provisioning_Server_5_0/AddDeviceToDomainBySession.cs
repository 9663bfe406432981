/*
 * Runs the AddDeviceToDomain command on a provisioning server through a SOAP command client, which
 * it gets from a session object produced by an earlier connect activity. Execute builds a list of
 * name/value pairs from whichever of the device name, domain and OU arguments are non-empty. It
 * sends that list with ExecuteRun, writes the returned message to OutputStatus and logs details
 * through TrackData. The client is obtained from the session first and handed back to
 * HelperPVS.CloseConnection with the same session as the last step. When Enabled is not Yes
 * nothing runs; failures become a tracked message and are rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Classes;
using RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using SOAP = RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.SOAP;

namespace OSVirtualization.Activities.Citrix_Provisioning_Server_5_0
{
    /// <summary>
    /// Adds the Device By Session
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Add Device to Domain")]
    [CustomDescription("Creates an Active Directory Machine Account for an existing Device on a Citrix Provisioning Server farm")]
    [ActivityTreePath("Flowster Solutions/OS Virtualization/Citrix Provisioning Server")]
    [Designer(typeof(AddDeviceToDomainBySessionDesigner))]
    [ShowInToolbox(true)]
    public sealed class AddDeviceToDomainBySession : RALVIDORActivityBase
    {
        /// <summary>
        /// No defaults are seeded here, unlike the generic activities, so every argument starts
        /// unset until the designer fills it.
        /// </summary>
        public AddDeviceToDomainBySession()
        {
            
        }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Device Name")]
        [Description("Enter the name of an existing device")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> deviceName { get; set; }

        /// <summary>
        /// Typed as object so any workflow variable can be bound; the value is passed unchanged to
        /// HelperPVS both when getting the client and when closing it.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("PVS Host Connection. The Output from Connect to PVS activity should be used as Input for this parameter")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session
        {
            get;
            set;
        }

        /// <summary>
        /// Optional; when null or empty, the "domain" key is left out of the record entirely rather
        /// than sent blank.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Server Domain")]
        [Description("Domain to add the Device(s) to. If not included, the first Domain Controller found on the Server is used")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> deviceDomain { get; set; }

        /// <summary>
        /// The OU text is sent as one value; the comma and backslash rules in the description are
        /// not parsed or split anywhere in this class.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Device OU")]
        [Description("This parameter is optional. Enter the Organizational Unit to add the Device to within the Domain named above. If more than one is needed, put a comma between them. If a comma is needed in the name, put a \\ in front of it. For example: namewith\\,comma for nested, the child goes first. - example: \"ChildOU_Name,parentOU_Name\"")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ou { get; set; }
        
        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs the activity execution result")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputStatus { get; set; }

        #region Main Execute

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared with the string form of YesNo.Yes, so any other value skips the
            // whole body without setting outputs or tracking anything.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    SOAP.CommandSetClient commandClient = HelperPVS.CheckPersistanceConnection(session.Get(context));

                    // Pairs are keyed by the parameter names sent to the command, and only
                    // supplied values are added. For example, device "VM01" with no domain or OU
                    // yields the single pair ("deviceName", "VM01").
                    List<KeyValuePair<string, string>> record = new List<KeyValuePair<string, string>>();

                    if (deviceName.Get(context) != null && deviceName.Get(context) != "")
                    {
                        record.Add(new KeyValuePair<string, string>("deviceName", deviceName.Get(context)));
                    }
                    if (deviceDomain.Get(context) != null && deviceDomain.Get(context) != "")
                    {
                        record.Add(new KeyValuePair<string, string>("domain", deviceDomain.Get(context)));
                    }
                    if (ou.Get(context) != null && ou.Get(context) != "")
                    {
                        record.Add(new KeyValuePair<string, string>("organizationUnit", ou.Get(context)));
                    }

                    // The command name is fixed; ToArray turns the list into the array form the
                    // SOAP client method takes.
                    SOAP.MapiReturn retVal = commandClient.ExecuteRun("AddDeviceToDomain", record.ToArray());
                    string message = retVal.message.ToString();

                    // OutputStatus is always set on success; TrackOutputs only decides whether it
                    // is also logged.
                    this.OutputStatus.Set(context, message);
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        base.TrackData("Output Status", message, context);
                    }
                    // Every value that was sent is tracked with an empty label whatever
                    // TrackOutputs says, so the log shows the inputs but not their keys.
                    foreach (KeyValuePair<string, string> pair in record)
                    {
                        base.TrackData("", pair.Value.ToString(), context);
                    }

                    // An inner exception message in the reply is only logged as one combined line.
                    // It does not raise an error or change OutputStatus, so the caller still sees
                    // the plain status message.
                    if (retVal.innerExceptionMessage != null && retVal.innerExceptionMessage != "")
                    {
                        base.TrackData("", "PVS Message: " + this.OutputStatus.Get(context).ToString() + " ex message: " + retVal.innerExceptionMessage + " ex data: " + retVal.innerExceptionData?.ToString() + " ex source: " + retVal.innerExceptionSource + " - " + retVal.innerExceptionSource, context);
                    }

                    

                    // Releases the client through the same session object it came from; this is
                    // the last step of the try block.
                    HelperPVS.CloseConnection(session.Get(context), commandClient);
                }
                catch (Exception ex)
                {
                    // Exception.ToString on the inner exception includes its type and stack trace,
                    // so the tracked message can be long.
                    string message = "An error has occurred. The error is \"" + ex.Message + "\"";
                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                    {
                        message += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    }
                    base.TrackData("", message, context);

                    // The rethrown exception is a new plain Exception that carries only the
                    // composed text, not the original exception type. Otherwise the activity
                    // completes normally with whatever outputs were set before the failure.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {

                        throw new Exception(message);
                    }

                }
            }
        }
        #endregion
    }
}
