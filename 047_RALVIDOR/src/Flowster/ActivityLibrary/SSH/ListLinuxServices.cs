/*
 * Reports the state of each Linux service by running "service --status-all" and turning each
 * output line into a name/state pair. Execute first decrypts the agent password, then checks
 * whether a Linux Execution Agent connection exists. If one does, it takes the agent branch and
 * returns after parsing, running the command through the agent only while no InputConnection is
 * given. Otherwise it gets an SSH client from the InputConnection wrapper, runs the same command,
 * parses it the same way, and passes the connection to Helper.CloseConnection. Any exception is
 * tracked, and it is rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.LinuxExecutionAgent;
using RALVIDOR.Flowster.ActivityLibrary.SSH.Designers;
using Renci.SshNet;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.ActivityLibrary.SSH
{
    /// <summary>
    /// Toolbox and designer metadata: the activity appears under the Ubuntu LTS path with
    /// LinuxInfoDesigner, and it holds no state beyond its bound arguments and properties.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [DisplayName("List Linux Services")]
    [CustomDescriptionAttribute("Get Linux Services States ")]
    [ActivityTreePathAttribute("Flowster Solutions/UNIX Server/Ubuntu LTS")]
    [Designer(typeof(LinuxInfoDesigner))]
    [ShowInToolbox(true)]
    public sealed class ListLinuxServices : RALVIDORActivityBase
    {

        /// <summary>
        /// Sets nothing, so every argument and property stays unbound or null until it is
        /// configured.
        /// </summary>
        public ListLinuxServices()
        {
            
        }

       
       


        /// <summary>
        /// Read in both branches. The agent command runs only while it is null, and the SSH branch
        /// passes it to Helper.CheckPersistanceConnection and Helper.CloseConnection.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Input")]
        [Description("SSH connection. If the activity it is not executed with Linux Execution Agents, then the output from an SSH Connection activity should be used")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> InputConnection { get; set; }


        /// <summary>
        /// Sent with the decrypted password to LinuxExecutionAgentCall.Run; the SSH branch never
        /// reads it.
        /// </summary>
        [Description("Enter Unix machine username.")]
        [Category("Parameters")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DisplayName("Agent Username")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// Holds ciphertext that is decrypted with TripleDES at run time, and it is used only when
        /// PasswordBinding evaluates to null.
        /// </summary>
        [Description("Enter the password for the Unix machine username provided")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Agent Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }


        /// <summary>
        /// Takes precedence over Password whenever it evaluates to any non-null value, an empty
        /// string included.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the Unix machine host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Agent Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }


        //----- read-only parameters

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Output a list of services Type:List<KeyValuePair<String,String>>")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<KeyValuePair<string,string>>> Output { get; set; }


        /// <summary>
        /// The agent branch ends with 0 once parsing is reached, and the SSH branch sets it to the
        /// remote command's exit status.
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
        /// Does nothing unless Enabled is Yes. In that case no output is set and nothing is
        /// tracked.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {

            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {

                    // Decryption runs before a branch is chosen, so a value that fails to decrypt
                    // lands in the catch block even on the SSH path.
                    string password="";

                    if(PasswordBinding.Get(context)==null)
                    {
                        // The key string comes from Globals.GetString(Globals.lsb), and both
                        // password sources share it.
                        password= Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        password = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }


                    // When an agent connection is reported, this block decides the outcome unless
                    // result ends up null.
                    if (LinuxExecutionAgentCall.LinuxExecutionAgentConnection(context))

                    {
                        // Stays empty when an InputConnection is supplied, so the parse below then
                        // produces an empty list.
                        string result = "";

                        if (LinuxExecutionAgentCall.LinuxExecutionAgentConnection(context) && InputConnection.Get(context) == null)

                        {
                            // The code is 0 for any reply other than "" and -1 for "". A null
                            // reply counts as non-empty here because null != "" is true.
                            result = LinuxExecutionAgentCall.Run("service --status-all", Username.Get(context), password);

                            if (result != "")
                            {
                                OutputResultCode.Set(context, 0);
                            }
                            else
                            {
                                OutputResultCode.Set(context, -1);
                            }


                            // Tracking records the raw reply text, not the parsed pairs.
                            if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                if (result != null && result != "")
                                {
                                    TrackData("Output", result, context);
                                    TrackData("Output Result Code", 0.ToString(), context);
                                } else

                                {
                                    TrackData("Output", result, context);
                                    TrackData("Output Result Code", "-1", context);
                                }
                            }


                        }


                        // A null result skips parsing and falls through to the SSH branch below.
                        // Any other value, even "", ends the activity here.
                        if (result != null)
                        {

                            string[] outputLines = result.Split('\n');


                            List<KeyValuePair<string, string>> pairs = new List<KeyValuePair<string, string>>();


                            foreach (string line in outputLines)
                            {
                                //use first "]" to split the string  and take the second element ( result =[+] Service Name ).)

                                if (line.Contains("]"))
                                {
                                    // Keeps the text after the first ']' and drops its first
                                    // character. For example, "[+] cron" splits to " cron", which
                                    // becomes "cron".
                                    var name = line.Split(']')[1].Substring(1);

                                    // '+' is tested before '-', and both tests cover the whole
                                    // line including the name. A line with neither, such as "[?]
                                    // foo", is stored as "unknown".
                                    if (line.Contains("+"))
                                    {
                                        pairs.Add(new KeyValuePair<string, string>(name, "running"));
                                    }
                                    else
                                    if (line.Contains("-"))
                                    {
                                        pairs.Add(new KeyValuePair<string, string>(name, "stopped"));
                                    }
                                    else

                                    {
                                        pairs.Add(new KeyValuePair<string, string>(name, "unknown"));
                                    }

                               }

                            }

                            // Overrides the -1 set above, so this branch reports 0 whenever it
                            // reaches this point.
                            Output.Set(context, pairs);
                            OutputResultCode.Set(context, 0);

                            return;
                        }
                    }


                    // The returned wrapper supplies SshClient and IsBooted. CloseConnection later
                    // receives both the original input and this wrapper.
                    var conn = Helper.CheckPersistanceConnection(InputConnection.Get(context));

                    var client = conn.SshClient;


                    // A booted connection ends the activity with only an "Error" tracking entry.
                    // The outputs stay unset and CloseConnection is not called.
                    if (conn.IsBooted)
                    {
                        TrackData("Error", "Disconnected", context);
                        return;
                    }

                   
                    // SSH.NET's RunCommand blocks until the remote command finishes. Result holds
                    // its standard output and ExitStatus its exit code.
                    var output = client.RunCommand("service --status-all");

                    var lines=new List<KeyValuePair<string,string>>();


                    if (output != null)
                    {

                        // Parsed with the same rules as the agent branch: text after the first ']'
                        // minus one character, then a '+', '-' or unknown state.
                        var lines1 = output.Result.Split('\n');


                        foreach (string line in lines1)
                        {
                            //use first "]" to split the string  and take the second element ( result =[+] Service Name ).)

                            if (line.Contains("]"))
                            {
                                var name = line.Split(']')[1].Substring(1);


                                if (line.Contains("+"))
                                {
                                    lines.Add(new KeyValuePair<string, string>(name, "running"));
                                }
                                else
                                if (line.Contains("-"))
                                {
                                    lines.Add(new KeyValuePair<string, string>(name, "stopped"));
                                }
                                else

                                {
                                    lines.Add(new KeyValuePair<string, string>(name, "unknown"));
                                }


                            }

                        }

                        Output.Set(context, lines);
                        // The code is the remote exit status, so a nonzero status can come with a
                        // filled list.
                        OutputResultCode.Set(context, output.ExitStatus);
                    }

                    // Each pair is tracked as its own "name state" entry, and nothing is tracked
                    // when the list is empty.
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && lines!=null && lines.Count>0)

                    {

                        foreach (var line in lines)
                        {
                            TrackData("Output", line.Key+" "+line.Value, context);

                        }

                        // Reached only when lines is non-empty, which means output was non-null.
                        TrackData("Output Result Code", output.ExitStatus.ToString(), context);
                    }



                    // Reached only when no exception was thrown and the connection was not booted.
                    Helper.CloseConnection(InputConnection.Get(context), conn);
                }
                catch (Exception e)
                {
                    // The error is tracked twice: first the bare message, then a fuller text that
                    // adds the inner exception.
                    TrackData("", "Error: " + e.Message, context);

                    string errorMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    TrackData("", errorMessage, context);

                    // When StopOnError is not Yes, the error is swallowed and the workflow
                    // continues with outputs possibly unset.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
    }
}
