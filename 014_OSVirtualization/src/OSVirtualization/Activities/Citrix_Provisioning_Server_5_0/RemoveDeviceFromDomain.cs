/*
 * Sends a "RemoveDeviceFromDomain" run command for one device to a Provisioning Server and reports
 * whether the server answered with return code 0. Execute picks a single identifier from name, MAC
 * or ID and adds the domain when given. It calls ExecuteRun through the client obtained from the
 * session argument, then sets a boolean output. Tracking records are written for the result, for
 * each value sent, and for any inner-exception details in the reply. Errors, including a missing
 * identifier, are tracked and rethrown only when StopOnError is Yes.
 */
using System;
using System.Collections.Generic;
using System.Activities;
using System.ComponentModel;

using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.OSVirtualization;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Designers;
using System.Activities.Presentation;

namespace OSVirtualization.Activities.Citrix_Provisioning_Server_5_0
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Remove Device from Domain")]
    [CustomDescriptionAttribute("Removes an existing Device from an Active Directory domain")]
    [ActivityTreePathAttribute("Flowster Solutions/OS Virtualization/Citrix Provisioning Server")]
    [Designer(typeof(RemoveDeviceFromDomainDesigner))]
    [ShowInToolbox(true)]
    public sealed class RemoveDeviceFromDomain : RALVIDORActivityBase
    {
        public RemoveDeviceFromDomain()
            : base()
        {
        }

        #region Parameters
        /// <summary>
        /// None of the three device identifiers is a RequiredArgument. Execute checks at run time
        /// that at least one is non-blank and sends only the first found, in the order name, MAC,
        /// ID. For example, with the name blank and both MAC and ID filled, only deviceMac is sent
        /// and the ID is ignored.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Device ID")]
        [Description("Enter the GUID for the Device to be removed")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> deviceId
        {
            get;
            set;
        }
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Device Name")]
        [Description("Enter the name for the Device to be removed")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> deviceName
        {
            get;
            set;
        }
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Device MAC")]
        [Description("Enter the MAC for the Device to be removed")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> deviceMac
        {
            get;
            set;
        }
        /// <summary>
        /// Passed to HelperPVS both to obtain the command client and, on success, to close it.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument] //the connection is mandatory in order to contact PVS server
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("PVS Host Connection. The Output from Connect to PVS activity should be used as Input for this parameter")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session
        {
            get;
            set;
        }
        /// <summary>
        /// Sent under the key "domain" only when non-blank; otherwise the pair is omitted.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Server Domain")]
        [Description("Domain to remove the Device(s) from. If not included, the first Domain Controller found on the Server is used")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> deviceDomain
        {
            get;
            set;
        }
        #endregion

        #region Outputs
        /// <summary>
        /// Set to true only when the server's returnCode is 0. It is left unset when the activity
        /// is disabled or an exception escapes before that check.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs true if the Device is removed, otherwise false")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> OutputStatus
        {
            get;
            set;
        }
        #endregion

        #region Activity Logic

        /// <summary>
        /// Does nothing unless Enabled equals the text of YesNo.Yes.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.SOAP.CommandSetClient ws = HelperPVS.CheckPersistanceConnection(session.Get(context));

                    // first string is the Parameter of run command, the second is the value for that command
                    List<KeyValuePair<string, string>> listOfRunParameters = new List<KeyValuePair<string, string>>();

                    //One of the device properties must be included in order to remove the device
                    if (!string.IsNullOrWhiteSpace(deviceName.Get(context)))
                    { listOfRunParameters.Add(new KeyValuePair<string, string>("deviceName", deviceName.Get(context))); }
                    else if (!string.IsNullOrWhiteSpace(deviceMac.Get(context)))
                    { listOfRunParameters.Add(new KeyValuePair<string, string>("deviceMac", deviceMac.Get(context))); }
                    else if (!string.IsNullOrWhiteSpace(deviceId.Get(context)))
                    { listOfRunParameters.Add(new KeyValuePair<string, string>("deviceId", deviceId.Get(context))); }
                    else
                    {
                        // Thrown inside the try, so the catch below handles it like a server
                        // error: it is tracked, and rethrown only when StopOnError is Yes.
                        throw new Exception("Please specify one of the Device properties in order to remove it");
                    }

                    //This property is not mandatory as the first domain on the server will be used if the property is not included
                    if (!string.IsNullOrWhiteSpace(deviceDomain.Get(context)))
                    { listOfRunParameters.Add(new KeyValuePair<string, string>("domain", deviceDomain.Get(context))); }
                    //Execute the run command against the server
                    RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.SOAP.MapiReturn ret = ws.ExecuteRun("RemoveDeviceFromDomain", listOfRunParameters.ToArray());

                    //Get the status response message from the PVS Server 
                    string retMessage = ret.message;

                    //check return value from the device removal operation in order for output to be set properly
                    if (ret.returnCode == 0)
                    {
                        // Success is judged solely by return code 0. In this branch a fixed
                        // sentence is tracked instead of the server's message.
                        OutputStatus.Set(context, true);
                        //Write the output to the tracking record
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Output status", "The specified device has been removed", context);
                        }
                    }
                    else
                    {
                        // Any non-zero return code gives false. When TrackOutputs is Yes, the
                        // server's message is tracked for the failure.
                        OutputStatus.Set(context, false);
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Output status", retMessage, context);
                        }
                    }

                    //Write the output to the tracking record
                    foreach (KeyValuePair<string, string> oPair in listOfRunParameters)
                    {
                        // Records each value sent, identifier and domain alike, with an empty
                        // label and regardless of TrackOutputs. Keys are not written, so the
                        // record does not show which identifier was chosen.
                        TrackData("", oPair.Value.ToString(), context);
                    }


                    // Runs only when the reply carries a non-empty inner exception message. It
                    // reads back the boolean just stored in OutputStatus. Because
                    // innerExceptionData is read with ?., a null there adds nothing to the text
                    // rather than throwing.
                    if (ret.innerExceptionMessage != null && ret.innerExceptionMessage != "")
                    {
                        TrackData("", "PVS Message: " + OutputStatus.Get(context).ToString() + " ex message: " + ret.innerExceptionMessage + " ex data: " + ret.innerExceptionData?.ToString() + " ex source: " + ret.innerExceptionSource + " - " + ret.innerExceptionSource, context);
                    }

                    // Closed only on the success path; an exception anywhere above skips this
                    // call.
                    HelperPVS.CloseConnection(session.Get(context), ws);
                }
                catch (Exception ex)
                {
                    // The inner exception's full ToString is appended only when one exists.
                    string ExceptionMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        ExceptionMessage = ExceptionMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    // Always tracked, whatever TrackOutputs holds.
                    TrackData("", ExceptionMessage, context);

                    // When StopOnError is not Yes, the failure is only tracked, OutputStatus may
                    // stay unset, and the workflow continues.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(ExceptionMessage);
                    }
                }
            }
        }
        #endregion

    }
}
