/*
 * Creates an EBS snapshot as a workflow activity. Execute gets an EC2 client from the session
 * input, sends a CreateSnapshot request built from the volume id and description inputs, and
 * writes the returned snapshot id to Output. The base class's Enabled, TrackOutputs and
 * StopOnError settings are compared as text against the Yes value. They decide whether anything
 * runs, whether the id is tracked and whether a failure ends the workflow. The session is handed
 * back to HelperAmazon only after a run that did not throw.
 */
using Amazon.EC2.Model;
using RALVIDOR.Flowster.ActivityLibrary.AmazonEC2.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.AmazonEC2.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.AmazonEC2.Activities
{
    [DisplayName("Create Snapshot")]
    [CustomDescriptionAttribute("Creates a snapshot of an Amazon EBS volume and stores it in Amazon S3. You can use snapshots for backups, to make copies of Amazon EBS volumes, and to save data before shutting down an instance")]
    [ActivityTreePathAttribute("Flowster Solutions/Cloud/Infrastructure/AmazonEC2")]
    [ShowInToolbox(true)]
    [Designer(typeof(AddOSImageDesigner))]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]       
    public sealed class CreateSnapshot : RALVIDORActivityBase
    {
        public CreateSnapshot() : base() { }

        /// <summary>
        /// The session is typed as object and passed untouched to HelperAmazon, which turns it into
        /// a client or null.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("AmazonEC2 Connection. The Output from Connect To AmazonEC2 activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Description")]
        [Description("Enter the description for the new snapshot")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Description { get; set; }

        [DefaultValue("")]       
        [Category("Parameters")]           
        [DisplayName("Volume Id")]
        [Description("Enter the ID of the Amazon EBS volume of which to take a snapshot")]       
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VolumeId { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Snapshot Id")]
        [Description("Outputs the id of the new snapshot created")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // Any value other than the Yes text skips the whole activity and leaves Output unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var client = HelperAmazon.CheckPersistanceConnection(session.Get(context));
                    // With a null client no request is sent and Output gets no new id, yet the
                    // tracking and closing steps below still run.
                    if (client != null)
                    {
                        CreateSnapshotRequest request = new CreateSnapshotRequest(VolumeId.Get(context), Description.Get(context));
                        CreateSnapshotResponse response = client.CreateSnapshot(request);
                        // Output is set here so that the tracking step below reads the new id back
                        // through Output.Get.
                        Output.Set(context, response.Snapshot.SnapshotId);
                    }
                    
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        TrackData("Output ID", Output.Get(context), context);

                    // Reached only when nothing above threw; an exception skips this call and goes
                    // straight to the catch block.
                    HelperAmazon.CloseConnection(session.Get(context), client);
                }
                catch (Exception ex)
                {
                    string info = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The inner exception is appended in its full ToString form, so the tracked
                    // text includes its type and stack trace, not just its message.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        info += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", info, context);
                    // When StopOnError is not Yes, the error is only tracked and the workflow
                    // continues. Otherwise a new Exception carrying just the built text is thrown,
                    // without the original as its inner exception.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(info);
                }
            }
        }
    }
}
