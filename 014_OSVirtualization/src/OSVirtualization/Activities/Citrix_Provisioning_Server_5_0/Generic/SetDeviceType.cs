/*
 * Changes the type of one existing device on the provisioning server through a generic SOAP set
 * call. Exactly one lookup key is chosen from the device name, MAC or ID, in that priority. The
 * integer type is sent as the single "Type" parameter on the "Device" object. A zero return code
 * sets OutputStatus to true, and any other code sets it to false and tracks the server's message.
 * A missing key, or any failure, goes to the shared error handling, which rethrows only when
 * StopOnError is "Yes".
 */
using RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Classes;
using RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;

namespace OSVirtualization.Activities.Citrix_Provisioning_Server_5_0.Generic
{    
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Set Device Type")]
    [CustomDescription("Set a new type for an existing Device")]
    [ActivityTreePath("Flowster Solutions/OS Virtualization/Citrix Provisioning Server")]
    [Designer(typeof(SetDeviceTypeDesigner))]
    [ShowInToolbox(true)]
    public sealed class SetDeviceType : RALVIDORActivityBase
    {
        /// <summary>
        /// Unlike the generic activities, no defaults are set here, so the inputs come only from
        /// the designer bindings.
        /// </summary>
        public SetDeviceType()
        {
        }
         
        #region Inputs definition


        #region deviceType property
        /// <summary>
        /// Specify the Device type (Test,Production ...)
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Device Type")]
        [Description("Specify the type for the existing device. Allowed values are: 0 - Production , 1 - Test and 2 - Maintenance  ")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> deviceType
        {
            get;
            set;
        }
        #endregion

        #region deviceId property
        /// <summary>
        /// Enter the GUID for the Device
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Device ID")]
        [Description("Enter the GUID for the Device")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> deviceId
        {
            get;
            set;
        }
        #endregion

        #region deviceName property
        /// <summary>
        /// Device Name
        /// Enter the name for the Device. If this parameter is specified, the 'Device Id' and the 'Device Mac' will be skipped
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Device Name")]
        [Description("Enter the name for the Device. If this parameter is specified, the 'Device Id' and the 'Device MAC' will be skipped ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> deviceName
        {
            get;
            set;
        }
        #endregion

        #region deviceMac property
        /// <summary>
        /// Device Mac.
        /// this parameter takes precedence over the 'Device Id'
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Device MAC")]
        [Description("Enter the MAC for the Device. If the 'Device Name' is not specified, this parameter takes precedence over the 'Device ID'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> deviceMac
        {
            get;
            set;
        }
        #endregion

        #region session property
        /// <summary>
        /// PVS Host connection.The Output from Connect to PVS activity should be used as Input here
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("PVS Host connection.The Output from Connect to PVS activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session
        {
            get;
            set;
        }
        #endregion


        #endregion
        #region Outputs definition

        #region OutputStatus property
        /// <summary>
        /// Outputs the bool value.true if the if the status code is 0
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs true if the Device was set, otherwise false")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> OutputStatus
        {
            get;
            set;
        }
        #endregion

        #endregion

        /// <summary>
        /// This does nothing unless Enabled is "Yes". The client comes from the session first, then
        /// the parameter and key arrays are built, the set call runs, the outcome is reported, and
        /// the connection is closed. Any exception skips the close.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var client = HelperPVS.CheckPersistanceConnection(this.session.Get(context));

                    var parameters = new KeyValuePair<string, string>[1];
                    // The type goes out as its decimal text, so 1 becomes "1". No range check is
                    // made here, so the server decides how to handle values outside those named in
                    // the description.
                    parameters[0] = new KeyValuePair<string, string>("Type", deviceType.Get(context).ToString());

                    // Only one key is sent, so exactly one identifier is used even when several
                    // are filled in.
                    var keys = new KeyValuePair<string, string>[1];

                    // Name wins over MAC, and MAC wins over ID. Whitespace-only values count as
                    // empty. For example, a name of "  ", a MAC and an ID together send only
                    // ("deviceMac", MAC). If all three are empty, the exception below is caught by
                    // this method's own catch.
                    if (!String.IsNullOrWhiteSpace(deviceName.Get(context)))
                        keys[0] = new KeyValuePair<string, string>("deviceName", deviceName.Get(context));
                    
                    else if (!String.IsNullOrWhiteSpace(deviceMac.Get(context)))
                        keys[0] = new KeyValuePair<string, string>("deviceMac", deviceMac.Get(context));
                    
                    else if (!String.IsNullOrWhiteSpace(deviceId.Get(context)))
                        keys[0] = new KeyValuePair<string, string>("deviceId", deviceId.Get(context));

                    else throw new Exception("Please specify one of the Device properties in order to set it");

                    // The object type, the single key and the single parameter go to the generic
                    // set call on the "Device" object.
                    var result = client.ExecuteSet("Device", keys, parameters);

                    // Only return code 0 counts as success. Any other code produces false and
                    // tracks the server's message.
                    if (result.returnCode == 0)
                    {
                        OutputStatus.Set(context, true);
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {                            
                            this.TrackData("Output status", "The specified device is now set", context);
                        }
                    }
                    else
                    {
                        OutputStatus.Set(context, false);
                        // The text tracked for a failed set is the message from the server's
                        // result.
                        string returnMessage = result == null ? "Device could not be found" : result.message;

                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            this.TrackData("Output status", returnMessage, context);
                        }

                    }

                    // The connection is closed on both the success and the non-zero-code paths,
                    // but not after an exception.
                    HelperPVS.CloseConnection(this.session.Get(context), client); 
                }
                catch (Exception ex)
                {
                    // The message includes the inner exception text when there is one. It is
                    // always tracked under an empty label, and raised again as a plain Exception
                    // only when StopOnError is "Yes". Otherwise the workflow continues, and
                    // OutputStatus may be unset, for example when no device property was given.
                    string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        message += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\""; ;
                    }
                    this.TrackData("", message, context);
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(message);
                    }
                }
            }
        }
    }
}
