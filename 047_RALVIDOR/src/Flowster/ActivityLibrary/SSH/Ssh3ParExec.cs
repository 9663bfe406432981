/*
 * Sends a shutdown or reboot command to an HP 3PAR array through an interactive SSH shell on an
 * existing connection. ExpectSSH writes "shutdownsys" plus the chosen type, and waits up to
 * SSHTimeout seconds for a prompt ending in "no:". It then answers with the Reply value, pauses
 * four seconds, and waits again for "!!!" before setting Output. Failures inside the shell
 * dialogue are swallowed. Only errors from getting the connection or reading Reply reach Execute's
 * tracking and StopOnError handling.
 */
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Renci.SshNet;
using Renci.SshNet.Common;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Threading;
using RALVIDOR.Flowster.ActivityLibrary.SSH.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.SSH
{
    /// <summary>
    /// Executes a 3PAR shutdown command over SSH.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.cmdline_16x16.png")]
    [DisplayName("3Par SSH Shutdown")]
    [CustomDescription("Executes an 3Par SSH shutdown command")]
    [ActivityTreePath("Flowster Solutions/Storage/HP/3PAR")]
    [Designer(typeof(RunBashScriptDesigner))]
    [ShowInToolbox(true)]
    public sealed class SSH3ParExec : RALVIDORActivityBase
    {
        List<String> passwords = new List<String>();
        /// <summary>
        /// Backing field for Reply, so its setter can raise a property-change notification.
        /// </summary>
        string _reply;
        #region Constructor
        /// <summary>
        /// The defaults give an 8-second wait, the No answer and the reboot type; LoadValues fills
        /// the choices that the Shutdown Type editor offers.
        /// </summary>
        public SSH3ParExec()
        {
            SSHTimeout = 8;

            DynamicValuesEditor.LoadValues(new String[] {
                "reboot", "halt"});

            Reply = YesNoEditor.YesNo.No.ToString();
            ShutdownType = "reboot";
        }
        #endregion

        #region Properties

        #region Parameters

        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SSH connection")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> InputConnection { get; set; }

        [Category("Parameters")]
        [DisplayName("Shutdown Type")]
        [Description("Choose the shutdown type")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(DynamicValuesEditor), typeof(PropertyValueEditor))]
        public String ShutdownType { get; set; }

        /// <summary>
        /// Counted in whole seconds; with the default 8, a full dialogue can take about 8 + 4 + 8 =
        /// 20 seconds.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("SSH Console Response Timeout")]
        [Description("Enter the SSH console response timeout")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> SSHTimeout { get; set; }

        [RequiredArgument]
        [DisplayName("Reply")]
        [Description("Enter the command reply yes / no")]
        [Category("Parameters")]
        [Browsable(true)]
        [Editor(typeof(YesNoEditor), typeof(PropertyValueEditor))]
        public string Reply
        {
            get
            {
                return _reply;
            }
            // Raising OnPropertyChanged lets the designer refresh when the Yes/No editor changes
            // the value.
            set
            {
                this._reply = value;
                this.OnPropertyChanged("Reply");
            }
        }
        #endregion

        #region Output

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Output of SSH command execution")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> Output { get; set; }
        #endregion

        #endregion

        #region Methods
        public void ExpectSSH(SshClient sshClient, NativeActivityContext context, String type, string yesno)
        {
            try
            {
                IDictionary<Renci.SshNet.Common.TerminalModes, uint> termkvp = new Dictionary<Renci.SshNet.Common.TerminalModes, uint>();
                termkvp.Add(Renci.SshNet.Common.TerminalModes.ECHO, 53);

                // The shell opens as an 80x24 xterm with a 1024-byte buffer, so the interactive
                // prompt is produced as on a terminal.
                ShellStream shellstream = sshClient.CreateShellStream("xterm", 80, 24, 800, 600, 1024, termkvp);
                shellstream.WriteLine("shutdownsys " + type);

                // Expect returns the text up to and including the match, or null when the wait
                // times out; the result is tracked either way.
                string result1 = shellstream.Expect(new Regex(@"no:"), new TimeSpan(0, 0, SSHTimeout.Get(context)));
                TrackData("Response", result1, context);
                shellstream.WriteLine(yesno);
                // The fixed pause gives the array time to act on the answer before the second wait
                // starts.
                Thread.Sleep(4000);
                string result2 = shellstream.Expect(new Regex(@"!!!"), new TimeSpan(0, 0, SSHTimeout.Get(context)));
                // A null here means "!!!" never appeared within the timeout, which is reported as
                // an executed operation instead of an error.
                if (result2 != null)
                {
                    TrackData("Response", result2, context);
                    Output.Set(context, result2);
                }
                else
                {
                    TrackData("Response", "Operation executed. Please wait for the machine to shutdown...", context);
                    Output.Set(context, "Operation executed");
                }
            }
            catch { }
        }

        #endregion

        #region Execution

        /// <summary>
        /// When overridden runs the activity's execution logic 
        /// </summary>
        /// <param name="context">The context to be used. </param>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                List<String> outPut = new List<string>();        
                try
                {
                    // The cast throws when the input is not a LinuxConnection, and that error goes
                    // to the catch below.
                    SshClient sshClient = ((LinuxConnection)InputConnection.Get(context)).SshClient;


                    // Reply is lower-cased, so "Yes"/"No" from the editor are sent as "yes"/"no";
                    // a null Reply throws before any command is written.
                    ExpectSSH(sshClient, context, ShutdownType, Reply.ToLower());
                }
                catch (Exception ex)
                {
                    // Unless StopOnError is Yes, the error is only tracked and the workflow
                    // continues.
                    TrackData("", "Error: " + ex.Message, context);
                    string error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        error += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", error, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(error);
                }
            }
        }

        #endregion
    }
}
