/*
 * Workflow activity that resizes quotas on a volume by running one quota command over the
 * SshClient held by the connection argument. Execute casts the connection, checks the vserver and
 * volume names with CheckName, formats them into the command and maps the returned text to the
 * Status output: blank output means Success, and anything else becomes the status. Failures are
 * reported through TrackData, and the base class's Enabled, TrackOutputs and StopOnError strings
 * decide whether the activity runs, tracks output and rethrows.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System;
using System.Activities;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using RALVIDOR.Flowster.ActivityLibrary.Galdalor.Designers;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Presentation;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Renci.SshNet;
using RALVIDOR.Flowster.ActivityLibrary.Galdalor.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.Galdalor.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("Resize")]
    [CustomDescriptionAttribute("Resizes Quotas for Volumes")]
    [ActivityTreePathAttribute("Flowster Solutions/Storage/Galdalor/Quota")]
    [ShowInToolbox(true)]

    [Designer(typeof(GetContactsDesigner))]
    public sealed class ResizeQuota : RALVIDORActivityBase
    {
        public ResizeQuota()
            : base()
        {

        }


        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("GaldaLor Host connection. The Output from Connect to GaldaLor activity should be used as Input here")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> NaConnection { get; set; }

        [Category("Parameters")]
        [DisplayName("VServer")]
        [Description("Enter the Vserver Name e.g. Filer")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VServer { get; set; }

        [Category("Parameters")]
        [DisplayName("Volume")]
        [Description("Enter the Volume Name e.g. vol_12042016_163552")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Volume { get; set; }


        [Category("Read-Only Output")]
        [DisplayName("Status")]
        [Description("Outputs the status of the operation")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> APIStatus { get; set; }


        /// <summary>
        /// Null or empty values pass through unchanged; any other value may hold only letters,
        /// digits, underscore, dot and hyphen, so vol_01.a passes while vol_01;ls throws
        /// ArgumentException before anything is sent, keeping each name a single token in the
        /// command line.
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
            // Enabled is compared as text with "Yes", so any other value skips the activity and
            // leaves Status unset.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The inner handler catches failures from the cast, the name checks and the
                    // command, tracks them as failed and returns normally, so these failures leave
                    // Status unset and never reach the StopOnError check in the outer handler.
                    try
                    {

                        // NaConnection must hold a GaldalorConnection. Any other object throws
                        // InvalidCastException here.
                        GaldalorConnection naConn = ((GaldalorConnection)NaConnection.Get(context));


                        SshClient ssh = naConn.SshClient;
                        string cmd = "quota resize -vserver {0} -volume {1}";

                        // With VServer Filer and Volume vol_1 the command sent is quota resize
                        // -vserver Filer -volume vol_1.
                        var ret = ssh.RunCommand(String.Format(cmd, CheckName(VServer.Get(context)), CheckName(Volume.Get(context))));

                        // Empty or whitespace-only output counts as success; if ret or its Result
                        // is null, neither branch runs and Status stays unset.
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
                            // Any output that is not blank is copied verbatim into Status.
                            this.APIStatus.Set(context, ret.Result);
                            if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {

                                TrackData("", ret.Result, context);
                            }
                        }

                    }
                    catch (Exception ex)
                    {

                        TrackData(ex.Message, "failed", context);
                    }
                }
                catch (Exception ex)
                {
                    // When there is an inner exception, its full ToString text, including its
                    // stack trace, is appended to the message.
                    string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        message = message + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", message, context);
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(message);
                    }
                }

            }
        }
    }
}
