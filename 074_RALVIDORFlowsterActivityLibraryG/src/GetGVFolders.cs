/*
 * Retrieves the global variable folders returned by the REST session and exposes them as a list of
 * string dictionaries, one per folder. Execute is gated on Enabled being "Yes". It casts the
 * Connection argument to a session, sends a GET to "folders", deserializes the JSON array into
 * GVFolder objects and maps each one to ID, Description, Name and ParentName entries. Optional
 * tracking lists each folder's fields with separators between folders. A non-OK response or an
 * empty array ends the run without setting Output. Errors flow through nested catch blocks that
 * track a message and rethrow only when StopOnError is "Yes".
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
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.GlobalVariablesManager.Designers.GetGVFoldersDesigner))]
    [ActivityTreePath("Flowster Solutions/Global Variables Manager")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Folders")]
    [CustomDescription("Retrieves the global variable folders")]
    [ShowInToolbox(true)]
    public sealed class GetGVFolders : RALVIDORActivityBase
    {
        public GetGVFolders()
        { }

        [DefaultValue("")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Browsable(true)]
        [RequiredArgument]
        [Description("GVManager Connection. The Output from Connect To GVManager activity should be used as Input for this parameter.")]
        [DisplayName("Connection")]
        [Category("Parameters")]
        public InArgument<object> Connection { get; set; }

        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Description("Outputs a list of dictionaries containing the Global Variable Folder's details. In order to use the output you can use the GetKeyValuePair activity with the keys: 'ID','Name','Description' and 'ParentName'")]
        [DisplayName("Output")]
        [Category("Read-Only Output")]
        public OutArgument<List<Dictionary<string, string>>> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // Any Enabled value other than "Yes" skips the whole body, leaving Output unset.
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A wrong-typed connection fails this cast in the outer try. A null one fails
                    // at Invoke inside the inner try.
                    RALVIDORRestAPISession ralviDorRestAPISession = (RALVIDORRestAPISession)Connection.Get(context);
                    try
                    {
                        // The path is the fixed string "folders" with no ID, and the call waits
                        // synchronously on the task's Result.
                        System.Collections.Generic.KeyValuePair<System.Net.HttpStatusCode, string> keyValuePair =
                            ralviDorRestAPISession.Invoke(
                                "folders",
                                RALVIDORRestAPISession.InvokeMethod.GET,
                                null).Result;

                        // A status other than 200 OK returns without throwing, so StopOnError has
                        // no effect on this case.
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

                        var result = new JavaScriptSerializer().Deserialize<GVFolder[]>(keyValuePair.Value);
                        // Both a null result and a zero-length array take this branch; Count()
                        // here is the LINQ extension over the array.
                        if (result == null || result.Count() == 0)
                        {
                            if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                base.TrackData(
                                    "",
                                        "No Global Variable Folders could be found",
                                        context);
                            }
                            return;
                        }

                        // The projection keeps the service's order and turns null text fields into
                        // empty strings; ToList materializes it before tracking and output.
                        var result2 = result.Select(x => new Dictionary<string, string>()
                        {
                            { "ID",x.ID.ToString() },
                            { "Description",x.Description ?? "" },
                            { "Name",x.Name ?? "" },
                            { "ParentName",x.ParentName ?? "" }
                        }).ToList();

                        if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // i counts folders, so labels read "Variable[0]", "Variable[1]" and so
                            // on. Two folders with four fields each give eight labelled lines and
                            // one asterisk separator, tracked before the second folder.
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

                        // This is the only place Output is assigned.
                        Output.Set(context, result2);
                    }
                    catch (System.Exception ex)
                    {
                        // Tracks the full exception only when TrackOutputs is "Yes", then throws a
                        // generic replacement without an inner exception.
                        if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            base.TrackData("", string.Concat("An error has occurred:", ex.ToString()), context);
                        }

                        throw new System.Exception("Get Global Variables failed");
                    }
                }
                catch (System.Exception ex)
                {
                    // For errors from the inner block, the message here is always "Get Global
                    // Variables failed". Inner-exception detail can only come from failures
                    // outside that block.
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

                    // This message is tracked unconditionally, independent of TrackOutputs.
                    base.TrackData("", text, context);
                    // If StopOnError is not "Yes", the error is swallowed after tracking and the
                    // workflow continues.
                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new System.Exception(text);
                    }
                }
            }
        }
    }
}
