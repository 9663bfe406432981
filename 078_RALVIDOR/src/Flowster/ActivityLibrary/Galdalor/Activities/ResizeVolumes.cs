/*
 * Workflow activity that changes a volume's size by running one volume size command over the
 * SshClient taken from the connection argument. Execute checks the vserver and volume names with
 * CheckName, converts NewSize from megabytes to bytes, sends the command and maps its text result
 * to the Status output: blank output means Success, and anything else becomes the status text.
 * Every failure lands in a single handler that tracks a composed message and rethrows it only when
 * StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;

using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Galdalor.Designers;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Renci.SshNet;
using RALVIDOR.Flowster.ActivityLibrary.Galdalor.Classes;
using System.Activities.Validation;

namespace RALVIDOR.Flowster.ActivityLibrary.Galdalor.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("Resize Volume")]
    [CustomDescriptionAttribute("Resizes a specified volume")]
    [ActivityTreePathAttribute("Flowster Solutions/Storage/Galdalor")]
    [ShowInToolbox(true)]

    [Designer(typeof(GetContactsDesigner))]
    public sealed class ResizeVolumes : RALVIDORActivityBase
    {
        public ResizeVolumes()
            : base()
        {

        }

        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("GaldaLor Host connection.The Output from Connect to GaldaLor activity should be used as Input here")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> NaConnection { get; set; }


        [Category("Read-Only Output")]
        [DisplayName("Status")]
        [Description("Outputs the status of the operation")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> APIStatus { get; set; }

        [Category("Parameters")]
        [DisplayName("Volume")]
        [Description("Enter the Volume Name e.g. vol_12042016_163552")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Volume { get; set; }

        /// <summary>
        /// Read as megabytes and multiplied by 1024 * 1024 before sending, so 20 becomes 20971520.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("New Size")]
        [Description("Enter the new volume size (minimum is 20m) (MB)")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<double> NewSize { get; set; }

        [Category("Parameters")]
        [DisplayName("VServer")]
        [Description("Enter the Vserver Name e.g. Filer")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VServer { get; set; }


        /// <summary>
        /// Empty or null names are returned as they are; other names must match letters, digits,
        /// underscore, dot and hyphen only, otherwise ArgumentException is thrown and no command
        /// runs.
        /// </summary>
        private static string CheckName(string value)
        {
            if (!String.IsNullOrEmpty(value) && !Regex.IsMatch(value, @"^[A-Za-z0-9_.\-]+$"))
            {
                throw new ArgumentException("Invalid name: " + value);
            }
            return value;
        }

        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // One handler covers the cast, the name checks and the command, so each of these
                // failures reaches the StopOnError check below.
                try
                {
                    // NaConnection must hold a GaldalorConnection. Any other object throws
                    // InvalidCastException, and the handler below reports it.
                    GaldalorConnection naConn = ((GaldalorConnection)NaConnection.Get(context));


                    SshClient ssh = naConn.SshClient;

                    // Arguments fill the placeholders in the order vserver, volume, size; with
                    // VServer Filer, Volume vol_1 and NewSize 20 the command ends in -new-size
                    // 20971520, the double product formatted as text.
                    var ret = ssh.RunCommand(String.Format("volume size -vserver {0} -volume {1} -new-size {2}", CheckName(VServer.Get(context)), CheckName(Volume.Get(context)), NewSize.Get(context) * 1024 * 1024));

                    // Whitespace-only output counts as success; a null ret or Result matches
                    // neither branch, so Status is not set.
                    if (ret != null && ret.Result != null && ret.Result.Trim() == "")
                    {
                        this.APIStatus.Set(context, "Success");
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {

                            TrackData("", "Operation executed succesfully", context);
                        }
                    }
                    else if (ret != null && ret.Result != null && ret.Result != "")
                    {
                        // Any output that is not blank is passed through unchanged as the status
                        // text.
                        this.APIStatus.Set(context, ret.Result);
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {

                            TrackData("", ret.Result, context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The inner exception's full ToString text is appended only when it exists and
                    // is not empty.
                    string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        message = message + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", message, context);
                    // The rethrown exception carries the composed message but not the original
                    // exception object.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(message);
                    }
                }
            }
        }
    }
}
