/*
 * Lists the IDs of the EBS volumes visible through an EC2 connection created by an earlier
 * activity. Execute asks HelperAmazon to resolve the session into an IAmazonEC2 client, calls
 * DescribeVolumes, keeps each VolumeId, tracks each ID if TrackOutputs is Yes, writes the list to
 * Output and closes through HelperAmazon. Every exception is caught, tracked as a single message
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
    [DisplayName("Get Volumes")]
    [CustomDescription("Gets list of volumes ids")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/AmazonEC2")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetOperatingSystemsDesigner))]
    public sealed class GetVolumes : RALVIDORActivityBase
    {
        public GetVolumes() { }

        /// <summary>
        /// Takes the session object from the connect activity; it is read twice in Execute, for
        /// lookup and for closing.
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
        [DisplayName("Output Volumes")]
        [Description("Outputs list of volumes")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<string>> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // With Enabled set to anything but the Yes string, the activity does nothing and
            // Output keeps no value.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    IAmazonEC2 _conn = HelperAmazon.CheckPersistanceConnection(session.Get(context));
                    // Kept as the result when no client is available, so Output is an empty list,
                    // not null.
                    List<string> _lstResult = new List<string>();
                    if (_conn != null)
                    {
                        // Only volume IDs are kept; size, state and attachments are dropped. Four
                        // volumes in the response give four ID strings in response order.
                        _lstResult = _conn.DescribeVolumes().Volumes.Select(a =>
                        {
                            return a.VolumeId;
                        }).ToList();
                    }

                    // Each volume ID is tracked as its own record, so large accounts produce many
                    // records.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        foreach (string r in _lstResult)
                        {
                            TrackData(string.Empty, r, context);
                        }
                    }

                    Output.Set(context, _lstResult);

                    // Runs after Output is set and only when no earlier step has thrown.
                    HelperAmazon.CloseConnection(session.Get(context), _conn);
                }
                catch (Exception ex)
                {
                    string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // Both checks are needed: the inner exception may be missing, and an empty
                    // text adds nothing.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        msg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData(string.Empty, msg, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The new exception carries only the message text; the original type of
                        // the error does not reach the workflow.
                        throw new Exception(msg);
                    }
                }
            }
        }

    }
}
