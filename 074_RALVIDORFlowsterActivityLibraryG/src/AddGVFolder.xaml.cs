/*
 * Creates a Global Variables folder by posting a GVFolder payload to the "AddFolder" operation of
 * the session from ConnectToGVManager. The constructor loads the assigning group through
 * GlobalVariablesEditor, and Execute attaches that group to the folder when one is loaded. Execute
 * runs only when Enabled is Yes, validates the name, fills the folder and reads a positive integer
 * reply as the new folder ID. Non-OK replies are tracked and return early, while exceptions become
 * a tracked message that is rethrown only under StopOnError.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Activities.Statements;
using System.Windows.Input;
using System.Net;
using System.Web.Script.Serialization;
using RALVIDOR.Helpers.Cryptography;
using RestSharp;

using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.RALVIDORRestAPI;
using RALVIDOR.Flowster.ActivityLibrary.GlobalVariablesManager.Classes;
using RALVIDOR.Flowster.ActivityLibrary.GlobalVariablesManager.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.GlobalVariablesManager.Activities
{
    [CustomDescription("Adds a new Global Variable Folder")]
    [DisplayName("Add Folder")]
    [ShowInToolbox(true)]
    [Designer(typeof(AddGVFolderDesigner))]
    [ActivityTreePath("Flowster Solutions/Global Variables Manager")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    public sealed class AddGVFolder : RALVIDORActivityBase
    {
        /// <summary>
        /// CheckAssigningGroup has to run before Execute reads the static
        /// GlobalVariablesEditor.AssigningGrp, and calling it here makes each constructed instance
        /// load it first.
        /// </summary>
        public AddGVFolder() : base()
        {
            // when actvity is being dropped from toolboox, set custom dialog properties from inside constructor
            CustomData.Add("GVType", GVType.CFolder);

            // Load the assigning group into memory
            GlobalVariablesEditor.CheckAssigningGroup();
        }


        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Description("GVManager Connection. The Output from Connect To GVManager activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Browsable(true)]
        public InArgument<Object> Connection { get; set; }

        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Description("Enter the new folder's name")]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Folder Name")]
        [Browsable(true)]
        public InArgument<string> FolderName { get; set; }

        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Description("Enter the new folder's description")]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Description")]
        [Browsable(true)]
        public InArgument<string> Description { get; set; }

        /// <summary>
        /// Nullable so it can be left empty; without a value, ParentID on the payload is not
        /// assigned and keeps the GVFolder default.
        /// </summary>
        [Editor(typeof(GlobalVariablesEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Description("Enter the new folder's parent ID, or choose it from the Global Variables tree. If left empty it will be a root folder, otherwise a subfolder")]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Parent Folder ID")]
        [Browsable(true)]
        public InArgument<Nullable<int>> ParentID { get; set; }

        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Description("Outputs the operation status. If succeeded the output value is 'True', otherwise is 'False'.")]
        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        public OutArgument<bool> Output { get; set; }

        /// <summary>
        /// Written only when the reply is a positive ID, so a caller should check Output before
        /// relying on it.
        /// </summary>
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Description("Outputs the new folder Id.")]
        [Category("Read-Only Output")]
        [DisplayName("Output ID")]
        public OutArgument<int> OutputId { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
                try
                {
                    // Get parameters/properties
                    RALVIDORRestAPISession connection = (RALVIDORRestAPISession)Connection.Get(context);
                    // Only the name is validated. A negative ParentID is not checked, and a null
                    // connection fails at Invoke inside the try.
                    if (string.IsNullOrWhiteSpace(FolderName.Get(context))) throw new Exception("Please specify a valid 'Folder Name'");
                    
                    // Create payload
                    JavaScriptSerializer jss = new JavaScriptSerializer();
                    GVFolder folder = new GVFolder();
                    // A null description is sent as an empty string, whereas AddGVAttribute leaves
                    // a blank description unassigned.
                    folder.Description = Description.Get(context) ?? "";
                    if (ParentID.Get(context).HasValue) folder.ParentID = ParentID.Get(context).Value;
                    folder.Name = FolderName.Get(context);
                    // Add user active groups
                    if (GlobalVariablesEditor.AssigningGrp.HasValue) folder.AssignedAdminGroups = new List<int> { GlobalVariablesEditor.AssigningGrp.Value };
                    // At this point AssignedAdminGroups holds the single cached group if one was
                    // loaded, or its GVFolder default otherwise.
                    string payload = jss.Serialize(folder);

                    // Do the request
                    KeyValuePair <HttpStatusCode, string> content = connection.Invoke("AddFolder", RALVIDORRestAPISession.InvokeMethod.POST, payload).Result;

                    // A non-OK status returns without throwing, so StopOnError has no effect and
                    // neither output is set; the code and body are tracked only when TrackOutputs
                    // is Yes.
                    if (content.Key != HttpStatusCode.OK)
                    {
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("StatusCode", content.Key.ToString(), context);
                            if (!string.IsNullOrWhiteSpace(content.Value))
                                TrackData("ResponseMessage", content.Value, context);
                        }
                        return;
                    }
                    // Parse received json
                    int result = jss.Deserialize<int>(content.Value);
                    // Process successfull response
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        if (result > 0) TrackData("", "The specified Global Variable Folder has been added", context);
                        else TrackData("", "The Global Variable Folder could not be added", context);
                    // Set outputs
                    Output.Set(context, result > 0);
                    // The OK body is read as a JSON integer. A reply of 42 sets Output true and
                    // OutputId 42, while 0 or a negative value sets Output false and leaves
                    // OutputId untouched.
                    if (result > 0) OutputId.Set(context, result);
                }
                catch (Exception errInfo)
                {
                    // Exceptions, including an OK body that is not an integer, are folded into one
                    // message with any inner exception text. The message is always tracked and is
                    // rethrown as a new exception only when StopOnError is Yes.
                    string message = "An error has occurred. The error is \"" + errInfo.Message.ToString() + "\"";
                    if ((errInfo.InnerException != null) && (errInfo.InnerException.ToString().Length > 0))
                    {
                        message += "\nAdditional error info: \"" + errInfo.InnerException.ToString() + "\"";
                    }
                    TrackData("", message, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) throw new Exception(message);
                }
        }
    }
}
