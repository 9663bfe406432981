using Amazon.EC2;
using Amazon.EC2.Model;
using RALVIDOR.Flowster.ActivityLibrary.AmazonEC2.Designers;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Hosting;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.Common.ActivityLibrary;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.AmazonEC2.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.AmazonEC2.Activities
{
    /// <summary>
    /// Class providing an activity for deleting an Amazon EBS snapshot
    /// </summary>
    // Set the path in the toolbox
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/AmazonEC2")]
    // Define the icon for this activity
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    // This description will be shown in the Windows Workflow Designer
    [CustomDescription("Deletes a snapshot of an Amazon EBS volume that you own")]
    // Customize the display name for the activity
    [DisplayName("Delete Snapshot By Id")]
    // Use this attribute to show this activity in the toolbox
    [ShowInToolbox(true)]
    // Add a designer for the render transform of the activity in the Windows Workflow Designer
    [Designer(typeof(DeleteBlobDesigner))]
    public sealed class DeleteSnapshotById : RALVIDORActivityBase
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
        /// Passed to the request unchanged. No format or ownership check happens here.
        /// </summary>
        [RequiredArgument]
        [ShowDropDown(true)]
        [Category("Parameters")]
        [DisplayName("Snapshot Id")]
        [Description("Enter the ID of the Amazon EBS snapshot to delete")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DefaultValue("")]
        [Browsable(true)]
        public InArgument<string> snapshotId { get; set; }
        #endregion

        #region ReadOnly Outputs
        /// <summary>
        /// Receives the request id of the delete call, not the snapshot id.
        /// </summary>
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Category("Read-Only Output")]
        [DisplayName("Output Snapshot Id")]
        [Description("Outputs the id of the Snapshot deleted")]
        public OutArgument<string> Output { get; set; }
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
                // Client acquisition sits inside the try, so a bad session is handled like a
                // failed delete.
                try
                {
                    // Get the Amazon EC2 client, persistent or not
                    IAmazonEC2 client = HelperAmazon.CheckPersistanceConnection(session.Get(context));
                    
                    // Without a client, no delete is attempted, and nothing signals it except an
                    // unassigned Output.
                    if (client != null)
                    {

                        var request = new DeleteSnapshotRequest(snapshotId.Get(context));

                        // A snapshot the service refuses to delete raises an exception here, and
                        // Output is then not assigned.
                        DeleteSnapshotResponse response = client.DeleteSnapshot(request);

                        if (response != null)
                        {
                            // RequestId identifies this service call. It is not the snapshot id
                            // that was deleted.
                            Output.Set(context, response.ResponseMetadata.RequestId);
                        }
                    }

                    // Also executes when the client was null, so the tracked value may not come
                    // from this run.
                    if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output ID", Output.Get(context), context);
                    }

                    // Close the Amazon EC2 connection based on session persistency parameter value
                    HelperAmazon.CloseConnection(session.Get(context), client);
                }
                catch (Exception ex)
                {
                    // Only the message text is kept. The exception raised below carries no inner
                    // exception.
                    string error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        error += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", error, context);

                    // With any value other than Yes, the activity completes normally after
                    // tracking. Apart from Output, nothing tells the workflow that the delete
                    // failed.
                    if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                }
            }
        }
    }
}
