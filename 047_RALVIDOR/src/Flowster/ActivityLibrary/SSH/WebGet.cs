/*
 * Downloads a file from a URL onto a Linux host by running wget there. Execute picks a route
 * first. When a Linux execution agent connection exists and no Input connection is bound, the
 * command goes through the agent with the decrypted agent credentials. Otherwise it runs over the
 * SSH client resolved from Input, and the connection is handed back to the helper afterwards.
 * Results go to Output and OutputResultCode and, when tracking is on, to the progress messages;
 * failures are tracked and rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.IO;
using Renci.SshNet;
using Renci.SshNet.Common;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.SSH.Designers;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.LinuxExecutionAgent;

//This Activity allows you to Get a file for a specific platform. In order to use this activity make sure you have installed wget tool.
namespace RALVIDOR.Flowster.ActivityLibrary.SSH
{
    /// <summary>
    /// Shares ServerBootOperationsDesigner as its design surface; Execute reads Enabled,
    /// TrackOutputs and StopOnError as strings compared against the text of YesNo.Yes.
    /// </summary>
    [ShowInToolboxAttribute(true)]
    [DisplayName("WebGet")]
    [CustomDescription("Get a web file for a specific path to linux. In order to use this activity make sure you have installed wget tool.")]
    [System.ComponentModel.Designer(typeof(ServerBootOperationsDesigner))]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ActivityTreePath("Flowster Solutions/UNIX Server")]
    public sealed class WebGet : RALVIDORActivityBase
    {
        public WebGet()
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
        /// Used only on the agent route, together with the decrypted password.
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
        /// Encrypted text, decrypted at run time and used only when PasswordBinding evaluates to
        /// null.
        /// </summary>
        [Description("Enter the password for the Unix machine username provided")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Agent Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// Wins over Password whenever non-null, including an empty string.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the Unix machine host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Agent Password Binding")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// Quoted as a single wget argument, so characters such as &amp; or ? in a query string
        /// reach wget instead of being read by the shell.
        /// </summary>
        [System.ComponentModel.Category("Parameters")]
        [DisplayName("Web Path")]
        [Description("Enter the URL for the path e.g. http://website.com/files/file.zip")]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        public InArgument<string> FilePath { get; set; }

        /// <summary>
        /// wget writes its progress to standard error, so on the SSH route Output often stays unset
        /// even after a successful download.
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
        /// Always 0 on the agent route; the remote exit status on the SSH route, where a non-zero
        /// value signals a failed download.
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
            return "'" + (value ?? "").Replace("'", "'\\''") + "'";
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Any value other than the Yes text skips the download and leaves the outputs
            // untouched.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    string password = "";
                    //Decrypt the password, taken from the password binding when it is set
                    if (PasswordBinding.Get(context) == null)
                    {
                        // Both branches decrypt with the same key source; only the input text
                        // changes.
                        password = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        password = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }
                    //Check if agent exist and execution comes from task not portal 
                    if (LinuxExecutionAgentCall.LinuxExecutionAgentConnection(context) && InputConnection.Get(context) == null)
                    {

                        // wget saves into the working directory of the process that runs it,
                        // because no output path is given.
                        string resultRun = LinuxExecutionAgentCall.Run("wget " + ShellQuote(FilePath.Get(context)), Username.Get(context), password);

                        //Set the output
                        Output.Set(context, resultRun);
                        // The agent call yields only text, so the result code cannot reflect
                        // wget's exit status here.
                        OutputResultCode.Set(context, 0);

                        //Track the output
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // Nothing is tracked when the agent returned null, although Output was
                            // still set.
                            if ((object)resultRun != null)
                            {
                                TrackData("Output", resultRun, context);
                                TrackData("Output Result Code", "0", context);
                            }

                        }


                        //Stop execution
                        return;
                    }
                    // SSH route: taken when no agent is available or an explicit Input connection
                    // is supplied.
                    LinuxConnection LinuxClient = Helper.CheckPersistanceConnection(InputConnection.Get(context));

                    SshClient scClient = LinuxClient.SshClient;
                    // A connection marked IsBooted stops the activity after tracking Disconnected,
                    // with no command run and the connection not closed.
                    if (LinuxClient.IsBooted == true)
                    {
                        TrackData("Error", "Disconnected", context);
                        return;
                    }

                    #region ActivityLogic
                    string shellCommand = "wget " + ShellQuote(FilePath.Get(context));
                    // Blocks until wget exits; Result captures only standard output, not the
                    // progress text on standard error.
                    var cmd = scClient.RunCommand(shellCommand);
                    string strCommandResult = "";
                    if ((object)cmd != null)
                    {
                        strCommandResult = cmd.Result;
                        // An empty result leaves Output unset rather than writing an empty string.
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
                    #endregion ActivityLogic
                    // Receives both the original Input value and the resolved connection; it is
                    // not reached when an exception is thrown.
                    Helper.CloseConnection(InputConnection.Get(context), LinuxClient);

                }
                catch (Exception ex)
                {
                    // Add to Progress Messages (Optional)
                    TrackData("", "Error: " + ex.Message, context);

                    // Stop execution if fails (Mandatory)
                    string strErrorMessage = "An error has occurred. The error is "
                    + "\"" + ex.Message.ToString() + "\"";

                    // The inner exception's full text, including its stack trace, is added as a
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
                        // Rethrowing faults the workflow; otherwise the activity completes and the
                        // error appears only in the tracked messages.
                        throw new Exception(strErrorMessage);
                    }
                }
            }
            return;
        }

    }
}
