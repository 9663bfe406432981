/*
 * Runs a PowerShell script inside an interactive desktop session by writing it to a temporary .ps1
 * file and asking a REST agent to execute that file. At design time CacheMetadata parses the
 * inline command and reports any syntax errors as validation errors. At run time Execute picks the
 * script source (file first, then inline command, then script code) and resolves every $Using
 * variable into a session variable, taking named passwords from Passwords and other values from
 * workflow data. It prepends any decrypted administrator scripts, writes the temporary file and
 * creates a bookmark. doWork then runs on a separate thread through BookmarkThread, calls the
 * agent's RunScript operation, stores the boolean result in Output, deletes the file and resumes
 * the bookmark.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using RALVIDOR.Flowster.Common.DesignPool.ParameterEditors.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Powershell.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Powershell.Designers;
using System;
using System.Activities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Language;
using System.ServiceProcess;
using System.Threading;

namespace RALVIDOR.Flowster.ActivityLibrary.Powershell.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.psscript.png")]
    [DisplayName("Interactive PSscript")]
    [CustomDescription("Runs a powershell script under interactive session")]
    [ActivityTreePath(("Flowster Solutions/Powershell"))]
    [ShowInToolbox(true)]
    [Designer(typeof(PSscriptDesigner))]
    public sealed class InteractivePSscript : RALVIDORActivityBase
    {
        /// <summary>
        /// Sets design-time defaults so a freshly dropped activity has empty script sources, a
        /// timeout of 1 (minutes, per the Timeout description) and empty password and parameter
        /// collections. _CanInduceIdle is set because Execute ends by creating a bookmark and
        /// returning while the agent call is still running.
        /// </summary>
        public InteractivePSscript()
        {
            _CanInduceIdle = true;
            this.FilePath = (InArgument<string>)string.Empty;
            this.scriptCode = (InArgument<string>)string.Empty;
            this.Timeout = (InArgument<uint>)1;
            this.Passwords = new System.Collections.ObjectModel.ObservableCollection<NamePasswordPair>();
            this.parametersCollection = new System.Collections.ObjectModel.ObservableCollection<NameValuePair>();
            // The Yes/No editors store plain strings, so Execute later compares this value with
            // YesNo.Yes.ToString() by string equality.
            this.IncludeAdministratorScripts = YesNoEditor.YesNo.No.ToString();
        }

        /// <summary>
        /// Holds the most recently assembled script (administrator scripts followed by the user
        /// script); each branch of Execute assigns it and then copies it into the local
        /// compiledScript that gets written to disk.
        /// </summary>
        string _compiledScriptForOutProc = null;
        /// <summary>
        /// Only the inline command can be checked here, because FilePath and scriptCode are
        /// InArguments whose values exist only at run time. The check runs only when the activity
        /// is enabled.
        /// </summary>
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            // Set before the Enabled check, so it applies to disabled activities too.
            ValuesAreNeeded = true;
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            { 
                base.CacheMetadata(metadata);
                if (!String.IsNullOrWhiteSpace(command))
                {
                    Token[] tokens;
                    ParseError[] errors;
                    // ParseInput only tokenizes and parses the text and never runs it; the tokens
                    // are not used, only the errors matter.
                    Parser.ParseInput(command, out tokens, out errors);
                    if (errors != null && errors.Length > 0)
                    {
                        string errorsText = "";
                        foreach (var e in errors)
                        {
                            errorsText += string.Format(System.Globalization.CultureInfo.InvariantCulture, "[{0}, {1}]: {2}\n", e.Extent.StartLineNumber, 
                                                        e.Extent.StartColumnNumber, e.Message);
                        }
                        // All parse errors are collected into one validation error, so the
                        // designer shows them together.
                        metadata.AddValidationError(errorsText);
                    }
                }
            }
        }
        #region Parameters

        /// <summary>
        /// Path of the temporary .ps1 file chosen in Execute; the catch block in Execute reads it
        /// to delete a file that was already written. It starts empty, so no deletion is attempted
        /// until a path has been chosen.
        /// </summary>
        private string filePath = "";

        // Store the script code and the RestAPI settings as properties
        [DefaultValue(""), Category("Parameters"), DisplayName("Script code")
        , Description("Enter the Powershell script code that you want to be executed. For example: mkdir 'C:\\\\Flowster Solutions' (this command creates a folder with the specified path)")
        , Browsable(true), ShowDropDown(true)
        , Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> scriptCode { get; set; }

        /// <summary>
        /// When "Yes", Execute prepends decrypted PowerShell scripts taken from a workflow
        /// extension to the user script.
        /// </summary>
        [DefaultValue(""), Category("Parameters"), DisplayName("Include Administrator Scripts")
        , Description("Specify whether to include the selected Scripts from the Flowster Administrator")
        , Browsable(true), ShowDropDown(true)
        , Editor(typeof(YesNoEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string IncludeAdministratorScripts { get; set; }

        /// <summary>
        /// Parsed for syntax errors in CacheMetadata; at run time it is used only when FilePath
        /// evaluates to null or empty.
        /// </summary>
        [DefaultValue(""), Category("Parameters"), DisplayName("Command")
        , Description("Enter the Powershell inline script. This parameter takes precedence over the 'Script code' parameter.  Without $Using, a $a workflow variable is not visible. Using imports the variable and its current value ({$a = $Using:a+1; $a})  or ${using:varname.propertyName[index]} when using properties and/or indexes")
        , Browsable(true), ShowDropDown(true), ScriptType(ScriptTypeAttribute.ScriptTypes.Powershell)
        , Editor(typeof(InlineScriptEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string command { get; set; }

        /// <summary>
        /// Highest-precedence script source; the value is trimmed before the file is read, and the
        /// file's text goes through the same $Using handling as the inline command.
        /// </summary>
        [DefaultValue(""), Browsable(true), Category("Parameters"), DisplayName("Script file")
        , Description("Enter a Powershell script file. This parameter takes precedence over the 'Command' and 'Script code' parameters")
        , Editor(typeof(FileBrowserEditor)
        , typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))
        , ShowDropDown(true)]
        public InArgument<string> FilePath { get; set; }

        /// <summary>
        /// A $Using name in the script that matches an entry here is sent to the agent as a
        /// password session variable instead of being looked up in workflow data.
        /// </summary>
        [
            Description("Specify the names and values for the password variables used in the script. E.g. \"UserPassword\"")
            , Category("Parameters"), Browsable(true), DisplayName("Script Passwords")
            , Editor(typeof(MultiPasswordsEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))
        ]
        public ObservableCollection<NamePasswordPair> Passwords { get; set; }

        /// <summary>
        /// Required by the agent call; Execute throws when it evaluates to null or whitespace.
        /// </summary>
        [DefaultValue(""), Category("Interactive Agent"), RequiredArgument, DisplayName("ClientHash")
       , Description("Enter the client hash for the RestAPI. It can be copied from the Flowster Administrator by selecting the clientApp for the RestAPI."), Browsable(true), ShowDropDown(true)
       , Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> clientHash { get; set; }

        [DefaultValue(""), Category("Interactive Agent"), RequiredArgument, DisplayName("Username")
        , Description("Enter the security user for the RestAPI configured in Flowster Administrator (example: \"domain\\\\user\")"), Browsable(true), ShowDropDown(true)
        , Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> username { get; set; }

        /// <summary>
        /// Expected to be TripleDES-encrypted; it is decrypted only when PasswordBinding evaluates
        /// to null.
        /// </summary>
        [
            Description("Enter the user password")
            , Category("Interactive Agent")
            , Browsable(true)
            , DisplayName("Password")
            , ShowDropDown(true)
            , Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))
        ]
        public String Password { get; set; }

        /// <summary>
        /// When it evaluates to any non-null value it replaces Password, and it is decrypted the
        /// same way.
        /// </summary>
        [
            Description("Bind to a variable containing the encrypted password for connection. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")
            , Category("Interactive Agent"), Browsable(true)
            , DisplayName("Password Binding")
            , ShowDropDown(true)
            , Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))
        ]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// Each entry is sent to the agent as a script parameter whose name is prefixed with "-".
        /// </summary>
        [DefaultValue(""), Category("Parameters"), DisplayName("Parameters collection")
        , Description("Specify the parameters you want to send with the request. E.g. Name: MyObject and Value: MyVaue")
        , Browsable(true), Editor(typeof(NamedValueCollectionEditor)
        , typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> parametersCollection { get; set; }

        /// <summary>
        /// A nullable int that Execute converts to uint before passing it to the agent session.
        /// </summary>
        [DefaultValue(""), Category("Interactive Agent"), DisplayName("Session ID")
        , Description("Specify an active session ID returned by the 'Connect To Remote Desktop' or the 'Get Remote Desktop Session' activity"), Browsable(true), ShowDropDown(true)
        , Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int?> DesiredSessionID { get; set; }

        /// <summary>
        /// Passed unchanged to SikuliSession together with the credentials.
        /// </summary>
        [DefaultValue(""), Category("Interactive Agent"), RequiredArgument, DisplayName("Timeout")
        , Description("Specify the number of minutes to wait for the operations"), Browsable(true), ShowDropDown(true)
        , Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<uint> Timeout { get; set; }

        /// <summary>
        /// Set to false by Execute when something fails before the agent call; otherwise it is set
        /// from the agent's result through the bookmark in doWork.
        /// </summary>
        [Category("Read-Only Output"), DisplayName("Output"), Description("Outputs whether the operation succeeded, or not")
        , ShowDropDown(true), Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }
        #endregion
        
        /// <summary>
        /// Prepares everything that needs the activity context on the runtime thread and then hands
        /// the agent call to a background thread. The workflow waits on the bookmark until doWork
        /// resumes it.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // When disabled, nothing runs and Output is left unset.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //Path for InteractiveAgent Settings
                    string interactiveSettings = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions\\Flowster Studio\\Execution Agent\\InteractiveAgentSettings.txt");
                    string restAPIAddress;

                    // The agent address is the first line of a settings file under
                    // CommonApplicationData; a built-in default address is used when the file is
                    // missing.
                    if (!File.Exists(interactiveSettings))
                    {
                        restAPIAddress = "http://localhost:3434/";
                    }
                    else
                    {
                        // FirstOrDefault returns null for a file with no lines, which also falls
                        // back to the default.
                        restAPIAddress = File.ReadAllLines(interactiveSettings).FirstOrDefault() ?? "http://localhost:3434/";
                    }
                    // These checks throw inside the try block, so they end in the catch below,
                    // which rethrows only when StopOnError is "Yes".
                    if (string.IsNullOrWhiteSpace(this.username.Get(context)))
                    {
                        throw new Exception("Please specify a valid Username");
                    }

                    if (string.IsNullOrWhiteSpace(this.clientHash.Get(context)))
                    {
                        throw new Exception("Please specify a valid Client Hash");
                    }
                    string pwd = "";
                    // A bound password wins whenever the binding evaluates to non-null; otherwise
                    // the designer-entered Password is decrypted.
                    if (this.PasswordBinding.Get(context) == null)
                    {
                        pwd = Decrypt.TripleDES(this.Password, Globals.GetString(Globals.lsb));
                    } 
                    else
                    {
                        pwd = Decrypt.TripleDES(this.PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }
                    
                    //Appending script for begining invoke RestAPI
                    string additionalScripts = string.Empty;

                    if (this.IncludeAdministratorScripts == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The administrator scripts come from a workflow extension as tuples;
                        // Item2 is compared against the language name and Item3 holds the
                        // encrypted script text.
                        List<Tuple<string, string, object>> codeAndLanguage = context.GetExtension<List<Tuple<string, string, object>>>();
                        if (codeAndLanguage != null)
                        {
                            // The match is exact and case-sensitive, so only tuples whose language
                            // is exactly "powershell" are kept.
                            codeAndLanguage = codeAndLanguage.Where(x => x.Item2 == "powershell").ToList();
                            codeAndLanguage.ForEach((x) =>
                            {
                                var value = x.Item3 as string;
                                if (!string.IsNullOrWhiteSpace(value))
                                {
                                    try
                                    {
                                        // Each script is followed by " ; ", so scripts A and B
                                        // produce "A ; B ; " before the user script. A script that
                                        // fails to decrypt is skipped without any message.
                                        additionalScripts += Decrypt.TripleDES(value, Globals.GetString(Globals.lsb)) + " ; ";
                                    }
                                    catch { }
                                }
                            });
                        }
                    }
                    // For each named password, a non-blank Password wins over PasswordBinding, and
                    // the name maps to an empty string when both are blank. A duplicate name makes
                    // Dictionary.Add throw, which ends in the outer catch.
                    var workingPasswords = this.OverwritePasswordAttributes(context, Passwords);
                    var dicPasses = new Dictionary<string, string>();
                    workingPasswords.ForEach((x) =>
                    {
                        string password = "";
                        if (!string.IsNullOrWhiteSpace(x.Password))
                        {
                            password = x.Password;
                        }
                        else if (!string.IsNullOrWhiteSpace(x.PasswordBinding))
                        {
                            password = x.PasswordBinding;
                        }
                        dicPasses.Add(x.Name, password);
                    });

                    var workingParameters = OverwriteAttribute(context, parametersCollection);

                    var sessionVariables = new Dictionary<string, string>();
                    var scriptParameters = new Dictionary<string, string>();
                    string compiledScript = string.Empty;

                    // Picks the script source by precedence: the file path if it is non-empty,
                    // else the command if it is not blank, else scriptCode.
                    if (!string.IsNullOrEmpty(FilePath.Get(context)))
                    {
                        // RemoveUsingPrefix returns the text to run and, through variables, the
                        // names the script referenced with $Using.
                        string plainTextScript = InlineScriptDialog.RemoveUsingPrefix(File.ReadAllText(FilePath.Get(context).Trim()), out HashSet<string> variables, true);
                        foreach (string v in variables)
                        {
                            // Password names are stored with a leading "-". doWork later adds
                            // "--", so a password named "Pwd" reaches the agent as "---Pwd".
                            if (dicPasses.ContainsKey(v))
                            {
                                sessionVariables.Add("-" + v, dicPasses[v]);
                            }
                            else
                            {
                                try
                                {
                                    //Try to get simple variable value
                                    object val = context.DataContext.GetProperties()[v].GetValue(context.DataContext);
                                    // A null workflow value is stored as a null string rather than
                                    // skipped.
                                    sessionVariables.Add(v, val?.ToString());
                                }
                                catch
                                {
                                    //Treat as complex variable (get property value from string)
                                    var variableName = v.Split('[').First().Split('.').First();
                                    object val = InlineScriptDialog.GetPropertyValue(context.DataContext.GetProperties()[variableName].GetValue(context.DataContext),
                                                                                        v.Substring(v.IndexOf(variableName) + variableName.Length));
                                    // Brackets, dots and quotes are replaced by markers, e.g.
                                    // "user.Name[0]" becomes "user_d_Name_po_0_pc_" and 'a'
                                    // becomes _q_a_q_.
                                    var encodedName = v.Replace("[", "_po_").Replace(".", "_d_").Replace("]", "_pc_").Replace("\"", "_dq_").Replace("'", "_q_");
                                    sessionVariables.Add(encodedName, val?.ToString());
                                }
                            }
                        }
                        // The administrator scripts come first, so they run before the user script
                        // in the same file.
                        _compiledScriptForOutProc = additionalScripts + plainTextScript;
                        compiledScript = _compiledScriptForOutProc;
                        // Named parameters are copied the same way in every branch; a duplicate
                        // name makes Dictionary.Add throw into the outer catch.
                        if (workingParameters.Count > 0)
                        {
                            foreach (var parameter in workingParameters)
                            {
                                scriptParameters.Add(parameter.Name, parameter.Value);
                            }
                        }
                    }
                    // If the command is not null, use it
                    else if (!string.IsNullOrWhiteSpace(command))
                    {
                        // Same variable resolution as the file branch, applied to the inline
                        // command text.
                        string plainTextScript = InlineScriptDialog.RemoveUsingPrefix(command, out HashSet<string> variables, true);
                        foreach (string v in variables)
                        {
                            if (dicPasses.ContainsKey(v))
                            {
                                sessionVariables.Add("-" + v, dicPasses[v]);
                            }
                            else
                            {
                                try
                                {
                                    //Try to get simple variable value
                                    object val = context.DataContext.GetProperties()[v].GetValue(context.DataContext);
                                    sessionVariables.Add(v, val?.ToString());
                                }
                                catch
                                {
                                    //Treat as complex variable (get property value from string)
                                    var variableName = v.Split('[').First().Split('.').First();
                                    object val = InlineScriptDialog.GetPropertyValue(context.DataContext.GetProperties()[variableName].GetValue(context.DataContext),
                                                                                        v.Substring(v.IndexOf(variableName) + variableName.Length));
                                    var encodedName = v.Replace("[", "_po_").Replace(".", "_d_").Replace("]", "_pc_").Replace("\"", "_dq_").Replace("'", "_q_");
                                    sessionVariables.Add(encodedName, val?.ToString());
                                }
                            }
                        }
                        // As in the file branch, the administrator scripts are prepended.
                        _compiledScriptForOutProc = additionalScripts + plainTextScript;
                        compiledScript = _compiledScriptForOutProc;
                        if (workingParameters.Count > 0)
                        {
                            foreach (var parameter in workingParameters)
                            {
                                scriptParameters.Add(parameter.Name, parameter.Value);
                            }
                        }
                    }
                    else
                    {
                        // Fallback branch; scriptCode may evaluate to an empty string, in which
                        // case only the administrator scripts, if any, are written.
                        string plainTextScript = InlineScriptDialog.RemoveUsingPrefix(scriptCode.Get(context), out HashSet<string> variables, true);
                        foreach (string v in variables)
                        {
                            if (dicPasses.ContainsKey(v))
                            {
                                sessionVariables.Add("-" + v, dicPasses[v]);
                            }
                            else
                            {
                                try
                                {
                                    //Try to get simple variable value
                                    object val = context.DataContext.GetProperties()[v].GetValue(context.DataContext);
                                    sessionVariables.Add(v, val?.ToString());
                                }
                                catch
                                {
                                    //Treat as complex variable (get property value from string)
                                    var variableName = v.Split('[').First().Split('.').First();
                                    object val = InlineScriptDialog.GetPropertyValue(context.DataContext.GetProperties()[variableName].GetValue(context.DataContext),
                                                                                        v.Substring(v.IndexOf(variableName) + variableName.Length));
                                    var encodedName = v.Replace("[", "_po_").Replace(".", "_d_").Replace("]", "_pc_").Replace("\"", "_dq_").Replace("'", "_q_");
                                    sessionVariables.Add(encodedName, val?.ToString());
                                }
                            }
                        }
                        // Same assembly and parameter copying as the other two branches.
                        _compiledScriptForOutProc = additionalScripts + plainTextScript;
                        compiledScript = _compiledScriptForOutProc;
                        if (workingParameters.Count > 0)
                        {
                            foreach (var parameter in workingParameters)
                            {
                                scriptParameters.Add(parameter.Name, parameter.Value);
                            }
                        }
                    }

                    // Temporary scripts live in a folder under the per-user ApplicationData, which
                    // is created on first use.
                    if (Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FlowsterSolutions\\Temporary Files")) == false)
                    {
                        Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FlowsterSolutions\\Temporary Files"));
                    }
                    // A new GUID name is generated until it does not collide with an existing
                    // file, so runs never overwrite each other's scripts.
                    do
                    {
                        filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FlowsterSolutions\\Temporary Files",
                            "File_" + Guid.NewGuid().ToString() + ".ps1");
                    }
                    while (File.Exists(filePath));

                    // The file must exist before the agent call, because only its path is sent as
                    // the ScriptPath parameter.
                    File.WriteAllText(filePath, compiledScript);

                    //Get and set necessary values for RestAPI 
                    var bookmarkId = CreateBookmark(context);

                    var username = this.username.Get(context);
                    var clientHash = this.clientHash.Get(context);
                    // Stays null when no session is given, so the agent session receives no
                    // session id.
                    uint? desiredSessionID = default(uint?);
                    var timeout = this.Timeout.Get(context);
                    if (this.DesiredSessionID.Get(context) != null)
                    {
                        uint sI = 0;
                        // The int is converted through its string form, so 2 becomes 2u while -1
                        // fails to parse and throws; 0 is accepted.
                        if (uint.TryParse(this.DesiredSessionID.Get(context).Value.ToString(), out sI))
                        {
                            desiredSessionID = sI;
                        }
                        else
                        {
                            throw new Exception("The specified 'DesiredSessionID' must be greater than 0");
                        }
                    }

                    // All values are captured into locals beforehand because the activity context
                    // cannot be used after Execute returns, and doWork runs on another thread.
                    BookmarkThread(context.WorkflowInstanceId, bookmarkId, delegate ()
                            {
                                // The first three arguments are passed as null.
                                doWork(null, null, null, sessionVariables, scriptParameters, filePath, restAPIAddress, username, pwd, clientHash, timeout, desiredSessionID, bookmarkId);
                            }
                        );
                }
                catch (Exception e)
                {
                    // Removes the temporary script if it was already written, so a failure before
                    // the background call leaves no file behind.
                    if (!string.IsNullOrWhiteSpace(filePath) && File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                    // Reports failure through Output and logs the message, then logs it again with
                    // any inner exception appended.
                    Output.Set(context, false);
                    TrackData("", "Error: " + e.Message, context);
                    // e.g. "An error has occurred. The error is \"Please specify a valid
                    // Username\"".
                    var errMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        errMessage += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    TrackData("", errMessage, context);
                    // With StopOnError not set to "Yes", the workflow continues with Output false
                    // instead of faulting.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errMessage);
                    }
                }
            }
        }

         //Its significant that this function has all its parameters isolated from the InvokePS function, because that way it will be executed in a separated Thread from the Runtime,
        //so that in case a password is expected, the Runtime thread won't deadlock on workflow invocation asking for the password. 
        private void doWork(string remoteMachine, string remoteUser, string passRemote, Dictionary<string, string> sessionVariables,
                             Dictionary<string, string> scriptParameters, string filePath, string restAPIAddress, string username, string pwd,
                             string clientHash, uint timeout, uint? desiredSessionID, string bookmarkId)
        {
            // Runs on the bookmark thread, so every result and error is delivered through the
            // bookmark methods rather than the activity context.
            try
            {
                // The session carries the agent address, credentials, timeout and optional session
                // id for the single RunScript call below.
                SikuliSession init = new SikuliSession(restAPIAddress, username, pwd, clientHash, timeout, desiredSessionID);
                Dictionary<string, string> parameters = new Dictionary<string, string>();
                //Add parameters
                parameters.Add("ScriptPath", filePath);
                //foreach Script Parameter
                foreach (var pair in scriptParameters)
                {
                    // Script parameters get one "-" and session variables get "--", so a parameter
                    // "Mode" becomes "-Mode" and a workflow variable "user" becomes "--user".
                    parameters.Add("-" + pair.Key, pair.Value);
                }

                foreach (var sessionVariable in sessionVariables)
                {
                    parameters.Add("--" + sessionVariable.Key, sessionVariable.Value);
                }

                // Make the RestAPI call
                string returnedValue;

                // Invoke reports success as a bool and returns the agent's textual response
                // through returnedValue.
                var isOk = init.Invoke("Operations", "RunScript", parameters, out returnedValue);

                // Output is set through the bookmark because this thread has no activity context.
                BookmarkSetValue(bookmarkId, Output, isOk);

                // Tracking happens only when TrackOutputs is "Yes"; a failure while tracking the
                // response text is ignored so it cannot change the result.
                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                {
                    base.BookmarkTrackDataWithTitle(bookmarkId, "Output", isOk.ToString());
                    try
                    {
                        if (!string.IsNullOrWhiteSpace(returnedValue))
                        {
                            base.BookmarkTrackDataWithTitle(bookmarkId, "Output Response", returnedValue);
                        }
                    }
                    catch { }
                }
            }
            catch (Exception e)
            {
                // The exception is handed to the bookmark so it can surface on the workflow side
                // instead of being lost on this thread.
                BookmarkThrowException(bookmarkId, e);
            }
            finally
            {
                // The temporary script is deleted whether the call succeeded or failed.
                if (!string.IsNullOrWhiteSpace(filePath) && File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
                // Resumed in finally so the waiting workflow continues in every case, including
                // after an exception.
                ResumeBookmark(bookmarkId);
            }
        }
    }
}
