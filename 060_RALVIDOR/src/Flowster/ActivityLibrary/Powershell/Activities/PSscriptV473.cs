/*
 * Defines a workflow activity that runs a PowerShell script taken from a file, an inline command
 * or a script-code argument, in that order of precedence. CacheMetadata syntax-checks the inline
 * command when the workflow is validated. Execute resolves every "$using" name to a decrypted
 * password or a workflow variable, splits the parameter values and can prepend scripts taken from
 * an extension. It then creates a bookmark and hands doWork to a background thread through
 * BookmarkThread. doWork runs the script, either isolated or in-process, and reports results,
 * errors and tracking back through that bookmark id.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.Powershell.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Powershell.Classes;
using System.Activities;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Management.Automation;
using RALVIDOR.Flowster.Common.DesignPool.ParameterEditors.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Classes;
using System;
using System.Linq;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using System.Management.Automation.Language;
using System.IO;

namespace RALVIDOR.Flowster.ActivityLibrary.Powershell.Activities
{
    /// <summary>
    /// The activity waits on a bookmark while the script runs on another thread, so it has to be
    /// able to go idle.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.psscript.png")]
    [DisplayName("PSscript")]
    [CustomDescription("Runs a powershell script")]
    [ActivityTreePath("Flowster Solutions/Powershell")]
    [ShowInToolbox(true)]

    [Designer(typeof(PSscriptDesigner))]

    public sealed class PSscriptV473: RALVIDORActivityBase
    {
        public string UID = "17";

        /// <summary>
        /// The defaults here are the exact enum names ("No", "True"), because later code compares
        /// them as strings. The port default is the same one Execute falls back to when the port
        /// text is not a number.
        /// </summary>
        public PSscriptV473()
            : base()
        {
            this._CanInduceIdle = true;
            this.FilePath = string.Empty;
            this.scriptCode = string.Empty;
            this.Passwords = new ObservableCollection<NamePasswordPair>();
            this.parametersCollection = new ObservableCollection<NameValuePair>();
            this.IncludeAdministratorScripts = YesNoEditor.YesNo.No.ToString();
            this.RunIsolated = TrueFalseEditor.TrueFalse.True.ToString();
            // 5985 is the standard WinRM HTTP port used by PowerShell remoting.
            this.RemoteConnectionPort = "5985";
        }

        /// <summary>
        /// ValuesAreNeeded is set before the Enabled check, so it holds even for disabled
        /// activities. When the activity is disabled, base.CacheMetadata is skipped and no script
        /// check runs.
        /// </summary>
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            this.ValuesAreNeeded = true;
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                base.CacheMetadata(metadata);

                //compile-check the script if it's not empty
                if (!string.IsNullOrWhiteSpace(command))
                {
                    Token[] tk;
                    ParseError[] pe;
                    // Parser.ParseInput only tokenizes and parses, so nothing in the script is
                    // executed during validation.
                    var ast = Parser.ParseInput(command, out tk, out pe);
                    if (pe != null && pe.Length > 0)
                    {
                        var er = "";
                        foreach (var e in pe)
                        {
                            er += String.Format(System.Globalization.CultureInfo.InvariantCulture, "[{0}, {1}]: {2}\n",
                            e.Extent.StartLineNumber, e.Extent.StartColumnNumber, e.Message);
                        }
                        metadata.AddValidationError(er);
                    }
                }
            }
        }

        /// <summary>
        /// This is the lowest-priority source. It is used only when both FilePath and command are
        /// empty at run time.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Script code")]
        [Description("Enter the Powershell script code that you want to be executed. For example: mkdir 'C:\\\\Flowster Solutions' (this command creates a folder with the specified path)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> scriptCode { get; set; }

        /// <summary>
        /// This is a plain string compared to "Yes". Any other value skips the scripts supplied
        /// through the extension.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Include Administrator Scripts")]
        [Description("Specify whether to include the selected Scripts from the Flowster Administrator")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(YesNoEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string IncludeAdministratorScripts { get; set; }

        /// <summary>
        /// At run time only the exact text "True" selects the isolated path in doWork. Any other
        /// value runs the script in-process.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Run isolated")]
        [Description("Specify whether to execute the script on a new isolated application domain. This parameter should be set to 'True' when the script contains import modules")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        public InArgument<string> RunIsolated { get; set; }

        /// <summary>
        /// Unlike scriptCode this is a fixed string, which is why CacheMetadata can parse it. It is
        /// used only when FilePath evaluates to null or empty.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Command")]
        [Description("Enter the Powershell inline script. This parameter takes precedence over the 'Script code' parameter.  Without $Using, a $a workflow variable is not visible. Using imports the variable and its current value ({$a = $Using:a+1; $a}) or ${using:varname.propertyName[index]} when using properties and/or indexes")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [ScriptType(ScriptTypeAttribute.ScriptTypes.Powershell)]
        [Editor(typeof(InlineScriptEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string command { get; set; }

        [DefaultValue("")]
        [Category("Parameters Remoting")]
        [DisplayName("Remote Machine")]
        [Description("Enter the machine name for the remote connection")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> MachineRemote { get; set; }


        /// <summary>
        /// If the evaluated text does not parse as an int, Execute uses 5985 instead.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters Remoting")]
        [DisplayName("Remote Connection Port")]
        [Description("Enter the remote connection port")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RemoteConnectionPortEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        public InArgument<string> RemoteConnectionPort { get; set; }

        [DefaultValue("")]
        [Category("Parameters Remoting")]
        [DisplayName("Remote User")]
        [Description("Enter the user name for the remote connection")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> UserRemote { get; set; }

        /// <summary>
        /// This value is stored encrypted and decrypted in Execute. When it is non-blank, it wins
        /// over PasswordBindingRemote.
        /// </summary>
        [Description("Enter the password for the remote connection")]
        [Category("Parameters Remoting")]
        [Browsable(true)]
        [DisplayName("Remote Password")]
        [Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string PasswordRemote { get; set; }

        /// <summary>
        /// This is read only when PasswordRemote is blank. Its evaluated value is decrypted with
        /// the same key as the other passwords.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the PS machine host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters Remoting")]
        [Browsable(true)]
        [DisplayName("Remote Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PasswordBindingRemote { get; set; }


        /// <summary>
        /// The path is trimmed and read with File.ReadAllText at run time. A missing or unreadable
        /// file raises inside Execute's try and is handled by its catch.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Script file")]
        [Description("Enter a Powershell script file. This parameter takes precedence over the 'Command' and 'Script code' parameters")]
        [Browsable(true)]
        [Editor(typeof(FileBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> FilePath { get; set; }


        /// <summary>
        /// Each entry's Name becomes a key in a dictionary, so two entries with the same name make
        /// Execute fail.
        /// </summary>
        [Description("Specify the names and values for the password variables used in the script. E.g. \"UserPassword\"")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Script Passwords")]
        [Editor(typeof(MultiPasswordsEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public ObservableCollection<NamePasswordPair> Passwords { get; set; }

        /// <summary>
        /// A value containing a comma is passed as an array of strings. Otherwise it is passed as a
        /// single string.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Parameters collection")]
        [Description("Specify the parameters you want to send with the request. E.g. Name: -ArgumentList and Value:arg1.  When you need to pass more arguments to the same parameter, enter the values separated by comma. E.g. Name: -ArgumentList and Value:arg1,arg2,arg3 ")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> parametersCollection { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of 'PSObject' type objects")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<System.Collections.ObjectModel.Collection<PSObject>> Output { get; set; }

        /// <summary>
        /// This is set only when the script reports no errors.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Rows")]
        [Description("Outputs the number of 'PSObject' type objects returned by the execution of the script")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<int> OutputRows { get; set; }

        /// <summary>
        /// This is set only when the script reports errors. In that case Output and OutputRows stay
        /// unset.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Error Messages")]
        [Description("Outputs a collection of strings containing the error messages from the powershell execution")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<System.Collections.ObjectModel.Collection<string>> OutputErrorMessages { get; set; }

        /// <summary>
        /// All preparation happens on the workflow thread. The script itself runs later in doWork,
        /// and its results arrive through the bookmark.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // wf supplies only its Id, which is passed to the script parameters under a reserved
            // key.
            WF wf = context.GetExtension<WF>();

            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                string remoteMachine;
                string remoteUser;
                string passRemote;
                int remoteMachinePort;
                string bookmarkId;
                string finalScript = String.Empty;
                bool runIsolated;
                Dictionary<string, object> scriptParameters = new Dictionary<string, object>();
                Dictionary<string, object> sessionVariables = new Dictionary<string, object>();
                string additionalScripts = String.Empty;

                // Extension entries whose Item2 is exactly "powershell" are decrypted and
                // concatenated, each followed by " ; ". For example, scripts A and B give "A ; B ;
                // ", and the user's script is appended after them. An entry that fails to decrypt
                // is skipped without any message.
                if(this.IncludeAdministratorScripts == YesNoEditor.YesNo.Yes.ToString())
                {
                    List<Tuple<string, string, object>> taskTypeCode = context.GetExtension<List<Tuple<string, string, object>>>();

                    if(taskTypeCode != null)
                    {
                        taskTypeCode = taskTypeCode.Where(x => x.Item2 == "powershell").ToList();
                        taskTypeCode.ForEach(x => {
                            string encrypted = x.Item3 as string;
                            if(!String.IsNullOrWhiteSpace(encrypted))
                            {
                                try
                                {
                                    additionalScripts += Decrypt.TripleDES(encrypted, Globals.GetString(Globals.lsb)) + " ; ";
                                }
                                catch { }
                            }
                        });
                    }
                }

                // These base helpers produce the name/value and name/password lists used below.
                // They run before the try, so any failure in them is not handled by the catch
                // further down.
                List<NameValuePair> list = base.OverwriteAttribute(context, parametersCollection);
                List<NamePasswordPair> listPass = base.OverwritePasswordAttributes(context, Passwords);

                //verifiy if variables  contains using_
                HashSet<string> usingVariables;

                //fill the dictionary with property values
                var dicPasses = new Dictionary<string, string>();
                // Everything from password decryption to starting the background thread sits in
                // this try. Any failure is tracked and rethrown only when StopOnError is "Yes".
                try
                {
                    // For each pair, the stored Password wins over PasswordBinding, and if both
                    // are blank the value is an empty string. A duplicate Name makes
                    // Dictionary.Add throw.
                    listPass.ForEach(x =>
                    {
                        string value = "";
                        if (!string.IsNullOrWhiteSpace(x.Password))
                        {
                            value = Decrypt.TripleDES(x.Password, Globals.GetString(Globals.lsb));
                        }
                        else if (!string.IsNullOrWhiteSpace(x.PasswordBinding))
                        {
                            value = Decrypt.TripleDES(x.PasswordBinding, Globals.GetString(Globals.lsb));
                        }
                        dicPasses.Add(x.Name, value);
                    });
                    // passRemote2 starts as the raw PasswordRemote. When both remote password
                    // fields are blank, that blank value is passed through unchanged.
                    var passRemote2 = this.PasswordRemote;
                    if (!string.IsNullOrWhiteSpace(this.PasswordRemote))
                    {
                        passRemote2 = Decrypt.TripleDES(this.PasswordRemote, Globals.GetString(Globals.lsb));
                    }
                    else if (!string.IsNullOrWhiteSpace(this.PasswordBindingRemote.Get(context)))
                    {
                        passRemote2 = Decrypt.TripleDES(this.PasswordBindingRemote.Get(context), Globals.GetString(Globals.lsb));
                    }

                    remoteMachine = MachineRemote.Get(context);
                    // For example, a port text of "abc" or an empty text ends up as port 5985.
                    if (!int.TryParse(RemoteConnectionPort.Get(context), out remoteMachinePort))
                        remoteMachinePort = 5985;

                    remoteUser = UserRemote.Get(context);
                    passRemote = passRemote2;

                    // A non-empty FilePath wins over both command and scriptCode.
                    String scriptFile = FilePath.Get(context);
                    if (!String.IsNullOrEmpty(scriptFile))
                    {
                        String scriptSource;
                        // The returned text becomes the script body. usingVariables supplies the
                        // names that must be given values as session variables before the script
                        // runs.
                        scriptSource = InlineScriptDialog.RemoveUsingPrefix(System.IO.File.ReadAllText(scriptFile.Trim()), out usingVariables, true);
                        // Each name is resolved in order. First a script password with that exact
                        // name is used. Otherwise a workflow variable with that exact name is
                        // used. Failing both, the name is treated as a property or index path on a
                        // workflow variable.
                        foreach (var v in usingVariables)
                        {
                            if (dicPasses.ContainsKey(v))
                            {
                                sessionVariables.Add(v, dicPasses[v]);
                            }
                            else
                            {
                                try
                                {
                                    // PropertyDescriptorCollection's indexer returns null for an
                                    // unknown name. That null makes GetValue throw, which sends
                                    // expressions such as "a.b" or "a[0]" to the catch.
                                    object value = context.DataContext.GetProperties()[v].GetValue(context.DataContext);  //if fails with extended powershell using command
                                    sessionVariables.Add(v, value);
                                }
                                catch
                                {
                                    // For example, v = "user.Groups[0]" gives name "user" and
                                    // pathToContent ".Groups[0]". The variable is then registered
                                    // as "user_d_Groups_po_0_pc_". If "user" itself is not a
                                    // workflow variable, this lookup throws out to Execute's
                                    // catch.
                                    var name = v.Split(new char[] { '[' }).First().Split(new char[] { '.' }).First();   // v starts with the name of the object
                                    object root = context.DataContext.GetProperties()[name].GetValue(context.DataContext);
                                    string pathToContent = v.Substring(v.IndexOf(name) + name.Length);
                                    object value = InlineScriptDialog.GetPropertyValue(root, pathToContent);
                                    // The variable name is rewritten because brackets, dots and
                                    // quotes cannot appear in a plain variable name. The value is
                                    // therefore registered under the escaped form.
                                    string varName = v.Replace("[", "_po_").Replace(".", "_d_").Replace("]", "_pc_").Replace("\"", "_dq_").Replace("'", "_q_");
                                    sessionVariables.Add(varName, value);
                                }
                            }
                        }
                        // The extension scripts come first, so anything they define is visible to
                        // the user's script.
                        finalScript = additionalScripts + scriptSource;
                        //add the parameters
                        if (list.Count > 0)
                        {
                            foreach (NameValuePair nvp in list)
                            {
                                // Splitting does no trimming. For example, "arg1, arg2" yields
                                // "arg1" and " arg2", and "a,b,c" yields an object array of three
                                // strings. A null Value or a repeated parameter name throws and is
                                // handled by the catch.
                                string[] array = nvp.Value.Split(new char[] { ',' });
                                if (array.Count() > 1)
                                {
                                    List<object> list2 = new List<object>();
                                    foreach (string p in array)
                                    {
                                        list2.Add(p);
                                    }
                                    scriptParameters.Add(nvp.Name, list2.ToArray());
                                }
                                else
                                {
                                    scriptParameters.Add(nvp.Name, nvp.Value.ToString());
                                }
                            }
                        }
                    }
                    else if (!string.IsNullOrWhiteSpace(command))
                    {
                        // This branch repeats the file branch step for step, using the inline
                        // command as the source.
                        String scriptSource;
                        scriptSource = InlineScriptDialog.RemoveUsingPrefix(command, out usingVariables, true);
                        foreach (var v in usingVariables)
                        {
                            if (dicPasses.ContainsKey(v))
                            {
                                sessionVariables.Add(v, dicPasses[v]);
                            }
                            else
                            {
                                try
                                {
                                    object value = context.DataContext.GetProperties()[v].GetValue(context.DataContext);  //if fails with extended powershell using command
                                    sessionVariables.Add(v, value);
                                }
                                catch
                                {
                                    var name = v.Split(new char[] { '[' }).First().Split(new char[] { '.' }).First();   // v starts with the name of the object
                                    object root = context.DataContext.GetProperties()[name].GetValue(context.DataContext);
                                    string pathToContent = v.Substring(v.IndexOf(name) + name.Length);
                                    object value = InlineScriptDialog.GetPropertyValue(root, pathToContent);
                                    string varName = v.Replace("[", "_po_").Replace(".", "_d_").Replace("]", "_pc_").Replace("\"", "_dq_").Replace("'", "_q_");
                                    sessionVariables.Add(varName, value);
                                }

                            }
                        }
                        // The order matches the file branch: extension scripts first, then the
                        // command.
                        finalScript = additionalScripts + scriptSource;

                        //add the parameters
                        if (list.Count > 0)
                        {
                            foreach (NameValuePair nvp in list)
                            {
                                string[] array = nvp.Value.Split(new char[] { ',' });
                                if (array.Count() > 1)
                                {
                                    List<object> list2 = new List<object>();
                                    foreach (string p in array)
                                    {
                                        list2.Add(p);
                                    }
                                    scriptParameters.Add(nvp.Name, list2.ToArray());
                                }
                                else
                                {
                                    scriptParameters.Add(nvp.Name, nvp.Value.ToString());
                                }
                            }
                        }
                    }
                    else
                    {
                        // This branch is reached only when FilePath and command are both empty. It
                        // uses the same password, variable and path resolution as the other two
                        // branches.
                        var scriptSource = InlineScriptDialog.RemoveUsingPrefix(this.scriptCode.Get(context), out usingVariables, true);

                        foreach (var v in usingVariables)
                        {
                            if (dicPasses.ContainsKey(v))
                            {
                                sessionVariables.Add(v, dicPasses[v]);
                            }
                            else
                            {
                                try
                                {
                                    object value = context.DataContext.GetProperties()[v].GetValue(context.DataContext);  //if fails with extended powershell using command
                                    sessionVariables.Add(v, value);
                                }
                                catch
                                {
                                    var name = v.Split(new char[] { '[' }).First().Split(new char[] { '.' }).First();   // v starts with the name of the object
                                    object root = context.DataContext.GetProperties()[name].GetValue(context.DataContext);
                                    string pathToContent = v.Substring(v.IndexOf(name) + name.Length);
                                    object value = InlineScriptDialog.GetPropertyValue(root, pathToContent);
                                    string varName = v.Replace("[", "_po_").Replace(".", "_d_").Replace("]", "_pc_").Replace("\"", "_dq_").Replace("'", "_q_");
                                    sessionVariables.Add(varName, value);
                                }
                            }
                        }
                        // The same concatenation as the other branches. It is empty apart from the
                        // extension scripts when scriptCode evaluates to an empty string.
                        finalScript = additionalScripts + scriptSource;

                        //add the parameters
                        if (list.Count > 0)
                        {
                            foreach (NameValuePair nvp in list)
                            {
                                string[] array = nvp.Value.Split(new char[] { ',' });
                                if (array.Count() > 1)
                                {
                                    List<object> list2 = new List<object>();
                                    foreach (string p in array)
                                    {
                                        list2.Add(p);
                                    }
                                    scriptParameters.Add(nvp.Name, list2.ToArray());
                                }
                                else
                                {
                                    scriptParameters.Add(nvp.Name, nvp.Value.ToString());
                                }
                            }
                        }
                    }

                    //create the bookmark
                    bookmarkId = base.CreateBookmark(context);

                    // This is an exact, case-sensitive comparison, so "true" or "Yes" selects the
                    // in-process path.
                    runIsolated = this.RunIsolated.Get(context) == TrueFalseEditor.TrueFalse.True.ToString();

                    //Adding wf to the session
                    scriptParameters.Add("__@wfid@__", wf.Id);

                    // The lambda captures only locals that are not modified after this point.
                    // Because the workflow id was just added under "__@wfid@__", a user parameter
                    // with that name would already have made Add throw. doWork must finish by
                    // resuming the bookmark or raising an exception on it.
                    base.BookmarkThread(context.WorkflowInstanceId, bookmarkId, () => doWork(runIsolated, remoteMachine, remoteMachinePort, remoteUser, passRemote, sessionVariables, scriptParameters, finalScript, bookmarkId));
                }
                catch (Exception ex)
                {
                    // Bookmarks are removed because a failure may occur after CreateBookmark. That
                    // would otherwise leave the activity waiting on a bookmark that no thread will
                    // resume.
                    context.RemoveAllBookmarks();
                    // Two entries are tracked: the short message first, then the detailed text
                    // including the inner exception.
                    base.TrackData("", "Error: " + ex.Message, context);
                    string err = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        err += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    base.TrackData("", err, context);

                    // When StopOnError is not "Yes", the error is only tracked and the activity
                    // returns without setting any output.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        System.Exception ex2 = new System.Exception(err);
                        throw ex2;
                    }
                }
            }
        }

        /// <summary>
        /// Adds session variables from script. it throws exception when variable's value could not be extracted
        /// </summary>
        /// <param name="sessionVariables">INOUT: if exception is thrown, only some variables may be written</param>
        private static void TryAddingSessionVariables(ref Dictionary<string, object> sessionVariables, NativeActivityContext context, HashSet<string> usingVariables, Dictionary<string, string> dicPasses)
        {
            // The names are resolved in the same order as the loops in Execute. Unlike those
            // loops, failures are collected so that one exception can list every bad name at once.
            var errors = new List<string>();           // variable names that could not be imported
            foreach (var v in usingVariables)
            {
                if (dicPasses.ContainsKey(v))
                {
                    sessionVariables.Add(v, dicPasses[v]);
                }
                else
                {
                    try
                    {
                        object value = context.DataContext.GetProperties()[v].GetValue(context.DataContext);  //if fails with extended powershell using command
                        sessionVariables.Add(v, value);
                        // continue skips the path-expression fallback once the plain lookup has
                        // succeeded.
                        continue;
                    }
                    catch { }
                    // The fallback escapes the name the same way as Execute. For example, "a.b" is
                    // registered as "a_d_b".
                    try
                    {
                        var name = v.Split(new char[] { '[' }).First().Split(new char[] { '.' }).First();   // v starts with the name of the object
                        object root = context.DataContext.GetProperties()[name].GetValue(context.DataContext);
                        string pathToContent = v.Substring(v.IndexOf(name) + name.Length);
                        object value = InlineScriptDialog.GetPropertyValue(root, pathToContent);
                        string varName = v.Replace("[", "_po_").Replace(".", "_d_").Replace("]", "_pc_").Replace("\"", "_dq_").Replace("'", "_q_");
                        sessionVariables.Add(varName, value);
                    }
                    catch
                    {
                        errors.Add(v);
                    }
                }
            }
            // Variables added before the throw remain in sessionVariables, as the summary notes.
            if (errors.Any())
                throw new Exception("The following variables could not be found or have incorrect expression: " + String.Join(", ", errors));
        }

        /// <summary>
        /// This runs on the thread started by BookmarkThread. Results, errors and the resume all go
        /// through bookmarkId rather than a NativeActivityContext.
        /// </summary>
        private void doWork(bool runIsolated, string remoteMachine, int remoteMachinePort, string remoteUser, string passRemote, Dictionary<string, object> sessionVariables, Dictionary<string, object> scriptParameters, string finalScript, string bookmarkId)
        {
            try
            {
                PsResult psResult;
                if (runIsolated)
                {
                    // The Isolated wrapper is disposed as soon as the call returns, so nothing
                    // created by it outlives this one run.
                    using (Isolated<Work> da = new Isolated<Work>())
                    {
                        // The isolated and in-process paths receive identical arguments and both
                        // return a PsResult.
                        psResult = da.Value.RunPowerShell(sessionVariables, scriptParameters, finalScript, remoteMachine, remoteMachinePort, remoteUser, passRemote);
                    }
                }
                else
                {
                    psResult = PowershellHelper.RunPowerShell(sessionVariables, scriptParameters, finalScript, remoteMachine, remoteMachinePort, remoteUser, passRemote);
                }

                // Any reported error turns the whole run into a failure. The error messages are
                // stored, the exception carries them joined by newlines, and ResumeBookmark is not
                // called on this path.
                if (psResult.Errors.Any())
                {
                    base.BookmarkSetValue(bookmarkId, this.OutputErrorMessages, psResult.Errors);
                    base.BookmarkThrowException(bookmarkId, new System.Exception(string.Join(Environment.NewLine, psResult.Errors)));
                }
                else
                {
                    // The row count is the number of response objects. For example, a script that
                    // outputs three objects sets OutputRows to 3.
                    base.BookmarkSetValue(bookmarkId, this.OutputRows, psResult.Response.Count);
                    base.BookmarkSetValue(bookmarkId, this.Output, psResult.Response);

                    // Each response item is tracked as its own "Output" entry. Null items are
                    // tracked as "Output[i] is null", and tracking failures are swallowed so they
                    // cannot stop the resume below.
                    if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        for (int i = 0; i < psResult.Response.Count; i++)
                        {
                            if ((object)psResult.Response[i] != null)
                            {
                                try
                                {
                                    base.BookmarkTrackDataWithTitle(bookmarkId, "Output", (psResult.Response[i]).ToString());
                                }
                                catch { }
                            }
                            else
                            {
                                try
                                {
                                    base.BookmarkTrackDataWithTitle(bookmarkId, "Output", "Output[" + i + "] is null");
                                }
                                catch { }
                            }
                        }
                    }

                    // The outputs are set before the resume, so the workflow sees them as soon as
                    // it continues.
                    base.ResumeBookmark(bookmarkId);
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from the PowerShell run itself, is passed to the
                // workflow through the bookmark instead of escaping on the background thread.
                base.BookmarkThrowException(bookmarkId, ex);
            }
        }
    }
}
