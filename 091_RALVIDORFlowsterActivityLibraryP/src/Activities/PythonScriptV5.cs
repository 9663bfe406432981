/*
 * Runs a user-written Python script as a workflow activity, either in-process through IronPython
 * when no target computer is given or on a remote Windows machine through WMI and a shared folder.
 * Execute reads all arguments from the workflow context, decrypts the connection password and the
 * named script passwords, resolves $-prefixed using variables from workflow variables into session
 * values, and substitutes them as text into the script. The actual run happens inside a delegate
 * handed to BookmarkThread, which records tracking text, sets Output and ResultCode through
 * BookmarkSetValue and ends with ResumeBookmark in a finally block. GetPropertyValue walks dotted
 * and indexed paths for complex variables, and NetworkConnection keeps the share reachable while
 * files are written and read.
 */
#region Usings

using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Text;
using RALVIDOR.Flowster.ActivityLibrary.PythonScript.Designers;
using RALVIDOR.Flowster.ActivityLibrary.PythonScript.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using IronPython.Hosting;

#endregion

namespace RALVIDOR.Flowster.ActivityLibrary.PythonScript.Activities
{
    using System.Activities.Expressions;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Threading;

    using RALVIDOR.Flowster.ActivityLibrary.PythonScript.Classes;
    using RALVIDOR.Flowster.Common.DesignPool.ParameterEditors.Classes;

    using Globals = RALVIDOR.Flowster.ActivityLibrary.PythonScript.Classes.Globals;
    using Cryptography = RALVIDOR.Helpers.Cryptography;

    /// <summary>
    /// The string properties DeleteFiles and Scriptfield are design-time values used as they are,
    /// while the InArgument and OutArgument properties are evaluated for each run through the
    /// NativeActivityContext in Execute.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.cmdline_16x16.png")]
    [DisplayName("Python Script")]
    [CustomDescription(
        "This Activity executes a Python Script. Local execution will be done with IronPython 2.7. Python modules form the Lib folder, needs to be added under Activity Library\\References\\Python\\Lib. It's required, that Python is installed on the Remote Machine. Syntax in the Scriptfield depends on the Version of Python.")]
    [ActivityTreePath(@"Flowster Solutions/Python")]
    [Designer(typeof(PythonScriptDesigner))]
    [ShowInToolbox(true)]
    public class PythonScriptV5 : RALVIDORActivityBase
    {
        // <summary>
        // True if you want to DeleteFiles; otherwise, false
        // </summary>
        [RequiredArgument]
        [Category("Input-Remote")]
        [DisplayName("Delete Files?")]
        [Description("True if you want to delete the script files after execution; otherwise, false. Default is 'False'.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(DialogPropertyValueEditor))]
        public string DeleteFiles { get; set; }

        /// <summary>
        /// Holds encrypted password text; Execute decrypts it with TripleDES only when
        /// PasswordBinding evaluates to null, and the decrypted value is kept only on the remote
        /// path, for WMI and the share connection.
        /// </summary>
        [Category("Input-Remote")]
        [DisplayName("Password")]
        [Description("The username password on the remote machine. Not required on local machine")]
        [Browsable(true)]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// Any non-null value here takes precedence over Password, so even an empty string replaces
        /// it; the value is decrypted the same way.
        /// </summary>
        [Category("Input-Remote")]
        [DisplayName("Password Binding")]
        [Description(
            "Bind to a variable containing the encrypted password for connection. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")
        ]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// Read only when a target computer is given; it is inserted verbatim, inside quotes, as
        /// the program in the remote cmd command line, so it must be a path that is valid on the
        /// remote machine.
        /// </summary>
        [Category("Input-Remote")]
        [DisplayName("Python Location")]
        [Description(
            "The Path to the Python Exe File on the Remote Machine. For Example 'C:\\Python\\python.exe")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PythonLocation { get; set; }

        /// <summary>
        /// Used from this machine through NetworkConnection, to write the script and read the
        /// output files, and by the remote process as its redirect target, so the same UNC path
        /// must resolve on both sides.
        /// </summary>
        [Category("Input-Remote")]
        [DisplayName("Share Folder Location")]
        [Description(
            @"Enter the Location on the Remote Machine, where a temporary Script File can be stored for execution. For Example '\\Computername\folder'. Have to be a shared folder."
            )]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ShareFolderLocation { get; set; }

        /// <summary>
        /// A null, empty or whitespace value selects local IronPython execution; any other value
        /// selects the WMI path and also becomes the domain part of the credentials used for the
        /// share.
        /// </summary>
        [Category("Input-Remote")]
        [DisplayName("Targetsystem")]
        [Description(
            "Enter computer name or IP. For example '10.10.10.10'. Leave empty for localhost connection. Switch User for scriptexecution, if targetsystem is empty.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ComputerName { get; set; }

        /// <summary>
        /// Used as the WMI user name and, qualified with ComputerName as domain, for the share
        /// connection; ignored for local runs.
        /// </summary>
        [Category("Input-Remote")]
        [DisplayName("Username")]
        [Description("The username that has rights on the remote machine. Not required on local machine")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// Each pair's Name becomes a using variable that resolves to its decrypted password,
        /// taking precedence over a workflow variable of the same name; decrypted values are masked
        /// in the tracked script text.
        /// </summary>
        [Category("Input-Script")]
        [DisplayName("Script Passwords")]
        [Description("Specify the names and values for the password variables used in the script. E.g. \"UserPassword\"")]
        [Browsable(true)]
        [Editor(typeof(MultiPasswordsEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NamePasswordPair> Passwords { get; set; }

        /// <summary>
        /// Values of using variables are substituted as plain text before execution, so a
        /// substituted string must itself be valid Python where it lands, for example inside
        /// quotes.
        /// </summary>
        [RequiredArgument]
        [Category("Input-Script")]
        [DisplayName("Scriptfield")]
        [Description(
            "The Script you want to execute. " +
            "Use $using:variableName for external workflow variables / arguments or ${using:varname.propertyName[index]} when using properties and/or indexes")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [ScriptType(ScriptTypeAttribute.ScriptTypes.Empty)]
        [Editor(typeof(InlineScriptEditor), typeof(DialogPropertyValueEditor))]
        public string Scriptfield { get; set; }

        /// <summary>
        /// Receives stdout text from a remote run, the plain, 'Output:/Errors:' or 'error: ...'
        /// text from a local run, or the literal "Error" when there is no script or an exception
        /// occurs.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the result of the script as a string.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        /// <summary>
        /// Only ever 0 or 1: locally 1 when the result text starts with 'error:', remotely 1
        /// whenever the stderr file is non-empty, and 1 for a missing script or any exception in
        /// the run delegate.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Result Code")]
        [Description("Outputs the result code of the script as an integer. 0 = success, 1 = error.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> ResultCode { get; set; }


        /// <summary>
        /// Starts with an empty password collection and DeleteFiles set to the name of the False
        /// enum member, which bool.Parse in Execute accepts.
        /// </summary>
        public PythonScriptV5()
        {
            _CanInduceIdle = true;
            Passwords = new ObservableCollection<NamePasswordPair>();
            DeleteFiles = TrueFalseEditor.TrueFalse.False.ToString();
        }

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything but the Yes member name, Execute returns without creating a
            // bookmark and leaves Output and ResultCode unassigned.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // All arguments are read here, before the delegate, because a
                    // NativeActivityContext is only valid during Execute; the delegate works on
                    // these captured local copies.
                    var computerName = ComputerName.Get(context);
                    var username = Username.Get(context);
                    // Decryption also runs for local runs; the value is cleared again below in
                    // that case.
                    var pwd = this.PasswordBinding.Get(context) == null ? Cryptography.Decrypt.TripleDES(this.Password, Globals.GetString(Globals.lsb))
                                  : Cryptography.Decrypt.TripleDES(this.PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    var usingRemote = false;
                    var deleteFiles = false;
                    var pythonLocation = "";
                    var shareFolderLocation = "";


                    if (!string.IsNullOrWhiteSpace(computerName))
                    {
                        usingRemote = true;
                        pythonLocation = PythonLocation.Get(context);
                        shareFolderLocation = ShareFolderLocation.Get(context);
                        // bool.Parse accepts 'True' or 'False' in any letter case; any other text
                        // throws FormatException, which the outer catch passes to ThrowException
                        // before a bookmark exists.
                        deleteFiles = bool.Parse(DeleteFiles);
                    }
                    else
                    {
                        usingRemote = false;
                        // Local runs use no credentials, so the decrypted password is discarded.
                        pwd = "";
                    }


                    var passwords = this.OverwritePasswordAttributes(context, this.Passwords);

                    var dicPasses = new Dictionary<string, string>();
                    passwords.ForEach(x =>
                    {
                        var decryptedPwd = "";

                        // A stored Password wins over a PasswordBinding; if both are blank, the
                        // name still maps to an empty string.
                        if (!string.IsNullOrWhiteSpace(x.Password))
                        {
                            decryptedPwd = Cryptography.Decrypt.TripleDES(x.Password, Globals.GetString(Globals.lsb));
                        }
                        else if (!string.IsNullOrWhiteSpace(x.PasswordBinding))
                        {
                            decryptedPwd = Cryptography.Decrypt.TripleDES(x.PasswordBinding, Globals.GetString(Globals.lsb));
                        }

                        // Add throws ArgumentException on a duplicate Name, which ends Execute
                        // through the outer catch.
                        dicPasses.Add(x.Name, decryptedPwd);
                    });

                    var sessionVariables = new Dictionary<string, object>();
                    var errorMsgForUsingVariable = "";
                    // Besides the rewritten script, RemoveUsingPrefix supplies the set of
                    // using-variable names that drives both the lookup and the replacement below.
                    var scriptfield = InlineScriptDialog.RemoveUsingPrefix(Scriptfield, out var usingVariables, false);
                    // If any variable cannot be resolved, TryAddingSessionVariables throws after
                    // collecting every missing name, the replacement is skipped and the script
                    // still runs with its markers left in place; the message is kept and appended
                    // only to tracked failure text.
                    try
                    {
                        TryAddingSessionVariables(ref sessionVariables, context, usingVariables, dicPasses);
                        scriptfield = ReplaceUsingVariablesWithValues(scriptfield, usingVariables, ref sessionVariables);
                    }
                    catch (Exception ex)
                    {
                        errorMsgForUsingVariable = $", {ex.Message}";
                    }

                    // the tracked script must not reveal the inserted passwords
                    var trackedScript = scriptfield;
                    // Empty passwords are skipped because string.Replace throws on an empty search
                    // string.
                    foreach (var decryptedPass in dicPasses.Values.Where(p => !string.IsNullOrEmpty(p)))
                    {
                        trackedScript = trackedScript?.Replace(decryptedPass, "********");
                    }

                    // This id is passed to every tracking and output call inside the delegate and
                    // is resumed in its finally block.
                    var bookmarkId = CreateBookmark(context);

                    BookmarkThread(
                        context.WorkflowInstanceId,
                        bookmarkId,
                        delegate
                            {
                                #region thread action

                                try
                                {
                                    if (!usingRemote)
                                    {
                                        if (!string.IsNullOrWhiteSpace(scriptfield))
                                        {
                                            // Only the masked copy is tracked; scriptfield, with
                                            // the real passwords, is what runs.
                                            BookmarkTrackData(bookmarkId, trackedScript);

                                            var resultArr = ExecutePythonScript(scriptfield);
                                            var resultCode = 0;
                                            // ExecutePythonScript reports exceptions as text
                                            // starting with 'error:'; a script that only writes to
                                            // stderr yields the 'Output:' form and still counts as
                                            // success here.
                                            if (resultArr.StartsWith("error:"))
                                            {
                                                resultCode = 1;
                                            }

                                            // Tracking depends on TrackOutputs, but Output and
                                            // ResultCode below are set either way.
                                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && resultCode == 0)
                                            {
                                                BookmarkTrackData(
                                                    bookmarkId, GetType().Name + " did execute successfully.");
                                                BookmarkTrackData(bookmarkId, resultArr);
                                            }
                                            else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && resultCode == 1)
                                            {
                                                BookmarkTrackData(
                                                    bookmarkId,
                                                    GetType().Name + " did NOT execute successfully. Error: " +
                                                    resultArr + errorMsgForUsingVariable);
                                            }

                                            BookmarkSetValue(bookmarkId, Output, resultArr);
                                            BookmarkSetValue(bookmarkId, ResultCode, resultCode);
                                        }
                                        else
                                        {
                                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                            {
                                                BookmarkTrackData(
                                                    bookmarkId,
                                                    GetType().Name +
                                                    " did NOT execute successfully. There is no script to execute. Please check your input parameters!"
                                                    );
                                            }

                                            // With no script, Output gets the literal "Error" and
                                            // ResultCode 1, the same values as the exception path.
                                            BookmarkSetValue(bookmarkId, Output, "Error");
                                            BookmarkSetValue(bookmarkId, ResultCode, 1);
                                        }
                                    }
                                    else
                                    {
                                        if (!string.IsNullOrWhiteSpace(scriptfield))
                                        {
                                            var credentials = new NetworkCredential(username, pwd, computerName);

                                            // Create Scriptfield File with current time in file name
                                            var currentTime = DateTime.Now.ToString("yyyyMMddTHHmmss");
                                            // EnablePrivileges turns on the caller's privileges
                                            // for the WMI connection; Connect throws on a wrong
                                            // host or wrong credentials, which the delegate's
                                            // catch turns into ResultCode 1.
                                            var options = new ConnectionOptions { EnablePrivileges = true, Username = username, Password = pwd };
                                            var scope = new ManagementScope(@"\\" + computerName + @"\root\cimv2", options);
                                            scope.Connect();

                                            // One timestamp names all three files of a run
                                            // (script, stdout, stderr), so they can be found again
                                            // and deleted together.
                                            var scriptFieldFileName = "pythonscript_" + currentTime + ".py";

                                            // The script is written into the share before any
                                            // process starts, so the remote cmd finds it at the
                                            // same UNC path.
                                            WriteScriptfieldToFile(
                                                scriptfield,
                                                shareFolderLocation + @"\" + scriptFieldFileName,
                                                shareFolderLocation,
                                                credentials);
                                            // With /S, cmd strips only the outermost quote pair
                                            // and keeps the inner quotes, so paths with spaces
                                            // survive; stdout and stderr are redirected to
                                            // separate files in the share because
                                            // Win32_Process.Create returns no output streams.
                                            var processToRun = new[]
                                                                   {
                                                                       "CMD.EXE /S /C \" \"" + pythonLocation + "\" \"" +
                                                                       shareFolderLocation + @"\" +
                                                                       scriptFieldFileName + "\" > \"" +
                                                                       shareFolderLocation + @"\" + @"stdout_" +
                                                                       currentTime + ".txt\" 2> \"" +
                                                                       shareFolderLocation + @"\" + @"stderr_" +
                                                                       currentTime + ".txt\" \""
                                                                   };
                                            // The result of InvokeMethod, which holds the return
                                            // value and process id, is not examined; if no process
                                            // started, the redirect files do not exist and reading
                                            // them below throws.
                                            using (var classInstance = new ManagementClass(
                                                scope,
                                                new ManagementPath("Win32_Process"),
                                                new ObjectGetOptions()))
                                            {
                                                // ReSharper disable once UnusedVariable
                                                var outParams = classInstance.InvokeMethod("Create", processToRun);
                                            }

                                            // Win32_Process.Create returns once the process has
                                            // started, not when it ends; this fixed two-second
                                            // pause is the only wait before the redirect files are
                                            // read.
                                            Thread.Sleep(2000);

                                            var stdout = "";
                                            var stderr = "";
                                            // A fresh share connection with the same credentials
                                            // is opened for reading and cancelled again on
                                            // dispose.
                                            using (new NetworkConnection(shareFolderLocation, credentials))
                                            {
                                                stdout = File.ReadAllText(
                                                    shareFolderLocation + @"\" + @"stdout_" + currentTime + ".txt")
                                                    .ToString();
                                                stderr = File.ReadAllText(
                                                    shareFolderLocation + @"\" + @"stderr_" + currentTime + ".txt")
                                                    .ToString();
                                            }

                                            Thread.Sleep(1000);

                                            var resultArr = stdout;
                                            var resultCode = 1;
                                            // Success is decided only by an empty stderr file, and
                                            // python's exit code is never read; for example, a
                                            // warning printed to stderr makes ResultCode 1 even
                                            // when stdout is complete.
                                            if (stderr.Equals(""))
                                            {
                                                resultCode = 0;
                                            }

                                            // Deletion runs through a second remote cmd whose
                                            // outcome is not checked; the output values below
                                            // still come from the text already read.
                                            if (deleteFiles == true)
                                            {
                                                var processToRun2 = new[]
                                                              {
                                                                  "CMD.EXE /C \" del " +
                                                                  shareFolderLocation + @"\" +
                                                                  scriptFieldFileName + " " +
                                                                  shareFolderLocation + @"\" + @"stdout_" +
                                                                  currentTime + ".txt " +
                                                                  shareFolderLocation + @"\" + @"stderr_" +
                                                                  currentTime + ".txt \""
                                                              };
                                                using (var classInstance = new ManagementClass(
                                                    scope,
                                                    new ManagementPath("Win32_Process"),
                                                    new ObjectGetOptions()))
                                                {
                                                    var outparams = classInstance.InvokeMethod("Create", processToRun2);
                                                }
                                            }

                                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && resultCode == 0)
                                            {
                                                BookmarkTrackData(
                                                    bookmarkId, GetType().Name + " did execute successfully.");
                                                BookmarkTrackData(bookmarkId, resultArr);
                                            }
                                            else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && resultCode == 1)
                                            {
                                                // On failure the tracked text is stderr followed
                                                // directly by stdout, then any using-variable error.
                                                BookmarkTrackData(
                                                    bookmarkId,
                                                    GetType().Name + " did NOT execute successfully. Error: " +
                                                    stderr + resultArr + errorMsgForUsingVariable);
                                            }

                                            BookmarkSetValue(bookmarkId, Output, resultArr);
                                            BookmarkSetValue(bookmarkId, ResultCode, resultCode);
                                        }
                                        else
                                        {
                                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                            {
                                                BookmarkTrackData(
                                                    bookmarkId,
                                                    GetType().Name +
                                                    " did NOT execute successfully. There is no script to execute. Please check your input parameters!"
                                                    );
                                            }

                                            BookmarkSetValue(bookmarkId, Output, "Error");
                                            BookmarkSetValue(bookmarkId, ResultCode, 1);
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Any exception in the run, including WMI, share or file
                                    // errors, is caught here so the bookmark is still resumed; the
                                    // exception text is tracked only when TrackOutputs is Yes.
                                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    {
                                        BookmarkTrackData(
                                            bookmarkId,
                                            string.Format(
                                                @"{0}: script could not be executed. Please check your input parameters! |Exception -> '{1}'",
                                                GetType().Name,
                                                ex));
                                    }

                                    BookmarkSetValue(bookmarkId, Output, "Error");
                                    BookmarkSetValue(bookmarkId, ResultCode, 1);
                                }
                                finally
                                {
                                    // Runs on every path: success, missing script or exception.
                                    ResumeBookmark(bookmarkId);
                                }

                                #endregion
                            });
                }
                catch (Exception ex)
                {
                    // Exceptions raised while preparing the run reach here; exceptions inside the
                    // delegate are handled by its own catch.
                    ThrowException(context, ex, "Execute");
                }
            }
        }

        // <summary>
        // Executes a Python Script with the help of IronPython
        // </summary>
        // <param name="script"></param>
        // <returns></returns>
        public string ExecutePythonScript(string script)
        {
            // Any exception, including a Python error raised by Execute, becomes a string starting
            // with 'error: ', which the caller uses to set ResultCode 1; for example, an exception
            // with message M and inner message N yields 'error: M - N'.
            try
            {
                var memStout = new MemoryStream();
                var stdout = new EventRaisingStreamWriter(memStout);
                var memStderr = new MemoryStream();
                var stderr = new EventRaisingStreamWriter(memStderr);
                // A new engine is created for each call, so no Python state carries over between
                // runs.
                var engine = Python.CreateEngine();
                var paths = engine.GetSearchPaths();
                // Module search paths are built from the process's current directory, so the Lib
                // folders must sit under 'Activity Library\References\Python' there.
                paths.Add(Environment.CurrentDirectory + @"\Activity Library\References\Python\Lib");
                paths.Add(Environment.CurrentDirectory + @"\Activity Library\References\Python\Lib\site-packages");
                engine.SetSearchPaths(paths);
                // Python's stdout and stderr go into in-memory streams that are read back as UTF-8
                // after the script ends.
                engine.Runtime.IO.SetOutput(memStout, stdout);
                engine.Runtime.IO.SetErrorOutput(memStderr, stderr);

                // Null characters are removed and the text is NFKD-normalized, which replaces
                // compatibility characters with plain forms and splits accented letters into base
                // letter plus combining mark.
                script = script.Replace("\0", string.Empty).Normalize(NormalizationForm.FormKD);

                var source = engine.CreateScriptSourceFromString(script);
                source.Execute();

                // The captured output gets the same cleanup as the script.
                string stdoutResult = Encoding.UTF8.GetString(memStout.ToArray()).Replace("\0", string.Empty).Normalize(NormalizationForm.FormKD);
                string stderrResult = Encoding.UTF8.GetString(memStderr.ToArray()).Replace("\0", string.Empty).Normalize(NormalizationForm.FormKD);
                // If there is any stderr text, the result combines both streams under 'Output:'
                // and 'Errors:' headers; otherwise it is stdout alone, possibly empty.
                if (!string.IsNullOrEmpty(stderrResult))
                {
                    return $"Output:{Environment.NewLine}{stdoutResult}{Environment.NewLine}Errors:{Environment.NewLine}{stderrResult}";
                }
                else
                {
                    return stdoutResult;
                }
            }
            catch (Exception ex)
            {
                var result = new StringBuilder("error: ");
                result.Append(ex.Message);

                if (ex.InnerException != null)
                {
                    result.Append(" - ");
                    result.Append(ex.InnerException.Message);
                }

                return result.ToString();
            }
        }

        /// <summary>
        /// Rewrites the script line by line before writing, so every line ending becomes
        /// Environment.NewLine and a newline follows the last line; for example, 'a\nb' becomes
        /// 'a\r\nb\r\n' on Windows.
        /// </summary>
        public void WriteScriptfieldToFile(string content, string path, string shareFolderLocation, NetworkCredential credentials)
        {
            var reader = new StringReader(content);
            var sbTest = new StringBuilder();
            string line;

            while ((line = reader.ReadLine()) != null)
            {
                sbTest.Append(line);
                sbTest.Append(Environment.NewLine);
            }
            // The write happens while a share connection is held; code page 1252 stores one byte
            // per character, and characters outside it are replaced by the encoder.
            using (new NetworkConnection(shareFolderLocation, credentials))
            {
                // extended to utf-8 ascii can cause problems in python
                File.WriteAllText(path, sbTest.ToString(), Encoding.GetEncoding(1252));
            }
        }

        // Replace Using Variables With Values
        // <summary>
        // This functions gets a List off all used UsingVariables in the $use. 
        // It gets the Property-Value from Property Collection and replaces the Using Variable with the Value, if a Value exists.
        // If not, returns string.Empty.
        // </summary>
        // <param name="inputScript">Original Scriptfiled</param>
        // <param name="usingVariables">All UsingVariables within the Scriptfield</param>
        // <param name="sessionVariables">List of all Properties in the Class</param>
        // <returns></returns>
        public static string ReplaceUsingVariablesWithValues(
                string inputScript,
                HashSet<string> usingVariables,
                ref Dictionary<string, object> sessionVariables)
        {
            // Each name is first tried as a direct key; complex expressions are stored under a
            // mangled key, so that lookup throws KeyNotFoundException and the catch branch handles
            // them.
            foreach (var usingVariable in usingVariables)
            {
                try
                {
                    // handle list of passes
                    var value = sessionVariables[usingVariable];
                    // Null values skip conversion and are replaced by an empty string; arrays and
                    // lists are flattened one element per line, for example {"a","b"} becomes "a",
                    // a newline, then "b".
                    if (value?.GetType().IsAssignableFrom(typeof(string)) == false)
                    {
                        if (value?.GetType().IsArray == true)
                        {
                            var arr = value as object[];
                            value = string.Join(Environment.NewLine, arr?.Cast<string>());
                        }
                        else if (value?.GetType() == typeof(int))
                        {
                            value = (int)value;
                        }
                        else if (value?.GetType() == typeof(double))
                        {
                            value = (double)value;
                        }
                        else
                        {
                            // List elements must be strings; otherwise Cast<string> throws and the
                            // variable goes to the catch branch.
                            if (value is IList valueList)
                            {
                                value = string.Join(Environment.NewLine, valueList.Cast<string>());
                            }
                            else
                            {
                                // Handle ObservableCollection<NamePasswordPair>
                                value = string.Join(
                                    Environment.NewLine,
                                    value?.GetType().GetProperty("Values")?.GetValue(value, null) as
                                        IEnumerable<string>);
                            }
                        }
                    }

                    // Plain text replacement of '$' plus the name, so every occurrence in the
                    // script is replaced.
                    inputScript = inputScript.Replace("$" + usingVariable, value?.ToString() ?? "");
                }
                catch
                {
                    // handle list of objects
                    var propName = usingVariable.Split('[').First().Split('.').First();
                    // The root must itself be a key in sessionVariables; otherwise this throws out
                    // of the method and Execute records the message.
                    var propValue = sessionVariables[propName];
                    var value = GetPropertyValue(propValue, usingVariable.Substring(usingVariable.IndexOf(propName) + propName.Length));
                    if (value?.GetType().IsAssignableFrom(typeof(string)) == false)
                    {
                        if (value?.GetType().IsArray == true)
                        {
                            var arr = value as object[];
                            value = string.Join(Environment.NewLine, arr?.Cast<string>());
                        }
                        else
                        {
                            if (value is IList valueList)
                            {
                                value = string.Join(Environment.NewLine, valueList.Cast<string>());
                            }
                            else
                            {
                                value = string.Join(
                                    Environment.NewLine,
                                    value?.GetType().GetProperty("Values")?.GetValue(value) as IEnumerable<string>);
                            }
                        }
                    }

                    // The marker is matched in its mangled form, for example 'items[0].Name'
                    // becomes 'items_po_0_pc__d_Name', the same form TryAddingSessionVariables
                    // uses as key.
                    var varnameForSessionVariable = usingVariable.Replace("[", "_po_").Replace(".", "_d_").Replace("]", "_pc_").Replace("\"", "_dq_").Replace("'", "_q_");
                    inputScript = inputScript.Replace("$" + varnameForSessionVariable, value?.ToString() ?? "");
                }
            }

            return inputScript;
        }

        // <summary>
        // This function gets the Value of a Property from the Property Collection
        // </summary>
        // <param name="srcobj"></param>
        // <param name="propertyName"></param>
        // <returns></returns>
        public static object GetPropertyValue(object srcobj, string propertyName)
        {
            // A null source or any null step along the path gives null instead of an exception.
            if (srcobj == null)
            {
                return null;
            }

            var obj = srcobj;

            // The path is split on '.', and each segment is either a property name or a name with
            // a bracketed index or key; for example, '[0].Name' gives the segments '[0]' and
            // 'Name'.
            foreach (var prop in propertyName.Split('.'))
            {
                if (obj == null)
                {
                    return null;
                }

                if (!prop.Contains("["))
                {
                    // Only properties found by GetProperty are followed; a missing property
                    // returns null.
                    var pi = obj.GetType().GetProperty(prop);
                    if (pi == null)
                    {
                        return null;
                    }

                    obj = pi.GetValue(obj, null);
                }

                else // if prop contains index or key "varname[0]"
                {
                    // For 'items[2]' the bracket is at position 5, so propName is 'items' and
                    // indexOrKey is '2'; the last character is taken to be ']' and dropped.
                    var indexOrKeyIndex = prop.IndexOf("[") + 1;
                    var propName = prop.Substring(0, indexOrKeyIndex - 1);
                    var indexOrKeyStartIndex = indexOrKeyIndex;
                    var indexOrKey = prop.Substring(indexOrKeyStartIndex, prop.Length - indexOrKeyStartIndex - 1);
                    // A non-numeric key leaves index at 0, so an array or list then yields its
                    // first element.
                    _ = int.TryParse(indexOrKey, out var index);

                    // get the value from the property if we didn't get the other value from list
                    object propValue = null;
                    // A segment starting with '[' indexes the current object itself, as for the
                    // first segment of '[0].Name'.
                    if (indexOrKeyIndex == 1)
                    {
                        propValue = obj;
                    }
                    else
                    {
                        var pi = obj.GetType().GetProperty(propName);
                        if (pi == null)
                        {
                            return null;
                        }

                        propValue = pi.GetValue(obj, null);
                    }

                    if (propValue == null)
                    {
                        return null;
                    }

                    if (propValue.GetType().IsArray)
                    {
                        // Only arrays usable as object[] can be indexed here; an out-of-range
                        // index throws.
                        obj = (propValue as object[])[index];
                    }
                    else if (propValue is IList valueList)
                    {
                        obj = valueList[index];
                    }
                    else
                    {
                        // Any other value is indexed through its Item indexer with the key as a
                        // string after surrounding quotes are trimmed, for example '"k"' becomes
                        // 'k'; the type must have such an indexer.
                        indexOrKey = indexOrKey.TrimStart('"', '\'').TrimEnd('"', '\'');
                        obj = propValue.GetType().GetProperty("Item").GetValue(propValue, new[] { indexOrKey });
                    }
                }

            }

            return obj;
        }

        /// <summary>
        /// Resolves each using variable in this order: a script password with that name, then a
        /// workflow variable with that exact name, then a complex expression evaluated from its
        /// root variable and stored under its mangled name. Names that fail both workflow lookups
        /// are collected and reported together in one exception after the loop, for example 'a, b'.
        /// </summary>
        private static void TryAddingSessionVariables(ref Dictionary<string, object> sessionVariables, NativeActivityContext context, HashSet<string> usingVariables, Dictionary<string, string> dicPasses)
        {
            // get all with $using:
            List<string> notFoundList = new List<string>();
            foreach (var var in usingVariables)
            {
                if (dicPasses.ContainsKey(var))
                {
                    sessionVariables.Add(var, dicPasses[var]);
                    continue;
                }
                try
                {
                    // handle single variables
                    try
                    {
                        // The property collection returns null for an unknown name, so GetValue
                        // throws and the complex-expression path is tried.
                        var value = context.DataContext.GetProperties()[var].GetValue(context.DataContext); // getting values from the session variables
                        sessionVariables.Add(var, value); // add all best matching property values
                    }
                    catch
                    {
                        // handle more complex variables like object lists
                        var propName = var.Split('[').First().Split('.').First();
                        // The remainder is resolved here by InlineScriptDialog.GetPropertyValue,
                        // not by the GetPropertyValue in this class.
                        var propValue = InlineScriptDialog.GetPropertyValue(context.DataContext.GetProperties()[propName].GetValue(context.DataContext), var.Substring(var.IndexOf(propName) + propName.Length));
                        var varnameForSessionVariable = var.Replace("[", "_po_").Replace(".", "_d_").Replace("]", "_pc_").Replace("\"", "_dq_").Replace("'", "_q_");
                        sessionVariables.Add(varnameForSessionVariable, propValue);
                    }
                }
                catch
                {
                    // Reached only when both the direct lookup and the complex-expression path
                    // have failed.
                    notFoundList.Add(var);
                }
            }
            if (notFoundList.Any())
            {
                throw new Exception("The following variables could not be found or have incorrect expression: " + string.Join(", ", notFoundList));
            }
        }
    }
}
