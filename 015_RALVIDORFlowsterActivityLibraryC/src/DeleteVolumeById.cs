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
    /// Class providing an activity for deleting an Amazon EBS volume
    /// </summary>
    // Set the path in the toolbox
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/AmazonEC2")]
    // Define the icon for this activity
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    // This description will be shown in the Windows Workflow Designer
    [CustomDescription("Deletes an Amazon EBS volume that you own. The volume must be in the available state (not attached to an instance)")]
    // Customize the display name for the activity
    [DisplayName("Delete Volume By Id")]
    // Use this attribute to show this activity in the toolbox
    [ShowInToolbox(true)]
    // Add a designer for the render transform of the activity in the Windows Workflow Designer
    [Designer(typeof(DeleteBlobDesigner))]
    public sealed class DeleteVolumeById : RALVIDORActivityBase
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
        /// No state check is made here. Whether the volume can be deleted is left to the service
        /// call.
        /// </summary>
        [RequiredArgument]
        [ShowDropDown(true)]
        [Category("Parameters")]
        [DisplayName("Volume Id")]
        [Description("Enter the id of the volume to delete")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DefaultValue("")]
        [Browsable(true)]
        public InArgument<string> VolumeId { get; set; }
        #endregion

        #region ReadOnly Outputs
        /// <summary>
        /// Filled from the response's request id, which identifies the service call rather than the
        /// volume.
        /// </summary>
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Category("Read-Only Output")]
        [DisplayName("Output Volume Id")]
        [Description("Outputs the id of the volume deleted")]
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
                try
                {
                    // Get the Amazon EC2 client, persistent or not
                    IAmazonEC2 client = HelperAmazon.CheckPersistanceConnection(session.Get(context));

                    // A null client skips the delete silently. Output is not assigned and no error
                    // is tracked.
                    if (client != null)
                    {

                        // The id is passed straight through. Empty or unknown values are not
                        // checked here.
                        var request = new DeleteVolumeRequest(VolumeId.Get(context));

                        DeleteVolumeResponse response = client.DeleteVolume(request);

                        // A thrown error skips this, so only a returned response sets Output.
                        if (response != null)
                        {
                            // RequestId from ResponseMetadata identifies this service call. It is
                            // not the volume id that was deleted.
                            Output.Set(context, response.ResponseMetadata.RequestId);
                        }
                    }

                    // Tracked even when no client was obtained, in which case Output was not
                    // assigned this run.
                    if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output ID", Output.Get(context), context);
                    }

                    // Close the Amazon EC2 connection based on session persistency parameter value
                    HelperAmazon.CloseConnection(session.Get(context), client);
                }
                catch (Exception ex)
                {
                    // The message text is all that survives into tracking and the rethrow.
                    string error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        error += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", error, context);

                    // Anything other than Yes swallows the error after tracking it, and the
                    // connection-closing step in the try was not reached.
                    if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                }
            }
        }
    }
}
