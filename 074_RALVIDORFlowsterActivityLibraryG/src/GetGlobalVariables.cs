/*
 * Lists the global variables in one folder, given by ID, through a REST session passed in from a
 * connection activity. Execute runs only when Enabled is "Yes". It rejects negative folder IDs,
 * sends a GET whose path carries the ID, deserializes the JSON array into GlobalVariable objects
 * and maps each one to a six-entry string dictionary. The resulting list goes to Output, with
 * optional tracking of every field. Non-OK statuses and empty results end quietly with Output
 * unset. Exceptions are wrapped by an inner catch and then reported by an outer catch that
 * rethrows only when StopOnError is "Yes".
 */
using static RALVIDOR.Flowster.ActivityLibrary.Classes.RALVIDORRestAPI;
using RALVIDOR.Flowster.ActivityLibrary.GlobalVariablesManager.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web.Script.Serialization;

namespace RALVIDOR.Flowster.ActivityLibrary.GlobalVariablesManager.Activities
{
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.GlobalVariablesManager.Designers.GetGlobalVariablesDesigner))]
    [ActivityTreePath("Flowster Solutions/Global Variables Manager")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Global Variables")]
    [CustomDescription("Retrieves the Global Variables from the specified folder")]
    [ShowInToolbox(true)]
    public sealed class GetGlobalVariables : RALVIDORActivityBase
    {
        /// <summary>
        /// Adds a "GVType" entry of CFolder to the base class's custom data dictionary; Add would
        /// throw if the key already existed.
        /// </summary>
        public GetGlobalVariables()
        {
            ((Dictionary<string, object>)base.CustomData).Add("GVType", GVType.CFolder);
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
        /// The value must be zero or greater at run time, or Execute rejects it before sending
        /// anything.
        /// </summary>
        [DefaultValue("")]
        [Editor(typeof(GlobalVariablesEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Browsable(true)]
        [RequiredArgument]
        [Description("Enter the parent folder ID for the variables to be retrieved from, or choose it from the Global Variables tree")]
        [DisplayName("Folder ID")]
        [Category("Parameters")]
        public InArgument<int> FolderID { get; set; }

        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Description("Outputs a list of dictionaries containing the Global Variable's details. In order to use the output you can use the GetKeyValuePair activity with the keys: 'ID','FolderName','Name','Description','Type' and 'Value'")]
        [DisplayName("Output")]
        [Category("Read-Only Output")]
        public OutArgument<List<Dictionary<string, string>>> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // Nothing executes unless Enabled equals "Yes"; otherwise Output stays unset.
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A non-session value fails this cast in the outer try. A null value passes
                    // and later fails at Invoke.
                    RALVIDORRestAPISession ralviDorRestAPISession = (RALVIDORRestAPISession)Connection.Get(context);
                    try
                    {
                        // Only negative IDs are rejected, so 0 is sent as a normal request. This
                        // exception is caught just below and replaced, so its text surfaces only
                        // in tracked data when TrackOutputs is "Yes".
                        if (FolderID.Get(context) < 0)
                        {
                            throw new System.Exception(
                                "Please specify a valid 'Folder ID'");
                        }

                        // FolderID is read again for the path, so 7 becomes "folderID=7". The call
                        // blocks on Result until the response arrives.
                        System.Collections.Generic.KeyValuePair<System.Net.HttpStatusCode, string> keyValuePair =
                            ralviDorRestAPISession.Invoke(
                                "folderID=" + FolderID.Get(context).ToString(),
                                RALVIDORRestAPISession.InvokeMethod.GET,
                                null).Result;

                        // Any non-200 status returns without an exception, regardless of
                        // StopOnError.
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

                        var result = new JavaScriptSerializer().Deserialize<GlobalVariable[]>(keyValuePair.Value);
                        // A null result and an empty array are treated the same and reported only
                        // as tracked text.
                        if (result == null || result.Count() == 0)
                        {
                            if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                base.TrackData(
                                    "",
                                        "No Global Variables could be found",
                                        context);
                            }
                            return;
                        }

                        // Each variable yields six keys, and null text fields become empty
                        // strings. Every dictionary therefore has the same keys with non-null
                        // values, in the service's order.
                        var result2 = result.Select(x => new Dictionary<string, string>()
                        {
                            { "ID",x.ID.ToString() },
                            { "Description",x.Description ?? "" },
                            { "Name",x.Name ?? "" },
                            { "Type",x.Type ?? "" },
                            { "Value",x.Value ?? "" },
                            { "FolderName", x.FolderName ?? "" }
                        }).ToList();

                        if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // i numbers the variables for the "Variable[i]" labels. An asterisk
                            // line precedes each variable after the first: three variables give
                            // eighteen field lines and two separators.
                            int i = 0;
                            foreach (var v in result2)
                            {
                                if (i > 0)
                                {
                                    base.TrackData("", "*********************************", context);
                                }

                                foreach (var v2 in v)
                                {
                                    base.TrackData("Variable[" + i.ToString() + "]", string.Concat(v2.Key, " : ", v2.Value), context);
                                }

                                i++;
                            }
                        }

                        // Output is assigned only here, after a successful, non-empty response.
                        Output.Set(context, result2);
                    }
                    catch (System.Exception ex)
                    {
                        // The full exception text is tracked only with TrackOutputs "Yes". It is
                        // then replaced by a generic exception without an inner exception, which
                        // hides the original message, including the folder ID validation message.
                        if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            base.TrackData("", string.Concat("An error has occurred:", ex.ToString()), context);
                        }

                        throw new System.Exception("Get Global Variables failed");
                    }
                }
                catch (System.Exception ex)
                {
                    // Errors from the inner block reach here as "Get Global Variables failed" with
                    // no inner exception. The extra-info branch only applies to failures outside
                    // it, such as the cast.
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

                    // This message is tracked unconditionally, unlike the TrackOutputs-gated
                    // messages above.
                    base.TrackData("", text, context);
                    // Without StopOnError "Yes", the failure is only tracked and the activity
                    // completes normally with Output unset.
                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new System.Exception(text);
                    }
                }
            }
        }
    }
}
