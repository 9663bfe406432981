using Amazon.EC2;
using Amazon.EC2.Model;
using RALVIDOR.Flowster.ActivityLibrary.AmazonEC2.Designers;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Hosting;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.Common.ActivityLibrary;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.AmazonEC2.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.AmazonEC2.Activities
{
    /// <summary>
    /// Class providing an activity for deleting an Amazon EC2 instance
    /// </summary>
    // Set the path in the toolbox
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/AmazonEC2")]
    // Define the icon for this activity
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    // This description will be shown in the Windows Workflow Designer
    [CustomDescription("Deletes an Amazon EC2 Instance")]
    // Customize the display name for the activity
    [DisplayName("Delete Instance By Id")]
    // Use this attribute to show this activity in the toolbox
    [ShowInToolbox(true)]
    // Add a designer for the render transform of the activity in the Windows Workflow Designer
    [Designer(typeof(DeleteBlobDesigner))]
    public sealed class DeleteInstance : RALVIDORActivityBase
    {
        #region Parameters
        /// <summary>
        /// AmazonEC2 Connection
        /// </summary>
        [RequiredArgument]
        [ShowDropDown(true)]
        [Description("AmazonEC2 Connection. The Output from Connect To AmazonEC2 activity should be used as Input for this parameter")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        // The combo editor will only show Init, begin and In Scope variables of the FlowChart that this activity is in
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DefaultValue("")]
        [Browsable(true)]
        public InArgument<object> session { get; set; }

        /// <summary>
        /// A single id. It is wrapped in a one-element list for the request, so one run terminates
        /// at most one instance.
        /// </summary>
        [RequiredArgument]
        [ShowDropDown(true)]
        [Category("Parameters")]
        [DisplayName("Instance Id")]
        [Description("Enter the ID of the Amazon Instance to delete")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DefaultValue("")]
        [Browsable(true)]
        public InArgument<string> instanceId { get; set; }
        #endregion


        #region ReadOnly Outputs
        /// <summary>
        /// A bool rather than an id. It is false only when the call returned a null response, never
        /// when an error is thrown.
        /// </summary>
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Category("Read-Only Output")]
        [DisplayName("Output Execution")]
        [Description("Outputs true for Success or false for Failure")]
        public OutArgument<bool> Output { get; set; }
        #endregion

        /// <summary>
        /// The execute method accepts the Workflow Context.
        /// </summary>
        /// <param name="context">The workflow activity context.</param>
        protected override void Execute(NativeActivityContext context)
        {
            // Check whether the activity is enabled before resuming
            if (Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Get the Amazon EC2 client, persistent or not
                    IAmazonEC2 client = HelperAmazon.CheckPersistanceConnection(session.Get(context));

                    // Without a client nothing is terminated, Output is not assigned, and no
                    // success or failure is tracked.
                    if (client != null)
                    {
                        // TerminateInstances takes a list of ids. Only the bound value is placed
                        // in it, whether null or empty.
                        var request = new TerminateInstancesRequest()
                        {
                            InstanceIds = new List<string>() { instanceId.Get(context) }
                        };

                        // Terminate is the EC2 operation behind "delete" here. Service errors
                        // throw into the catch below instead of returning.
                        var response = client.TerminateInstances(request);

                        // Success only means a response object came back. The instance states it
                        // reports are not read.
                        if (response != null)
                        {
                            if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                            {
                                // The id is appended with no separator, e.g. id i-123 gives the
                                // label "Delet Instance with IDi-123".
                                TrackData("Delet Instance with ID" + instanceId.Get(context), "Success", context);
                            }
                            Output.Set(context, true);
                        }
                        else
                        {
                            if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("Delet Instance with ID" + instanceId.Get(context), "Failure", context);
                            }
                            Output.Set(context, false);
                        }
                    }

                    // Close the Amazon EC2 connection based on session persistency parameter value
                    HelperAmazon.CloseConnection(session.Get(context), client);
                }
                catch (Exception ex)
                {
                    // Output is not assigned on this path, so a bound variable keeps whatever
                    // value it had before.
                    string error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        error += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", error, context);

                    // With any value other than Yes, the error is only tracked and the workflow
                    // goes on.
                    if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                }
            }
        }
    }
}
