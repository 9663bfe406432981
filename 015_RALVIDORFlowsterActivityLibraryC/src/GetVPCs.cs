/*
 * Lists the IDs of the VPCs reachable through an EC2 connection that an earlier activity produced.
 * Execute turns the session argument into an IAmazonEC2 client through HelperAmazon, calls
 * DescribeVpcs, keeps each VpcId, optionally tracks each one, writes the list to Output and then
 * passes the session and client to HelperAmazon.CloseConnection. The inherited Enabled,
 * TrackOutputs and StopOnError settings are compared with the Yes string of YesNoEditor.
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
    [DisplayName("Get VPC Ids")]
    [CustomDescription("Gets VPC Ids")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/AmazonEC2")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetOperatingSystemsDesigner))]
    public sealed class GetVPCs : RALVIDORActivityBase
    {
        public GetVPCs() { }

        /// <summary>
        /// Typed as object so it takes whatever a connect activity outputs; it is read once to
        /// resolve the client and again when closing.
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
        [DisplayName("Output VPC Ids")]
        [Description("Outputs list of VPC Ids")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<string>> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not the Yes string, nothing runs and Output stays unassigned.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    IAmazonEC2 _conn = HelperAmazon.CheckPersistanceConnection(session.Get(context));
                    // Starts empty, so a null client still produces an empty list rather than
                    // null.
                    List<string> _lstResult = new List<string>();
                    if (_conn != null)
                    {
                        // Keeps the order of Vpcs in the response; for example, two VPCs give a
                        // two-item list of their VpcId strings.
                        _lstResult = _conn.DescribeVpcs().Vpcs.Select(a =>
                        {
                            return a.VpcId;
                        }).ToList();
                    }

                    // Each ID becomes its own tracking record with an empty first argument, so N
                    // VPCs give N records.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        foreach (string r in _lstResult)
                        {
                            TrackData(string.Empty, r, context);
                        }
                    }

                    Output.Set(context, _lstResult);

                    HelperAmazon.CloseConnection(session.Get(context), _conn);
                }
                catch (Exception ex)
                {
                    // Every exception is caught here; with StopOnError off the activity finishes
                    // normally, and a failure before Output.Set leaves Output unassigned.
                    string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The inner exception is added through ToString, which carries its type and
                    // stack trace as well as its message.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        msg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData(string.Empty, msg, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(msg);
                    }
                }
            }
        }

    }
}
