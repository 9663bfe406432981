/*
 * Fetches every attribute of one global variable over a REST session and returns them as a list of
 * string dictionaries. Execute validates the variable ID and sends a GET to {id}/attributes. It
 * deserializes the body into a GVAttribute array and projects each element to a dictionary with
 * six fixed keys. When TrackOutputs is Yes, each attribute is tracked under its list index. Errors
 * follow the same two-level scheme as the single-attribute activity: the inner catch hides details
 * behind a fixed message, and the outer catch tracks and optionally rethrows.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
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
    [DisplayName("Get Attributes")]
    [CustomDescriptionAttribute("Retrieves the global variable attributes")]
    [ActivityTreePath("Flowster Solutions/Global Variables Manager")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetGVAttributesDesigner))]
    public sealed class GetGVAttributes : RALVIDORActivityBase
    {
        /// <summary>
        /// Uses the same VariableAttribute tag as the single-attribute activity, and both share
        /// GetGVAttributesDesigner.
        /// </summary>
        public GetGVAttributes()
        {
            //set default value for GVType
            CustomData.Add("GVType", GVType.VariableAttribute);
        }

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
        /// Unlike the other ID inputs this one carries no RequiredArgument attribute; Execute still
        /// rejects negative values.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Variable ID")]
        [Description("Enter the global variable ID for which to retrieve the existing attributes, or choose it from the Global Variables tree")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(GlobalVariablesEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> VariableID { get; set; }

        /// <summary>
        /// Set only when at least one attribute comes back, so an empty result leaves it unset
        /// rather than holding an empty list.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a list of dictionaries containing the Global Variable Attribute's details. In order to use the output you can use the GetKeyValuePair activity with the keys: 'ID','Name','Description','ID_GV_Variable','Type' and 'Value'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<List<Dictionary<string, string>>> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not Yes nothing runs and Output stays unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //validate input arguments
                    if (VariableID.Get(context) < 0) { throw new Exception("Please specify a valid 'VariableID'"); }

                    // Resolved outside the inner try, so a failed cast keeps its own message in
                    // the outer catch.
                    RALVIDORRestAPISession ralvidorSessionConnection = (RALVIDORRestAPISession)Connection.Get(context);
                    try
                    {
                        // The path starts with the ID, e.g. VariableID 15 requests
                        // "15/attributes".
                        KeyValuePair<HttpStatusCode, string> getAttributeResult = ralvidorSessionConnection.Invoke(VariableID.Get(context).ToString() + "/attributes", RALVIDORRestAPISession.InvokeMethod.GET, null).Result;
                        // A non-OK status is tracked when TrackOutputs is Yes, then Execute
                        // returns normally with Output unset.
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
                        // A body of "null" or "[]" both lead to the not-found branch below;
                        // malformed JSON throws into the inner catch.
                        GVAttribute[] attributes = js.Deserialize<GVAttribute[]>(getAttributeResult.Value);
                        // Treated as a normal outcome: only tracked, never raised, so StopOnError
                        // does not apply.
                        if ((attributes == null) || (attributes.Count() == 0))
                        {
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                //trigger the tracking record event
                                TrackData("", "No Global Variable Attributes could be found", context);
                            }
                        }
                        else
                        {
                            // Each attribute becomes its own dictionary with the same six keys as
                            // the single-attribute output, with null strings replaced by "".
                            List<Dictionary<string, string>> result = attributes.Select(x => new Dictionary<string, string>
                            {
                                { "ID", x.ID.ToString() },
                                { "Description", x.Description ?? "" },
                                { "Name", x.Name ?? "" },
                                { "ID_GV_Variable", x.ID_GV_Variable.ToString() },
                                { "Type", x.Type ?? "" },
                                { "Value", x.Value ?? "" }
                            }).ToList();

                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                //trigger the tracking record event
                                int i = 0;
                                // Each entry is tracked with the attribute's index in its key, and
                                // a star line separates attributes; e.g. two attributes give six
                                // "Attribute[0]" records, one separator, then six "Attribute[1]"
                                // records.
                                foreach (var item in result)
                                {
                                    if (i > 0)
                                    {
                                        TrackData("", "*********************************", context);
                                    }
                                    foreach (var it in item)
                                    {
                                        TrackData("Attribute[" + i.ToString() + "]", it.Key + " : " + it.Value, context);
                                    }
                                    i++;
                                }
                            }

                            // The whole list is set at once, after tracking.
                            Output.Set(context, result);
                        }
                    }
                    catch (Exception ex)
                    {
                        //trigger the tracking record event
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // The full exception text is tracked only when TrackOutputs is Yes.
                            TrackData("", "An error has occurred:" + ex.ToString(), context);
                        }
                        // The new exception carries no inner exception, so the outer catch sees
                        // only this fixed text.
                        throw new Exception("Get Global Variable Attributes failed");
                    }
                }
                catch (Exception ex)
                {
                    // For failures rethrown by the inner catch the tracked message reads: An error
                    // has occurred. The error is "Get Global Variable Attributes failed".
                    string auxstr = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0)) { auxstr += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\""; }
                    //trigger the tracking record event
                    TrackData("", auxstr, context);

                    // Without StopOnError the workflow continues with Output unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(auxstr);
                    }
                }
            }
        }
    }
}
