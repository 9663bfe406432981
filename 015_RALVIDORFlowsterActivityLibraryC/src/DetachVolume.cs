/*
 * Detaches an Amazon EBS volume from an instance as a workflow activity. Execute resolves a client
 * from the session argument through HelperAmazon and sends a DetachVolumeRequest built from the
 * VolumeId argument. It stores the volume id reported in the response's attachment in Output. If
 * TrackOutputs is Yes, it records that value, then hands the connection to
 * HelperAmazon.CloseConnection. Exceptions become a tracked message and are rethrown only when
 * StopOnError is Yes. Device, InstanceID and NoReboot are designer properties; the request itself
 * is built from the volume id alone.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.AmazonEC2.Activities
{
    using System;
    using System.Activities;
    using System.Activities.Presentation.PropertyEditing;
    using System.ComponentModel;
    using RALVIDOR.Flowster.ActivityLibrary.Cloud.AmazonEC2.Classes;
    using RALVIDOR.Flowster.ActivityLibrary.AmazonEC2.Designers;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using global::Amazon.EC2.Model;

    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [DisplayName("Detach Volume")]
    [CustomDescription("Detaches an Amazon EBS volume from an instance")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/AmazonEC2")]
    [ShowInToolbox(true)]
    [Designer(typeof(DeleteBlobDesigner))]
    public sealed class DetachVolume : RALVIDORActivityBase
    {
        /// <summary>
        /// Gives NoReboot the text "False" from the TrueFalse enum, so a new activity starts with
        /// that choice selected in the editor.
        /// </summary>
        public DetachVolume() : base()
        {
            this.NoReboot = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
        }

        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("AmazonEC2 Connection. The Output from Connect To AmazonEC2 activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        /// <summary>
        /// Unlike the connection argument, this has no RequiredArgument, so the designer does not
        /// demand a value.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Device")]
        [Description("Enter the device name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Device { get; set; }

        /// <summary>
        /// Also optional in the designer, with an empty default.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Instance Id")]
        [Description("Enter the instance id")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> InstanceID { get; set; }

        /// <summary>
        /// The only input copied into the request. It has no RequiredArgument, so it may reach the
        /// request unset.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Volume Id")]
        [Description("Enter the volume id")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VolumeId { get; set; }

        /// <summary>
        /// A plain string rather than a workflow argument, so it is fixed at design time through
        /// the true/false editor and cannot be bound to a runtime expression. Its default is set in
        /// the constructor.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Force")]
        [Description("Forces detachment if the previous detachment attempt did not occur cleanly (for example, logging into an instance, unmounting the volume, and detaching normally). This option can lead to data loss or a corrupted file system. Use this option only as a last resort to detach a volume from a failed instance. The instance won't have an opportunity to flush file system caches or a file system metadata. If you use this option, you must perform file system check and repair procedures")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string NoReboot { get; set; }

        /// <summary>
        /// Holds the volume id read back from the detach response.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Detached Id")]
        [Description("Outputs the id of the volume detached")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // Compares Enabled with the enum text "Yes". Any other text skips the whole activity,
            // and Output stays unset.
            if (base.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var amazonConnection = HelperAmazon.CheckPersistanceConnection(this.session.Get(context));

                    // No client means no request and no exception. The remaining steps still run
                    // with Output unset.
                    if (amazonConnection != null)
                    {
                        var request = new DetachVolumeRequest(this.VolumeId.Get(context));
                        var response = amazonConnection.DetachVolume(request);

                        if (response != null)
                        {
                            // Reads the volume id from the attachment details the service returns,
                            // not from the input argument.
                            this.Output.Set(context, response.Attachment.VolumeId);
                        }
                    }

                    if (base.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        base.TrackData("Output ID", this.Output.Get(context), context);
                    }

                    // Runs only after a successful call path. An exception from DetachVolume goes
                    // straight to the catch, and no close call happens there.
                    HelperAmazon.CloseConnection(this.session.Get(context), amazonConnection);
                }
                catch (Exception ex)
                {
                    // For example, message Volume busy with no inner exception yields: An error
                    // has occurred. The error is "Volume busy".
                    string Error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        // Adds the inner exception's full ToString, stack trace included, as a
                        // second quoted line.
                        Error = Error + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    base.TrackData("", Error, context);

                    if (base.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The thrown exception holds only the composed text. If StopOnError is not
                        // Yes, the failure is only tracked.
                        throw new Exception(Error);
                    }
                }
            }
        }
    }
}
