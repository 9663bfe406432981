/*
 * Lists the ids of the EC2 snapshots returned by DescribeSnapshots and writes them to a single
 * list output. The session input is resolved to a client through HelperAmazon; if that yields
 * null, the output is still set, to an empty list. When TrackOutputs is "Yes", each id becomes its
 * own unlabelled tracking entry. Errors are tracked as text and rethrown only when StopOnError is
 * "Yes".
 */
using Amazon.EC2;
using Amazon.EC2.Model;
using RALVIDOR.Flowster.ActivityLibrary.AmazonEC2.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.AmazonEC2.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.AmazonEC2.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Snapshots")]
    [CustomDescriptionAttribute("Gets a list of snapshots ids")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/AmazonEC2")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetOperatingSystemsDesigner))]
    public sealed class GetSnapshots : RALVIDORActivityBase
    {

        public GetSnapshots()
        {

        }

        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("AmazonEC2 Connection. The Output from Connect To AmazonEC2 activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        /// <summary>
        /// Set on every run that reaches it without an exception, so workflows see an empty list
        /// rather than an unwritten value when no client is available.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Snapshots")]
        [Description("Outputs a list of snapshots ids")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<List<string>> SnapshotsIds { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    IAmazonEC2 connection = HelperAmazon.CheckPersistanceConnection(session.Get(context));

                    // Starts empty so the output is an empty list, not null, when the connection
                    // check returns null.
                    List<string> _SnapshotsIds = new List<string>();

                    if (connection != null)
                    {
                        // No request filter is passed, so every snapshot in the response is
                        // included, in the order the SDK returns them.
                        _SnapshotsIds = connection.DescribeSnapshots().Snapshots.Select(a => a.SnapshotId).ToList();
                    }

                    SnapshotsIds.Set(context, _SnapshotsIds);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        foreach (var item in _SnapshotsIds)
                        {
                            // One unlabelled entry per id, so a large account produces one
                            // tracking row for each snapshot.
                            TrackData("", item, context);
                        }
                    }

                    HelperAmazon.CloseConnection(session.Get(context), connection);
                }
                catch (Exception ex)
                {
                    string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        message = message + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", message, context);

                    // Without StopOnError set to "Yes" the error is only tracked and the activity
                    // completes normally.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(message);
                }
            }
        }
    }
}
