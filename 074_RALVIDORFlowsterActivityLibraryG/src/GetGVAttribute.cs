/*
 * Fetches one global variable attribute by ID over a REST session and returns its fields as a
 * string dictionary. Execute validates the ID, sends a GET to GetAttribute/{id}, deserializes the
 * body into a GVAttribute and copies six fields into Output. Each entry can be tracked when
 * TrackOutputs is Yes. Errors pass through two nested catches. The inner one tracks full exception
 * detail and replaces it with a fixed message. The outer one tracks a formatted message and
 * rethrows only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.RALVIDORRestAPI;
using RALVIDOR.Flowster.ActivityLibrary.GlobalVariablesManager.Classes;
using System.Web.Script.Serialization;
using System.Net;
using RALVIDOR.Flowster.ActivityLibrary.GlobalVariablesManager.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.GlobalVariablesManager.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Attribute")]
    [CustomDescriptionAttribute("Retrieves the specified global variable attribute")]
    [ActivityTreePath("Flowster Solutions/Global Variables Manager")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetGVAttributesDesigner))]
    public sealed class GetGVAttribute : RALVIDORActivityBase
    {
        /// <summary>
        /// Tags the activity as a VariableAttribute kind through CustomData; unlike the add
        /// activity it loads no combo values and reads no assigning group.
        /// </summary>
        public GetGVAttribute()
        {
            //set default value for GVType
            CustomData.Add("GVType", GVType.VariableAttribute);
        }

        /// <summary>
        /// Execute casts this to RALVIDORRestAPISession, so any other bound type fails there.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("GVManager Connection. The Output from Connect To GVManager activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> Connection { get; set; }

        /// <summary>
        /// Only negative values are rejected; zero is sent to the server as is.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Attribute ID")]
        [Description("Enter the ID for the attribute to be retrieved, or choose it from the Global Variables tree")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(GlobalVariablesEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> AttributeID { get; set; }

        /// <summary>
        /// Left unset on a non-OK status, when the body deserializes to null, or when an exception
        /// is caught.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a dictionary containing the Global Variable Attribute's details. In order to use the output you can use the GetKeyValuePair activity with the keys: 'ID','Name','Description','ID_GV_Variable','Type' and 'Value'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Dictionary<string, string>> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not Yes nothing runs and Output stays unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //validate input arguments
                    if (AttributeID.Get(context) < 0) { throw new Exception("Please specify a valid 'AttributeID'"); }

                    // Resolved outside the inner try, so a failed cast reaches the outer catch
                    // with its own message, not the generic one.
                    RALVIDORRestAPISession ralvidorSessionConnection = (RALVIDORRestAPISession)Connection.Get(context);
                    // Only the request and result handling sit inside this inner try, whose catch
                    // swaps any exception for a fixed message.
                    try
                    {
                        // The ID goes into the path, e.g. AttributeID 12 requests
                        // "GetAttribute/12" with no body.
                        KeyValuePair<HttpStatusCode, string> getAttributeResult = ralvidorSessionConnection.Invoke("GetAttribute/" + AttributeID.Get(context).ToString(), RALVIDORRestAPISession.InvokeMethod.GET, null).Result;
                        // A non-OK status is tracked when TrackOutputs is Yes, then Execute
                        // returns without setting Output and without reaching either catch.
                        if (getAttributeResult.Key != HttpStatusCode.OK)
                        {
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                //trigger the tracking record event
                                TrackData("StatusCode", getAttributeResult.Key.ToString(), context);
                                if (!string.IsNullOrWhiteSpace(getAttributeResult.Value))
                                {
                                    TrackData("ResponseMessage", getAttributeResult.Value, context);
                                }
                            }
                            return;
                        }

                        var js = new JavaScriptSerializer();
                        // A body of "null" yields null here; malformed JSON throws into the inner
                        // catch.
                        GVAttribute attribute = js.Deserialize<GVAttribute>(getAttributeResult.Value);
                        // A missing attribute is only tracked, not raised, so StopOnError has no
                        // effect and Output stays unset.
                        if (attribute == null)
                        {
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                //trigger the tracking record event
                                TrackData("", "The specified Global Variable Attribute could not be found", context);
                            }
                        }
                        else
                        {
                            // All six keys are always present, and null string fields become "",
                            // so readers of the dictionary never get a null value.
                            Dictionary<string, string> result = new Dictionary<string, string>();
                            result.Add("ID", attribute.ID.ToString());
                            result.Add("Description", attribute.Description ?? "");
                            result.Add("Name", attribute.Name ?? "");
                            result.Add("ID_GV_Variable", attribute.ID_GV_Variable.ToString());
                            result.Add("Type", attribute.Type ?? "");
                            result.Add("Value", attribute.Value ?? "");

                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                //trigger the tracking record event
                                foreach (KeyValuePair<string, string> item in result)
                                {
                                    // Each entry is tracked under an empty key as "Key : Value",
                                    // e.g. "Name : Timeout".
                                    TrackData("", item.Key + " : " + item.Value, context);
                                }
                            }
                            Output.Set(context, result);
                        }
                    }
                    catch (Exception ex)
                    {
                        //trigger the tracking record event
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // The full exception text, including stack trace, is tracked only when
                            // TrackOutputs is Yes.
                            TrackData("", "An error has occurred:" + ex.ToString(), context);
                        }
                        // The new exception has no inner exception, so the outer catch reports
                        // only this fixed text.
                        throw new Exception("Get Global Variable Attribute failed");
                    }
                }
                catch (Exception ex)
                {
                    // For failures rethrown by the inner catch this yields: An error has occurred.
                    // The error is "Get Global Variable Attribute failed", with no additional info
                    // line.
                    string auxstr = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0)) { auxstr += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\""; }
                    //trigger the tracking record event
                    TrackData("", auxstr, context);

                    // Without StopOnError the workflow continues and Output remains unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(auxstr);
                    }
                }
            }
        }
    }
}
