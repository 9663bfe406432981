/*
 * Runs a list of shell commands over Telnet as a workflow activity and returns each command's
 * output. When the workflow's metadata is built, CacheMetadata reads the root's argument
 * expressions and the parent's variable defaults by reflection into two name-to-text dictionaries.
 * Execute later uses those dictionaries to fill {$arg:name} and {$var:name} placeholders in the
 * command text. Execute then decrypts the password, logs in, and checks the prompt. It sends each
 * ';'-separated command, collecting what is read back into Output, and sets OutputStatus.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.ComponentModel.Design;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.ObjectModel;
using System.Threading;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Communication.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Communication.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;


namespace RALVIDOR.Flowster.ActivityLibrary.Communication
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Telnet")]
    [CustomDescription("Sends Telnet Commands")]
    [ActivityTreePath("Flowster Solutions/Communication/Telnet")]
    [Designer(typeof(TelnetDesigner))]
    [ShowInToolbox(true)]
    public sealed class Telnet : RALVIDORActivityBase
    {

        #region "ArgumentManaging"

        /// <summary>
        /// Workflow variable name mapped to its default value as text. Filled in CacheMetadata and
        /// read in Execute for {$var:name} placeholders. Entries are only added, never updated, so
        /// the first value seen for a name is kept.
        /// </summary>
        private Dictionary<string, string> variables = new Dictionary<string, string>();
        /// <summary>
        /// Root argument name mapped to the value of its expression. Filled in CacheMetadata and
        /// used in Execute for {$arg:name} placeholders, with the same first-value-wins rule.
        /// </summary>
        private Dictionary<string, string> arguments = new Dictionary<string, string>();



        public Telnet()
        {

        }


        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            
            // Base metadata is registered first; the reflection below only reads the environment
            // and adds nothing to the metadata.
            base.CacheMetadata(metadata);

            // Public and non-public members are looked up by name through reflection, because the
            // root's Properties, the metadata's activity field and the activity's Parent are not
            // reached through a typed API here.
            PropertyInfo WorkflowDesingerproperty = metadata.Environment.Root.GetType().GetProperty("Properties", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            Activity activity = (Activity)metadata.GetType().GetField("activity", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(metadata);
            dynamic Parent = activity.GetType().GetProperty("Parent", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(activity, null);
            dynamic Props = WorkflowDesingerproperty.GetValue(metadata.Environment.Root, null);
            foreach (var v in Props)
            {
                // The ContainsKey check means a name already cached is skipped even if its
                // expression has changed since.
                if (!this.arguments.ContainsKey(v.Name))
                {
                    if (v.Value != null && v.Value.Expression != null && v.Value.Expression.Value != null)
                    {
                        // Values are handled dynamically, so Add can fail at runtime, for example
                        // when the expression value is not a string. Any such failure is swallowed
                        // and that argument is simply left out.
                        try
                        {
                            this.arguments.Add(v.Name, v.Value.Expression.Value);
                        }
                        catch
                        { }
                    }
                }
            }

            // The parent's RuntimeVariables supply the variable names and Default values;
            // variables without a Default are skipped.
            dynamic ArgObject = Parent.GetType().GetProperty("RuntimeVariables", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(Parent, null);
            foreach (var u in ArgObject)
            {
                if (!this.variables.ContainsKey(u.Name))
                {
                    if (u.Default != null)
                    {
                        try
                        {
                            this.variables.Add(u.Name, u.Default.ToString());
                        }
                        catch
                        { }
                    }

                }
            }            
            

        }
        #endregion

        #region "Parameters"

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Hostname")]
        [Description("Enter telnet connection hostname")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> hostName { get; set; }


        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Port")]
        [Description("Enter telnet port. The default port is 23")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> port { get; set; }


        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("User")]
        [Description("Username used to connect to host with domain")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> user { get; set; }


        [Description("Enter password for connection")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        [Description("Bind to a variable containing the encrypted password for connection. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }


        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Commands")]
        [Description("Please enter the commands separated by ';' . Variables/Arguments must have the following format $using:varname or {$var:name} / {$arg:name} or ${using:varname.propertyName[index]} when using properties and/or indexes")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(InlineScriptEditor), typeof(DialogPropertyValueEditor))]
        public string script { get; set; }


        #endregion


        #region "Output"

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the results of the commands")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> Output { get; set; }



        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Outputs the status of the operation")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> OutputStatus { get; set; }

        #endregion


        protected override void Execute(NativeActivityContext context)
        {


            // The activity does nothing at all unless Enabled holds the text of YesNo.Yes; in that
            // case no output or status is set.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {

                    Collection<string> _outputs = new Collection<string>();

                    string _hostname = hostName.Get(context);
                    string _user = user.Get(context);
                    int _port = port.Get(context);

                    string _password = "";

                    // A bound encrypted password takes precedence; the designer's Password
                    // property is used only when the binding evaluates to null.
                    if (PasswordBinding.Get(context) == null)
                    {
                        _password = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        _password = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }


                    TelnetConnection _telnetConnection = new TelnetConnection(_hostname, _port);

                    // The login response is also used to check for a shell prompt. Its last
                    // non-whitespace character must be '$', '>' or ':'. For example, "user@host:~$
                    // " trims to 12 characters and s[11] is '$', so the check passes. An empty or
                    // all-whitespace response makes Substring throw, which the catch below
                    // reports.
                    string s = _telnetConnection.Login(_user, _password, 100);
                    base.TrackData("", s, context);
                    string PromptEx = s.TrimEnd();
                    PromptEx = s.Substring(PromptEx.Length - 1, 1);
                    if (PromptEx != "$" && PromptEx != ">" && PromptEx != ":")
                        throw new Exception("Connection failed");



                    PromptEx = "";

                    string _scripts = script;



                    HashSet<string> _variablesFound;
                    // References in the using form are first collected and replaced by the
                    // InlineScriptDialog helpers. The {$arg:} and {$var:} forms are then replaced
                    // from the cached dictionaries. A placeholder with no cached name stays in the
                    // text as written.
                    _scripts = InlineScriptDialog.RemoveUsingPrefix(_scripts, out _variablesFound, false);
                    _scripts = InlineScriptDialog.ReplaceUsingVariablesWithValues(context, _scripts, _variablesFound, false);




                    // Replace Arguments with actual values

                    foreach (var arg in arguments)
                    {
                        _scripts = _scripts.Replace("{$arg:" + arg.Key + "}", arg.Value);
                    }

                    foreach (var arg in variables)
                    {
                        _scripts = _scripts.Replace("{$var:" + arg.Key + "}", arg.Value);
                    }


                    // Splitting on ';' turns "ls;pwd" into two commands. A trailing ';' adds an
                    // empty piece, which is also written as a line.
                    string[] scrpts = _scripts.Split(';');


                    // If the connection is not open at this point, no command is sent. The
                    // activity still reports success with an empty Output.
                    if (_telnetConnection.IsConnected)
                    {
                        // This read takes whatever is pending after login before the first command
                        // is written, so it does not appear in the first command's output.
                        base.TrackData("", _telnetConnection.Read(), context);

                        foreach (string scr in scrpts)
                        {
                            PromptEx = scr;
                            _telnetConnection.WriteLine(PromptEx);
                            // Output is read after a fixed one-second pause per command. Text a
                            // command produces later is not waited for, so it can end up in the
                            // next command's entry.
                            Thread.Sleep(1000);

                            string _output = _telnetConnection.Read();

                            base.TrackData("", _output, context);

                            _outputs.Add(_output);
                        }

                    }



                    base.TrackData("", "DISCONNECTED", context);


                    // Output gets one entry per piece of the split script, in order.
                    OutputStatus.Set(context, true);
                    Output.Set(context, _outputs);


                    // The per-index tracking is extra detail and is only emitted when TrackOutputs
                    // is Yes; the results above are set either way.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        base.TrackData("Output", "***************************************", context);

                        for (int o = 0; o < _outputs.Count; o++)
                        {
                            base.TrackData("Output[" + o.ToString() + "]", _outputs[o], context);
                        }
                        base.TrackData("Output Status", "True", context);
                    }
                }
                catch (Exception ex)
                {
                    // On any failure OutputStatus is false and Output is not set. The message
                    // includes the inner exception's full text when there is one.
                    OutputStatus.Set(context, false);


                    string err_msg_Step = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                    {
                        err_msg_Step += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    base.TrackData("", "Error : " + err_msg_Step, context);


                    // Only when StopOnError is Yes is the error thrown on to stop the workflow;
                    // otherwise it is just tracked and execution continues.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(err_msg_Step);
                }
            }
        }

    }
}
