/*
 * Reports whether a path exists on a Unix host, as a workflow activity that sets a boolean Output
 * and an OutputResultCode. Execute first decrypts the agent password, then takes one of two
 * routes. If a Connection input is given, or no Linux Execution Agent connection is available, it
 * runs find over the SSH client returned by the connection helper and reads stdout and the exit
 * status. Otherwise it sends the same find command through the execution agent and reads success
 * from a "[RESULT_0]" marker in the returned text. Errors are tracked and rethrown only when
 * StopOnError is Yes.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.LinuxExecutionAgent;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System;
using System.Activities;
using System.Activities.Expressions;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;
using Renci.SshNet;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes;
using RALVIDOR.Flowster.ActivityLibrary.SSH.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.SSH
{
    [ShowInToolbox(true)]
    [ActivityTreePath("Flowster Solutions/UNIX Server")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("CheckFolderExistance")]
    [CustomDescription("Check if a folder exists")]
    [Designer(typeof(LinuxInstallDesigner))]
    public sealed class CheckFolderExistance : RALVIDORActivityBase
    {
        public CheckFolderExistance()
        {

        }

        /// <summary>
        /// Optional. Supplying it forces the SSH route even when an execution agent is available.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Input")]
        [Description("SSH connection. If the activity it is not executed with Linux Execution Agents, then the output from an SSH Connection activity should be used")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> InputConnection { get; set; }

        [Description("Enter Unix machine username.")]
        [Category("Parameters")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DisplayName("Agent Username")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }


        /// <summary>
        /// Encrypted text, decrypted in Execute when PasswordBinding evaluates to null. Only the
        /// agent route uses the result.
        /// </summary>
        [Description("Enter the password for the Unix machine username provided")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Agent Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// Overrides Password whenever it yields a non-null value. It goes through the same
        /// decryption, so it must be encrypted too.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the Unix machine host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Agent Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// Despite its name, this holds the folder path that is passed to find and searched for in
        /// the output.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Folder Name")]
        [Description("Enter the name of the folder")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> InstallerPath { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Result Code")]
        [Description("Outputs the execution's result code")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputResultCode { get; set; }

        /// <summary>
        /// True when the command output, lowercased, contains the path as entered. On the agent
        /// route it can also be forced to true by the success marker.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Output of SSH command execution")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNo.Yes.ToString())
            {
                try
                {
                    // Decrypted before the branch choice, so an undecryptable password fails even
                    // when the SSH route would not need it.
                    string tPassword = "";
                    if (this.PasswordBinding.Get(context) == null)
                    {
                        tPassword = Decrypt.TripleDES(this.Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        tPassword = Decrypt.TripleDES(this.PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    // The agent probe runs first on every call, even when a connection is
                    // supplied. A non-null InputConnection still wins, because of the OR.
                    if (!LinuxExecutionAgentCall.LinuxExecutionAgentConnection(context) || InputConnection.Get(context) != null)
                    {
                        LinuxConnection agent = Helper.CheckPersistanceConnection(InputConnection.Get(context));
                        SshClient client = agent.SshClient;
                        // The check runs only when the connection is not flagged IsBooted.
                        // Otherwise "Disconnected" is tracked and both outputs stay unset.
                        if (!agent.IsBooted)
                        {
                            // The path is single-quoted, so spaces and shell characters reach find
                            // as one argument. find lists the path and everything beneath it on
                            // stdout.
                            SshCommand sc = client.RunCommand("find " + QuoteArgument(InstallerPath.Get(context)));
                            string result = "";
                            if (sc != null)
                            {
                                result = sc.Result;
                                if (TrackOutputs == YesNo.Yes.ToString() && sc != null)
                                {
                                    TrackData("Output", result, context);
                                    TrackData("Output Result Code", sc.ExitStatus.ToString(), context);
                                }

                                // Example: for /opt/app, find prints "/opt/app\n/opt/app/x", so
                                // Output is true and the exit status is 0. For a missing path,
                                // stdout is empty and Output is false. A path with capital letters
                                // cannot match the lowercased output.
                                Output.Set(context, result.ToLower().Contains(InstallerPath.Get(context)));
                                // The exit status is passed through unchanged, so a missing path
                                // gives find's nonzero status rather than -1.
                                OutputResultCode.Set(context, sc.ExitStatus);
                            }
                        }
                        else
                        {
                            TrackData("Error", "Disconnected", context);
                        }
                        // The connection is closed only after a normal run; an exception skips to
                        // the catch.
                        Helper.CloseConnection(InputConnection.Get(context), agent);
                    }
                    else
                    {
                        // The agent runs the command with the supplied username and decrypted
                        // password and returns its response as text, or null.
                        string decriptedLAC = LinuxExecutionAgentCall.Run("find " + QuoteArgument(InstallerPath.Get(context)), Username.Get(context), tPassword);
                        if (TrackOutputs == YesNo.Yes.ToString())
                        {
                            // This block sets outputs only when tracking is on. The block below
                            // sets them again in every non-null case, so the end result does not
                            // depend on TrackOutputs.
                            if (decriptedLAC != null && decriptedLAC.Contains("[RESULT_0]"))
                            {
                                TrackData("Output", decriptedLAC, context);
                                TrackData("Output Result Code", "0", context);

                                Output.Set(context, decriptedLAC.ToLower().Contains(InstallerPath.Get(context)));
                                OutputResultCode.Set(context, 0);
                            }
                            else
                            {
                                TrackData("Output", "Command could not be executed. One of the reason could be incorrect credentials.", context);
                                TrackData("Output Result Code", "-1", context);
                            }
                        }

                        // No "[RESULT_0]" marker means failure. Output still reflects whether the
                        // path text appears, but the code is -1.
                        if (decriptedLAC != null && !decriptedLAC.Contains("[RESULT_0]"))
                        {
                            Output.Set(context, decriptedLAC.ToLower().Contains(InstallerPath.Get(context)));
                            OutputResultCode.Set(context, -1);
                        }
                        else if (decriptedLAC != null)
                        {
                            // When the marker is present, existence is taken from the marker
                            // alone, and the earlier containment result is overwritten with true.
                            // A null response leaves both outputs unset.
                            Output.Set(context, true);
                            OutputResultCode.Set(context, 0);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Tracked regardless of TrackOutputs, followed by a fuller message that adds
                    // any inner exception text.
                    TrackData("", "Error: " + e.Message, context);

                    string message = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        message += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    TrackData("", message, context);

                    if (StopOnError == YesNo.Yes.ToString())
                    {
                        throw new Exception(message);
                    }
                }
            }
        }

        /// <summary>
        /// Wraps the value in single quotes and turns each embedded quote into '\''; for example
        /// it's becomes 'it'\''s'. Null becomes ''.
        /// </summary>
        private static string QuoteArgument(string value)
        {
            return "'" + (value ?? "").Replace("'", "'\\''") + "'";
        }
    }
}
