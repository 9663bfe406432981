/*
 * Creates a Linux user account with supplementary groups by running useradd on a remote host.
 * Execute picks one of two routes. If a Linux execution agent connection is found and no Input
 * connection is bound, the command goes through the agent with the decrypted agent credentials.
 * Otherwise it runs over the SSH client resolved from the Input value, and the connection is then
 * handed back to the helper to close. Output and result code are written to the out arguments and,
 * when tracking is on, to the progress messages; any exception is turned into a tracked message
 * and rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Linq;
using System.Text;
using Renci.SshNet;
using Renci.SshNet.Common;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.SSH.Designers;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.LinuxExecutionAgent;

//This Activity allows you to Add a user to group.
namespace RALVIDOR.Flowster.ActivityLibrary.SSH
{
    /// <summary>
    /// The designer attributes place the activity in the toolbox under the UNIX Server path with
    /// ServerGroupAddDesigner as its design surface; Execute compares Enabled, TrackOutputs and
    /// StopOnError as strings against the text of YesNo.Yes.
    /// </summary>
    [ShowInToolboxAttribute(true)]
    [DisplayName("ServerAddUser")]
    [CustomDescription("Add a user to group")]
    [System.ComponentModel.Designer(typeof(ServerGroupAddDesigner))]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ActivityTreePath("Flowster Solutions/UNIX Server")]

    public sealed class LinuxAddUser : RALVIDORActivityBase
    {
        public LinuxAddUser()
            : base()
        {
        }


        // Section with usefull parameters for all operational activities
        #region GeneralParameters
        [System.ComponentModel.Category("Parameters")]
        [DisplayName("Input")]
        [Description("SSH connection. If the activity it is not executed with Linux Execution Agents, then the output from an SSH Connection activity should be used")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        public InArgument<Object> InputConnection { get; set; }

        /// <summary>
        /// Passed as one quoted argument to -G, so "wheel,docker" becomes 'wheel,docker'; any
        /// spaces stay inside the quotes and reach useradd as part of the list.
        /// </summary>
        [System.ComponentModel.Category("Parameters")]
        [DisplayName("Groups")]
        [RequiredArgument]
        [Description("A list of groups where the user will be a member. Each group is separated from the next by a comma, with no intervening whitespace.")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        public InArgument<string> groupNameSource { get; set; }

        /// <summary>
        /// Holds the user name to create and becomes the last useradd argument, quoted like the
        /// group list.
        /// </summary>
        [System.ComponentModel.Category("Parameters")]
        [DisplayName("ShellUser")]
        [RequiredArgument]
        [Description("The name of the user which will be added to group(s).")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        public InArgument<string> SourcePath { get; set; }

        /// <summary>
        /// Read only on the agent route; the SSH route uses whatever identity the Input connection
        /// already has.
        /// </summary>
        [Description("Enter Unix machine username.")]
        [Category("Parameters")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DisplayName("Agent Username")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// Holds encrypted text that is decrypted at run time; used only when PasswordBinding
        /// evaluates to null.
        /// </summary>
        [Description("Enter the password for the Unix machine username provided")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Agent Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// Takes precedence over Password whenever it is non-null, even when it holds an empty
        /// string.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the Unix machine host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Agent Password Binding")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public InArgument<string> PasswordBinding { get; set; }


        /// <summary>
        /// On the SSH route this stays unset when the command prints nothing to standard output.
        /// </summary>
        [System.ComponentModel.Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Output of SSH command execution")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDownAttribute(true)]
        public OutArgument<string> Output { get; set; }

        /// <summary>
        /// The agent route always reports 0; the SSH route reports the remote exit status.
        /// </summary>
        [System.ComponentModel.Category("Read-Only Output")]
        [DisplayName("Output Result Code")]
        [Description("Outputs the execution's result code")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDownAttribute(true)]
        public OutArgument<int> OutputResultCode { get; set; }
        #endregion GeneralParameters

        // Wraps a value in single quotes so the shell takes it as one literal argument
        private static string ShellQuote(string value)
        {
            // Closes the quote, emits an escaped quote and reopens it for each embedded quote, so
            // ab'c becomes 'ab'\''c' and null becomes ''.
            return "'" + (value ?? "").Replace("'", "'\\''") + "'";
        }

        protected override void Execute(NativeActivityContext context)
        {
            // When not enabled nothing runs and no output is set.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    string password = "";
                    //Decrypt the password, taken from the password binding when it is set
                    if (PasswordBinding.Get(context) == null)
                    {
                        // Both branches use the same key source, so only the ciphertext differs
                        // between them.
                        password = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        password = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }
                    //Check if agent exist and execution comes from task not portal 
                    if (LinuxExecutionAgentCall.LinuxExecutionAgentConnection(context) && InputConnection.Get(context) == null)
                    {

                        // Agent route: with groups wheel,docker and user bob the command is
                        // useradd  -G 'wheel,docker' 'bob'.
                        string resultRun = LinuxExecutionAgentCall.Run("useradd  -G " + ShellQuote(groupNameSource.Get(context)) + " " + ShellQuote(SourcePath.Get(context)), Username.Get(context), password);
                       
                        //Set the output
                        Output.Set(context, resultRun);
                        // Run returns only text, so 0 is reported regardless of how useradd
                        // exited.
                        OutputResultCode.Set(context, 0);

                        //Track the output
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // Tracking is skipped entirely when the agent returned null, even
                            // though Output was still set to null.
                            if ((object)resultRun != null)
                            {
                                TrackData("Output", resultRun, context);
                                TrackData("Output Result Code", "0", context);
                            }
                        }
                        //Stop execution
                        return;
                    }
                    // SSH route, reached when no agent is available or an Input connection is
                    // bound.
                    LinuxConnection LinuxClient = Helper.CheckPersistanceConnection(InputConnection.Get(context));

                    SshClient scClient = LinuxClient.SshClient;
                    // A connection flagged IsBooted ends the activity with a tracked Disconnected
                    // message, leaving both outputs unset and the connection not closed.
                    if (LinuxClient.IsBooted == true)
                    {
                        TrackData("Error", "Disconnected", context);
                        return;
                    }
                    string shellCommand = "useradd  -G " + ShellQuote(groupNameSource.Get(context)) + " " + ShellQuote(SourcePath.Get(context));
                    // SSH.NET's RunCommand waits for the command to finish; Result holds its
                    // standard output and ExitStatus its exit code.
                    var cmd = scClient.RunCommand(shellCommand);
                    string strCommandResult = "";
                    if ((object)cmd != null)
                    {
                        strCommandResult = cmd.Result;
                        // Output is written only for non-empty text, so a silent successful
                        // useradd leaves it at its default.
                        if (strCommandResult != "")
                        {
                            Output.Set(context, strCommandResult);
                        }
                        OutputResultCode.Set(context, cmd.ExitStatus);
                    }

                    //Track the output
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        if ((object)cmd != null)
                        {
                            TrackData("Output", strCommandResult, context);
                            TrackData("Output Result Code", cmd.ExitStatus.ToString(), context);
                        }
                    }
                    // Skipped whenever an exception is thrown above, since the catch block does
                    // not close the connection.
                    Helper.CloseConnection(InputConnection.Get(context), LinuxClient);
                }
                catch (Exception ex)
                {
                    // Add to Progress Messages (Optional)
                    TrackData("", "Error: " + ex.Message, context);

                    // Stop execution if fails (Mandatory)
                    string strErrorMessage = "An error has occurred. The error is "
                    + "\"" + ex.Message.ToString() + "\"";

                    // Appends the whole inner exception text, including its stack trace, on a
                    // second line.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        strErrorMessage += "\n"
                        + "Additional error info: "
                        + "\"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", strErrorMessage, context);

                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // With StopOnError not Yes the activity finishes normally and the failure
                        // is visible only in the tracked messages.
                        throw new Exception(strErrorMessage);
                    }
                }
            }
            return;
        }
    }
}
