/*
 * Lists the IDs of the site-to-site VPN connections visible through an EC2 connection passed in
 * from an earlier activity. Execute resolves the session into an IAmazonEC2 client with
 * HelperAmazon, calls DescribeVpnConnections, keeps each VpnConnectionId, tracks the IDs if
 * TrackOutputs is Yes, sets Output and then calls HelperAmazon.CloseConnection. Failures become
 * one text message that is tracked and, if StopOnError is Yes, thrown.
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
    [DisplayName("Get VPN Connections")]
    [CustomDescription("Gets list of VPN connections ids")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/AmazonEC2")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetOperatingSystemsDesigner))]
    public sealed class GetVPNConnections : RALVIDORActivityBase
    {
        public GetVPNConnections() { }

        /// <summary>
        /// Holds the connection object; the same argument is read when resolving the client and
        /// when closing it.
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
        [DisplayName("Output VPN Connections")]
        [Description("Outputs a list of VPN Connections IDs")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<string>> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // Any Enabled value other than the Yes string skips the whole body, so no EC2 call is
            // made.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    IAmazonEC2 _conn = HelperAmazon.CheckPersistanceConnection(session.Get(context));
                    // An empty default means a null client from the helper results in an empty
                    // Output list and no EC2 call.
                    List<string> _lstResult = new List<string>();
                    if (_conn != null)
                    {
                        // Only the ID of each connection is kept; state and gateway details are
                        // dropped. Three connections in the response give three strings, in
                        // response order.
                        _lstResult = _conn.DescribeVpnConnections().VpnConnections.Select(a =>
                        {
                            return a.VpnConnectionId;
                        }).ToList();
                    }

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        foreach (string r in _lstResult)
                        {
                            TrackData(string.Empty, r, context);
                        }
                    }

                    // Output is set only after tracking, so a tracking failure leaves Output
                    // unassigned.
                    Output.Set(context, _lstResult);

                    // Closing happens only on the success path, after Output has been assigned.
                    HelperAmazon.CloseConnection(session.Get(context), _conn);
                }
                catch (Exception ex)
                {
                    string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        msg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData(string.Empty, msg, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The thrown exception holds only the built text; the original exception's
                        // type is not passed on to the workflow.
                        throw new Exception(msg);
                    }
                }
            }
        }

    }
}
