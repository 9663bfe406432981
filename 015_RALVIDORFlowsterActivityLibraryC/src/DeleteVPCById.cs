/*
 * Deletes one Amazon EC2 VPC as a workflow activity. Execute passes the session argument to
 * HelperAmazon.CheckPersistanceConnection to get a client, sends a DeleteVpcRequest built from the
 * VPC id argument, and writes the response's request id to Output. It can then record that value,
 * and it hands the connection back to HelperAmazon for closing. Any exception becomes a tracked
 * error message that is either rethrown or swallowed, depending on StopOnError.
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
    [DisplayName("Delete VPC By Id")]
    [CustomDescription("Deletes a VPC by id")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/AmazonEC2")]
    [ShowInToolbox(true)]
    [Designer(typeof(DeleteBlobDesigner))]
    public sealed class DeleteVPCById : RALVIDORActivityBase
    {
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("AmazonEC2 Connection. The Output from Connect To AmazonEC2 activity should be used as Input for this parameter")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        [Category("Parameters")]
        [DisplayName("VPC Id")]
        [Description("Enter the VPC id")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> vpcIC { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output VPC Id")]
        [Description("Outputs the id of the VPC deleted")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        /// <summary>
        /// Does work only when Enabled equals the enum name "Yes", compared case-sensitively. Any
        /// other value makes the activity do nothing and leaves Output unset.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (base.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var amazonConnection = HelperAmazon.CheckPersistanceConnection(this.session.Get(context));

                    // A null connection is not an error: the delete is skipped, but tracking and
                    // the close call below still run.
                    if (amazonConnection != null)
                    {
                        var request = new DeleteVpcRequest(this.vpcIC.Get(context));
                        var response = amazonConnection.DeleteVpc(request);

                        if (response != null)
                        {
                            // Output receives the service request id from the response metadata,
                            // not the VPC id that was passed in.
                            this.Output.Set(context, response.ResponseMetadata.RequestId);
                        }
                    }

                    if (base.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        base.TrackData("Output ID", this.Output.Get(context), context);
                    }

                    // This runs only if nothing above threw. The catch path never reaches a close
                    // call.
                    HelperAmazon.CloseConnection(this.session.Get(context), amazonConnection);
                }
                catch (Exception ex)
                {
                    // For example, message Not found with no inner exception gives: An error has
                    // occurred. The error is "Not found". An inner exception adds its full
                    // ToString text, including its stack trace, on a second line.
                    string Error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        Error = Error + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    base.TrackData("", Error, context);

                    if (base.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The new exception carries only the composed text, not the original
                        // exception. Without StopOnError set to Yes, the error is only tracked and
                        // the workflow continues.
                        throw new Exception(Error);
                    }
                }
            }
        }
    }
}
