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
    /// Class providing an activity for creating a Amazon EC2 virtual private network gateway
    /// </summary>
    // Set the path in the toolbox
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/AmazonEC2")]
    // Define the icon for this activity
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    // This description will be shown in the Windows Workflow Designer
    [CustomDescription("Creates a VPN Gateway")]
    // Customize the display name for the activity
    [DisplayName("Create VPN Gateway")]
    // Use this attribute to show this activity in the toolbox
    [ShowInToolbox(true)]
    // Add a designer for the render transform of the activity in the Windows Workflow Designer
    [Designer(typeof(AddOSImageDesigner))]
    public sealed class CreateVPNGateway : RALVIDORActivityBase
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


        /// <summary>
        /// Not marked RequiredArgument, unlike session, so the designer does not flag it when
        /// unset. Whatever value it holds is passed on unchecked.
        /// </summary>
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Browsable(true)]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Value")]
        [Description("Enter the VPN Gateway value. e.g. ipsec.1")]
        public InArgument<string> VPNGatewayValue { get; set; }
        #endregion

        #region ReadOnly Outputs
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Category("Read-Only Output")]
        [DisplayName("Output VPN Gateway Id")]
        [Description("Outputs the id of the new VPN Gateway created")]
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
                // Obtaining the client is inside the try too, so session failures follow the
                // StopOnError path.
                try
                {
                    // Get the Amazon EC2 client, persistent or not
                    IAmazonEC2 client = HelperAmazon.CheckPersistanceConnection(session.Get(context));
                    
                    if (client != null)
                    {
                        // The string is wrapped in the SDK's GatewayType as given. It is not
                        // compared against known values here, so a wrong value only shows up at
                        // the service call.
                        var request = new CreateVpnGatewayRequest(new GatewayType(VPNGatewayValue.Get(context)));

                        // Failures throw into the catch below. Output is then left unassigned and
                        // the connection-closing step is not reached.
                        CreateVpnGatewayResponse response = client.CreateVpnGateway(request);

                        //response will be the Gateway details
                        Output.Set(context, response.VpnGateway.VpnGatewayId);
                    }

                    // Also runs when no client was obtained, tracking an Output that was not set
                    // this run.
                    if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output ID", Output.Get(context), context);
                    }
    
                    // Close the Amazon EC2 connection based on session persistency parameter value
                    HelperAmazon.CloseConnection(session.Get(context), client);
                }
                catch (Exception ex)
                {
                    // Builds the one message used for both tracking and the rethrow. The original
                    // exception object is not kept.
                    string error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        error += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", error, context);

                    // Any value other than Yes lets the workflow continue after the error has only
                    // been tracked.
                    if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                }
            }
        }
    }
}
