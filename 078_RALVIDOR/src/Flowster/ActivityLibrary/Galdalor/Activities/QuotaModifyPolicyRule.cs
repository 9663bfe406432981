/*
 * Sends one "quota policy rule modify" command over the SSH client of the given connection. The
 * tree-type rule it changes is chosen by vserver, policy name and volume, and it gets five integer
 * limits. The three string inputs pass through CommandArgument.Validate before being placed into
 * the command text. The integers are formatted in directly. Blank output is read as success and
 * sets APIStatus to "Success". Any other non-empty output is copied into APIStatus as it is.
 * Failures inside the command step are only tracked. Failures in the outer step are reported and
 * rethrown when StopOnError is Yes.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Galdalor.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Galdalor.Designers;
using System;
using System.Activities;
using System.ComponentModel;
using System.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.Galdalor.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("Modify Policy Rule")]
    [CustomDescription("Modifies quota policy Rule")]
    [ActivityTreePath("Flowster Solutions/Storage/Galdalor/Quota")]
    [ShowInToolbox(true)]
    [System.ComponentModel.Designer(typeof(CreateContactDesigner))]
    public sealed class QuotaModifyPolicyRule : RALVIDORActivityBase
    {
        public QuotaModifyPolicyRule() : base() { }

        /// <summary>
        /// Must hold a GaldalorConnection. A value of another type fails the cast in Execute, and
        /// only a "failed" track entry results.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("GaldaLor Host connection. The Output from Connect to GaldaLor activity should be used as Input here")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> NaConnection { get; set; }


        /// <summary>
        /// Passes through CommandArgument.Validate, so a name with spaces, quotes or a leading
        /// hyphen makes the step fail before any command is sent.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("VServer")]
        [Description("Enter the Vserver Name e.g. Filer")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VServer { get; set; }

        [Category("Parameters")]
        [DisplayName("Volume")]
        [Description("Enter the Volume Name e.g. vol_12042016_163552")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Volume { get; set; }

        [Category("Parameters")]
        [DisplayName("Policy Name")]
        [Description("Enter the policy name e.g. NewPolicyName")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PolicyName { get; set; }

        /// <summary>
        /// This and the other integer limits go into the command as plain numbers, with no Validate
        /// call. The code does not check the ordering rules stated in these descriptions, and the
        /// remote side decides whether the values are accepted.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Disk Limit")]
        [Description("Enter the disk limit (KB)")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> DiskLimit { get; set; }

        [Category("Parameters")]
        [DisplayName("Files Limit")]
        [Description("Enter the Files Limit (B)")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> FileLimit { get; set; }

        /// <summary>
        /// Must not exceed the disk limit, per its description. No check for this happens here.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Threshold")]
        [Description("Enter the Threshold (KB).  The threshold cannot be greater than the hard disk limit")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> Threshold { get; set; }

        [Category("Parameters")]
        [DisplayName("Soft Disk Limit")]
        [Description("Enter the Soft Disk Limit (KB). The soft disk limit cannot be greater than the disk limit")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> SoftDiskLimit { get; set; }

        [Category("Parameters")]
        [DisplayName("Soft File Limit")]
        [Description("Enter the Soft File Limit (B). The soft files limit cannot be greater than files limit")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> SoftFileLimit { get; set; }


        /// <summary>
        /// Holds "Success" for blank output, or the raw output text otherwise. It stays unassigned
        /// if the command throws, returns null or returns a null Result.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Status")]
        [Description("Outputs the status of the operation")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> APIStatus { get; set; }


        protected override void Execute(NativeActivityContext context)
        {
            // Unless Enabled equals the string form of YesNo.Yes, the command is never sent and
            // APIStatus is untouched.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    try
                    {
                        var sshClient = ((GaldalorConnection)NaConnection.Get(context)).SshClient;

                        // Placeholders 0 to 7 are filled in the argument order below. The target
                        // is always an empty quoted string, and the type is always tree.
                        string commandString = "quota policy rule modify -vserver {0} -policy-name {1} -volume {2} -type tree -target \"\" -disk-limit {3} -file-limit {4} -threshold {5} -soft-disk-limit {6} -soft-file-limit {7} ";

                        // Validate runs on each string before the command is sent, so an invalid
                        // value throws ArgumentException and no command is issued.
                        var command = sshClient.RunCommand(string.Format(commandString,
                            CommandArgument.Validate(VServer.Get(context)),
                            CommandArgument.Validate(PolicyName.Get(context)),
                            CommandArgument.Validate(Volume.Get(context)),
                            DiskLimit.Get(context),
                            FileLimit.Get(context),
                            Threshold.Get(context),
                            SoftDiskLimit.Get(context),
                            SoftFileLimit.Get(context)
                           ));

                        // Output that is empty or only whitespace, for example a bare newline, is
                        // taken as success.
                        if (command != null && command.Result != null && command.Result.Trim() == "")
                        {
                            APIStatus.Set(context, "Success");

                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("", "Operation executed succesfully", context);
                            }
                        }
                        else if (command != null && command.Result != null && command.Result != "")
                        {
                            // Any other non-empty text is stored unparsed as the status, so
                            // callers cannot tell an error message from other output by this field
                            // alone.
                            APIStatus.Set(context, command.Result);
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("", command.Result, context);
                            }
                        }

                    }
                    catch (Exception e)
                    {
                        // Catches validation, cast and SSH errors. Because it does not rethrow,
                        // StopOnError does not apply to them.
                        TrackData(e.Message, "failed", context);
                    }
                }

                catch (Exception e)
                {
                    // Reached only by exceptions thrown from the tracking calls above. The message
                    // and the inner exception's text are joined into one report.
                    string errortext = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        errortext = errortext + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    TrackData("", errortext, context);
                    // Rethrowing as a new Exception stops the workflow step. Otherwise the error
                    // is only tracked.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errortext);
                    }
                }
            }
        }
    }
}
