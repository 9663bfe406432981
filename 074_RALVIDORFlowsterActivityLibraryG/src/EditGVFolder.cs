/*
 * Renames or redescribes one global-variable folder by posting its ID, name and description as
 * JSON to the "EditFolder" call of a REST session. The server's boolean reply becomes Output.
 * Unlike the attribute and variable edits, it does no client-side ID or name check, and it has no
 * type or value handling. Non-OK replies end the run without an error, and exceptions are tracked
 * and rethrown only when StopOnError is "Yes".
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Net;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.RALVIDORRestAPI;
using RALVIDOR.Flowster.ActivityLibrary.GlobalVariablesManager.Classes;
using RALVIDOR.Flowster.ActivityLibrary.GlobalVariablesManager.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.GlobalVariablesManager.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Edit Folder")]
    [CustomDescriptionAttribute("Edits the specified Global Variable Folder")]
    [ActivityTreePathAttribute("Flowster Solutions/Global Variables Manager")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(EditGVFolderDesigner))]
    public sealed class EditGVFolder : RALVIDORActivityBase
    {
        /// <summary>
        /// Tags the instance before any editor or Execute uses it.
        /// </summary>
        public EditGVFolder()
        {
            // Records GVType.CFolder under the "GVType" key in CustomData.
            CustomData.Add("GVType", GVType.CFolder);
        }

        /// <summary>
        /// Must hold the RALVIDORRestAPISession produced by the connect activity; anything else
        /// fails the cast in Execute and is handled by the catch.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("GVManager Connection. The Output from Connect To GVManager activity should be used as Input for this parameter.")]
        [DefaultValue(""), RequiredArgument]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Connection
        { get; set; }

        /// <summary>
        /// No range check is made here, so any integer, including a negative one, is sent to the
        /// server as is.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Folder ID")]
        [Description("Enter the ID for the folder to be edited, or choose it from the Global Variables tree")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [RequiredArgument]
        [Editor(typeof(GlobalVariablesEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> FolderID { get; set; }

        /// <summary>
        /// Assigned unconditionally, so a null or empty name is still sent in the JSON.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Folder Name")]
        [Description("Enter the new folder name. If left empty it will not be changed")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]

        public InArgument<string> FolderName { get; set; }

        /// <summary>
        /// Only copied into the request when it has non-whitespace text; otherwise the GVFolder
        /// keeps whatever Description it had when constructed.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Description")]
        [Description("Enter the new folder description. If left empty it will not be changed")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]

        public InArgument<string> Description { get; set; }
        
        /// <summary>
        /// Set only after a 200 reply has been parsed; it stays unset when the activity is
        /// disabled, the reply is not OK or an exception is caught.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Outputs the operation status. If succeeded the output value is 'True', otherwise is 'False'.")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output
        { get; set; }

        /// <summary>
        /// Skips all work, tracking and output unless Enabled is "Yes".
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The cast comes first, so a wrong connection object fails before any JSON is
                    // built.
                    RALVIDORRestAPISession connection = (RALVIDORRestAPISession)Connection.Get(context);
                    
                    JavaScriptSerializer js = new JavaScriptSerializer();
                    GVFolder folderToSend = new GVFolder();
                    folderToSend.ID = FolderID.Get(context);
                    
                    // An empty or whitespace description is left out here, unlike the name below.
                    if (!String.IsNullOrWhiteSpace(Description.Get(context)))
                    {
                        folderToSend.Description = Description.Get(context);
                    }
                    folderToSend.Name = FolderName.Get(context);

                    var json = js.Serialize(folderToSend);

                    // Waits synchronously on the call; an exception from it arrives wrapped in an
                    // AggregateException, and the catch reports its inner exception.
                    KeyValuePair<HttpStatusCode, string> response = connection.Invoke("EditFolder", RALVIDORRestAPISession.InvokeMethod.POST, json).Result;
                    // A non-200 status does not count as an error: it is tracked only when
                    // TrackOutputs is "Yes", Output is left unset, and no exception is thrown even
                    // with StopOnError on.
                    if (response.Key != HttpStatusCode.OK)
                    {
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("StatusCode", response.Key.ToString(), context);
                            if (!String.IsNullOrWhiteSpace(response.Value))
                                TrackData("ResponseMessage", response.Value, context);
                        }
                        return;
                    }
                    // The body must parse as a JSON boolean; for example "false" yields false
                    // here, while an HTML error page would throw into the catch.
                    bool editSuccessful = js.Deserialize<bool>(response.Value);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The success and failure texts are tracked only when TrackOutputs is
                        // "Yes", but Output is set either way.
                        if (editSuccessful == true)
                        {
                            TrackData("", "The specified Global Variable Folder has been edited", context);
                        }
                        else
                            TrackData("", "The Global Variable Folder could not be edited", context);
                    }
                    Output.Set(context, editSuccessful);
                }
                catch (Exception exc)
                {
                    // add error to track
                    string errMessage = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";
                    // Appends the inner exception's full text, which for a failed .Result carries
                    // the underlying cause.
                    if ((exc.InnerException != null) && (exc.InnerException.ToString().Length > 0))
                        errMessage += "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
                    // Tracking the error does not depend on TrackOutputs, so failures are always
                    // recorded.
                    TrackData("", errMessage, context);

                    // handle error
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(errMessage);
                }
            }
        }
    }
}
