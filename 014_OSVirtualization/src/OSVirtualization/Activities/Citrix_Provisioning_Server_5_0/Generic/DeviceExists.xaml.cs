/*
 * A workflow activity asks a Citrix Provisioning Server farm, through the SOAP command client,
 * whether a device matching one criterion exists, and writes the answer to a boolean output.
 * Execute picks the criterion by priority (name, then MAC, then ID) and sends one Device get
 * request with that single criterion. It maps a zero return code to true and any other code to
 * false, then hands the client back to HelperPVS to close. Any failure along the way becomes one
 * combined message, which is tracked and then rethrown or swallowed depending on StopOnError.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Collections.Generic;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.ObjectModel;
using RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Designers;
using RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.SOAP;
using RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Classes;

namespace OSVirtualization.Activities.Citrix_Provisioning_Server_5_0.Generic
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [System.ComponentModel.DisplayName("Device Exists")]
    [CustomDescriptionAttribute("Checks if the device exists in a Citrix Provisioning Server farm")]
    [System.ComponentModel.Designer(typeof(DeviceExistsDesigner))]
    [ActivityTreePathAttribute("Flowster Solutions/OS Virtualization/Citrix Provisioning Server")]
    [ShowInToolboxAttribute(true)]
    public sealed class DeviceExists : RALVIDORActivityBase
    {
        public DeviceExists()
        {

        }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Device ID")]
        [Description("Enter the GUID for the Device to check if exists")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> deviceId { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Device Name")]
        [Description("Enter the name for the Device to check if exists. If this parameter is specified, the 'Device Id' and the 'Device MAC' will be skipped")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> deviceName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Device MAC")]
        [Description("Enter the MAC for the Device to check if exists. If the 'Device Name' is not specified, this parameter takes precedence over the 'Device ID'")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> deviceMac { get; set; }

        /// <summary>
        /// The value is handed unchanged to HelperPVS twice, once to obtain the client and once to
        /// close it, so the same object must serve both calls.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("PVS Host connection." +
        "The Output from Connect to PVS activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        /// <summary>
        /// This output is set only on paths that reach the return-code check; if an exception
        /// occurs first, including the case where no criterion is given, it stays unset.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs true if the Device exists, otherwise false")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> OutputStatus { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // The whole body runs only when Enabled holds the text of YesNo.No; any other value
            // makes the activity do nothing.
            if (Enabled.Equals(YesNoEditor.YesNo.No.ToString()))
            {
                try
                {
                    // Every later service call goes through this client, and the same session and
                    // client pair is passed to CloseConnection at the end.
                    CommandSetClient CommandSetClient = HelperPVS.CheckPersistanceConnection(session.Get(context));
                    Collection<Collection<string>> outCollections = new Collection<Collection<string>>();
                    // ExecuteGet assigns this variable through its out parameter, so the array
                    // created here is replaced by whatever the call returns.
                    KeyValuePair<string, string>[][] deviceOutCollections = new KeyValuePair<string, string>[10][];
                    // An empty array is passed as the last argument of ExecuteGet.
                    string[] fieldsAnd = new string[0];
                    // Exactly one criterion is sent, and the branches below fill its single slot.
                    KeyValuePair<string, string>[] rowCriteriaCollection = new KeyValuePair<string, string>[1];

                    // The priority is name, then MAC, then ID. For example, with a whitespace-only
                    // name and both a MAC and an ID given, the name fails the IsNullOrWhiteSpace
                    // test, the MAC becomes the criterion and the ID is ignored.
                    if (!string.IsNullOrWhiteSpace(deviceName.Get(context)))
                    {
                        rowCriteriaCollection[0] = new KeyValuePair<string, string>("deviceName", deviceName.Get(context));
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(deviceMac.Get(context)))
                        {
                            rowCriteriaCollection[0] = new KeyValuePair<string, string>("deviceMac", deviceMac.Get(context));
                        }
                        else
                        {
                            if (!string.IsNullOrWhiteSpace(deviceId.Get(context)))
                            {
                                rowCriteriaCollection[0] = new KeyValuePair<string, string>("deviceId", deviceId.Get(context));
                            }
                            else
                            {
                                // This is thrown inside the try, so the catch below turns it into
                                // the tracked message that starts with "An error has occurred."
                                // rather than letting it escape as is.
                                throw new Exception("Please specify one of the Device properties in order to find it");
                            }
                        }
                    }

                    // The request targets the Device object type with the one criterion;
                    // afterwards only the return code and message are used, not the returned rows.
                    MapiReturn ret = CommandSetClient.ExecuteGet(out deviceOutCollections, "Device", rowCriteriaCollection, null, true, fieldsAnd);

                    // A return code of zero counts as found; any non-zero code yields false
                    // instead of an exception.
                    if (ret.returnCode == 0)
                    {
                        OutputStatus.Set(context, true );

                        if (TrackOutputs.Equals(YesNoEditor.YesNo.No.ToString()))
                        {
                            TrackData("Output status", "The specified device exists", context);
                        }
                    }
                    else
                    {
                        OutputStatus.Set(context, false);

                        // When the lookup fails, the service's message becomes the tracked text.
                        string OutputValue = ret == null ? "Device could not be found" : ret.message;
                        if (TrackOutputs.Equals(YesNoEditor.YesNo.No.ToString()))
                        {
                            TrackData("Output status", OutputValue, context);
                        }
                    }

                    
                    // Closing happens only on the normal path; an exception thrown earlier jumps
                    // to the catch and skips this call.
                    HelperPVS.CloseConnection(session.Get(context), CommandSetClient);


                }
                catch (Exception ex)
                {
                    string ErrMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The inner exception is rendered with ToString, so the text includes its type
                    // and stack trace as well as its message.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        ErrMsg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", ErrMsg, context);

                    // The new exception carries only the combined text, without the original
                    // exception object or type. With any other StopOnError value the error is only
                    // tracked and the workflow continues.
                    if (StopOnError.Equals(YesNoEditor.YesNo.No.ToString()))
                    {
                        throw new Exception(ErrMsg);
                    }
                }
            }
        }


    }
}
