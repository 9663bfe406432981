/*
 * Reads the remote host's kernel version text by running cat /proc/version and publishes the text
 * and a result code as workflow outputs. The command runs through a Linux execution agent when one
 * is available and Input is unbound; otherwise it runs over the SSH connection passed in from an
 * earlier activity. Execute decrypts the password first, then chooses the route. When TrackOutputs
 * is Yes, tracking records mirror the outputs, and any exception is tracked and rethrown only when
 * StopOnError is Yes.
 */
using System;
using System.ComponentModel;
using System.Activities;
using System.Windows;
using System.Text;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Presentation;
using Renci.SshNet;
using Renci.SshNet.Common;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.SSH.Designers;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes;
using RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.ActivityLibrary.SSH
{
    /// <summary>
    /// These attributes place the activity in the designer toolbox and tree and bind it to
    /// LinuxInfoDesigner; they play no part in execution.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [DisplayName("GetOsMetrics")]
    [CustomDescriptionAttribute("Get Server information (version / distribution)")]
    [ActivityTreePath("Flowster Solutions/UNIX Server")]
    [Designer(typeof(LinuxInfoDesigner))]
    [ShowInToolbox(true)]
    public sealed class GetOsMetrics : RALVIDORActivityBase
    {
        #region Parameters
        /// <summary>
        /// Only the agent route reads Username; the SSH route relies on the credentials already
        /// held by the input connection.
        /// </summary>
        [Description("Enter Unix machine username.")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Agent Username")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// Holds the encrypted password as a plain string rather than a workflow argument, so it is
        /// fixed at design time; it is decrypted only when PasswordBinding evaluates to null.
        /// </summary>
        [Description("Enter the password for the Unix machine username provided")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Agent Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get;  set; }


        /// <summary>
        /// Any non-null value, including an empty string, replaces Password as the text to decrypt.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the Unix machine host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Agent Password Binding")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }


        /// <summary>
        /// Passed to Helper.CheckPersistanceConnection to obtain the LinuxConnection used on the
        /// SSH route; binding it also forces that route even when an agent is available.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Input")]
        [Description("SSH connection. If the activity it is not executed with Linux Execution Agents, then the output from an SSH Connection activity should be used")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> InputConnection { get; set; }

        #endregion

        # region Read-Only Parameters

        /// <summary>
        /// On the SSH route this is the command's standard output; on the agent route it ends empty
        /// on success and holds the raw agent reply otherwise.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs version and distribution of Linux")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        /// <summary>
        /// Remote exit status on the SSH route; 0 or -1 on the agent route, and never written when
        /// the agent returns null.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Result Code")]
        [Description("Outputs the execution's result code")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputResultCode{ get; set; }

        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            // Unless Enabled is the string Yes, nothing runs and no output is assigned.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //Decrypt the password 
                    string decryppass = "";
                    // Decryption happens before the route is chosen, so a bad ciphertext throws
                    // into the catch block even on the SSH route, which never uses the decrypted
                    // value.
                    if (this.PasswordBinding.Get(context) == null)
                    {
                        decryppass = Decrypt.TripleDES(this.Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        decryppass = Decrypt.TripleDES(this.PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }
                    LinuxConnection connection;
                    SshClient sshclient;
                    // The agent route needs both an available agent and an unbound Input.
                    if (SSHCommands.Classes.LinuxExecutionAgent.LinuxExecutionAgentCall.LinuxExecutionAgentConnection(context) && InputConnection.Get(context) == null)
                    {
                        // The agent signals success by including the marker [RESULT_0] in its
                        // returned text, and every check below tests for that marker.
                        string output = SSHCommands.Classes.LinuxExecutionAgent.LinuxExecutionAgentCall.Run("cat /proc/version", this.Username.Get(context), decryppass);
                        // Assigned early, so a null reply still leaves Output set to null while no
                        // result code is written.
                        this.Output.Set(context, output);
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // Tracking only reports; the final Output and code are decided by the
                            // block after this one.
                            if ((output != null) && output.Contains("[RESULT_0]"))
                            {
                                this.TrackData("Output", output, context);
                                this.TrackData("Output Result Code", "0", context);
                                this.Output.Set(context, output);
                                this.OutputResultCode.Set(context, 0);
                            }
                            else
                            {
                                this.TrackData("Output", "Command could not be executed. One of the reason could be incorrect credentials.", context);
                                this.TrackData("Output Result Code", "-1", context);
                            }
                        }
                        // These assignments override the ones above. A reply containing [RESULT_0]
                        // ends with Output empty and code 0, and a reply without it ends with the
                        // full text and -1.
                        if ((output != null) && !output.Contains("[RESULT_0]"))
                        {
                            this.Output.Set(context, output);
                            this.OutputResultCode.Set(context, -1);
                        }
                        else if (output != null)
                        {
                            this.Output.Set(context,"");
                            this.OutputResultCode.Set(context, 0);
                        }
                        // Returning here keeps the SSH route from also running after an agent
                        // attempt.
                        return;
                    }
                    // Reached when no agent is available and Input is unbound; the error is
                    // tracked without throwing and without setting outputs, whatever StopOnError
                    // says.
                    if (this.InputConnection.Get(context) == null)
                    {
                        this.TrackData("Error", "Null reference to the connection input object. Verify that a Linux SSH Connection activity is connected to this.", context);
                        return;
                    }
                    connection = Helper.CheckPersistanceConnection(this.InputConnection.Get(context));
                    sshclient = connection.SshClient;
                    
                    // IsBooted on the connection from the helper marks a dropped session; the
                    // activity records Disconnected and stops before running anything.
                    if (connection.IsBooted)
                    {
                        this.TrackData("Error", "Disconnected", context);
                        return;
                    }

                    //Use 'SSHClient' to Execute command
                    var cmdos = sshclient.RunCommand("cat /proc/version");
                    // In SSH.NET, Result holds only standard output, so text the command writes to
                    // standard error never reaches Output.
                    if (cmdos != null)
                    {
                        this.Output.Set(context, cmdos.Result);
                        this.OutputResultCode.Set(context, cmdos.ExitStatus);
                    }
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && cmdos != null)
                    {
                        this.TrackData("Output", cmdos.Result, context);
                        this.TrackData("Output Result Code", cmdos.ExitStatus.ToString(), context);
                    }
                    // The connection is handed back to the helper only on this path; early returns
                    // and exceptions do not reach it.
                    Helper.CloseConnection(this.InputConnection.Get(context), connection);
                }
                catch (Exception e)
                {
                    // The error is tracked twice under an empty key: first the bare message, then
                    // the message with inner-exception detail.
                    this.TrackData("", "Error: " + e.Message, context);
                    string expMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        expMessage += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    this.TrackData("", expMessage, context);
                    // When StopOnError is not Yes, the exception is swallowed and outputs may
                    // remain unset or partly set.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The new exception carries only the composed text; the original is not
                        // attached as its inner exception.
                        throw new Exception(expMessage);
                    }
                }
            }
        }
    }
}
