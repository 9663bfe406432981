/*
 * Defines a workflow activity that runs a PowerShell script taken from a file path, an inline
 * command or a bound script-code argument, in that order of precedence. When metadata is cached,
 * the inline command is parsed and its syntax errors are reported as one validation error. At run
 * time Execute can prepend decrypted administrator scripts from a workflow extension, decrypts the
 * script and remote passwords, resolves each $using: variable from the workflow data context into
 * session variables, and builds named script parameters. It then creates a bookmark and hands the
 * work to a background thread. doWorkOld runs the script through an Isolated<Work> instance and
 * then either stores Output and OutputRows and resumes the bookmark, or reports the errors through
 * that bookmark.
 */
using RALVIDOR.Flowster.ActivityLibrary.Powershell.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Management.Automation;
using System.Management.Automation.Language;
using System.Reflection;
using RALVIDOR.Flowster.ActivityLibrary.Powershell.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using System.Linq;
using System.IO;

namespace RALVIDOR.Flowster.ActivityLibrary.Powershell.Activities
{
    #region Attributes
    // Activity registered with an icon, display name, tree path and designer, and hidden from the
    // toolbox by ShowInToolbox(false); its run-time result is delivered through the bookmark
    // helpers inherited from RALVIDORActivityBase.
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.psscript.png")]
    [DisplayName("PSscript")]
    [CustomDescriptionAttribute("Runs a powershell script")]
    [ActivityTreePath("Flowster Solutions/Powershell")]
    [Designer(typeof(PSscriptDesigner))]
    [ShowInToolboxAttribute(false)]
    #endregion
    public sealed class PSscript : RALVIDORActivityBase
    {
        #region Variables
        /// <summary>
        /// Script text after $using: prefixes are removed and administrator scripts are prepended;
        /// written by whichever source branch Execute takes, then copied into the local
        /// finalScript, so the background work receives the local copy rather than reading this
        /// field.
        /// </summary>
        private string _compiledScriptForOutProc;
        /// <summary>
        /// Names of the $using: variables found by InlineScriptDialog.RemoveUsingPrefix in the
        /// current script; overwritten on every Execute and read only in the loop that follows that
        /// call.
        /// </summary>
        private HashSet<string> _usingVariables;

        public string UID = "17";

        #endregion

        #region Constructor

        /// <summary>
        /// Sets defaults so that a newly added activity has empty script sources, an empty
        /// parameter list, administrator scripts turned off and the same port text that Execute
        /// falls back to.
        /// </summary>
        public PSscript()
        {
            // Base-class flag that lets the workflow go idle; Execute ends by waiting on a
            // bookmark that the background thread completes.
            _CanInduceIdle = true;
            FilePath = string.Empty;
            scriptCode = string.Empty;
            PasswordVarName = string.Empty;
            parametersCollection = new ObservableCollection<NameValuePair>();
            // Stored as the enum name text because every Yes/No property in this class is compared
            // against YesNo.X.ToString().
            IncludeAdministratorScripts = YesNo.No.ToString();
            // Same value Execute uses when the port text does not parse as an integer.
            RemoteConnectionPort = "5985";
        }

        /// <summary>
        /// Only the inline command is syntax-checked here because it is a plain string, while
        /// FilePath and scriptCode are arguments whose values exist only at run time.
        /// </summary>
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {

            // Set before the Enabled check, so it also applies to disabled activities.
            ValuesAreNeeded = true;
            // check script instance to compile and check for syntax
            if (Enabled == YesNo.Yes.ToString())
            {
                // Base metadata is registered only for enabled activities; a disabled activity
                // skips both registration and the syntax check.
                base.CacheMetadata(metadata);
                if (!string.IsNullOrWhiteSpace(command))
                {

                    // Parse the inline script and check for syntax errors
                    Parser.ParseInput(command, out Token[] tokens, out ParseError[] errors);

                    // If there are errors, add a validation error
                    if (errors != null && errors.Length > 0)
                    {
                        // All parse errors are gathered into one string so a single validation
                        // error is added instead of one per problem.
                        string validationError = "";

                        foreach (ParseError error in errors)
                        {
                            validationError += $"[{error.Extent.StartLineNumber}, {error.Extent.StartColumnNumber}]: {error.Message}\n";
                        }
                        metadata.AddValidationError(validationError);
                    }
                }
            }
        }
        #endregion Constructor

        #region Parameter Editors

        /// <summary>
        /// Gets or sets the script code to execute
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Script code")]
        [Description("Enter the Powershell script code that you want to be executed. For example: mkdir 'C:\\\\Flowster Solutions' (this command creates a folder with the specified path)")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> scriptCode { get; set; }

        /// <summary>
        /// Gets or sets whether to include the administrator scripts
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Include Administrator Scripts")]
        [Description("Specify whether to include the selected Scripts from the Flowster Administrator")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(YesNoEditor), typeof(PropertyValueEditor))]
        public string IncludeAdministratorScripts { get; set; }

        /// <summary>
        /// Gets or sets the inline script
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Command")]
        [Description("Enter the Powershell inline script. This parameter takes precedence over the 'Script code' parameter.  Without $Using, a $a workflow variable is not visible. Using imports the variable and its current value ({$a = $Using:a+1; $a}) or ${using:varname.propertyName[index]} when using properties and/or indexes")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [ScriptType(ScriptTypeAttribute.ScriptTypes.Powershell)]
        [Editor(typeof(InlineScriptEditor), typeof(DialogPropertyValueEditor))]
        public string command { get; set; }

        /// <summary>
        /// Remote machine name, evaluated in Execute and passed unchanged to RunPowerShell together
        /// with the port, user and remote password.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters Remoting")]
        [DisplayName("Remote Machine")]
        [Description("Enter the machine name for the remote connection")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> MachineRemote { get; set; }

        /// <summary>
        /// Gets or sets the remote connection port
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters Remoting")]
        [DisplayName("Remote Connection Port")]
        [Description("Enter the remote connection port")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(RemoteConnectionPortEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> RemoteConnectionPort { get; set; }

        /// <summary>
        /// Remote user name, read in Execute and passed as is to RunPowerShell; the matching
        /// password comes from PasswordRemote or PasswordBindingRemote.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters Remoting")]
        [DisplayName("Remote User")]
        [Description("Enter the user name for the remote connection")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> UserRemote { get; set; }

        /// <summary>
        /// Gets or sets the password for the remote connection
        /// </summary>
        [Description("Enter the password for the remote connection")]
        [Category("Parameters Remoting")]
        [Browsable(true)]
        [DisplayName("Remote Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string PasswordRemote { get; set; }

        /// <summary>
        /// Gets or sets the password binding for the remote connection
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the PS machine host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters Remoting")]
        [Browsable(true)]
        [DisplayName("Remote Password Binding")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBindingRemote { get; set; }

        /// <summary>
        /// Gets or sets the script file path
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Script file")]
        [Description("Enter a Powershell script file. This parameter takes precedence over the 'Command' and 'Script code' parameters")]
        [Browsable(true)]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public InArgument<string> FilePath { get; set; }

        /// <summary>
        /// Gets or sets the password to be used in the script
        /// </summary>
        [Description("Enter the password to be used in the script")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// Gets or sets the password binding for the script
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the script. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// Gets or sets the password variable name for the script
        /// </summary>
        [Description("Specify the name for the password variable used in the script. E.g. \"UserPassword\"")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Name")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordVarName { get; set; }

        /// <summary>
        /// Gets or sets the parameters passed to the script
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Parameters collection")]
        [Description("Specify the parameters you want to send with the request. E.g. Name: -ArgumentList and Value:arg1.  When you need to pass more arguments to the same parameter, enter the values separated by comma. E.g. Name: -ArgumentList and Value:arg1,arg2,arg3 ")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> parametersCollection { get; set; }

        #endregion

        #region Persisted Output

        /// <summary>
        /// Gets or sets the Output
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of 'PSObject' type objects")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<PSObject>> Output { get; set; }

        /// <summary>
        /// Count of objects in the script response; set on the success path just before Output.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Rows")]
        [Description("Outputs the number of 'PSObject' type objects returned by the execution of the script")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputRows { get; set; }


        #endregion

        #region Override Methods

        /// <summary>
        /// Prepares everything on the workflow thread, then creates a bookmark and lets doWorkOld
        /// run the script in the background. Exceptions raised during preparation are handled by
        /// the catch below, while failures in the background reach the workflow through the
        /// bookmark. Does nothing when Enabled is not "Yes".
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNo.Yes.ToString())
            {
                // Accumulates decrypted administrator scripts, each followed by " ; ", so they
                // become statements in front of the user script; stays empty unless
                // IncludeAdministratorScripts is "Yes".
                string additionalScripts = string.Empty;

                // add flowster administrator scripts if requested by configuration
                if (IncludeAdministratorScripts == YesNo.Yes.ToString())
                {
                    // Administrator scripts arrive as a workflow extension holding a list of
                    // tuples; if no such extension is registered the result is null and nothing is
                    // prepended.
                    List<Tuple<string, string, object>> scripts = context.GetExtension<List<Tuple<string, string, object>>>();

                    if (scripts != null)
                    {
                        // Keeps only entries whose second item equals "powershell" exactly; the
                        // comparison is case-sensitive.
                        scripts = scripts.Where(x => x.Item2 == "powershell").ToList();

                        scripts.ForEach(x =>
                        {
                            // The third item must be a non-blank string; a value of any other type
                            // becomes null through the as cast and is skipped.
                            if (!string.IsNullOrWhiteSpace(x.Item3 as string))
                            {
                                try
                                {
                                    // An entry that fails to decrypt is dropped without stopping
                                    // the activity; with two entries that decrypt to A and B, the
                                    // prefix becomes "A ; B ; ".
                                    additionalScripts += $"{Decrypt.TripleDES(x.Item3 as string, Globals.GetString(Globals.lsb))} ; ";
                                }
                                catch { }
                            }
                        });

                    }
                }

                // Base-class helper that yields the parameter list actually sent to the script;
                // the raw designer collection is not used directly below.
                List<NameValuePair> _finalCollection = OverwriteAttribute(context, parametersCollection);

                // Everything from password handling through the hand-off to the background thread
                // shares this try, so an invalid setting, an unreadable file or a failed
                // decryption all end in the same catch.
                try
                {
                    // Decrypted script password; stays empty when neither Password nor
                    // PasswordBinding holds a value, and any $using: variable named like
                    // PasswordVarName then receives this empty string.
                    string passwordKeyVarForOutProc = "";
                    string passwordVarName = PasswordVarName.Get(context);

                    // The Password entered in the designer takes precedence; PasswordBinding is
                    // read only when Password is blank.
                    if (!string.IsNullOrWhiteSpace(Password))
                    {
                        passwordKeyVarForOutProc = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                        // A password without a variable name is rejected because the script can
                        // reach the password only through a $using: variable of that name.
                        if (string.IsNullOrWhiteSpace(passwordVarName))
                        {
                            throw new Exception("Please specify a name for the password variable");
                        }
                        else
                        {
                            // Uses the CodeDOM identifier rule: "UserPassword" passes, while "User
                            // Password" or "1pass" fail. The exception is handled by the catch at
                            // the end of Execute, which rethrows only when StopOnError is "Yes".
                            if (!System.CodeDom.Compiler.CodeGenerator.IsValidLanguageIndependentIdentifier(passwordVarName))
                            {
                                throw new Exception("The specified name for the password variable is not valid");
                            }
                        }
                    }
                    else
                    {
                        // PasswordBinding is evaluated twice, once for the blank check and once
                        // for decryption.
                        if (!string.IsNullOrWhiteSpace(PasswordBinding.Get(context)))
                        {
                            passwordKeyVarForOutProc = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                            if (string.IsNullOrWhiteSpace(passwordVarName))
                            {
                                throw new Exception("Please specify a name for the password variable");
                            }
                            else
                            {
                                if (!System.CodeDom.Compiler.CodeGenerator.IsValidLanguageIndependentIdentifier(passwordVarName))
                                {
                                    throw new Exception("The specified name for the password variable is not valid");
                                }
                            }
                        }
                    }

                    // The remote password follows the same precedence, PasswordRemote first and
                    // then PasswordBindingRemote; if both are blank, the unchanged blank
                    // PasswordRemote value is passed on.
                    string passRemote = PasswordRemote;

                    if (!string.IsNullOrWhiteSpace(PasswordRemote))
                    {
                        passRemote = Decrypt.TripleDES(PasswordRemote, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(PasswordBindingRemote.Get(context)))
                        {
                            passRemote = Decrypt.TripleDES(PasswordBindingRemote.Get(context), Globals.GetString(Globals.lsb));
                        }
                    }

                    string remoteMachine = MachineRemote.Get(context);

                    // Port text that is empty, null or not an integer, such as "abc", falls back
                    // to 5985; "5986" is used as 5986.
                    if (!int.TryParse(RemoteConnectionPort.Get(context), out int remoteMachinePort))
                    {
                        remoteMachinePort = 5985;
                    }

                    string remoteUser = UserRemote.Get(context);

                    // Values injected into the PowerShell session, keyed by the $using: name or,
                    // for property and index paths, by an escaped form of that path.
                    Dictionary<string, object> sessionVariables = new Dictionary<string, object>();

                    // Named script parameters; Dictionary.Add throws on a repeated name, which
                    // ends preparation through the outer catch.
                    Dictionary<string, object> scriptParameters = new Dictionary<string, object>();

                    string finalScript = string.Empty;

                    // Source precedence: a non-empty FilePath wins over command, and command wins
                    // over scriptCode; the path is trimmed before the file is read.
                    if (!string.IsNullOrEmpty(FilePath.Get(context)))
                    {
                        // RemoveUsingPrefix returns the script with its $using: prefixes removed
                        // and fills _usingVariables with the referenced names.
                        string compiledScript = InlineScriptDialog.RemoveUsingPrefix(File.ReadAllText(FilePath.Get(context).Trim()), out _usingVariables, true);

                        foreach (string str in _usingVariables)
                        {
                            // The password variable is always served from the decrypted password,
                            // never from the data context, even when a workflow variable has the
                            // same name.
                            if (str == passwordVarName)
                            {
                                sessionVariables.Add(str, passwordKeyVarForOutProc);
                            }
                            else
                            {
                                try
                                {
                                    // A plain name resolves directly through the data context; an
                                    // unknown name or a path such as u.lastname[1] makes the
                                    // indexer return null, and the resulting exception sends the
                                    // name to the catch branch.
                                    object value = context.DataContext.GetProperties()[str].GetValue(context.DataContext);
                                    sessionVariables.Add(str, value);
                                }
                                catch
                                {
                                    //$local:u.lastname[1] => we need to extract u.lastname[1] and the extract local and u
                                    string localVar = str.Split('[').First().Split('.').First();
                                    // For "u.lastname[1]", localVar is "u" and the remaining path
                                    // ".lastname[1]" is evaluated against the value of u by
                                    // GetPropertyValue; if u is not a workflow variable either,
                                    // this throws and preparation fails through the outer catch.
                                    object value = InlineScriptDialog.GetPropertyValue(context.DataContext.GetProperties()[localVar].GetValue(context.DataContext), str.Substring(str.IndexOf(localVar) + localVar.Length));
                                    // Escapes the path into a single name: "u.lastname[1]" becomes
                                    // "u_d_lastname_po_1_pc_", and double and single quotes become
                                    // _dq_ and _q_.
                                    var clearvar = str
                                        .Replace("[", "_po_")
                                        .Replace(".", "_d_")
                                        .Replace("]", "_pc_")
                                        .Replace("\"", "_dq_")
                                        .Replace("'", "_q_");
                                    sessionVariables.Add(clearvar, value);
                                }

                            }
                        }

                        // Administrator scripts run before the user script because they are placed
                        // in front of its text.
                        _compiledScriptForOutProc = $"{additionalScripts}{compiledScript}";

                        finalScript = _compiledScriptForOutProc;

                        // With an empty list no parameters are added here, and the script receives
                        // only the workflow id entry added later.
                        if (_finalCollection.Count > 0)
                        {
                            foreach (NameValuePair param in _finalCollection)
                            {
                                // Values are split on commas without trimming: "arg1,arg2,arg3"
                                // becomes an array of three strings, "a, b" gives "a" and " b",
                                // and "arg1" stays a single string. A null Value throws here and
                                // ends preparation through the outer catch.
                                var multipleValues = param.Value.Split(',');
                                if (multipleValues.Count() > 1)
                                {
                                    List<object> values = new List<object>();
                                    foreach (var val in multipleValues)
                                    {
                                        values.Add(val);
                                    }
                                    // Multiple values are passed as an object array, so the script
                                    // sees one parameter bound to a list.
                                    scriptParameters.Add(param.Name, values.ToArray());
                                }
                                else
                                {
                                    scriptParameters.Add(param.Name, param.Value);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Inline command branch, used only when FilePath is empty; it applies the
                        // same $using: resolution and parameter building as the file branch to the
                        // command text.
                        if (!string.IsNullOrWhiteSpace(command))
                        {
                            string compiledScript = InlineScriptDialog.RemoveUsingPrefix(command, out _usingVariables, true);

                            foreach (string str in _usingVariables)
                            {
                                if (str == passwordVarName)
                                {
                                    sessionVariables.Add(str, passwordKeyVarForOutProc);
                                }
                                else
                                {
                                    try
                                    {
                                        object value = context.DataContext.GetProperties()[str].GetValue(context.DataContext);
                                        sessionVariables.Add(str, value);
                                    }
                                    catch
                                    {
                                        // Same path split as in the file branch: "u.lastname[1]"
                                        // yields "u" and ".lastname[1]".
                                        string localVar = str.Split('[').First().Split('.').First();
                                        object value = InlineScriptDialog.GetPropertyValue(context.DataContext.GetProperties()[localVar].GetValue(context.DataContext), str.Substring(str.IndexOf(localVar) + localVar.Length));
                                        var clearvar = str
                                       .Replace("[", "_po_")
                                       .Replace(".", "_d_")
                                       .Replace("]", "_pc_")
                                       .Replace("\"", "_dq_")
                                       .Replace("'", "_q_");
                                        sessionVariables.Add(clearvar, value);
                                    }
                                }
                            }

                            // Same prefixing as the file branch: administrator scripts, then the
                            // inline command.
                            _compiledScriptForOutProc = $"{additionalScripts}{compiledScript}";

                            finalScript = _compiledScriptForOutProc;

                            if (_finalCollection.Count > 0)
                            {
                                foreach (NameValuePair param in _finalCollection)
                                {
                                    var multipleValues = param.Value.Split(',');
                                    if (multipleValues.Count() > 1)
                                    {
                                        List<object> values = new List<object>();
                                        foreach (var val in multipleValues)
                                        {
                                            values.Add(val);
                                        }
                                        scriptParameters.Add(param.Name, values.ToArray());
                                    }
                                    else
                                    {
                                        scriptParameters.Add(param.Name, param.Value);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Fallback when neither FilePath nor command is set; scriptCode is
                            // evaluated at run time and processed the same way as the other
                            // sources.
                            string compiledScript = InlineScriptDialog.RemoveUsingPrefix(scriptCode.Get(context), out _usingVariables, true);

                            foreach (string str in _usingVariables)
                            {
                                if (str == passwordVarName)
                                {
                                    sessionVariables.Add(str, passwordKeyVarForOutProc);
                                }
                                else
                                {
                                    try
                                    {
                                        object value = context.DataContext.GetProperties()[str].GetValue(context.DataContext);
                                        sessionVariables.Add(str, value);
                                    }
                                    catch
                                    {
                                        string localVar = str.Split('[').First().Split('.').First();
                                        object value = InlineScriptDialog.GetPropertyValue(context.DataContext.GetProperties()[localVar].GetValue(context.DataContext), str.Substring(str.IndexOf(localVar) + localVar.Length));
                                        var clearvar = str
                                      .Replace("[", "_po_")
                                      .Replace(".", "_d_")
                                      .Replace("]", "_pc_")
                                      .Replace("\"", "_dq_")
                                      .Replace("'", "_q_");
                                        sessionVariables.Add(clearvar, value);
                                    }
                                }
                            }

                            // Same prefixing rule applied to the evaluated script code.
                            _compiledScriptForOutProc = $"{additionalScripts}{compiledScript}";

                            finalScript = _compiledScriptForOutProc;

                            if (_finalCollection.Count > 0)
                            {
                                foreach (NameValuePair param in _finalCollection)
                                {
                                    var multipleValues = param.Value.Split(',');
                                    if (multipleValues.Count() > 1)
                                    {
                                        List<object> values = new List<object>();
                                        foreach (var val in multipleValues)
                                        {
                                            values.Add(val);
                                        }
                                        scriptParameters.Add(param.Name, values.ToArray());
                                    }
                                    else
                                    {
                                        scriptParameters.Add(param.Name, param.Value);
                                    }
                                }
                            }
                        }
                    }

                    // call to base method to create the bookmark
                    string bookmarkId = base.CreateBookmark(context);

                    // obtain the runtime context for the Current Execution
                    var currentExecution = context.GetExtension<WF>();

                    //add current execution workflow id to the pool, so it can use the background session for this execution
                    scriptParameters.Add("__@wfid@__", currentExecution.Id);

                    // async work
                    base.BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                    {
                        // Runs on the background thread; all script inputs are passed as the
                        // locals computed above, so the run does not depend on re-evaluating
                        // workflow arguments.
                        doWorkOld(remoteMachine, remoteMachinePort, remoteUser, passRemote, sessionVariables, scriptParameters, finalScript, bookmarkId); // this is the method that runs in an async manner
                    });
                }
                catch (Exception ex)
                {
                    //must remove all completion bookmarks because the child activity already set the completion bookmark, then when this method is called again, sets the completion bookmark again, giving an error.
                    context.RemoveAllBookmarks();
                    // The short message is tracked first, then a longer one that adds the inner
                    // exception text when there is one.
                    base.TrackData("", $"Error: {ex.Message}", context);
                    var errorMessage = $"An error has occurred. The error is \"{ex.Message.ToString()}\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorMessage += $"{"\n"}Additional error info: \"{ex.InnerException.ToString()}\"";
                    }
                    base.TrackData("", errorMessage, context);

                    // When StopOnError is not "Yes" the error is only tracked: Execute returns
                    // without bookmarks, and Output and OutputRows are left unset.
                    if (StopOnError == YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Background half of the activity: runs the prepared script through an
        /// Isolated&lt;Work&gt; instance that is disposed when the using block ends, and reports
        /// back only through the bookmark helpers. Any exception, including one from creating the
        /// instance, becomes BookmarkThrowException on the same bookmark.
        /// </summary>
        private void doWorkOld(string remoteMachine, int remoteMachinePort, string remoteUser, string passRemote, Dictionary<string, object> sessionVariables, Dictionary<string, object> scriptParameters, string finalScript, string bookmarkId)
        {
            try
            {

                using (var isolated = new Isolated<Work>())
                {
                    PsResult result = isolated.Value.RunPowerShell(sessionVariables, scriptParameters, finalScript, remoteMachine, remoteMachinePort, remoteUser, passRemote);

                    // Any error entry fails the whole run; the errors are joined with newlines
                    // into one exception message and no output is stored, even when Response also
                    // holds objects.
                    if (result.Errors.Any())
                    {
                        // there was an error
                        // throw exception
                        base.BookmarkThrowException(bookmarkId, new Exception(string.Join(Environment.NewLine, result.Errors)));
                    }
                    else
                    {
                        // no error found
                        base.BookmarkSetValue(bookmarkId, OutputRows, result.Response.Count);

                        // Output receives the Response collection itself, after OutputRows has
                        // received its count.
                        base.BookmarkSetValue(bookmarkId, Output, result.Response);

                        // Optional tracking of each output item as text; a null item at index 2 is
                        // tracked as "Output[2] is null", and a tracking failure for one item does
                        // not stop the others.
                        if (TrackOutputs == YesNo.Yes.ToString())
                        {
                            for (int i = 0; i < result.Response.Count; i++)
                            {
                                if (result.Response[i] != null)
                                {
                                    try
                                    {
                                        base.BookmarkTrackDataWithTitle(bookmarkId, "Output", result.Response[i].ToString());
                                    }
                                    catch { }
                                }
                                else
                                {
                                    try
                                    {
                                        base.BookmarkTrackDataWithTitle(bookmarkId, "Output", "Output[" + i.ToString() + "] is null");
                                    }
                                    catch { }
                                }
                            }
                        }

                        // Resuming only after both outputs are set lets the workflow continue with
                        // the values already in place; the error path above never reaches this
                        // call.
                        base.ResumeBookmark(bookmarkId);
                    }

                }
            }
            catch (System.Exception ex)
            {
                // Failures from the isolated run or from storing outputs are delivered to the
                // workflow through the bookmark instead of ending the background thread.
                base.BookmarkThrowException(bookmarkId, ex);
            }
        }

        #endregion
    }
}
