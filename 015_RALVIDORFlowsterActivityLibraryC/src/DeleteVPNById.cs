/*
 * Deletes one Amazon EC2 VPN connection inside a workflow. Execute resolves a client from the
 * session argument through HelperAmazon. If that succeeds, it sends a DeleteVpnConnectionRequest
 * for the VPNId value and stores the response's request id in Output. If TrackOutputs is Yes, that
 * value is recorded. The connection is then passed to HelperAmazon.CloseConnection. Errors are
 * turned into a message that is always tracked and is rethrown only when StopOnError is Yes.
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
    [DisplayName("Delete VPN By Id")]
    [CustomDescription("Deletes a VPN connection by id")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/AmazonEC2")]
    [ShowInToolbox(true)]
    [Designer(typeof(DeleteBlobDesigner))]
    public sealed class DeleteVPNById : RALVIDORActivityBase
    {
        /// <summary>
        /// Typed as object because it carries whatever the connect activity output.
        /// CheckPersistanceConnection turns it into a client or null.
        /// </summary>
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
        [DisplayName("VPN Id")]
        [Description("Enter the VPN id")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VPNId { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output VPN Id")]
        [Description("Outputs the id of the VPN deleted")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        /// <summary>
        /// The Enabled guard compares strings with the enum name "Yes". A disabled activity skips
        /// everything, including closing the connection.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (base.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var amazonConnection = HelperAmazon.CheckPersistanceConnection(this.session.Get(context));

                    // When no client could be resolved, no request is sent and no error is raised.
                    // Output is simply not written in this run.
                    if (amazonConnection != null)
                    {
                        var request = new DeleteVpnConnectionRequest(this.VPNId.Get(context));
                        var response = amazonConnection.DeleteVpnConnection(request);

                        if (response != null)
                        {
                            // Stores the request id of the delete call, not the VPN connection id
                            // supplied as input.
                            this.Output.Set(context, response.ResponseMetadata.RequestId);
                        }
                    }

                    if (base.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The value tracked here is whatever Output holds at this point, which was
                        // set only if both the connection and the response were non-null.
                        base.TrackData("Output ID", this.Output.Get(context), context);
                    }

                    // The close call sits inside the try after the delete, so it is skipped
                    // whenever the delete throws.
                    HelperAmazon.CloseConnection(this.session.Get(context), amazonConnection);
                }
                catch (Exception ex)
                {
                    // The message text is wrapped in quotes. For example, an exception with
                    // message Timeout becomes: An error has occurred. The error is "Timeout".
                    string Error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        // The inner exception's ToString, which includes its type and stack trace,
                        // is appended on a new line.
                        Error = Error + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    base.TrackData("", Error, context);

                    if (base.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Only the text survives; the original exception is not set as the inner
                        // exception of this one.
                        throw new Exception(Error);
                    }
                }
            }
        }
    }
}
