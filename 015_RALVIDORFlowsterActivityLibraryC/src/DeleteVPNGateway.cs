/*
 * Deletes one Amazon EC2 VPN gateway as a workflow step. It gets a client by passing the session
 * argument to HelperAmazon, sends a DeleteVpnGatewayRequest for the gateway id held in VPNId, and
 * writes the response's request id to Output. If TrackOutputs is Yes, it records that id before
 * passing the connection to HelperAmazon.CloseConnection. A caught exception is tracked as text.
 * StopOnError then decides whether the workflow stops or carries on.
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
    [DisplayName("Delete VPN Gateway By Id")]
    [CustomDescription("Deletes VPN Gateway by id")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/AmazonEC2")]
    [ShowInToolbox(true)]
    [Designer(typeof(DeleteBlobDesigner))]
    public sealed class DeleteVPNGateway : RALVIDORActivityBase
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

        /// <summary>
        /// Although named VPNId, this argument holds the VPN gateway id and is the only value
        /// placed in the request.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("VPN Gateway Id")]
        [Description("Enter the ID of the VPN gateway you want to delete")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VPNId { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output VPN Gateway Id")]
        [Description("Outputs the id of the VPN Gateway deleted")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is a string; only the exact text "Yes" lets the step run. Otherwise it
            // returns at once with no tracking.
            if (base.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var amazonConnection = HelperAmazon.CheckPersistanceConnection(this.session.Get(context));

                    // A null client from CheckPersistanceConnection skips the delete silently
                    // rather than throwing.
                    if (amazonConnection != null)
                    {
                        var request = new DeleteVpnGatewayRequest(this.VPNId.Get(context));
                        var response = amazonConnection.DeleteVpnGateway(request);

                        if (response != null)
                        {
                            // Writes the request id from the response metadata, not the gateway
                            // id. A null response leaves Output untouched.
                            this.Output.Set(context, response.ResponseMetadata.RequestId);
                        }
                    }

                    if (base.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        base.TrackData("Output ID", this.Output.Get(context), context);
                    }

                    // Receives both the original session value and the resolved client, which may
                    // be null. It is not reached when the delete throws.
                    HelperAmazon.CloseConnection(this.session.Get(context), amazonConnection);
                }
                catch (Exception ex)
                {
                    string Error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    // The inner exception is added only when one exists and its text is non-empty,
                    // so the message has either one line or two.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        Error = Error + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    // The error is tracked with an empty label, whether or not it is rethrown
                    // below.
                    base.TrackData("", Error, context);

                    if (base.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // With StopOnError set to Yes, the workflow faults with this message. With
                        // any other value, Execute returns normally after tracking.
                        throw new Exception(Error);
                    }
                }
            }
        }
    }
}
