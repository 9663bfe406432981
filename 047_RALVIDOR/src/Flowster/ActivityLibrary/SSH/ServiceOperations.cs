/*
 * Starts, restarts or stops a named Linux service by running "service <name> <operation>" through
 * either a Linux Execution Agent or an SSH connection. Execute decrypts the agent password, maps
 * the ServiceOperation text to a verb, and checks the service name with IsSafeServiceName before
 * any command is built. When an agent connection exists and InputConnection is null, the agent's
 * reply is judged by whether it contains "[RESULT_0]". Otherwise the SSH client from
 * Helper.CheckPersistanceConnection runs the command, and its exit status becomes the result code.
 * Exceptions are tracked, and they are rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Text.RegularExpressions;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.LinuxExecutionAgent;
using RALVIDOR.Flowster.ActivityLibrary.SSH.Designers;
using Renci.SshNet;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.LinuxServiceOperationsEditor;
using RALVIDOR.Helpers.Cryptography;


namespace RALVIDOR.Flowster.ActivityLibrary.SSH
{
    /// <summary>
    /// Registered under the UNIX Server toolbox path with ServerBootOperationsDesigner.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("ServiceOperations")]
    [CustomDescriptionAttribute("Execute  (version / distribution)")]
    [ActivityTreePathAttribute("Flowster Solutions/UNIX Server")]
    [Designer(typeof(ServerBootOperationsDesigner))]
    [ShowInToolbox(true)]
    public sealed class ServiceOperations : RALVIDORActivityBase
    {
        public ServiceOperations()
        {
          
            // Defaults the required operation to Start, so a newly added activity already holds
            // one of the three values Execute recognises.
            this.ServiceOperation = ServiceOperationsEditor.Start.ToString();
        }


        /// <summary>
        /// Holds an enum member's name as text. Execute compares it with Start, Restart and Stop,
        /// and any other value leaves the verb empty.
        /// </summary>
        [CustomDescription("Linux service operation type")]
        [Category("Parameters")]
        [Description("Enter the service operation type")]
        [DisplayName("Operation")]
        [Browsable(true)]
        [RequiredArgument]
        [Editor(typeof(LinuxServiceOperationsEditor), typeof(PropertyValueEditor))]
        public string ServiceOperation { get; set; }


        /// <summary>
        /// Goes straight into the shell command text, which is why Execute checks it with
        /// IsSafeServiceName first.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Service name")]
        [Description("Enter the service name")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ServiceName { get; set; }


        /// <summary>
        /// A null value selects the agent branch when an agent connection exists. Otherwise it is
        /// the connection passed to Helper.CheckPersistanceConnection.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Input")]
        [Description("SSH connection. If the activity it is not executed with Linux Execution Agents, then the output from an SSH Connection activity should be used")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> InputConnection { get; set; }


        /// <summary>
        /// Read only by the agent branch, which passes it to LinuxExecutionAgentCall.Run.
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
        /// Holds ciphertext that is decrypted with TripleDES, and it is used only when
        /// PasswordBinding evaluates to null.
        /// </summary>
        [Description("Enter the password for the Unix machine username provided")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Agent Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }


        /// <summary>
        /// Takes precedence over Password whenever it evaluates to any non-null value.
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
        [Description("Output of SSH command execution")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }


        /// <summary>
        /// The agent branch yields 0 or -1, and the SSH branch yields the remote exit status.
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
        /// Accepts null or empty, or text made only of letters, digits and @ . _ : + -. For
        /// example, "nginx" and "getty@tty1" pass, while a space, ';', '|', a quote or '$' fails
        /// the match.
        /// </summary>
        private static bool IsSafeServiceName(string serviceName)
        {
            return string.IsNullOrEmpty(serviceName) || Regex.IsMatch(serviceName, @"^[A-Za-z0-9@._:+\-]+$");
        }


        /// <summary>
        /// Runs only when Enabled is Yes; otherwise it returns without setting any output.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {

            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {

                    string password="";

                    if(PasswordBinding.Get(context)==null)
                    {
                        password= Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        password = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }
                  

                    // For example, "Restart" maps to "restart". An unrecognised value keeps "",
                    // which gives a command such as "service nginx " with no verb.
                    string operation="";

                    if(ServiceOperation== ServiceOperationsEditor.Start.ToString())
                    {
                        operation = "start";
                    }
                    else if(ServiceOperation == ServiceOperationsEditor.Restart.ToString())
                    {
                        operation = "restart";
                    }
                    else if(ServiceOperation ==ServiceOperationsEditor.Stop.ToString())
                    {
                        operation = "stop";
                    }

                    // The check comes before both branches, so a rejected name reaches neither the
                    // agent nor the SSH client. The ArgumentException goes to the catch handler.
                    if (!IsSafeServiceName(ServiceName.Get(context)))
                    {
                        throw new ArgumentException("The service name contains characters that are not allowed.");
                    }



                    // Both conditions must hold. An agent connection combined with a supplied
                    // InputConnection still uses SSH.
                    if (LinuxExecutionAgentCall.LinuxExecutionAgentConnection(context) && InputConnection.Get(context) == null)

                    {
                        // For example, ServiceName "nginx" with Stop runs "service nginx stop".
                        string result = LinuxExecutionAgentCall.Run("service " + ServiceName.Get(context)+" "+operation, Username.Get(context), password);

                        // These are provisional values that the checks below overwrite.
                        Output.Set(context, result);
                        OutputResultCode.Set(context, 0);

                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // Tracking judges success by the "[RESULT_0]" marker. On failure it
                            // records a fixed message instead of the reply.
                            if (result != null && result.Contains("[RESULT_0]"))

                            {
                                TrackData("Output", result, context);
                                TrackData("Output Result Code",0.ToString(), context);
                                Output.Set(context, result);
                                OutputResultCode.Set(context, 0);
                            }
                            else

                            {
                                TrackData("Output","Command could not be executed. One of the reason could be incorrect credentials." , context);
                                TrackData("Output Result Code", "-1", context);
                            }
                        }
                        // Final outcome: a reply without the marker keeps its text with code -1,
                        // and a reply with the marker clears Output to "" with code 0. A null
                        // reply keeps the provisional null Output and 0.
                        if (result != null && !result.Contains("[RESULT_0]"))
                        {
                            Output.Set(context, result);
                            OutputResultCode.Set(context, -1);
                        }
                        else
                        if (result != null)
                        {
                            Output.Set(context, "");
                            OutputResultCode.Set(context, 0);
                        }
                    

                        return;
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


                    // Same command text as the agent branch, built from the checked name and the
                    // mapped verb.
                    var runningCommand = "service " + ServiceName.Get(context) + " "+operation;
                    var output = client.RunCommand(runningCommand);


                    // SSH.NET's RunCommand has finished by now. Result is the remote standard
                    // output, and ExitStatus becomes the result code unchanged.
                    if (output != null)
                    {
                        Output.Set(context, output.Result);
                        OutputResultCode.Set(context, output.ExitStatus);
                    }

                    // Tracks the raw output and the exit status, with no success test of its own.
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && output != null)

                    {
                        TrackData("Output", output.Result , context);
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
