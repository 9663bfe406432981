/*
 * Creates a tree-type quota policy rule on a remote storage host by running one command over the
 * SSH client held by the Connection argument. Execute reads every input from the workflow context
 * and passes the vserver, policy and volume names through Quote. It fills them and the five
 * integer limits into a fixed command template, runs it, and inspects the command's standard
 * output. Empty output is reported as "Success"; any other output is copied unchanged into
 * APIStatus and, when output tracking is on, into TrackData. Nothing runs unless the inherited
 * Enabled setting equals "Yes".
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.Galdalor.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Galdalor.Designers;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using Renci.SshNet;

namespace RALVIDOR.Flowster.ActivityLibrary.Galdalor.Activities
{
    /// <summary>
    /// Workflow activity listed under the Galdalor Quota toolbox path; its behaviour lives in
    /// Execute and the attributes shape how the designer shows it.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Create Policy Rule")]
    [CustomDescription("Creates quota policy Rule")]
    [ActivityTreePath("Flowster Solutions/Storage/Galdalor/Quota")]
    [ShowInToolbox(true)]
    [Designer(typeof(CreateContactDesigner))]
    public sealed class QuotaCreatePolicyRule : RALVIDORActivityBase
    {
        #region Constructor
        /// <summary>
        /// Empty constructor; all inputs arrive later through the workflow arguments read in
        /// Execute.
        /// </summary>
        public QuotaCreatePolicyRule()
        {
        }
        #endregion

        #region Parameters
        /// <summary>
        /// Must be a GaldalorConnection at run time. Execute casts it directly.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("GaldaLor Host connection. The Output from Connect to GaldaLor activity should be used as Input here")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> NaConnection { get; set; }


        /// <summary>
        /// Passed through Quote and placed in slot {0} after -vserver, so an embedded double quote
        /// is deleted rather than escaped.
        /// </summary>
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
        /// Fills slot {2}. The format call lists VServer, PolicyName, Volume in that order to match
        /// {0}, {1}, {2}.
        /// </summary>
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
        /// Quoted and placed in slot {1} after -policy-name.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Policy Name")]
        [Description("Enter the policy name e.g. NewPolicyName")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PolicyName { get; set; }

        /// <summary>
        /// Inserted unquoted as {3}; an int prints as plain digits, e.g. 1048576. No range check is
        /// made in this class.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Disk Limit")]
        [Description("Enter the disk limit (KB)")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> DiskLimit { get; set; }

        /// <summary>
        /// Inserted unquoted as {4} after -file-limit.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Files Limit")]
        [Description("Enter the Files Limit (B)")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> FileLimit { get; set; }

        /// <summary>
        /// Inserted unquoted as {5}; the relation to the disk limit named in the description is not
        /// checked in this class.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Threshold")]
        [Description("Enter the Threshold (KB). The threshold cannot be greater than the hard disk limit")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> Threshold { get; set; }

        /// <summary>
        /// Inserted unquoted as {6} after -soft-disk-limit.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Soft Disk Limit")]
        [Description("Enter the Soft Disk Limit (KB). The soft disk limit cannot be greater than the disk limit")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> SoftDiskLimit { get; set; }

        /// <summary>
        /// Inserted unquoted as {7}, the last value in the command.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Soft File Limit")]
        [Description("Enter the Soft File Limit (B). The soft files limit cannot be greater than files limit")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> SoftFileLimit { get; set; }

        #endregion

        #region OutPutArguments
        /// <summary>
        /// Holds "Success" or the raw command output. It is left unset when Enabled is not "Yes",
        /// when the command or its output is null, or when an exception is caught.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Status")]
        [Description("Outputs the status of the operation")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> APIStatus { get; set; }
        #endregion

        #region Execution
        protected override void Execute(NativeActivityContext context)
        {
            // This is a string comparison with the text form of YesNo.Yes, so any other value
            // skips the activity without output or tracking.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Inner handler: a failed cast, a connection error or a command error is
                    // recorded through TrackData with the exception message and "failed", and it
                    // does not propagate.
                    try
                    {
                        // This is a cast with no type check. A non-GaldalorConnection value throws
                        // InvalidCastException, and a null value throws when SshClient is read.
                        SshClient client = ((GaldalorConnection)NaConnection.Get(context)).SshClient;

                        // With VServer Filer, PolicyName p1, Volume v1 and limits 1024, 100, 800,
                        // 900, 90, the command becomes: quota policy rule create -vserver "Filer"
                        // -policy-name "p1" -volume "v1" -type tree -target "" -disk-limit 1024
                        // -file-limit 100 -threshold 800 -soft-disk-limit 900 -soft-file-limit 90,
                        // with a trailing space.
                        var template = "quota policy rule create -vserver {0} -policy-name {1} -volume {2} -type tree -target \"\" -disk-limit {3} -file-limit {4}"
                                                + " -threshold {5} -soft-disk-limit {6} -soft-file-limit {7} ";

                        // SSH.NET RunCommand waits for the remote command to finish and returns an
                        // SshCommand whose Result holds its standard output.
                        var result = client.RunCommand(String.Format(template, Quote(VServer.Get(context)), Quote(PolicyName.Get(context)),
                                                        Quote(Volume.Get(context)), DiskLimit.Get(context), FileLimit.Get(context),
                                                        Threshold.Get(context), SoftDiskLimit.Get(context), SoftFileLimit.Get(context)));
                        // Output made only of whitespace, such as "\r\n", trims to empty and
                        // counts as success. Only standard output is examined here.
                        if (result != null && result.Result != null && result.Result.Trim() == "")
                        {
                            APIStatus.Set(context, "Success");
                            // TrackOutputs gates only the tracking call; APIStatus is set either
                            // way.
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("", "Operation executed succesfully", context);
                            }
                        }
                        else if (result != null && result.Result != null && result.Result != "")
                        {
                            // Any non-empty output, whether or not it reports a problem, is
                            // returned as the status text unchanged.
                            APIStatus.Set(context, result.Result);
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("", result.Result, context);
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
                    // Outer handler: builds one message from the exception text and, when present,
                    // the full ToString of its inner exception, then records it.
                    String errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", errorMessage, context);
                    // When StopOnError is "Yes", a new exception carrying only the composed
                    // message is thrown, which stops the workflow. Otherwise execution continues.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }

        /// <summary>
        /// Wraps a value in double quotes after deleting every double quote inside it, and turns
        /// null into an empty quoted string. Example: Filer"x becomes "Filerx".
        /// </summary>
        private static string Quote(string value)
        {
            return "\"" + (value ?? "").Replace("\"", "") + "\"";
        }
        #endregion
    }
}
