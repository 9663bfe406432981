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
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

using RALVIDOR.Flowster.ActivityLibrary.Classes.FlowsterRestAPI;
using RALVIDOR.Flowster.ActivityLibrary.Workflow.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities
{
    /// <summary>
    /// Retrieves the execution status of a workflow
    /// </summary>  
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]  // Icon must be set in the Properties of the Common Class Library as an Embedded Resource
    [DisplayName("Get Workflow Execution Status")]  // Name in toolbox
    [CustomDescriptionAttribute("Retrieves the status for the specified workflow using the Flowster RestAPI")]  // Description in toolbox
    [ActivityTreePath("Flowster Solutions/Flowster Activities")]  // Tree path in toolbox. This activity will be in the tree path: Flowster Solutions>Flowster Activities
    [ShowInToolbox(true)] // Shows the activity in the toolbox. When this attribute is set to false, the activity will be hidden. This is useful to hide obsolete activities, however, a Flowster workflow that includes one of these obsolete activities will still work as is. It is not recommended to delete an obsolete activity because any workflow that references the obsolete activity will cause a failure when loading those workflows.
    [Designer(typeof(GetWorkflowExecutionStatusDesigner))] // This data visualization designer overrides the default sequence designer
    public sealed class GetWorkflowExecutionStatusV5 : 
        RALVIDORActivityBase
    {

        /// <summary>
        /// Defines the activity input or output arguments, and sets default values for any activity property or variable.
        /// </summary>		
        public GetWorkflowExecutionStatusV5()
        {
            // Timeout is in minutes and is cast to int for the call, so values above int.MaxValue
            // wrap negative.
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
		/// Gets or sets the InArgument for the WfGuid property.
		/// </summary> 
		[DefaultValue("")] // Default value for this parameter. Use "false" if the internal value of the parameter is boolean. If string, then it should be: "MyVariable1"
        [RequiredArgument]
        [Category("Parameters")] // Group in properties window
		[DisplayName("Workflow Guid")] // Parameter display name in properties window
		[Description("Enter the Workflow Guid. This parameter can be obtained from the Output parameter of the 'Start Flowster Workflow' activity")]  // Parameter description in properties window
		[Browsable(true)] // Parameter shown in the properties window
		[ShowDropDown(true)] // Specifies if the properties window shows a dropdown arrow for this parameter
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))] // Specifies the default or custom editor for this parameter in the properties window. Use the default value for parameters that currently contains only static data (not dynamic data)'
		public InArgument<string> WfGuid { get; set; }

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
		[Description("Outputs the Workflow Execution Status. Valid status: 'Completed','Aborted','Terminated','Error','Denied','Expired','Exception','Started'")]
		[ShowDropDown(true)] // Specifies if the properties window shows a dropdown arrow for this parameter
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))] // Specifies the default or custom editor for this parameter in the properties window. Use the default value for parameters that currently contains only static data (not dynamic data)'
		public OutArgument<string> Output { get; set; }
        

        /// <summary>
        /// The Execute method where all the activity logic is. This method is inherited from NativeActivity
        /// The Execute method is only executed when the Enabled parameter is set to True
        /// </summary>
        /// <param name="context"></param>
        protected override void Execute(NativeActivityContext context)
        {
            // To follow the Flowster Activities standards the activities should:
            // TrackOutputs: Track any output added to the Output parameter or any object added to the IWorkflowDataTrackingExtension object using the method TrackData.
            // StopOnError: Stop the execution of the activity when an error has ocurred.

            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // The Guid check also runs inside the try, so a blank Guid is tracked like any
                // other error and is thrown only when StopOnError is Yes.
                try
                {
                    // The following are basic activity validations:
                    if (string.IsNullOrWhiteSpace(WfGuid.Get(context)))
                    {
                        // Blank and whitespace-only values are rejected before any request is
                        // made. Other text is appended to the request path as given.
                        throw (new Exception("Please specify a valid Workflow Guid"));
                    }
                    
                    // Get the Flowster connection from the Connection parameter
                    FlowsterRestAPISession lFlowsterConnection = (FlowsterRestAPISession)Connection.Get(context);

                    // Get the execution status
                    string lWfStatus = lFlowsterConnection.Invoke<string>("api/WfLogs/GetWorkflowStatus/" + WfGuid.Get(context), FlowsterRestAPISession.MethodEnum.GET, null, (int)Timeout.Get(context)).Result;

                    // The string returned by the GET is passed through unchanged. It is not
                    // checked against the statuses listed in Output's description. The GET above
                    // blocks on .Result, so its faults arrive here as AggregateException.
                    Output.Set(context, lWfStatus);

                    // The status is tracked under the key "Status" only when TrackOutputs is Yes,
                    // after Output has already been set.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Status", lWfStatus, context);
                    }
                }
                catch (Exception ex)
                {
                    // Unlike EditWorkflowStatusV5, this path never calls Output.Set, so no status
                    // value is written when the call fails.
                    string lErrorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    //if there is more information in the Inner Exception then add it also to the error string
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        // InnerException.ToString() carries the type and stack trace of the
                        // underlying failure, such as a cast or HTTP error.
                        lErrorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    // Errors are tracked under an empty key, whatever TrackOutputs says.
                    TrackData("", lErrorMessage, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Only the composed message survives. The original exception and its inner
                        // exceptions are not attached to the one thrown here.
                        throw new Exception(lErrorMessage);
                    }
                }
            }
        }
    }
}
