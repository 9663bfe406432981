/*
 * Creates an empty quota policy on a remote storage host by running one command over the SSH
 * client carried by the Connection argument. Execute quotes the vserver and policy names, formats
 * them into the command and runs it. A blank reply sets APIStatus to "Success", and any other
 * reply becomes the status text. Exceptions are tracked and can stop the workflow when StopOnError
 * is "Yes". The activity runs only when Enabled is "Yes".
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
    /// Workflow activity for creating a quota policy. Rules for it are added by
    /// QuotaCreatePolicyRule, and a vserver is pointed at it by QuotaPolicyAssign.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Create Policy")]
    [CustomDescription("Creates quota policy")]
    [ActivityTreePath("Flowster Solutions/Storage/Galdalor/Quota")]
    [ShowInToolbox(true)]
    [Designer(typeof(CreateContactDesigner))]
    public sealed class QuotaPolicy : RALVIDORActivityBase
    {
        #region Constructor
        public QuotaPolicy()
        {
        }
        #endregion

        #region Parameters
        /// <summary>
        /// The runtime value must be a GaldalorConnection, because Execute casts it without checking.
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
        /// Quoted and placed in slot {0} after -vserver.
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
        /// Quoted and placed in slot {1} after -policy-name; embedded double quotes are removed.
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
        /// Set only when the command returns non-null output; whitespace-only output becomes
        /// "Success", and anything else is copied unchanged.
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
            // A string comparison with "Yes"; any other setting skips the activity entirely.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The inner handler catches everything thrown by the cast, RunCommand or the
                    // argument reads, and logs the message with "failed" without rethrowing.
                    try
                    {
                        // The value is cast directly, so a wrong type throws InvalidCastException
                        // and null throws on the SshClient access.
                        SshClient client = ((GaldalorConnection)NaConnection.Get(context)).SshClient;

                        // With VServer Filer and PolicyName NewPolicyName, the command becomes:
                        // quota policy create -vserver "Filer" -policy-name "NewPolicyName".
                        var template = "quota policy create -vserver {0} -policy-name {1}";

                        var result = client.RunCommand(String.Format(template, Quote(VServer.Get(context)), Quote(PolicyName.Get(context))));
                        // Output of spaces or line breaks only trims to empty and is treated as
                        // success; standard output is the only stream checked.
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
                            // Non-empty output is passed back verbatim as the status.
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
                    // Builds the reported text from the message and, when present, the inner
                    // exception's full ToString.
                    String errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", errorMessage, context);
                    // With StopOnError set to "Yes", the composed text is rethrown as a new
                    // Exception; otherwise the workflow continues.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the value in double quotes with any inner double quotes deleted. Null gives an
        /// empty quoted string, and pol"a gives "pola".
        /// </summary>
        private static string Quote(string value)
        {
            return "\"" + (value ?? "").Replace("\"", "") + "\"";
        }
        #endregion
    }
}
