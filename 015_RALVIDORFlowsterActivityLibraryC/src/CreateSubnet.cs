/*
 * Creates a subnet inside an existing VPC as a workflow activity. Execute gets an EC2 client from
 * the session input, builds a CreateSubnet request from the VPC id and CIDR block inputs, and
 * stores the new subnet's id in Output. Text flags from the base class gate execution, output
 * tracking and whether errors stop the workflow. The session is closed through HelperAmazon only
 * after a run that did not throw.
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
    [DisplayName("Create Subnet")]
    [CustomDescriptionAttribute("Creates a subnet in an existing VPC")]
    [ActivityTreePathAttribute("Flowster Solutions/Cloud/Infrastructure/AmazonEC2")]
    [ShowInToolbox(true)]
    [Designer(typeof(AddOSImageDesigner))]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    public sealed class CreateSubnet : RALVIDORActivityBase
    {
        public CreateSubnet() : base() { }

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
        [DisplayName("VPC Id")]
        [Description("Enter the Id of the VPC where you want to create the subnet")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VPCId { get; set; }

        /// <summary>
        /// Passed on as entered; no local check of the CIDR format is made.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("CIDR Block")]
        [Description("Enter the network range for the subnet, in CIDR notation. For example, 10.0.0.0/24")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CIDRBlock { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Subnet Id")]
        [Description("Outputs the id of the new subnet created")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // CheckPersistanceConnection maps the session object to a client, or to null,
                    // in which case the request is skipped.
                    var client = HelperAmazon.CheckPersistanceConnection(session.Get(context));
                    if (client != null)
                    {
                        // Argument order matters: the constructor takes the VPC id first and the
                        // CIDR block second.
                        CreateSubnetRequest request = new CreateSubnetRequest(VPCId.Get(context), CIDRBlock.Get(context));
                        CreateSubnetResponse response = client.CreateSubnet(request);
                        // The id is taken from the Subnet object in the response and is what later
                        // activities read from Output.
                        Output.Set(context, response.Subnet.SubnetId);
                    }

                    // Tracks under the label "Output ID"; if the client was null, no new subnet id
                    // is recorded.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        TrackData("Output ID", Output.Get(context), context);

                    // Skipped whenever an earlier line throws, since control then jumps to the
                    // catch block.
                    HelperAmazon.CloseConnection(session.Get(context), client);
                }
                catch (Exception ex)
                {
                    string info = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // Adds the inner exception's text only when one exists and its string form is
                    // non-empty.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        info += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", info, context);
                    // Only a Yes value rethrows; the new exception carries the combined text but
                    // not the original exception object.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(info);
                }
            }
        }
    }
}
