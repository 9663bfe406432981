/*
 * Halts, reboots or powers off a UNIX host by running the shutdown command with a switch chosen
 * from the BootOperation setting and no delay, then reports the command's text and a result code.
 * Execute first decrypts the password and maps the operation to a switch. It then takes one of two
 * routes: through a Linux execution agent when one is available and no connection object is bound,
 * or through the SSH client of the bound connection. On the SSH route a zero exit status sets the
 * connection's IsBooted flag, which the IsBooted checks then report as "Disconnected" instead of
 * sending commands. Errors are tracked and rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System;
using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using Renci.SshNet;
using System.Text;
using Unity;
using Renci.SshNet.Common;
using System.Windows;
using System.Net.NetworkInformation;
using System.Activities.Expressions;
using Newtonsoft.Json;
using System.Activities.Statements;
using System.Web;
using RALVIDOR.Flowster.ActivityLibrary.SSH.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes;
using Microsoft.Win32;

namespace RALVIDOR.Flowster.ActivityLibrary.SSH
{
    // Define an activity
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("ServerBootOperations")]
    [CustomDescriptionAttribute("Execute server boot operations")]
    [ActivityTreePathAttribute("Flowster Solutions/UNIX Server")]
    [Designer(typeof(ServerBootOperationsDesigner))]
    [ShowInToolbox(true)]
    public sealed class ServerBootOperations : RALVIDORActivityBase
    {


        #region Edit Inputs Outside Wizard

        /// <summary>
        /// Account name sent to the execution agent with the decrypted password; only the agent
        /// route reads it.
        /// </summary>
        [Description("Enter Unix machine username.")]
        [Category("Parameters")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DisplayName("Agent Username")]
        [ShowDropDown(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
                         typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// Encrypted text decrypted with TripleDES at run time, used only when PasswordBinding
        /// evaluates to null.
        /// </summary>
        [Description("Enter the password for the Unix machine username provided")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Agent Password")]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.PasswordEditor),
                         typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string Password { get; set; }


        /// <summary>
        /// A non-null value here overrides Password and is decrypted with the same key.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the Unix machine host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Agent Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
                         typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }


        /// <summary>
        /// Compared by name against the BootOperationsEditor values Halt, Reboot and PowerDown to
        /// choose the shutdown switch.
        /// </summary>
        [RequiredArgument]
        [Browsable(true)]
        [Description(@"Linux boot operation type: Halt, Reboot, PowerDown")]
        [Category("Parameters")]
        [DisplayName("Operation")]
        [Editor(typeof(LinuxBootOperationsEditor),
                typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string BootOperation { get; set; }


        /// <summary>
        /// When this is null and an agent connection exists, the agent route is taken; otherwise
        /// its value supplies the SSH client and is also cast directly to LinuxConnection for the
        /// IsBooted check.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Input")]
        [Description("SSH connection. If the activity it is not executed with Linux Execution Agents, then the output from an SSH Connection activity should be used")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
                         typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]

        public InArgument<object> InputConnection { get; set; }


        /// <summary>
        /// Holds the raw reply text on failure; on the agent route a success yields the literal
        /// "true" instead.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Output of SSH command execution")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor),
                         typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        /// <summary>
        /// Set to 0 or -1 on the agent route, and to the remote exit status on the SSH route.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Result Code")]
        [Description("Outputs the execution's result code")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor),
                         typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<int> OutputResultCode { get; set; }
        #endregion

        public ServerBootOperations()
        {
            // Defaulting to Reboot gives a newly created activity a valid operation before
            // anything is chosen.
            BootOperation = LinuxBootOperationsEditor.BootOperationsEditor.Reboot.ToString();
        }

        protected override void Execute(NativeActivityContext context)
        {

            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    string password = "";
                    if (PasswordBinding.Get(context) == null)
                    {
                        password = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        password = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    // Any BootOperation text other than the three names leaves the switch empty,
                    // giving "shutdown  +0 "action"" with no mode flag.
                    string stringSwitch = "";

                    // Maps each operation to a switch: -h halts, -r reboots and -P powers off; in
                    // the command, "+0" means no delay and the quoted word is the message shutdown
                    // broadcasts.
                    if (BootOperation == LinuxBootOperationsEditor.BootOperationsEditor.Halt.ToString())
                    {
                        stringSwitch = "-h";
                    }
                    else if (BootOperation == LinuxBootOperationsEditor.BootOperationsEditor.Reboot.ToString())
                    {
                        stringSwitch = "-r";
                    }
                    else if (BootOperation == LinuxBootOperationsEditor.BootOperationsEditor.PowerDown.ToString())
                    {
                        stringSwitch = "-P";
                    }


                    // A bound InputConnection always forces the SSH route, even when an agent is
                    // available.
                    if (SSHCommands.Classes.LinuxExecutionAgent.LinuxExecutionAgentCall.LinuxExecutionAgentConnection(context) && InputConnection.Get(context) == null)
                    {
                        string output1 = SSHCommands.Classes.LinuxExecutionAgent.LinuxExecutionAgentCall.Run("shutdown " + stringSwitch + " +0 \"action\"", Username.Get(context), password);

                        // With tracking on, a reply without the "[RESULT_0]" marker, or a null
                        // reply, is tracked as a failure with code -1; the outputs are left to the
                        // block below.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            if (output1 != null && output1.Contains("[RESULT_0]"))
                            {
                                TrackData("Output", output1, context);
                                TrackData("Output Result Code", "0", context);
                                Output.Set(context, output1);
                                OutputResultCode.Set(context, 0);
                            }
                            else
                            {
                                TrackData("Output", "Command could not be executed. One of the reason could be incorrect credentials.", context);
                                TrackData("Output Result Code", "-1", context);

                            }

                        }

                        // Runs whether or not tracking is on: a failed reply is passed through as
                        // Output with code -1, and a successful one overwrites any raw text set
                        // above with "true"; a null reply sets neither output.
                        if (output1 != null && !(output1.Contains("[RESULT_0]")))
                        {
                            Output.Set(context, output1);
                            OutputResultCode.Set(context, -1);
                        }
                        else if(output1 != null)
                        {
                            Output.Set(context, "true");
                            OutputResultCode.Set(context, 0);
                        }

                        // Returning here skips the SSH code, including CloseConnection.
                        return;
                    }



                    LinuxConnection linuxConnection = Helper.CheckPersistanceConnection(InputConnection.Get(context));
                    SshClient client = linuxConnection.SshClient;

                    // Reads the flag from the bound object itself rather than from the connection
                    // returned above; a booted connection is reported as "Disconnected", and the
                    // method returns without running the command or closing the connection.
                    if (((LinuxConnection)InputConnection.Get(context)).IsBooted)
                    {
                        TrackData("Error", "Disconnected", context);
                        return;
                    }
                    else
                    {
                        string operation = "shutdown " + stringSwitch + " +0 \"action\"";
                        SshCommand result = client.RunCommand(operation);


                        if (result != null)
                        {
                            // Only a zero exit status sets the booted flag, so a refused or failed
                            // shutdown leaves the flag unchanged.
                            if(result.ExitStatus == 0)
                            {
                                linuxConnection.IsBooted = true;
                            }
                            Output.Set(context, result.Result);
                            OutputResultCode.Set(context, result.ExitStatus);
                        }


                        // Tracking runs after the outputs are set and is skipped when no command
                        // object came back.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && result != null)
                        {
                            TrackData("Output", result.Result, context);
                            TrackData("Output Result Code", result.ExitStatus.ToString(), context);
                        }
                    }

                    // Skipped when an exception is thrown above, since control jumps to the
                    // handler.
                    Helper.CloseConnection(InputConnection.Get(context), linuxConnection);
                }
                catch (Exception ex)
                {
                    // Tracks the bare message first, then a fuller one with the inner exception's
                    // text appended when present.
                    TrackData("", "Error: " + ex.Message, context);

                    string exceptionMessage = ("An error has occurred. The error is \"" + ex.Message.ToString() + "\"");

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        exceptionMessage = exceptionMessage + ("\nAdditional error info: \"" + ex.InnerException.ToString() + "\"");
                    }
                    TrackData("", exceptionMessage, context);

                    // Otherwise the error is swallowed: the outputs stay unset and the workflow
                    // goes on.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(exceptionMessage);
                    }
                }
            }
        }
    }
}
