/*
 * Updates the package lists and then upgrades the packages of a Linux host by running apt-get
 * update followed by apt-get dist-upgrade. Execute decrypts the agent password and then chooses
 * between an execution agent and an SSH connection that Helper resolves from InputConnection. The
 * two commands run in order on whichever route is taken. Only the text and status of the second
 * command are written to the outputs and tracked. Errors are tracked, and they are rethrown only
 * when StopOnError is Yes.
 */
using System;
using System.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes;
using Renci.SshNet;
using System.ComponentModel;
using RALVIDOR.Helpers.Cryptography;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.SSH.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.SSH
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [DisplayName("UpdateDistribution")]
    [CustomDescription("Update Linux Distribution")]
    [ActivityTreePath("Flowster Solutions/UNIX Server/Ubuntu LTS")]
    [Designer(typeof(LinuxInfoDesigner))]
    [ShowInToolbox(true)]
    public sealed class UpdateDistribution : RALVIDORActivityBase
    {
        public UpdateDistribution()
            : base()
        {

        }

        /// <summary>
        /// While this is unbound and an agent is reported, both commands go through the agent;
        /// otherwise they run over the connection resolved from this value.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Input")]
        [Description("SSH connection. If the activity it is not executed with Linux Execution Agents, then the output from an SSH Connection activity should be used")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> InputConnection { get; set; }


        /// <summary>
        /// Passed only to the agent calls, once for each command.
        /// </summary>
        [Description("Enter Unix machine username.")]
        [Category("Parameters")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DisplayName("Agent Username")]
        [ShowDropDown(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// Encrypted text that is decrypted with TripleDES when PasswordBinding is null.
        /// </summary>
        [Description("Enter the password for the Unix machine username provided")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Agent Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// A non-null value is decrypted in place of Password.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the Unix machine host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Agent Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        //Output variables

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs version and distribution of Linux")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }


        /// <summary>
        /// Reports 0 on the agent route and the exit status of apt-get dist-upgrade on the SSH
        /// route.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Result Code")]
        [Description("Outputs the execution's result code")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputResultCode { get; set; }


        /// <summary>
        /// The two commands are sent separately, and nothing checks the first one's outcome before
        /// the second is sent.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as text with the Yes member's name, and any other value skips
            // all work.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The password is decrypted before the route is chosen, so a failure here goes
                    // to the catch block even when the SSH route, which does not use pas, would
                    // follow.
                    string pas = "";
                    if (PasswordBinding.Get(context) == null)
                        pas = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    else
                        pas = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));

                    // Both an available agent and an unbound InputConnection are needed to take
                    // this route.
                    if (SSHCommands.Classes.LinuxExecutionAgent.LinuxExecutionAgentCall.LinuxExecutionAgentConnection(context) == true && this.InputConnection.Get(context) == null)
                    {
                        string tempConnection = SSHCommands.Classes.LinuxExecutionAgent.LinuxExecutionAgentCall.Run("apt-get update", this.Username.Get(context), pas);
                        // Overwrites the text returned by the update call, so only the
                        // dist-upgrade text reaches Output and tracking.
                        tempConnection = SSHCommands.Classes.LinuxExecutionAgent.LinuxExecutionAgentCall.Run("apt-get dist-upgrade", this.Username.Get(context), pas);
                        this.Output.Set(context, tempConnection);
                        // The agent returns only text, so the result code is fixed at 0.
                        this.OutputResultCode.Set(context, 0);

                        // When the second agent call returns null, tracking is skipped, although
                        // Output has already been set to null.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && tempConnection != null)
                        {
                            TrackData("Output", tempConnection, context);
                            TrackData("Output Result Code", "0", context);
                        }

                        // Returning here skips the SSH route entirely.
                        return;
                    }

                    LinuxConnection LSConnection = Helper.CheckPersistanceConnection(this.InputConnection.Get(context));

                    SshClient ssh = LSConnection.SshClient;

                    // A booted connection is tracked as Disconnected, and the method returns
                    // without running either command or closing the connection.
                    if (LSConnection.IsBooted)
                    {
                        TrackData("Error", "Disconnected", context);
                        return;
                    }

                    SshCommand commandInfo;

                    // Runs on the same client just before dist-upgrade. Its result is replaced on
                    // the next line, so a failing update does not stop the upgrade from running.
                    commandInfo = ssh.RunCommand("apt-get update");
                    commandInfo = ssh.RunCommand("apt-get dist-upgrade");

                    // Refers to the dist-upgrade command only; a null value leaves both outputs
                    // unset and skips tracking.
                    if (commandInfo != null)
                    {
                        // Unlike the move and ownership activities, Output is assigned here even
                        // when the result is empty.
                        this.Output.Set(context, commandInfo.Result);
                        this.OutputResultCode.Set(context, commandInfo.ExitStatus);
                    }

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && commandInfo != null)
                    {
                        TrackData("Output", commandInfo.Result, context);
                        TrackData("Output Result Code", commandInfo.ExitStatus.ToString(), context);
                    }

                    // Reached only when both commands returned without throwing.
                    Helper.CloseConnection(this.InputConnection.Get(context), LSConnection);
                }
                catch (Exception e)
                {
                    TrackData(string.Empty, "Error: " + e.Message, context);

                    // Combines e.Message with the full inner exception text when there is one.
                    string errorMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                        errorMessage = errorMessage + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";

                    TrackData(string.Empty, errorMessage, context);

                    // Only a StopOnError of Yes rethrows the error; otherwise it is tracked and
                    // the workflow carries on.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(errorMessage);
                }
            }
        }
    }
}
