using System;
using System.Net.Http;
using System.Linq;
using System.Web;
using System.Activities;
using System.Threading;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using System.Runtime.Serialization.Json;


// These Imports are coming from Flowster
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;

using RALVIDOR.Flowster.ActivityLibrary.Classes.FlowsterRestAPI;
using RALVIDOR.Flowster.ActivityLibrary.Workflow.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities
{
    /// <summary>
    /// Change the status of workflow timestamps
    /// </summary>  
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]  // Icon must be set in the Properties of the Common Class Library as an Embedded Resource
    [DisplayName("Edit Workflow Status")]  // Name in toolbox
    [CustomDescriptionAttribute("Activate or deactivate the specified workflow using the Flowster RestAPI")]  // Description in toolbox
    [ActivityTreePath("Flowster Solutions/Flowster Activities")]  // Tree path in toolbox. This activity will be in the tree path: Flowster Solutions>Flowster Activities
    [ShowInToolbox(true)] // Shows the activity in the toolbox. When this attribute is set to false, the activity will be hidden. This is useful to hide obsolete activities, however, a Flowster workflow that includes one of these obsolete activities will still work as is. It is not recommended to delete an obsolete activity because any workflow that references the obsolete activity will cause a failure when loading those workflows.
    [Designer(typeof(EditWorkflowStatusDesigner))] // This data visualization designer overrides the default sequence designer
    public sealed class EditWorkflowStatusV5 :
        RALVIDORActivityBase
    {
        /// <summary>
        /// Defines the activity input or output arguments, and sets default values for any activity property or variable.
        /// </summary>	
        public EditWorkflowStatusV5()
        {
            // Status is later matched by exact string equality against this enum name, so this
            // default sends status=True; any other text, including a mistyped name, sends False
            // and deactivates.
            Status = WorkflowStatusEditor.Status.Activate.ToString();
            // Timeout is in minutes and is cast from uint to int before the call. Unchecked,
            // values above int.MaxValue wrap negative, so 4294967295 becomes -1.
            Timeout = 1; // 1 minute by default
        }

        /// <summary>
		/// Gets or sets the InArgument for the Connection property.
		/// </summary> 
		[Category("Parameters")] // Group in properties window
		[DisplayName("Connection")] // Parameter display name in properties window
        [Description("Flowster Connection. The Output from Connect To Flowster RestAPI activity should be used as Input for this parameter.")]
        [DefaultValue("")] // Default value for this parameter
        [RequiredArgument]
		[Browsable(true)] // Parameter shown in the properties window
		[ShowDropDown(true)] // Specifies if the properties window shows a dropdown arrow for this parameter
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))] // Specifies the default or custom editor for this parameter in the properties window. Use the default value for parameters that currently contains only static data (not dynamic data)'
		public InArgument<object> Connection { get; set; }

        /// <summary>
		/// Gets or sets the InArgument for the WorkflowTimestampId property.
		/// </summary> 
		[DefaultValue("")] // Default value for this parameter
		[Category("Parameters")] // Group in properties window
		[DisplayName("Workflow Timestamp ID")] // Parameter display name in properties window
		[Description("Enter the ID for the workflow timestamp that you want to activate/deactivate. This parameter takes precedence over the 'Workflow ID' parameter.")]  // Parameter description in properties window
		[Browsable(true)] // Parameter shown in the properties window
		[ShowDropDown(true)] // Specifies if the properties window shows a dropdown arrow for this parameter
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))] // Specifies the default or custom editor for this parameter in the properties window. Use the default value for parameters that currently contains only static data (not dynamic data)'
		public InArgument<int?> WorkflowTimestampId { get; set; }

        /// <summary>
		/// Gets or sets the InArgument for the WorkflowId property.
		/// </summary> 
		[DefaultValue("")] // Default value for this parameter. Use "false" if the internal value of the parameter is boolean. If string, then it should be: "MyVariable1"
		[Category("Parameters")] // Group in properties window
		[DisplayName("Workflow ID")] // Parameter display name in properties window
		[Description("Enter the ID for the workflow in which the workflow timestamps will be deactivated or the last timetamp will be activated")]  // Parameter description in properties window
		[Browsable(true)] // Parameter shown in the properties window
		[ShowDropDown(true)] // Specifies if the properties window shows a dropdown arrow for this parameter
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))] // Specifies the default or custom editor for this parameter in the properties window. Use the default value for parameters that currently contains only static data (not dynamic data)'
		public InArgument<int?> WorkflowId { get; set; }

        /// <summary>
		/// Gets or sets the InArgument for the Status property.
		/// </summary> 
		[Category("Parameters")] // Group in properties window
		[DisplayName("Status")] // Parameter display name in properties window
		[Description("Choose the new status for the specified workflow")]  // Parameter description in properties window
        [DefaultValue("")] // Default value for this parameter
        [Browsable(true)] // Parameter shown in the properties window  
        [ShowDropDown(true)] // Specifies if the properties window shows a dropdown arrow for this parameter
        [RequiredArgument]
		[Editor(typeof(WorkflowStatusEditor), typeof(ExtendedPropertyValueEditor))] // Workflow status editor
		public InArgument<string> Status { get; set; }

		/// <summary>
		/// Gets or sets the InArgument for the Timeout property.
		/// </summary> 
		[DefaultValue("")] // Default value for this parameter. Use "false" if the internal value of the parameter is boolean. If string, then it should be: "MyVariable1"
		[Category("Parameters")] // Group in properties window
		[DisplayName("Timeout")] // Parameter display name in properties window
		[Description("Specify the number of minutes to wait for the operation")]  // Parameter description in properties window
		[Browsable(true)] // Parameter shown in the properties window
		[ShowDropDown(true)] // Specifies if the properties window shows a dropdown arrow for this parameter
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))] // Specifies the default or custom editor for this parameter in the properties window. Use the default value for parameters that currently contains only static data (not dynamic data)'
		public InArgument<uint> Timeout { get; set; }

        /// <summary>
        /// Gets or sets the OutArgument for the Output property.
        /// </summary> 
        [Category("Read-Only Output")] // Group in properties window
		[DisplayName("Output")] // Parameter display name in properties window
		[Description("Outputs True if the operation succeeded, otherwise False")]
		[ShowDropDown(true)] // Specifies if the properties window shows a dropdown arrow for this parameter
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))] // Specifies the default or custom editor for this parameter in the properties window. Use the default value for parameters that currently contains only static data (not dynamic data)'
		public OutArgument<bool> Output { get; set; }

        /// <summary>
        /// The Execute method where all the activity logic is. This method is inherited from NativeActivity
        /// The Execute method is only executed when the Enabled parameter is set to True
        /// </summary>
        /// <param name="context"></param>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared with the text of YesNo.Yes. Any other value skips the whole
            // step, and Output is left unassigned.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // Validation runs inside the try, so a bad argument follows the same path as a
                // failed call: Output becomes false, the error is tracked, and it is rethrown only
                // when StopOnError is Yes.
                try
                {
                    if (string.IsNullOrWhiteSpace(Status.Get(context)))
                    {
                        throw (new Exception("Please specify a valid Status"));
                    }

                    // At least one ID is required. When both are given, the timestamp ID wins in
                    // the URL below, and WorkflowId is ignored.
                    if (WorkflowId.Get(context) == null)
                    {
                        if (WorkflowTimestampId.Get(context) == null)
                        {
                            throw (new Exception("Please specify a valid 'Workflow Timestamp ID' or 'Workflow ID'"));
                        }
                    }

                    // A Connection of another type fails this cast with InvalidCastException. A
                    // null one passes the cast and fails at Invoke. Both are handled by the catch
                    // below.
                    FlowsterRestAPISession lFlowsterConnection = (FlowsterRestAPISession)Connection.Get(context);

                    // The status query value is the bool's text. Status "Active" with timestamp 12
                    // gives "api/WFOperations/EditWorkflowStatus?status=True&timestampId=12".
                    string lRestUrl = WorkflowTimestampId.Get(context) != null ? "api/WFOperations/EditWorkflowStatus?status=" + (Status.Get(context) == WorkflowStatusEditor.Status.Activate.ToString()) + "&timestampId=" + WorkflowTimestampId.Get(context)
                                                                               : "api/WFOperations/EditWorkflowStatus?status=" + (Status.Get(context) == WorkflowStatusEditor.Status.Activate.ToString()) + "&workflowId=" + WorkflowId.Get(context);

                    // .Result blocks this thread until the POST completes or times out. A faulted
                    // task surfaces as AggregateException, whose own message is generic, so the
                    // detail comes from the inner-exception text appended in the catch.
                    bool lResult = lFlowsterConnection.Invoke<bool>(lRestUrl, FlowsterRestAPISession.MethodEnum.POST, null, (int)Timeout.Get(context)).Result;

                    // Output is the server's answer. A false reply is not an error here: nothing
                    // is thrown, and StopOnError has no effect.
                    Output.Set(context, lResult);

                    // Only success is tracked, and only when TrackOutputs is Yes. A false reply
                    // sets Output silently.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        if (lResult)
                        {
                            TrackData("", "Status has been changed successfully", context);
                        }
                    }
                }
                catch (Exception lException)
                {
                    // Every failure path leaves Output false, so callers can branch on Output
                    // without checking for an exception.
                    Output.Set(context, false);

                    string lErrorMessage = "An error has occurred. The error is \"" + lException.Message.ToString() + "\"";

                    //if there is more information in the Inner Exception then add it also to the error string
                    if (lException.InnerException != null && lException.InnerException.ToString().Length > 0)
                    {
                        // InnerException.ToString() includes the exception type and stack trace,
                        // not just its message.
                        lErrorMessage += "\nAdditional error info: \"" + lException.InnerException.ToString() + "\"";
                    }

                    // Errors are always tracked, whatever TrackOutputs says.
                    TrackData("", lErrorMessage, context);

                    // Only the message text is carried into the new exception. The original
                    // exception object and its type are not attached.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(lErrorMessage);
                    }
                }
            }
        }
    }
}
