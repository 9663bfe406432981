/*
 * Fetches one global variable folder by ID through a REST session passed in from an earlier
 * connection activity, and exposes its details as a string dictionary. Execute runs only when
 * Enabled is "Yes". It casts the Connection argument to a session, issues a GET for the folder,
 * deserializes the JSON body into a GVFolder and copies four fields into Output. A non-OK status
 * or a null result ends the run quietly after optional tracking, leaving Output unset. Failures
 * pass through two catch layers; the outer one always tracks a message and rethrows only when
 * StopOnError is "Yes".
 */
using static RALVIDOR.Flowster.ActivityLibrary.Classes.RALVIDORRestAPI;
using RALVIDOR.Flowster.ActivityLibrary.GlobalVariablesManager.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.ComponentModel;
using System.Web.Script.Serialization;

namespace RALVIDOR.Flowster.ActivityLibrary.GlobalVariablesManager.Activities
{
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.GlobalVariablesManager.Designers.GetGVFoldersDesigner))]
    [ActivityTreePath("Flowster Solutions/Global Variables Manager")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Folder")]
    [CustomDescription("Retrieves the specified global variable folder")]
    [ShowInToolbox(true)]
    public sealed class GetGVFolder : RALVIDORActivityBase
    {
        /// <summary>
        /// Records a "GVType" entry of CFolder in the base class's custom data; Dictionary.Add
        /// throws if that key is already present.
        /// </summary>
        public GetGVFolder()
        {
            ((System.Collections.Generic.Dictionary<string, object>)base.CustomData).Add("GVType", GVType.CFolder);
        }

        [DefaultValue("")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Browsable(true)]
        [RequiredArgument]
        [Description("GVManager Connection. The Output from Connect To GVManager activity should be used as Input for this parameter.")]
        [DisplayName("Connection")]
        [Category("Parameters")]
        public InArgument<object> Connection { get; set; }

        /// <summary>
        /// Any int is accepted here; the value goes into the request path with no range check.
        /// </summary>
        [DefaultValue("")]
        [Editor(typeof(GlobalVariablesEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Browsable(true)]
        [RequiredArgument]
        [Description("Enter the ID for the folder to be retrieved, or choose it from the Global Variables tree")]
        [DisplayName("Folder ID")]
        [Category("Parameters")]
        public InArgument<int> FolderID { get; set; }

        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Description("Outputs a dictionary containing the Global Variable Folder's details. In order to use the output you can use the GetKeyValuePair activity with the keys: 'ID','Name','Description' and 'ParentName'")]
        [DisplayName("Output")]
        [Category("Read-Only Output")]
        public OutArgument<System.Collections.Generic.Dictionary<string, string>> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything other than "Yes", nothing runs and Output is never set.
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A value that is not a session fails this cast and goes straight to the outer
                    // catch. A null value passes the cast and fails at Invoke inside the inner try
                    // instead.
                    RALVIDORRestAPISession ralviDorRestAPISession = (RALVIDORRestAPISession)Connection.Get(context);
                    try
                    {
                        // Blocks on the task's Result until the call completes. The path is
                        // "GetFolder/" plus the ID, so FolderID 42 requests "GetFolder/42".
                        System.Collections.Generic.KeyValuePair<System.Net.HttpStatusCode, string> keyValuePair =
                            ralviDorRestAPISession.Invoke(
                                string.Concat("GetFolder/", FolderID.Get(context).ToString()),
                                RALVIDORRestAPISession.InvokeMethod.GET,
                                null).Result;

                        // Any status other than 200 OK ends the activity without an exception,
                        // whatever StopOnError says, so later activities see no Output.
                        if (keyValuePair.Key != System.Net.HttpStatusCode.OK)
                        {
                            if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                base.TrackData("StatusCode", keyValuePair.Key.ToString(), context);
                                if (!string.IsNullOrWhiteSpace(keyValuePair.Value))
                                {
                                    base.TrackData("ResponseMessage", keyValuePair.Value, context);
                                }
                            }

                            return;
                        }

                        var result = new JavaScriptSerializer().Deserialize<GVFolder>(keyValuePair.Value);

                        // A body that deserializes to null, such as the JSON literal null, takes
                        // this branch and is reported only as tracked text.
                        if (result == null)
                        {
                            if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                base.TrackData(
                                    "",
                                    "The specified Global Variable Folder could not be found",
                                    context);
                            }
                            return;
                        }

                        // Null text fields become empty strings, so each of the four keys maps to
                        // a non-null value; ID uses the number's ToString form.
                        var result2 = new System.Collections.Generic.Dictionary<string, string>();
                        result2.Add("ID", result.ID.ToString());
                        result2.Add("Description", result.Description ?? "");
                        result2.Add("Name", result.Name ?? "");
                        result2.Add("ParentName", result.ParentName ?? "");

                        if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // Each pair is tracked as one line "Key : Value", for example "Name :
                            // Reports".
                            foreach (var v in result2)
                            {
                                base.TrackData("", string.Concat(v.Key, " : ", v.Value), context);
                            }
                        }

                        // Output is set only on this path; every earlier return or exception
                        // leaves it unset.
                        Output.Set(context, result2);
                    }
                    catch (System.Exception ex)
                    {
                        // The full exception text, including the stack trace, is tracked only when
                        // TrackOutputs is "Yes". It is then replaced by a generic exception that
                        // carries no inner exception.
                        if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            base.TrackData("", string.Concat("An error has occurred:", ex.ToString()), context);
                        }

                        throw new System.Exception("Get Global Variable failed");
                    }
                }
                catch (System.Exception ex)
                {
                    // Errors from the inner block arrive here as that generic exception, so the
                    // message reads "Get Global Variable failed". The additional-info branch can
                    // apply only to exceptions raised outside the inner try, such as a failed
                    // cast.
                    string text = string.Concat(
                        "An error has occurred. The error is \"",
                        ex.Message.ToString(),
                        "\"");

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        text = string.Concat(
                            text,
                            "\nAdditional error info: \"",
                            ex.InnerException.ToString(),
                            "\"");
                    }

                    // This message is tracked whether or not TrackOutputs is "Yes".
                    base.TrackData("", text, context);
                    // If StopOnError is not "Yes", the error is only tracked and the workflow
                    // continues past this activity.
                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new System.Exception(text);
                    }
                }
            }
        }
    }
}
