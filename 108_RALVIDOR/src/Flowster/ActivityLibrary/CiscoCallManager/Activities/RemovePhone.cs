/*
 * Deletes a Cisco Call Manager phone, identified by its uuid, as a workflow activity. Execute
 * reads the session from Connection, posts a removePhone request containing the uuid through that
 * session, and sets Output to whether the HTTP status was OK. When TrackOutputs is Yes, it logs a
 * success line or the failing status and response. Exceptions are caught, logged, and rethrown
 * only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Net;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.CiscoCallManager;
using RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_remove_16x16.png")]
    [DisplayName("Remove Phone")]
    [CustomDescription("Removes the specified Phone")]
    [ActivityTreePath("Flowster Solutions/Cisco Call Manager")]
    [ShowInToolbox(true)]
    [System.ComponentModel.Designer(typeof(RemovePhoneDesigner))]
    public sealed class RemovePhone : RALVIDORActivityBase
    {
        public RemovePhone()
        {
        }

        /// <summary>
        /// The uuid text goes unchanged into the request's uuid element. A null value gives an
        /// empty element, not an exception.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Phone Uuid")]
        [Description("Enter the uuid for the phone to be deleted")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PhoneUuid { get; set; }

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

        protected override void Execute(NativeActivityContext context)
        {
            // The settings are strings, so only the exact text of YesNo.Yes enables the activity.
            // Otherwise Output is left unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Connection details
                    CallManagerSession session = (CallManagerSession)Connection.Get(context);

                    var request = new System.Xml.Linq.XElement(CallManagerSession.ns + "removePhone");

                    // The uuid child has no namespace, unlike its removePhone parent.
                    request.Add(new System.Xml.Linq.XElement("uuid", PhoneUuid.Get(context)));

                    // The call returns a pair whose Key is the HTTP status code and whose Value is
                    // the response body text.
                    var result = session.Invoke(CallManagerSession.InvokeMethod.POST, request);

                    Output.Set(context, result.Key == HttpStatusCode.OK);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        if (result.Key == HttpStatusCode.OK)
                            TrackData("The phone has been deleted successfully", "Done", context);

                        else
                        {
                            TrackData("", "Remove phone failed", context);
                            TrackData("Status Code", result.Key.ToString(), context);
                            // On failure the response text is tracked under "Response" right after
                            // its status code.
                            TrackData("Response", result.Value, context);
                        }
                    }
                }

                catch (Exception ex)
                {
                    Output.Set(context, false);
                    string errMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The inner exception line is added only when one exists and its text is
                    // non-empty. For a "Timeout" message without an inner exception, errMsg is a
                    // single line.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        errMsg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    TrackData("", errMsg, context);
                    // The rethrow happens after Output is already set to false and the error is
                    // tracked, so both persist when the workflow stops.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) throw new System.Exception(errMsg);
                }
            }
        }
    }
}
