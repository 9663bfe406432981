/*
 * Deletes a named quota policy on a remote storage host by sending one command over the SSH client
 * taken from the Connection argument. Execute quotes the vserver and policy names with Quote,
 * places them in the command template and runs it. Blank standard output sets APIStatus to
 * "Success", and any other output is returned as it is. Exceptions are recorded through TrackData,
 * and the activity does nothing unless Enabled is "Yes".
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
    /// Workflow activity grouped with the other Galdalor quota activities; the work is done in
    /// Execute.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_remove_16x16.png")]
    [DisplayName("Delete Policy")]
    [CustomDescription("Deletes a quota policy")]
    [ActivityTreePath("Flowster Solutions/Storage/Galdalor/Quota")]
    [ShowInToolbox(true)]
    [Designer(typeof(DeleteContactDesigner))]
    public sealed class QuotaDeletePolicy : RALVIDORActivityBase
    {
        #region Constructor
        public QuotaDeletePolicy()
        {
        }
        #endregion

        #region Parameters
        /// <summary>
        /// At run time this must be a GaldalorConnection, because the cast in Execute has no check.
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
        /// After Quote, this goes into slot {1} as the bare argument that follows the vserver
        /// value, with no flag in front of it.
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

        #endregion

        #region OutPutArguments
        /// <summary>
        /// Receives "Success", the raw command output, or nothing when the command returns null or
        /// an exception is caught.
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
            // If the flag text is not "Yes", the method returns without running a command or
            // setting APIStatus.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Exceptions from the cast or the SSH call end here and are recorded with the
                    // message and "failed"; they are not rethrown.
                    try
                    {
                        // An unchecked cast: any object other than a GaldalorConnection throws,
                        // and null fails when SshClient is accessed.
                        SshClient client = ((GaldalorConnection)NaConnection.Get(context)).SshClient;

                        // With VServer Filer and PolicyName old, the command becomes: volume quota
                        // policy delete -vserver "Filer" "old".
                        var template = "volume quota policy delete -vserver {0} {1}";

                        var result = client.RunCommand(String.Format(template, Quote(VServer.Get(context)), Quote(PolicyName.Get(context))));
                        // Trimming lets a reply of only line breaks count as success; only
                        // standard output is examined.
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
                            // A non-empty reply is taken as the device's answer and stored
                            // unchanged.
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
                    // Composes the reported text from the exception message plus, if any, the
                    // inner exception's full text.
                    String errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", errorMessage, context);
                    // When StopOnError is "Yes", the composed text is rethrown as a plain
                    // Exception; otherwise it is only tracked.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }

        /// <summary>
        /// Strips every double quote from the value and wraps the rest in double quotes; null
        /// yields an empty quoted string.
        /// </summary>
        private static string Quote(string value)
        {
            return "\"" + (value ?? "").Replace("\"", "") + "\"";
        }
        #endregion
    }
}
