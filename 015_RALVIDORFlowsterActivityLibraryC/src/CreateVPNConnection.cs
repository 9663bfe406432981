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
    /// Class providing an activity for creating an Amazon EC2 virtual private network connection
    /// </summary>
    // Set the path in the toolbox
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/AmazonEC2")]
    // Define the icon for this activity
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    // This description will be shown in the Windows Workflow Designer
    [CustomDescription("Creates a VPN connection between an existing virtual private gateway and a VPN customer gateway. The only supported connection type is ipsec.1")]
    // Customize the display name for the activity
    [DisplayName("Create VPN connection")]
    // Use this attribute to show this activity in the toolbox
    [ShowInToolbox(true)]
    // Add a designer for the render transform of the activity in the Windows Workflow Designer
    [Designer(typeof(AddOSImageDesigner))]
    public sealed class CreateVPNConnection : RALVIDORActivityBase
    {
        #region Parameters
        /// <summary>
        /// AmazonEC2 Connection
        /// </summary>
        [RequiredArgument]
        [ShowDropDown(true)]
        [Category("Parameters")]
        [DisplayName("Connection")]
        // The combo editor will only show Init, begin and In Scope variables of the FlowChart that this activity is in
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DefaultValue("")]
        [Description("AmazonEC2 Connection. The Output from Connect To AmazonEC2 activity should be used as Input for this parameter.")]
        [Browsable(true)]
        public InArgument<object> session { get; set; }
        #endregion

        #region Parameters
        /// <summary>
        /// Connection request type
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Type")]
        [ShowDropDown(true)]
        // The combo editor will only show Init, begin and In Scope variables of the FlowChart that this activity is in
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Browsable(true)]
        [DefaultValue("")]
        [Description("Enter the type of VPN connection (ipsec.1)")]
        public InArgument<string> Type { get; set; }
        #endregion

        #region Parameters
        /// <summary>
        /// Id for the Customer Gateway
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Customer Gateway Id")]
        [ShowDropDown(true)]
        // The combo editor will only show Init, begin and In Scope variables of the FlowChart that this activity is in
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Browsable(true)]
        [DefaultValue("")]
        [Description("Enter the Id of the customer gateway")]
        public InArgument<string> CustomerGateway { get; set; }
        #endregion

        #region Parameters
        /// <summary>
        /// A virtual private gateway is the virtual private network (VPN) endpoint on the VPC side of your VPN connection
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VPN Gateway Id")]
        [ShowDropDown(true)]
        // The combo editor will only show Init, begin and In Scope variables of the FlowChart that this activity is in
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Browsable(true)]
        [DefaultValue("")]
        [Description("Enter the Id of the VPN gateway")]
        public InArgument<string> VPNGatewayId { get; set; }
        #endregion

        #region ReadOnly Outputs
        /// <summary>
        /// Not marked RequiredArgument, so binding this output is optional. Execute sets it only
        /// when a client was obtained and the call returned.
        /// </summary>
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Category("Read-Only Output")]
        [DisplayName("Output VPN Id")]
        [Description("Outputs the id of the new VPN Connection created")]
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
                // The try also covers getting the client, so a bad or missing session goes through
                // the same StopOnError handling as a failed service call.
                try
                {
                    // Get the Amazon EC2 client, persistent or not
                    IAmazonEC2 client = HelperAmazon.CheckPersistanceConnection(session.Get(context));

                    // A null client skips the request without raising anything, and the activity
                    // then completes with Output not assigned.
                    if (client != null)
                    {
                        // The constructor order is type, customer gateway id, VPN gateway id.
                        // Swapping the two ids still compiles because all three are strings.
                        var request = new CreateVpnConnectionRequest(Type.Get(context), CustomerGateway.Get(context), VPNGatewayId.Get(context));

                        // This call is synchronous. A service rejection arrives as an exception
                        // and goes to the catch block, so Output is not assigned this run.
                        CreateVpnConnectionResponse response = client.CreateVpnConnection(request);

                        //response will be the Connection details
                        Output.Set(context, response.VpnConnection.VpnConnectionId);
                    }

                    // Runs whether or not a client was obtained. Without a client, Output was not
                    // set this run, and its unset value is what gets tracked.
                    if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {                
                        TrackData("Output ID", Output.Get(context), context);
                    }

                    // Close the Amazon EC2 connection based on session persistency parameter value
                    HelperAmazon.CloseConnection(session.Get(context), client);
                }
                catch (Exception ex)
                {
                    // Only the message text is kept. The exception thrown below does not carry the
                    // original as its inner exception, so the original type and stack survive only
                    // inside this text.
                    string error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        // InnerException.ToString() includes the type name and stack trace, so
                        // this part can be long.
                        error += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    // Errors are always tracked, with an empty label, regardless of TrackOutputs.
                    TrackData("", error, context);

                    // With any value other than Yes, the error is swallowed: the workflow
                    // continues, Output is not assigned, and the connection-closing step in the
                    // try was never reached.
                    if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                }
            }
        }
    }
}
