/*
 * Creates an AMI from an existing instance, using the connection object passed in by an earlier
 * connect activity, and writes the new image id to Output. When the base class Enabled setting is
 * Yes, Execute turns the session into an EC2 client and sends a CreateImageRequest built from the
 * instance id and name. It then tracks the output id if TrackOutputs is Yes and closes the
 * connection. Exceptions become a tracking message and are rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using Amazon;
using Amazon.EC2;
using Amazon.EC2.Model;
using RALVIDOR.Flowster.ActivityLibrary.AmazonEC2.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.AmazonEC2.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.AmazonEC2.Activities
{
    [DisplayName("Create OS Image")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [CustomDescriptionAttribute("Creates an AMI that uses an Amazon EBS root device from a \"running\" or \"stopped\" instance. AMIs that use an Amazon EBS root device boot faster than AMIs that use instance stores. They can be up to 1 TiB in size, use storage that persists on instance failure, and can be stopped and started")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/AmazonEC2")]
    [ShowInToolbox(true)]
    [System.ComponentModel.Designer(typeof(AddOSImageDesigner))]
    public sealed class CreateOSImage : RALVIDORActivityBase
    {
        public CreateOSImage() : base()
        {
            // NoReboot is a plain string holding the editor's enum text, so a new activity starts
            // with False selected in the designer.
            NoReboot = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
        }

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
        [Description("Enter the description for the new image")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Description { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Instance Id")]
        [Description("Enter the instance id for the new image")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> InstanceId { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Name")]
        [Description("Enter the name for the new image")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Name { get; set; }

        /// <summary>
        /// As a plain string rather than an InArgument, this value is fixed when the workflow is
        /// designed and cannot be bound to a variable.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("No Reboot")]
        [Description("By default, Amazon EC2 attempts to shut down and reboot the instance before creating the image. If the No Reboot option is set, Amazon EC2 doesn't shut down the instance before creating the image. When this option is used, file system integrity on the created image can't be guaranteed")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string NoReboot { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Image Id")]
        [Description("Outputs the id of the new image created")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // With Enabled set to anything other than Yes, nothing runs: no request, no tracking
            // and no output.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    IAmazonEC2 ec2 = HelperAmazon.CheckPersistanceConnection(session.Get(context));
                    // With no client, no request is sent and Output is not written, yet the
                    // tracking step and CloseConnection below still run.
                    if (ec2 != null)
                    {
                        // The request is built from the instance id and name alone, using the
                        // two-argument constructor.
                        CreateImageRequest newModel = new CreateImageRequest(InstanceId.Get(context), Name.Get(context));
                        // CreateImage returns as soon as the service accepts the request, so the
                        // image it names may still be pending when the next activity runs.
                        CreateImageResponse newModelResponse = ec2.CreateImage(newModel);
                        // The returned ImageId becomes the activity's result for later activities
                        // to use, for example to launch instances from it.
                        Output.Set(context, newModelResponse.ImageId);
                    }
                    //track the referenced data if enabled
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Reads back the Output value set above, so the tracked entry carries the
                        // new image id.
                        base.TrackData("Output ID", Output.Get(context), context);
                    }
                    HelperAmazon.CloseConnection(session.Get(context), ec2);
                }
                catch (Exception ex)
                {
                    //get the error data and add it as a tracking message
                    string errmsg = "An error has occurred. The error is " +
                        "\"" +
                        ex.Message.ToString() +
                        "\"";
                    // Inner exception details are added only when present and non-empty, on a new
                    // line after the quoted main message.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errmsg = errmsg +
                            "\n" +
                            "Additional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    //Add custom tracking activity
                    base.TrackData("", errmsg, context);
                    //rethrow the error if it required
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // A new exception carrying only the built message is thrown; without
                        // StopOnError set to Yes the failure is only tracked and CloseConnection
                        // is skipped.
                        throw new System.Exception(errmsg);
                    }
                }
            }
        }
    }
}
