/*
 * Looks up one EC2 snapshot by its id and copies twelve of its fields into the workflow's output
 * arguments. Execute runs only when the inherited Enabled setting equals "Yes". It turns the
 * session input into an IAmazonEC2 client through HelperAmazon, lists snapshots and picks the
 * first whose id matches. It then sets the outputs, optionally records each value through
 * TrackData, and passes the session and client to HelperAmazon.CloseConnection. A null client or
 * an unmatched id leaves every output unwritten without raising an error, while failures in the
 * try block are tracked as text and rethrown only when StopOnError is "Yes".
 */
using Amazon;
using Amazon.EC2;
using Amazon.EC2.Model;
using Amazon.Runtime;
using RALVIDOR.Flowster.ActivityLibrary.AmazonEC2.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.AmazonEC2.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.AmazonEC2.Activities
{
    /// <summary>
    /// Workflow activity listed in the designer toolbox under the given tree path, using the same
    /// designer type as the volume and snapshot-list activities.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Snapshot By Id")]
    [CustomDescriptionAttribute("Gets Snapshot by Id")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/AmazonEC2")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetOperatingSystemsDesigner))]
    public sealed class GetSnapshotById : RALVIDORActivityBase
    {

        public GetSnapshotById()
        {
            
        }

        /// <summary>
        /// Opaque session value; this class only hands it to HelperAmazon, so its concrete type is
        /// decided there.
        /// </summary>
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
        /// Compared with each snapshot's SnapshotId by string equality, so the match is exact and
        /// case-sensitive; an unknown id produces no outputs rather than an error.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Snapshot Id")]
        [Description("Enter the snapshot id")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> SnapshotId { get; set; }

        /// <summary>
        /// This and every output below are written only when a matching snapshot is found;
        /// otherwise Execute does not touch them.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Data Encryption Key")]
        [Description("Outputs the data encryption key")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> DataEncryptionKeyId { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Description")]
        [Description("Outputs the snapshot description")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Description { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Encryption")]
        [Description("Outputs the snapshot encryption")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Encrypted { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output KmsKeyId")]
        [Description("Outputs the snapshot KmsKeyId")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> KmsKeyId { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Owner Alias")]
        [Description("Outputs the snapshot ownerAlias")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> OwnerAlias { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Owner Id")]
        [Description("Outputs the snapshot Owner Id")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> OwnerId { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Progress")]
        [Description("Outputs the snapshot Progress")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Progress { get; set; }

        /// <summary>
        /// The tracked copy of this value is produced by ToString, so its text follows the current
        /// culture.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Start Time")]
        [Description("Outputs the Start Time for the specified snapshot")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<DateTime> StartTime { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Snapshot State")]
        [Description("Outputs the snapshot state")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> State { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Message State")]
        [Description("Outputs the message state")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> StateMessage { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output VolumeId")]
        [Description("Outputs the snapshot Volume Id")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> VolumeId { get; set; }

        /// <summary>
        /// Filled from the snapshot's VolumeSize, the size of the volume the snapshot belongs to,
        /// not a separate snapshot size.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Ouput Size")]
        [Description("Outputs the Volume Size")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<int> Size { get; set; }

        /// <summary>
        /// Order matters inside the match branch: the Volume Id and Size tracking entries read
        /// their values back from the output arguments, so the Set calls must run before tracking.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is a string compared with the enum name "Yes"; any other value, including
            // null, makes the whole activity do nothing.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A null client is tolerated here and simply skips the lookup; execution still
                    // reaches CloseConnection.
                    IAmazonEC2 connection = HelperAmazon.CheckPersistanceConnection(session.Get(context));

                    Snapshot snapshot = null;

                    if (connection != null)
                    {
                        // DescribeSnapshots is called without a request filter, so the id is
                        // matched in memory over the returned list; SnapshotId.Get is evaluated
                        // for each element and FirstOrDefault yields null when nothing matches.
                        snapshot = connection.DescribeSnapshots().Snapshots.FirstOrDefault(a => a.SnapshotId == SnapshotId.Get(context));

                        if (snapshot != null)
                        {
                            // Values are read into locals first so the same values feed both the
                            // output arguments and the tracking calls.
                            var _DataEncryptionKeyId = snapshot.DataEncryptionKeyId;
                            var _Description = snapshot.Description;
                            var _Encrypted = snapshot.Encrypted;
                            var _KmsKeyId = snapshot.KmsKeyId;
                            var _OwnerAlias = snapshot.OwnerAlias;
                            var _OwnerId = snapshot.OwnerId;
                            var _Progress = snapshot.Progress;
                            var _StartTime = snapshot.StartTime;
                            // State is an SDK constant object and Value gives its string; a null
                            // State throws here, before any output is set, and lands in the catch
                            // block.
                            var _State = snapshot.State.Value;
                            var _StateMessage = snapshot.StateMessage;
                            var _VolumeId = snapshot.VolumeId;
                            var _Size = snapshot.VolumeSize;

                            DataEncryptionKeyId.Set(context, _DataEncryptionKeyId);
                            Description.Set(context, _Description);
                            Encrypted.Set(context, _Encrypted);
                            KmsKeyId.Set(context, _KmsKeyId);
                            OwnerAlias.Set(context, _OwnerAlias);
                            OwnerId.Set(context, _OwnerId);
                            Progress.Set(context, _Progress);
                            StartTime.Set(context, _StartTime);
                            State.Set(context, _State);
                            StateMessage.Set(context, _StateMessage);
                            VolumeId.Set(context, _VolumeId);
                            Size.Set(context, _Size);

                            // Each tracked entry carries a readable label, and null strings are
                            // replaced by an empty string so tracking never receives null.
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("Data Encryption Key Id", (_DataEncryptionKeyId ?? ""), context);
                                TrackData("Description", (_Description ?? ""), context);
                                TrackData("Encrypted", (_Encrypted.ToString() ?? ""), context);
                                TrackData("KmsKeyId", (_KmsKeyId ?? ""), context);
                                TrackData("OwnerAlias", (_OwnerAlias ?? ""), context);
                                TrackData("Owner Id", (_OwnerId ?? ""), context);
                                TrackData("Progress", (_Progress ?? ""), context);
                                TrackData("Start Time", _StartTime.ToString(), context);
                                TrackData("Snapshot State", (_State ?? ""), context);
                                TrackData("State Message", (_StateMessage ?? ""), context);
                                TrackData("Volume Id", VolumeId.Get(context), context);
                                TrackData("Size", (Size.Get(context).ToString() ?? ""), context);
                            }
                        }
                    }

                    // Receives both the original session value and the client, which is null when
                    // no client was obtained.
                    HelperAmazon.CloseConnection(session.Get(context), connection);
                }
                catch (Exception ex)
                {
                    // The inner exception is appended through its full ToString, which includes
                    // its type and stack trace, not only its message.
                    string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        message = message + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    // The error text is tracked in every failure case, whether or not it is
                    // rethrown below.
                    TrackData("", message, context);

                    // When StopOnError is not "Yes" the failure is swallowed and the activity
                    // completes normally; otherwise a new plain Exception carrying only the
                    // combined text is thrown.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(message);
                }
            }
        }
    }
}
