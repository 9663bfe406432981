/*
 * Runs a series of lines through an interactive SSH shell on an IronPort appliance as a workflow
 * activity and returns the text the device printed. Execute gets the connection from its input,
 * splits Commands on newlines and passes the lines to ExpectSSH. ExpectSSH opens a shell stream,
 * waits for the prompt, then writes each line and collects the text up to the next prompt. The
 * combined text goes to Output, is tracked if asked, and the connection is then closed. Failures
 * are tracked as messages and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.CiscoIronPort.Classes;
using RALVIDOR.Flowster.ActivityLibrary.CiscoIronPort.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Renci.SshNet;
using Renci.SshNet.Common;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace RALVIDOR.Flowster.ActivityLibrary.CiscoIronPort.Activities
{
    [Designer(typeof(RunBatchCommand))]
    [DisplayName("Run Stream Commands")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.cmdline_16x16.png")]
    [ActivityTreePath("Flowster Solutions/CiscoIronPort")]
    [CustomDescription("Executes an IronPort Stream of commands remotely through SSH. Useful for commands that require user input or commit")]
    [ShowInToolbox(true)]
    public sealed class RunStreamCommand : RALVIDORActivityBase
    {
        public RunStreamCommand()
        {
        }

        #region Parameters
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("The output from a ConnectToIronPort activity should be used")]
        [Browsable(true)]
        [RequiredArgument()]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> InputConnection { get; set; }

        [Category("Parameters")]
        [DisplayName("Commands")]
        [Description("Enter the CLI commands to be executed or required user input after a command separated by new line.")]
        [Browsable(true)]
        [RequiredArgument()]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Commands { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Expected String")]
        [Description("Enter the teletype expected character. e.g. >. Ironport default is >")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Expected { get; set; }
        #endregion Parameters

        #region Output

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Output of RunStreamCommand")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        #endregion Output

        // Execute - Preform the activity actions.
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is a string flag from the base class; any value other than "Yes" skips the
            // whole activity and leaves Output unset.
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
            {
                return;
            }

            try
            {   
                IronPortConnection connection = Helper.CheckPersistanceConnection(InputConnection.Get(context));
                // Splitting on "\n" alone keeps any "\r" from Windows line endings, and
                // StringSplitOptions.None keeps empty entries, so "commit\nY\n" becomes
                // ["commit","Y",""] and the last entry sends an empty line. Passing null for the
                // stream makes ExpectSSH open a new shell.
                ExpectedOutput expectedOutput = ExpectSSH(connection.clientConnection,null,"","",context, Commands.Get(context).Split(new string[] { "\n" }, StringSplitOptions.None));

                // ExpectSSH returns null when anything inside it fails, so in that case this
                // dereference throws and control moves to the catch below.
                Output.Set(context, expectedOutput.ExpectedString);

                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                {
                    TrackData("Output", expectedOutput.ExpectedString, context);
                }

                Helper.CloseConnection(InputConnection.Get(context), connection.clientConnection);
            }
            catch (Exception e)
            {
                TrackData("", "Error: " + e.Message, context);
                // For example, e.Message "Timed out" gives: An error has occurred. The error is
                // "Timed out". The inner exception's full ToString, stack trace included, is added
                // on a new line.
                string errorMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                {
                    errorMessage += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                }
                TrackData("", errorMessage, context);
                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    // Otherwise the error is only tracked and the workflow goes on.
                    throw new Exception(errorMessage);
                }
            }
        }

        /// <summary>
        /// Pairs the text gathered by ExpectSSH with the shell stream it used, so a caller can pass
        /// that stream back as keepShellStream to continue the same session.
        /// </summary>
        public class ExpectedOutput
        {
            private string _expected;
            private ShellStream _shellstream;

            public string ExpectedString
            {
                get
                {
                    return _expected;
                }
                set
                {
                    _expected = value;
                }
            }

            public ShellStream ShellstreamOutput
            {
                get
                {
                    return _shellstream;
                }
                set
                {
                    _shellstream = value;
                }
            }
        }

        /// <summary>
        /// Reuses keepShellStream when one is given, otherwise opens an xterm stream of 80 by 24
        /// characters with a 1024-byte buffer, and catches every exception so that a failure shows
        /// up only as a null result.
        /// </summary>
        public ExpectedOutput ExpectSSH(SshClient sshClient,ShellStream keepShellStream, string login, string password,NativeActivityContext context,params string[] commands)
        {
            string output = "";
            try
            {
                IDictionary<TerminalModes, uint> modes = new Dictionary<TerminalModes, uint>();
                modes.Add(TerminalModes.ECHO, 53);
                ShellStream stream = null;
                if (keepShellStream == null)
                {
                    stream = sshClient.CreateShellStream("xterm", 80, 24, 800, 600, 1024, modes);
                } else
                {
                    stream = keepShellStream;
                }
                
                // The prompt falls back to ">" only when the argument's value is null; any other
                // value is used as given.
                string expected = ">";
                if (Expected.Get(context)!= null)
                {
                    expected = Expected.Get(context);
                } 
                else
                {
                    expected = ">";
                }
                
                // This first wait takes in the banner and the opening prompt, and its text is
                // overwritten instead of added to output. It reads the prompt as a regular
                // expression, while the waits in the loop match it as literal text, so characters
                // such as "." or "$" act differently between the two.
                string result = stream.Expect(new Regex(expected ?? String.Empty), new TimeSpan(0, 0, 15));
                foreach (string item in commands)
                {
                    stream.WriteLine(item);

                    // Each wait allows up to 15 seconds, and the text read up to the prompt is
                    // appended, so output for ["commit","Y"] is the reply to commit followed by
                    // the reply to Y.
                    result = stream.Expect(expected ?? String.Empty, new TimeSpan(0, 0, 15));
                    output += result;
                }

                // The stream goes back to the caller still open, inside the result, and is not
                // disposed here.
                return new ExpectedOutput() { ExpectedString = output, ShellstreamOutput = stream };
            } catch
            {
            }
            return null;
        }
    }
}
