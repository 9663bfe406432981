using RALVIDOR.Helpers.Cryptography;
#if !NETSTANDARD2_0
using System;
using System.ComponentModel;
using System.Activities;
using System.IO;
using System.Linq;
using System.Text;

using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;

using Renci.SshNet;

using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using RALVIDOR.Flowster.ActivityLibrary.SSH.Designers;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.LinuxExecutionAgent;

namespace RALVIDOR.Flowster.ActivityLibrary.SSH
{
    [ShowInToolbox(true)]
    [Designer(typeof(RunBashScriptDesigner))]
    [ActivityTreePath("Flowster Solutions/UNIX Server")]
    [CustomDescription("Create a linux bash script and run")]
    [DisplayName("RunBashScript")]
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.cmdline_16x16.png")]
    public sealed class RunBashScript : RALVIDORActivityBase
    {
        public RunBashScript() : base()
        {
            this.IncludeAdministratorScripts = YesNoEditor.YesNo.No.ToString();
            this.DeleteScript = YesNoEditor.YesNo.No.ToString();
        }

        [Browsable(true)]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [DisplayName("Script")]
        [Category("Parameters")]
        [ScriptType(ScriptTypeAttribute.ScriptTypes.SSH)]
        [RequiredArgument()]
        [Editor(typeof(InlineScriptEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Description("Enter the bash script. Use $using:variableName for external workflow variables / arguments or ${using:varname.propertyName[index]} when using properties and/or indexes")]
        public string Script
        {
            get;
            set;
        }


        [Browsable(true)]
        [ShowDropDown(true)]
        [DisplayName("ScriptPath")]
        [Category("Parameters")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Description("Enter the file path where the bash script will be uploaded e.g. /home/user/MyScript.sh")]
        public InArgument<string> filePath
        {
            get;
            set;
        }

        [Browsable(true)]
        [ShowDropDown(true)]
        [DisplayName("Input")]
        [Category("Parameters")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Description("SSH connection. If the activity it is not executed with Linux Execution Agents, then the output from an SSH Connection activity should be used")]
        public InArgument<object> InputConnection
        {
            get;
            set;
        }

        [Browsable(true)]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [DisplayName("Delete script")]
        [Category("Parameters")]
        [Editor(typeof(YesNoEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [Description("Specify whether to delete the script after the script execution")]
        public string DeleteScript
        {
            get;
            set;
        }

        [Browsable(true)]
        [ShowDropDown(true)]
        [DefaultValueAttribute("")]
        [DisplayName("Include Administrator Scripts")]
        [Category("Parameters")]
        [Description("Specify whether to include the selected Scripts from the Flowster Administrator")]
        [Editor(typeof(YesNoEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string IncludeAdministratorScripts
        {
            get;
            set;
        }

        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Enter Unix machine username.")]
        [DisplayName("Agent Username")]
        [Category("Parameters")]
        public InArgument<string> Username
        {
            get;
            set;
        }

        [Browsable(true)]
        [Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Description("Enter the password for the Unix machine username provided")]
        [DisplayName("Agent Password")]
        [Category("Parameters")]
        public string Password
        {
            get;
            set;
        }

        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Description("Bind to a variable containing the encrypted password for the Unix machine host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [DisplayName("Agent Password Binding")]
        [Category("Parameters")]
        public InArgument<string> PasswordBinding
        {
            get;
            set;
        }

        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Output of SSH command execution")]
        [DisplayName("Output")]
        [Category("Read-Only Output")]
        public OutArgument<string> Output
        {
            get;
            set;
        }

        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Outputs the execution's result code")]
        [DisplayName("Output Result Code")]
        [Category("Read-Only Output")]
        public OutArgument<int> OutputResultCode
        {
            get;
            set;
        }

        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Outputs a list of results")]
        [DisplayName("Output Results List")]
        [Category("Read-Only Output")]
        public OutArgument<System.Collections.Generic.List<string>> OutputList
        {
            get;
            set;
        }


        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Description("Enter the separator used to split the script/comand result in Output Results List E.g. ',','.',':', etc.  By default is newline. E.g. printf 'hello\\r\\nworld\\r\\n\\'")]
        [DisplayName("Split Separator")]
        [Category("Parameters")]
        public InArgument<string> Separator
        {
            get;
            set;
        }

        private static string QuoteShellArgument(string value)
        {
            return "'" + (value ?? string.Empty).Replace("'", "'\"'\"'") + "'";
        }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    string additionalScripts = string.Empty;
                    if (IncludeAdministratorScripts == YesNoEditor.YesNo.Yes.ToString())
                    {
                        var listOfScripts = context.GetExtension<System.Collections.Generic.List<System.Tuple<string, string, object>>>();

                        if (listOfScripts != null)
                        {
                            listOfScripts = listOfScripts.Where(x => x.Item2 == "ssh").ToList();
                            listOfScripts.ForEach(x =>
                            {
                                var script = x.Item3 as string;
                                if (!string.IsNullOrWhiteSpace(script))
                                {
                                    try
                                    {
                                        additionalScripts += Decrypt.TripleDES(script, Globals.GetString(Globals.lsb)) + " \n ";
                                    }
                                    catch { }
                                }
                            });
                        }
                    }


                    // Load security settings.
                    string decryptedPassword = "";
                    if (this.PasswordBinding.Get(context) == null)
                    {
                        decryptedPassword = Decrypt.TripleDES(this.Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        decryptedPassword = Decrypt.TripleDES(this.PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    // Load Variables from context.
                    System.Collections.Generic.HashSet<string> _variables;
                    var myScript = InlineScriptDialog.RemoveUsingPrefix(additionalScripts + Script, out _variables);

                    myScript = InlineScriptDialog.ReplaceUsingVariablesWithValues(context, myScript, _variables);

                    if (LinuxExecutionAgentCall.LinuxExecutionAgentConnection(context) && this.InputConnection.Get(context) == null)
                    {
                        string myResult = LinuxExecutionAgentCall.Run(myScript, this.Username.Get(context), decryptedPassword);

                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            if (myResult != null && myResult.Contains("[RESULT_0]"))
                            {
                                TrackData("Output", myResult, context);
                                TrackData("Output Result Code", "0", context);

                                OutputResultCode.Set(context, 0);
                            }
                            else
                            {
                                // the script/commands results are always logged
                                TrackData("Output", "Command could not be executed. One of the reason could be incorrect credentials.", context);
                                TrackData("Output Result Code", "-1", context);
                            }
                        }


                        if (myResult != null && !myResult.Contains("[RESULT_0]"))
                        {
                            OutputList.Set(context, SSHUtils.GetListByString(myResult, Separator.Get(context)));


                            Output.Set(context, myResult);
                            OutputResultCode.Set(context, -1);
                        }
                        else
                        {
                            OutputList.Set(context, SSHUtils.GetListByString(myResult, Separator.Get(context)));

                            Output.Set(context, myResult);
                            OutputResultCode.Set(context, 0);
                        }

                        return;
                    }
                    else
                    {
                        // Check if connection exists already, otherwise, create new

                        SftpClient myScp_client = null;
                        LinuxConnection myConnection = null;
                        try
                        {
                            myConnection = Helper.CheckPersistanceConnection(this.InputConnection.Get(context));
                            myScp_client = myConnection.SftpClient;
                        }
                        catch
                        {

                        }

                        SshClient mySsh_client = myConnection.SshClient;

                        if (myConnection.IsBooted)
                        {
                            TrackData("Error", "Disconnected", context);
                            return;
                        }

                        SshCommand result = null;
                        string resultScript = null;

                        if (myScp_client != null && myScp_client.IsConnected)
                        {
                            if (this.filePath.Get(context) != null)
                            {
                                var stream = new MemoryStream(System.Text.Encoding.ASCII.GetBytes(myScript));

                                myScp_client.UploadFile(stream, this.filePath.Get(context));
                                stream.Close();

                                result = mySsh_client.RunCommand("sh " + QuoteShellArgument(this.filePath.Get(context)));
                            }
                            else
                            {
                                resultScript = SSHUtils.ExecuteScript(mySsh_client, myScript);
                            }

                        }
                        else
                        {
                            result = mySsh_client.RunCommand(myScript);
                        }

                        if (result != null)
                        {
                            OutputList.Set(context, SSHUtils.GetListByString(result.Result, Separator.Get(context)));
                            Output.Set(context, result.Result);
                            OutputResultCode.Set(context, result.ExitStatus);
                        }
                        else if (resultScript != null)
                        {
                            OutputList.Set(context, SSHUtils.GetListByString(resultScript, Separator.Get(context)));
                            Output.Set(context, resultScript);
                            OutputResultCode.Set(context, 0); // 0 == SUCCESS
                        }

                        // Delete script
                        if (this.DeleteScript == YesNoEditor.YesNo.Yes.ToString())
                        {
                            mySsh_client.RunCommand("rm " + QuoteShellArgument(this.filePath.Get(context)));
                        }

                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // the script/commands results are always logged
                            if (result != null)
                            {
                                TrackData("Output", result.Result, context);
                                TrackData("Output Result Code", result.ExitStatus.ToString(), context);
                            }
                            else if (resultScript != null)
                            {
                                TrackData("Output", resultScript, context);
                            }
                        }

                        Helper.CloseConnection(this.InputConnection.Get(context), myConnection);
                    }
                }
                catch (Exception ex)
                {
                    TrackData("", "Error: " + ex.Message, context);
                    var msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        msg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData(string.Empty, msg, context);
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(msg);
                    }
                }
            }
        }
    }
}
#endif
