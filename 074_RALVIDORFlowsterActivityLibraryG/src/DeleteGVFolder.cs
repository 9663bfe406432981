/*
 * Deletes one Global Variables folder through the REST session passed in from the connect
 * activity, and exposes the server's answer as a boolean. Execute validates FolderID, sends an
 * HTTP DELETE to "folder/{id}" and waits for the status code and body. For a 200 OK it parses the
 * body as a JSON boolean and writes it to Output. Other statuses are only tracked. Exceptions are
 * tracked and rethrown only when StopOnError is "Yes".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Web.Script.Serialization;

using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.GlobalVariablesManager.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.RALVIDORRestAPI;

namespace RALVIDOR.Flowster.ActivityLibrary.GlobalVariablesManager.Activities
{
    using Activities = System.Activities;

    [ActivityTreePathAttribute("Flowster Solutions/Global Variables Manager")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [ShowInToolboxAttribute(true)]
    [CustomDescriptionAttribute("Deletes the specified Global Variable Folder")]
    [DisplayName("Delete Folder")]
    [Designer(typeof(DeleteGVFolderDesigner))]
    public sealed class DeleteGVFolder : RALVIDORActivityBase
    {
        public DeleteGVFolder() : base()
        {
            // Stores the folder kind under the "GVType" key in CustomData, just as the other
            // delete activities store their own kinds.
            CustomData.Add("GVType", GVType.CFolder);
        }

        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("GVManager Connection. The Output from Connect To GVManager activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [Activities.RequiredArgument]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public Activities.InArgument<Object> Connection { get; set; }

        [Category("Parameters")]
        [DisplayName("Folder ID")]
        [Description("Enter the global variable folder ID, or choose it from the Global Variables tree")]
        [DefaultValue("")]
        [Activities.RequiredArgument]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(GlobalVariablesEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public Activities.InArgument<Int32> FolderID { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Outputs the operation status. If succeeded the output value is 'True', otherwise is 'False'.")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public Activities.OutArgument<Boolean> Output { get; set; }

        protected override void Execute(Activities.NativeActivityContext context)
        {
            // A disabled activity returns without contacting the server or writing Output.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The session object must be the one produced by the connect activity. A wrong
                    // type throws here, and a null session throws at Invoke. The catch block
                    // handles both.
                    RALVIDORRestAPISession conn = (RALVIDORRestAPISession)Connection.Get(context);

                    // Negative IDs fail fast before any request is sent. FolderID 0 is still sent.
                    if (FolderID.Get(context) < 0)
                        throw new Exception("Please specify a valid 'FolderID'");

                    // The call waits synchronously on the Invoke task. FolderID 7 produces the
                    // path "folder/7". Transport errors come out wrapped in an AggregateException.
                    KeyValuePair<HttpStatusCode, String> pair = conn.Invoke("folder/" + FolderID.Get(context).ToString(), RALVIDORRestAPISession.InvokeMethod.DELETE, null).Result;
                    // The check is an exact match on 200 OK. A 204 or any other code lands here,
                    // and Output is not written.
                    if (pair.Key != HttpStatusCode.OK)
                    {
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("StatusCode", pair.Key.ToString(), context);
                            // An empty or whitespace-only body is not tracked, so only the status
                            // code is recorded in that case.
                            if (!String.IsNullOrWhiteSpace(pair.Value))
                                TrackData("ResponseMessage", pair.Value, context);
                        }
                    }
                    else
                    {
                        // Parsing "true" gives true. Parsing "false" gives false, which reaches
                        // Output as a failed delete rather than as an exception.
                        bool isDeleted = new JavaScriptSerializer().Deserialize<Boolean>(pair.Value);
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            if (isDeleted)
                                TrackData("", "The specified Folder has been deleted", context);
                            else
                                TrackData("", "Delete failed", context);
                        Output.Set(context, isDeleted);
                    }

                }
                catch (Exception ex)
                {
                    // The message contains the outer exception text, plus the inner exception's
                    // ToString when one exists.
                    String message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        message = message + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    TrackData("", message, context);
                    // A new Exception carrying only the composed text is thrown, so the original
                    // exception type is not passed on.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(message);
                }
            }
        }
    }
}
