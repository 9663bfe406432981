/*
 * Checks that a file copied with scp from a source Unix host to a target host arrived intact, as a
 * workflow activity. Execute builds a quoted scp command and takes an SSH connection from the
 * Connection input. It runs the command in an interactive shell on that host and answers the
 * password prompt with the decrypted target password. It then opens its own SSH session to the
 * target to confirm that the file exists and that its contents match the source. The outcome goes
 * to OutputResultCode (0 or -1). Errors are tracked and rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using Renci.SshNet;
using System;
using System.Activities;
using System.Activities.Expressions;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;
using RALVIDOR.Flowster.ActivityLibrary.SSH.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.SSH
{
    /// <summary>
    /// Designer-facing metadata: the attributes place the activity in the toolbox tree, and the
    /// InArgument properties are resolved against the running workflow context on each Execute.
    /// </summary>
    [ShowInToolbox(true)]
    [ActivityTreePath("Flowster Solutions/UNIX Server")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.cmdline_16x16.png")]
    [DisplayName("Unix OS File Transfer")]
    [CustomDescription("Transfers file between unix machines")]
    [Designer(typeof(RunBashScriptDesigner))]
    public sealed class BetweenOSFileTransfer : RALVIDORActivityBase
    {
        public BetweenOSFileTransfer()
        {

        }

        [Category("Parameters")]
        [DisplayName("Target Server")]
        [Description("Enter the name of the target server where the file will be uploaded")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> TargetServer { get; set; }

        [Category("Parameters")]
        [DisplayName("Host File Path")]
        [Description("Enter the host file path e.g. /home/user/MyScript.sh")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> HostFilePath { get; set; }

        [Category("Parameters")]
        [DisplayName("Target Path")]
        [Description("Enter the path where the file should be uploaded e.g. /home/user/file1.txt")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> TargetPath { get; set; }

        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SSH connection. The output from an SSH Connection activity should be used")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> InputConnection { get; set; }

        [Description("Enter target Unix machine username")]
        [Category("Parameters")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DisplayName("Target Username")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> TargetUsername { get; set; }


        /// <summary>
        /// Holds the encrypted password as plain designer text. Execute decrypts it only when
        /// TargetPasswordBinding evaluates to null.
        /// </summary>
        [Description("Enter the password for the target Unix machine")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Target Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string TargetPassword { get; set; }

        /// <summary>
        /// When this binding yields a non-null value, it takes precedence over TargetPassword. It
        /// must also hold encrypted text, because it goes through the same TripleDES decryption.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the target Unix machine host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Target Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> TargetPasswordBinding { get; set; }

        /// <summary>
        /// Set to 0 only when the target file exists and its contents equal the source file's. Set
        /// to -1 for a mismatch, a missing file or no password prompt; left unset when no host
        /// client is obtained.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Result Code")]
        [Description("Outputs the execution's result code")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputResultCode { get; set; }

        /// <summary>
        /// The order of steps matters: build and track the command, decrypt the password, open the
        /// host shell, send scp, answer the prompt, wait, then verify on the target through a
        /// separate connection.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled and TrackOutputs are string-valued settings compared with the YesNo enum's
            // name, so only the exact text "Yes" activates them.
            if (Enabled == YesNo.Yes.ToString())
            {
                try
                {
                    string hostFilePath = HostFilePath.Get(context);
                    string targetPath = TargetPath.Get(context);
                    string targetUser = TargetUsername.Get(context);
                    string targetServer = TargetServer.Get(context);

                    // Each part is wrapped in single quotes after its embedded quotes are escaped.
                    // Spaces in the two paths are first turned into backslash-space. Example: host
                    // path "/tmp/a b" and user "u" give scp '/tmp/a\ b' 'u'@'srv':'...'.
                    string command = string.Format("scp '{0}' '{1}'@'{2}':'{3}'", EscapeQuotes(hostFilePath.Replace(" ", "\\ ")), EscapeQuotes(targetUser), EscapeQuotes(targetServer), EscapeQuotes(targetPath.Replace(" ", "\\ ")));

                    if (TrackOutputs == YesNo.Yes.ToString())
                    {
                        // The tracked command contains paths, user and server only; the password
                        // is sent later on the shell stream.
                        TrackData("Executed", command, context);
                    }

                    // The password is decrypted before any connection work, so a bad ciphertext
                    // fails into the outer catch before scp runs.
                    string tPassword = "";
                    if (this.TargetPasswordBinding.Get(context) == null)
                    {
                        tPassword = Decrypt.TripleDES(this.TargetPassword, RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Globals.lsb));
                    }
                    else
                    {
                        tPassword = Decrypt.TripleDES(this.TargetPasswordBinding.Get(context), RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Globals.lsb));
                    }


                    SshClient hostClient = null;


                    LinuxConnection connHost = null;

                    // Any exception from resolving the connection is swallowed here, leaving
                    // hostClient null.
                    try
                    {
                        connHost = RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Helper.CheckPersistanceConnection(InputConnection.Get(context));
                        hostClient = connHost.SshClient;
                    }
                    catch
                    {
                    }
                    // With no host client, the whole transfer and verification are skipped.
                    // OutputResultCode is not set, and execution goes straight to closing the
                    // connection.
                    if (hostClient != null)
                    {
                        IDictionary<Renci.SshNet.Common.TerminalModes, uint> termkvp = new Dictionary<Renci.SshNet.Common.TerminalModes, uint>();
                        termkvp.Add(Renci.SshNet.Common.TerminalModes.ECHO, 53);

                        // An interactive shell stream is used rather than RunCommand, so scp's
                        // password prompt can be read and answered on the same channel.
                        ShellStream stream = hostClient.CreateShellStream("xterm", 80, 24, 800, 600, 1024, termkvp);
                        stream.WriteLine(command);

                        // The pattern matches "Password" and "password" alike, since it omits the
                        // first letter. Expect blocks for up to 30 seconds and returns null if no
                        // matching text arrives.
                        Regex regex = new Regex("assword");
                        string str = stream.Expect(regex, TimeSpan.FromSeconds(30));
                        if (str != null)
                        {
                            stream.WriteLine(tPassword);

                            // No completion signal is read back from scp. This fixed two-second
                            // pause is the only wait before the target is inspected.
                            Thread.Sleep(2000);

                            try
                            {
                                // Opens an independent session to the target with the same user
                                // and password given to scp. Any failure in this block is
                                // rewrapped below.
                                SshClient targetClient = new SshClient(TargetServer.Get(context), TargetUsername.Get(context), tPassword);
                                targetClient.Connect();

                                // The remote test prints "0" when the path is a regular file and
                                // "-1" otherwise. Contains("0") separates them because "-1"
                                // contains no zero.
                                if (targetClient.RunCommand("[[ -f '" + EscapeQuotes(TargetPath.Get(context)) + "' ]] && echo \"0\" || echo \"-1\"").Result.Contains("0"))
                                {
                                    // Verification compares the full text of both files, read with
                                    // cat on each side, for exact string equality. Any difference
                                    // in content yields -1.
                                    string destFile = targetClient.RunCommand("cat '" + EscapeQuotes(TargetPath.Get(context)) + "'").Result;
                                    string hostFile = hostClient.RunCommand("cat '" + EscapeQuotes(HostFilePath.Get(context)) + "'").Result;

                                    if (destFile.Equals(hostFile))
                                    {
                                        if (TrackOutputs == YesNo.Yes.ToString())
                                        {
                                            TrackData("Output", "Operation executed succesfully", context);
                                        }
                                        OutputResultCode.Set(context, 0);
                                    }
                                    else
                                    {
                                        if (TrackOutputs == YesNo.Yes.ToString())
                                        {
                                            TrackData("Output", "Operation failed", context);
                                        }
                                        OutputResultCode.Set(context, -1);
                                    }
                                }
                                else
                                {
                                    if (TrackOutputs == YesNo.Yes.ToString())
                                    {
                                        TrackData("Output", "Operation failed", context);
                                    }
                                    OutputResultCode.Set(context, -1);
                                }
                                // The target session is closed only when the checks complete. An
                                // exception jumps to the catch below instead.
                                targetClient.Disconnect();
                                targetClient.Dispose();
                            }
                            catch (Exception e)
                            {
                                // Prefixes the message so the outer handler's report shows the
                                // failure came from the target-side check; the original exception
                                // is not kept as InnerException.
                                throw new Exception("Target Server connection failed:" + e.Message);
                            }
                        }
                        else
                        {
                            if (TrackOutputs == YesNo.Yes.ToString())
                            {
                                TrackData("Output", "Operation failed", context);
                            }
                            OutputResultCode.Set(context, -1);
                        }
                        
                        // Adds a diagnostic only in the no-prompt case, after the failure message
                        // above has already been tracked.
                        if (TrackOutputs == YesNo.Yes.ToString())
                        {
                            if (str == null)
                            {
                                TrackData("Output", "Operation could not be executed. Please check if the input parameters are correct or the fingerprint is activated between servers", context);
                            }
                        }
                    }
                    // Hands the connection back to the shared helper with the original input and
                    // the resolved wrapper; connHost may be null if resolution failed.
                    Helper.CloseConnection(InputConnection.Get(context), connHost);
                }
                catch (Exception e)
                {
                    // Errors are tracked here even when TrackOutputs is No, first the raw message
                    // and then the formatted one.
                    TrackData("", "Error: " + e.Message, context);

                    string message = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        message += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    TrackData("", message, context);

                    // With StopOnError not set to Yes, the error is only tracked, and the workflow
                    // continues with OutputResultCode possibly unset.
                    if (StopOnError == YesNo.Yes.ToString())
                    {
                        throw new Exception(message);
                    }
                }
            }
        }

        /// <summary>
        /// Escapes for a single-quoted shell string by closing the quote, adding an escaped quote
        /// and reopening. Example: it's becomes it'\''s. Null is treated as empty.
        /// </summary>
        private static string EscapeQuotes(string value)
        {
            return (value ?? "").Replace("'", "'\\''");
        }
    }
}
