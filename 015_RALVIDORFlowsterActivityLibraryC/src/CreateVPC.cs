/*
 * Creates a VPC from a CIDR block input and returns its id through Output, as a workflow activity.
 * Execute obtains an EC2 client from the session, sends CreateVpc, and sets Output only when a
 * response object comes back. Enabled, TrackOutputs and StopOnError are read as text from the base
 * class. They control whether the activity runs, whether the id is tracked and whether errors are
 * rethrown.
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
    [DisplayName("Create VPC")]
    [CustomDescriptionAttribute("Creates an VPC(virtual private cloud)")]
    [ActivityTreePathAttribute("Flowster Solutions/Cloud/Infrastructure/AmazonEC2")]
    [ShowInToolbox(true)]
    [Designer(typeof(AddOSImageDesigner))]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    public sealed class CreateVPC : RALVIDORActivityBase
    {
        public CreateVPC() : base() { }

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
        [DisplayName("Cidr Block")]
        [Description("Enter the network range for the VPC, in CIDR notation. For example, 10.0.0/16")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CidrBlock { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output VPC Id")]
        [Description("Outputs the id of the new VPC created")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // A disabled activity returns at once, producing no output and no tracking.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var client = HelperAmazon.CheckPersistanceConnection(session.Get(context));
                    if (client != null)
                    {                                               
                        // Built with the single-argument constructor, so the request holds just
                        // the CIDR block.
                        CreateVpcRequest request = new CreateVpcRequest(CidrBlock.Get(context));
                        CreateVpcResponse response = client.CreateVpc(request);
                        // A null response leaves Output unset while the activity still finishes
                        // normally.
                        if (response != null)
                            Output.Set(context, response.Vpc.VpcId);


                    }

                    // The tracked value is whatever Output holds now, which contains no new VPC id
                    // when the client or the response was null.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        TrackData("Output ID", Output.Get(context), context);

                    // Runs only on the non-throwing path; CloseConnection receives both the
                    // session and the client, which may be null here.
                    HelperAmazon.CloseConnection(session.Get(context), client);
                }
                catch (Exception ex)
                {
                    string info = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // Example: an exception with message "x" and an inner exception yields the
                    // message line plus a second line holding the inner exception's full text.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        info += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", info, context);
                    // Any other setting swallows the error after tracking it, so the workflow
                    // continues with Output possibly unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(info);
                }
            }
        }
    }
}
