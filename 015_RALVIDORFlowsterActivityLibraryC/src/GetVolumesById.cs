/*
 * Finds one EC2 volume by id and copies nine of its attributes into output arguments. Execute runs
 * only when Enabled is "Yes". HelperAmazon turns the session into a client, DescribeVolumes lists
 * volumes and FirstOrDefault picks the exact id match. The outputs are then set and optionally
 * tracked before the session and client go to HelperAmazon.CloseConnection. A null client or no
 * match leaves all outputs unwritten and raises nothing, while exceptions become tracked text and
 * are rethrown only when StopOnError is "Yes".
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
    /// Toolbox activity that resolves a single volume per run and shares its designer with the
    /// snapshot activities.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Volume By Id")]
    [CustomDescriptionAttribute("Gets Volume by Id")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/AmazonEC2")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetOperatingSystemsDesigner))]
    public sealed class GetVolumesById : RALVIDORActivityBase
    {

        public GetVolumesById()
        {
            
        }

        /// <summary>
        /// Opaque session value passed only to HelperAmazon, which turns it into a client and later
        /// receives it back for closing.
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
        /// Compared with each volume's VolumeId by exact, case-sensitive string equality; an
        /// unknown id yields no outputs and no error.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Volume Id")]
        [Description("Enter the volume id")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VolumeId { get; set; }

        /// <summary>
        /// This and the outputs below are written only when a matching volume is found.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Availability Zone")]
        [Description("Outputs the availability zone")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> AvailabilityZone { get; set; }

        /// <summary>
        /// Filled from the volume's CreateTime; the tracked copy is labelled Creation Date and
        /// formatted by ToString with the current culture.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Creation Time")]
        [Description("Outputs the creation time")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<DateTime> CreationTime { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Encrypted")]
        [Description("Outputs the encrypted state")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Encrypted { get; set; }

        /// <summary>
        /// Copied as-is from the volume's Iops property; this code applies no range check.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output IOPS")]
        [Description("Outputs the IOPS value. IOPS is the number of i/o operations per second(IOPS) that the volume supports. For io1, this represents the number of IOPS that are provisioned for the volume. Range is 100-20000 IOPS for io1 volumes and 100-10000 IOPS for gp2 volumes")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<int> IOPS { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output KmsKeyId")]
        [Description("Outputs the KmsKeyId. The full ARN of the AWS Key Management Service (AWS KMS) customer master key (CMK) that was used to protect the volume encryption key for the volume")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> KmsKeyId { get; set; }

        /// <summary>
        /// Copied from Volume.Size with no unit conversion.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Size")]
        [Description("Outputs the Size of the volume in GB")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<int> Size { get; set; }

        /// <summary>
        /// A null value from the volume passes to this output unchanged; only the tracked copy is
        /// replaced by an empty string.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Snapshot Id")]
        [Description("Outputs the snapshot id from which the volume was created")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> SnapshotId { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output State")]
        [Description("Outputs the volume state")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> State { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Volume Type")]
        [Description("Outputs the volume Type")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> VolumeType { get; set; }

        /// <summary>
        /// All locals are read before any output is set, so an exception while reading them leaves
        /// every output unwritten.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    IAmazonEC2 connection = HelperAmazon.CheckPersistanceConnection(session.Get(context));
                    
                    Volume volume = null;
                    
                    if (connection != null)
                    {
                        // DescribeVolumes is called without a filter and the id is matched in
                        // memory; VolumeId.Get is evaluated per element and null means no match.
                        volume = connection.DescribeVolumes().Volumes.FirstOrDefault(a => a.VolumeId == VolumeId.Get(context));

                        if (volume != null)
                        {
                            // Locals let the same values feed the output arguments and the
                            // tracking calls.
                            var _AvailabilityZone = volume.AvailabilityZone;
                            var _CreationTime = volume.CreateTime;
                            var _Encrypted = volume.Encrypted;
                            var _IOPS = volume.Iops;
                            var _KmsKeyId = volume.KmsKeyId;
                            var _Size = volume.Size;
                            var _SnapshotId = volume.SnapshotId;
                            // State and VolumeType are SDK constant objects read through Value; a
                            // null on either throws into the catch block.
                            var _State = volume.State.Value;
                            var _VolumeType = volume.VolumeType.Value;

                            AvailabilityZone.Set(context, _AvailabilityZone);
                            CreationTime.Set(context, _CreationTime);
                            Encrypted.Set(context, _Encrypted);
                            IOPS.Set(context, _IOPS);
                            KmsKeyId.Set(context, _KmsKeyId);
                            Size.Set(context, _Size);
                            SnapshotId.Set(context, _SnapshotId);
                            State.Set(context, _State);
                            VolumeType.Set(context, _VolumeType);

                            // Tracking runs only after all outputs are set; null strings are
                            // tracked as empty strings.
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("Availability Zone", (_AvailabilityZone ?? ""), context);
                                TrackData("Creation Date", _CreationTime.ToString(), context);
                                TrackData("Encrypted", _Encrypted.ToString() ?? "", context);
                                TrackData("IOPS", _IOPS.ToString() ?? "", context);
                                TrackData("KmsKeyId", (_KmsKeyId ?? ""), context);
                                TrackData("Size", (_Size.ToString() ?? ""), context);
                                TrackData("Snapshot Id", (_SnapshotId ?? ""), context);
                                TrackData("State", (_State ?? ""), context);
                                TrackData("Volume Type", (_VolumeType ?? ""), context);
                            }
                        }
                    }

                    // Receives the session value together with the client, which is null when
                    // HelperAmazon returned none.
                    HelperAmazon.CloseConnection(session.Get(context), connection);
                }
                catch (Exception ex)
                {
                    // The message combines the exception's message with the inner exception's full
                    // ToString when one is present.
                    string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        message = message + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", message, context);

                    // Unless StopOnError is "Yes" the activity completes normally after tracking;
                    // otherwise a new plain Exception with only the combined text is thrown.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(message);
                }
            }
        }
    }
}
