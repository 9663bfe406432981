/*
 * Sends a Cisco AXL removeDeviceProfile request naming one device profile over a session produced
 * by an earlier connect activity. Output becomes true only for a 200 OK reply, and false for any
 * other status or any exception. When TrackOutputs is Yes, the result and, on failure, the status
 * code and reply body are recorded. Caught errors are turned into a tracked message and rethrown
 * only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Collections.Generic;
using System.Net;
using System.Xml.Linq;

using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.CiscoCallManager;
using RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_remove_16x16.png")]
    [DisplayName("Remove Device Profile")]
    [CustomDescription("Removes the specified device profile")]
    [ActivityTreePath("Flowster Solutions/Cisco Call Manager")]
    [ShowInToolbox(true)]
    [Designer(typeof(RemoveDeviceProfileDesigner))]
    public sealed class RemoveDeviceProfile : RALVIDORActivityBase
    {
        #region Attributes

        /// <summary>
        /// Sent as the request's only child element, name, created in no namespace; a null value
        /// yields an empty name element.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Device Profile Name")]
        [Description("Enter the name for the device profile to be deleted")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DeviceProfileName { get; set; }

        /// <summary>
        /// Must evaluate to a CallManagerSession at run time; another type fails the cast in
        /// Execute and goes to the catch block.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Cisco Call Manager Connection. The Output from Connect To Cisco Call Manager activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Connection { get; set; }

        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the status of the operation. 'True' if succeeded, otherwise 'False'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        #endregion

        #region Execution

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled holds text compared with the name of YesNo.Yes; any other value skips the
            // request and leaves Output unwritten.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A null connection survives this cast and only fails when Invoke is called,
                    // which the catch below handles.
                    CallManagerSession callManagerConnection = (CallManagerSession)Connection.Get(context);
                    // Make the Cisco AXL call
                    XElement reqElement = new XElement(CallManagerSession.ns + "removeDeviceProfile",
                                                 new XElement("name", (string)DeviceProfileName.Get(context)));
                    KeyValuePair<HttpStatusCode, string> response = callManagerConnection.Invoke(CallManagerSession.InvokeMethod.POST, reqElement);
                    // Written before tracking; any status other than OK, other 2xx codes included,
                    // gives false.
                    Output.Set(context, response.Key == HttpStatusCode.OK);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The failure branch alone records the status code and the reply body.
                        if (response.Key == HttpStatusCode.OK)
                        {
                            TrackData("The device profile has been deleted successfully", "Done", context);
                        }
                        else
                        {
                            TrackData("", "Remove device profile failed", context);
                            TrackData("Status Code", response.Key.ToString(), context);
                            TrackData("Response", response.Value, context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Set before building the message, so every caught failure reports false
                    // whether or not it is rethrown.
                    Output.Set(context, false);

                    // InnerException.ToString() includes its type and stack trace, not only its
                    // message.
                    string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        msg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", msg, context);

                    // The new exception holds only the message text, not the original exception;
                    // when StopOnError is not Yes the error is swallowed after tracking.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(msg);
                    }
                }
            }
        }

        #endregion
    }
}
