/*
 * Assigns an existing quota policy to a vserver by running a vserver modify command over the SSH
 * client held by the Connection argument. Execute quotes the vserver and policy names, formats
 * them into the command and runs it. Empty standard output sets APIStatus to "Success", and other
 * output is returned unchanged. Exceptions are recorded through TrackData, and nothing happens
 * unless Enabled is "Yes".
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Galdalor.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Galdalor.Designers;
using System;
using System.Activities;
using System.ComponentModel;
using System.Linq;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using Renci.SshNet;

namespace RALVIDOR.Flowster.ActivityLibrary.Galdalor.Activities
{
    /// <summary>
    /// Workflow activity that links a vserver to a policy, such as one made by QuotaPolicy; Execute
    /// does the work.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Assign Server to Policy")]
    [CustomDescription("Assigns a server to a specified policy")]
    [ActivityTreePath("Flowster Solutions/Storage/Galdalor/Quota")]
    [ShowInToolbox(true)]
    [Designer(typeof(CreateContactDesigner))]
    public sealed class QuotaPolicyAssign : RALVIDORActivityBase
    {
        #region Constructor
        public QuotaPolicyAssign()
        {
        }
        #endregion

        #region Parameters
        /// <summary>
        /// Must hold a GaldalorConnection at run time. Any other object fails the cast in Execute.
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
        /// Quoted and placed in slot {0}; this names the vserver being modified.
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
        /// Quoted and placed in slot {1} as the value of -quota-policy.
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

        #endregion

        #region OutPutArguments
        /// <summary>
        /// Holds "Success" or the command's raw output. It stays unset if the activity is disabled,
        /// the output is null, or an exception is caught.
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
            // Only the exact text "Yes" enables the activity; anything else returns at once.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Failures in the cast, argument reads or RunCommand are caught here and
                    // tracked with "failed"; they go no further.
                    try
                    {
                        // There is no type check before the cast: another type throws
                        // InvalidCastException, and null fails on SshClient.
                        SshClient client = ((GaldalorConnection)NaConnection.Get(context)).SshClient;

                        // With VServer Filer and PolicyName p1, the command becomes: vserver
                        // modify -vserver "Filer" -quota-policy "p1".
                        var template = "vserver modify -vserver {0} -quota-policy {1}";

                        var result = client.RunCommand(String.Format(template, Quote(VServer.Get(context)), Quote(PolicyName.Get(context))));
                        // A reply that trims to empty, such as a single newline, counts as
                        // success; only standard output is examined.
                        if (result != null && result.Result != null && result.Result.Trim() == "")
                        {
                            APIStatus.Set(context, "Success");
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("", "Operation executed succesfully", context);
                            }
                        }
                        else if (result != null && result.Result != null && result.Result != "")
                        {
                            // Non-empty output is stored as the status unchanged, so callers must
                            // read it to learn what the host reported.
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
                    // Joins the exception message with the inner exception's full text when one
                    // exists.
                    String errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", errorMessage, context);
                    // When StopOnError is "Yes", a new Exception with the composed text is thrown
                    // to stop the workflow; otherwise the error is only tracked.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }

        /// <summary>
        /// Removes every double quote from the value and wraps what remains in double quotes; null
        /// becomes an empty quoted string.
        /// </summary>
        private static string Quote(string value)
        {
            return "\"" + (value ?? "").Replace("\"", "") + "\"";
        }
        #endregion
    }
}
