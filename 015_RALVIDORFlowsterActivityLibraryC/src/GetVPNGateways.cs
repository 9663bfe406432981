/*
 * Lists the IDs of the virtual private gateways available through an EC2 connection supplied by an
 * earlier activity. Execute gets an IAmazonEC2 client from HelperAmazon for the session value,
 * calls DescribeVpnGateways, keeps each VpnGatewayId, tracks them when TrackOutputs is Yes, stores
 * the list in Output and closes through HelperAmazon. Errors are caught, tracked as one message
 * and thrown again only when StopOnError is Yes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;

using RALVIDOR.Flowster.ActivityLibrary.AmazonEC2.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.AmazonEC2.Classes;
using Amazon.EC2;
using Amazon.EC2.Model;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.AmazonEC2.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get VPN Gateways")]
    [CustomDescription("Gets list of VPN Gateways")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/AmazonEC2")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetOperatingSystemsDesigner))]
    public sealed class GetVPNGateways : RALVIDORActivityBase
    {
        public GetVPNGateways() { }

        /// <summary>
        /// Expected to hold the output of the connect activity; it is passed to the helper both to
        /// get and to release the client.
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

        [Category("Read-Only Output")]
        [DisplayName("Output VPN Gateways")]
        [Description("Outputs list of VPN gateways")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<string>> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // The inherited Enabled setting is a string, so only an exact match with the Yes name
            // lets the activity run.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    IAmazonEC2 _conn = HelperAmazon.CheckPersistanceConnection(session.Get(context));
                    // When the helper returns null, this empty list is what Output receives.
                    List<string> _lstResult = new List<string>();
                    if (_conn != null)
                    {
                        // Each gateway becomes its ID string, in the order of the response; one
                        // gateway gives a single-item list.
                        _lstResult = _conn.DescribeVpnGateways().VpnGateways.Select(a =>
                        {
                            return a.VpnGatewayId;
                        }).ToList();
                    }

                    // Tracking logs every ID as a separate entry before Output is set.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        foreach (string r in _lstResult)
                        {
                            TrackData(string.Empty, r, context);
                        }
                    }

                    Output.Set(context, _lstResult);

                    // Receives the original session together with the client it produced.
                    HelperAmazon.CloseConnection(session.Get(context), _conn);
                }
                catch (Exception ex)
                {
                    string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The length test skips inner exceptions whose text is empty; a non-empty one
                    // is added on a new line in quotes.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        msg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData(string.Empty, msg, context);
                    // When StopOnError is not Yes, the error is only tracked and the workflow goes
                    // on.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(msg);
                    }
                }
            }
        }

    }
}
