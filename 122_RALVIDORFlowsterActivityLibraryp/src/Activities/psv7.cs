/*
 * Runs a PowerShell 7 script as a workflow activity by handing it to a separate helper executable
 * over a named pipe. Execute gathers decrypted passwords, command-line parameters and remoting
 * settings into _scriptParameters. It writes the script, taken from a file or the inline command
 * and with $using variables resolved into sessionVariables, as an AES-encrypted temporary .ps1,
 * then creates a bookmark and passes doWork to BookmarkThread. doWork starts the helper with the
 * pipe name as its argument, waits for it to connect, sends the encrypted JSON parameters as one
 * length-prefixed message, and reads length-prefixed RESULT and ERROR replies until the pipe
 * closes. It then either sets the outputs and resumes the bookmark or faults it, and the temp
 * script is deleted once receiving ends.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.psv7.Classes;
using RALVIDOR.Flowster.ActivityLibrary.psv7.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using RALVIDOR.Flowster.Common.DesignPool.ParameterEditors.Classes;
using Newtonsoft.Json;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Management.Automation;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;

namespace RALVIDOR.Flowster.ActivityLibrary.psv7.Activities
{
    /// <summary>
    /// Per-run state such as the context, pipe server, temp script path and results lives in
    /// instance fields that Execute, doWork and the pipe methods share rather than passing it as
    /// arguments.
    /// </summary>
    [Designer(typeof(psv7Designer)), DisplayName("psv7"), CustomDescriptionAttribute("Runs a powershell v7 script"), ActivityTreePathAttribute("Flowster Solutions/Powershell")
     , ActivityTreeIcon("TalveNix.Common.Resources.Images.psscript.png"), ShowInToolboxAttribute(true)]
    public sealed class psv7 : RALVIDORActivityBase
    {
        #region Properties

        /// <summary>
        /// Names found after $using: in the script, filled as an out value by RemoveUsingPrefix
        /// inside ParseAndSubs and then resolved one by one into sessionVariables.
        /// </summary>
        private HashSet<string> _usingVariables;
        /// <summary>
        /// Name-to-value map built by ParseAndSubs; Execute copies it into _scriptParameters only
        /// when it is non-null, so it has to be filled before that point.
        /// </summary>
        private Dictionary<string, object> sessionVariables;
        /// <summary>
        /// Set at the start of Execute and read later by RemoteParameters and ShowTrackData, which
        /// take no context argument.
        /// </summary>
        private NativeActivityContext _context;
        /// <summary>
        /// The single server end of the pipe to the helper; InitializePipeAsync creates it,
        /// SendMessageAsync and ReceiveMessagesAsync use it, and doWork disposes and clears it in
        /// its finally block.
        /// </summary>
        private NamedPipeServerStream _pipeServer;
        private Process _process;
        /// <summary>
        /// Path of the encrypted temporary .ps1 written by SaveScriptToTempFile; clearSharedFolder
        /// deletes the file at this path after receiving ends.
        /// </summary>
        string scriptPath { get; set; }

        #region Parameters

        /// <summary>
        /// Everything the helper needs (parameters, script path, session variables, remoting
        /// settings, workflow id) is gathered here and sent as one encrypted JSON message by
        /// SerializeParams.
        /// </summary>
        private ScriptParameters _scriptParameters = new ScriptParameters();
        /// <summary>
        /// Used by Execute only when FilePath is empty and this text is not blank; the text is
        /// saved to an encrypted temp file rather than sent inline.
        /// </summary>
        [Editor(typeof(InlineScriptEditor), typeof(DialogPropertyValueEditor)), DisplayName("Command")
            , Category("Parameters"), Description("Enter the Powershell inline script. This parameter takes precedence over the 'Script code' parameter.  Without $Using, a $a workflow variable is not visible. Using imports the variable and its current value ({$a = $Using:a+1; $a}) or ${using:varname.propertyName[index]} when using properties and/or indexes")
            , DefaultValue(""), Browsable(true), ShowDropDown(true), ScriptTypeAttribute(ScriptTypeAttribute.ScriptTypes.Powershell)]
        public string command { get; set; }
        /// <summary>
        /// Each entry becomes one key in PSParams whose value Execute splits on commas, so a single
        /// argument cannot contain a literal comma.
        /// </summary>
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor)), DisplayName("Parameters collection"), Category("Parameters"), Description("Specify the parameters you want to send with the request. E.g. Name: -ArgumentList and Value:arg1.  When you need to pass more arguments to the same parameter, enter the values separated by comma. E.g. Name: -ArgumentList and Value:arg1,arg2,arg3 ")
            , DefaultValue(""), Browsable(true)]
        public ObservableCollection<NameValuePair> parametersCollection { get; set; }
        /// <summary>
        /// When set, the file's text is read and takes priority over command; the path must be
        /// readable from the machine running the activity.
        /// </summary>
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyValueEditor)), DisplayName("Script file"), Category("Parameters"), Description("Enter a Powershell v7 script file. This parameter takes precedence over the 'Command' and 'Script code' parameters"),
        DefaultValue(""), Browsable(true), ShowDropDown(true)]
        public InArgument<string> FilePath { get; set; }
        /// <summary>
        /// Turned into _passwordsDict by Passes; a $using name matching one of these names gets the
        /// decrypted password instead of a workflow variable.
        /// </summary>
        [Editor(typeof(MultiPasswordsEditor), typeof(DialogPropertyValueEditor)), Description("Specify the names and values for the password variables used in the script. E.g. \"UserPassword\""), Category("Parameters")
            , Browsable(true), DisplayName("Script Passwords")]
        public ObservableCollection<NamePasswordPair> Passwords { get; set; }
        [DisplayName("Remote Machine"), Category("Parameters Remoting"), Description("Enter the machine name for the remote connection, or 'localhost' if you want to execute script as different user on the same machine.")
        , DefaultValue(""), Browsable(true), ShowDropDown(true)
        , Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> MachineRemote { get; set; }
        /// <summary>
        /// Null maps to port 0 in RemoteParameters; any other text must parse as an integer or
        /// Convert.ToInt32 throws.
        /// </summary>
        [DisplayName("Remote Connection Port"), Category("Parameters Remoting"), Description("Enter the remote connection port, in case you want to execute as different user leave this field empty.")
        , DefaultValue(""), Browsable(true), ShowDropDown(true)
        , Editor(typeof(RemoteConnectionPortEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> RemoteConnectionPort { get; set; }
        [DisplayName("Remote User"), Category("Parameters Remoting"), Description("Enter the user name for the remote connection, if remote Machine is 'localhost' script will be executed as this user")
            , DefaultValue(""), Browsable(true), ShowDropDown(true)
            , Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> UserRemote { get; set; }
        /// <summary>
        /// RemoteParameters decrypts this value with PasswordDES, and remoting settings are applied
        /// only when both this and UserRemote are non-empty.
        /// </summary>
        [DisplayName("Remote Password"), Category("Parameters Remoting"), Description("Enter the password for the remote connection")
            , Browsable(true), Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string PasswordRemote { get; set; }
        [DisplayName("Remote Password Binding"), Category("Parameters Remoting"), Description("Bind to a variable containing the encrypted password for the PS machine host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")
            , Browsable(true), ShowDropDown(true)
            , Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBindingRemote { get; set; }


        #endregion


        #region Results

        /// <summary>
        /// Set only when the helper reported no errors; otherwise doWork faults the bookmark and
        /// sets OutputErrorMessages instead.
        /// </summary>
        [DisplayName("Output"), Category("Read-Only Output"), Description("Outputs a collection of 'PSObject' type objects"), ShowDropDown(true)
         , Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<PSObject>> Output { get; set; }
        [DisplayName("Output Rows"), Category("Read-Only Output"), Description("Outputs the number of 'PSObject' type objects returned by the execution of the script"), ShowDropDown(true)
        , Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputRows { get; set; }
        [DisplayName("Output Error Messages"), Category("Read-Only Output"), Description("Outputs a collection of strings containing the error messages from the powershell execution"), ShowDropDown(true)
        , Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> OutputErrorMessages { get; set; }

        /// <summary>
        /// Collects the helper's replies; doWork replaces it with a fresh instance at the start of
        /// each run and ReceiveMessagesAsync appends to it.
        /// </summary>
        PsResult psResult = new PsResult();

        /// <summary>
        /// Script password names mapped to decrypted values, filled by Passes and consulted first
        /// by ParseAndSubs.
        /// </summary>
        Dictionary<string, string> _passwordsDict = new Dictionary<string, string>();
        /// <summary>
        /// Temp scripts go to a powershellprocs folder under the current user's roaming application
        /// data; SaveScriptToTempFile creates it and, on Windows, grants access to it.
        /// </summary>
        private string _sharedTempDirectory = Path.Combine(
                        Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                        "powershellprocs"
            );

        public string UID = "17";

        #endregion

        #endregion


        #region Constructor

        /// <summary>
        /// A new activity begins with no file path and with empty parameter and password
        /// collections.
        /// </summary>
        public psv7()
        {
            // Set because Execute creates a bookmark, which in Windows Workflow needs an activity
            // that can go idle.
            _CanInduceIdle = true;
            FilePath = string.Empty;
            parametersCollection = new System.Collections.ObjectModel.ObservableCollection<RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes.NameValuePair>();
            Passwords = new System.Collections.ObjectModel.ObservableCollection<RALVIDOR.Flowster.Common.DesignPool.ParameterEditors.Classes.NamePasswordPair>();
        }
        #endregion


        /// <summary>
        /// Prepares a run on the workflow thread and hands the blocking work to doWork through a
        /// bookmark. Preparation failures become one message that is rethrown only when StopOnError
        /// is Yes.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            _context = context;
            // Unless Enabled is Yes nothing runs and no bookmark is created.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The workflow instance id comes from the WF extension and is sent along with
                    // the parameters.
                    _scriptParameters.WfInstanceId = _context.GetExtension<WF>().Id;
                    // Passwords must be decrypted into _passwordsDict here, before
                    // SaveScriptToTempFile calls ParseAndSubs, so $using references to them can be
                    // resolved.
                    Passes(OverwritePasswordAttributes(_context, Passwords));
                    List<NameValuePair> _params = OverwriteAttribute(_context, parametersCollection);
                    if (_params.Count > 0)
                    {
                        foreach (NameValuePair parameter in _params)
                        {
                            #region Verifying whether the parameter has an array of arguments
                            // Example: Name -ArgumentList with Value arg1,arg2,arg3 gives a
                            // three-item list; Value arg1 gives a one-item array from Split and
                            // takes the else branch.
                            var list = parameter.Value.Split(',');
                            if (list.Length > 1)
                            {
                                List<string> _list = new List<string>(list);
                                _scriptParameters.PSParams.Add(parameter.Name, _list);
                            }
                            else
                            {
                                _scriptParameters.PSParams.Add(parameter.Name, new List<string>() { parameter.Value });
                            }
                            #endregion
                        }
                    }

                    // Reads the remoting arguments through _context, which was stored at the start
                    // of Execute.
                    RemoteParameters();

                    #region Script definition
                    // FilePath wins over command; if both are empty no script is saved and
                    // _scriptParameters.Script keeps whatever it already held.
                    if (!(string.IsNullOrEmpty(FilePath.Get(context))))
                    {
                        var script = File.ReadAllText(FilePath.Get(context));
                        scriptPath = SaveScriptToTempFile(script, context);
                        _scriptParameters.Script = scriptPath;
                    }
                    else if (!string.IsNullOrWhiteSpace(command))
                    {
                        var script = command;
                        scriptPath = SaveScriptToTempFile(script, context);
                        _scriptParameters.Script = scriptPath;
                    }
                    // sessionVariables is filled by ParseAndSubs inside SaveScriptToTempFile, so
                    // this check has to come after the script is saved.
                    if (sessionVariables != null)
                    {
                        _scriptParameters.SessionVariables = sessionVariables;
                    }
                    #endregion

                    #region Creating the process
                    // The activity id plus a new GUID gives each run its own pipe name, so
                    // concurrent runs do not share one.
                    string prefix = base.Id;
                    string pipeName = $"ProcessPipe_{prefix}_{Guid.NewGuid()}";

                    // Path to the PowerShell 7 helper EXE
                    string helperExePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Activity Library", "psv7helper", "PSV7HelperConsole.exe");

                    // Prepare the process start information
                    var startInfo = new ProcessStartInfo
                    {
                        FileName = helperExePath,
                        Arguments = pipeName ?? "",
                        UseShellExecute = false,
                        CreateNoWindow = true,
                        RedirectStandardInput = true,
                        RedirectStandardOutput = true,
                        RedirectStandardError = true
                    };
                    #endregion

                    #region Configuring the bookmark, create thread and execute
                    // The bookmark exists before the work starts, so doWork can later resume it
                    // with results or fault it; the lambda captures the start info and pipe name.
                    string bookmarkId = CreateBookmark(context);
                    BookmarkThread(context.WorkflowInstanceId, bookmarkId, () => doWork(bookmarkId, startInfo, pipeName));
                    #endregion
                }
                catch (Exception ex)
                {
                    // Builds the message from the exception and, if present, the full text of its
                    // inner exception.
                    string errMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        errMsg = errMsg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    // When StopOnError is not Yes the error is dropped here.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(errMsg);
                }
            }
        }

        /// <summary>
        /// Kills the process held in _process if there is one still running, then defers to the
        /// base cancellation.
        /// </summary>
        protected override void Cancel(NativeActivityContext context)
        {
            if (_process != null && !_process.HasExited)
                _process.Kill();

            base.Cancel(context);
        }

        //INITIALIZE PIPE
        private NamedPipeServerStream InitializePipe(string pipeName)
        {
            // Blocks the calling thread until InitializePipeAsync, run on the thread pool, returns
            // a connected pipe or fails. A failure comes out of Wait as an AggregateException,
            // which the first catch unwraps to its first inner exception and rewraps. The pipe is
            // also stored in _pipeServer, which is what the send and receive methods use.
            try
            {
                var task = Task.Run(() => InitializePipeAsync(pipeName));
                task.Wait();

                if (task.IsFaulted && task.Exception != null)
                {
                    // Unwrap the AggregateException to get the actual inner exception
                    throw task.Exception.InnerException ?? task.Exception;
                }

                return task.Result;
            }
            catch (AggregateException ae)
            {
                // Only the first inner exception is kept as the cause; others in the aggregate are
                // not reported.
                var innerException = ae.InnerExceptions.FirstOrDefault() ?? ae;
                throw new Exception($"Error initializing pipe synchronously: {innerException.Message}", innerException);
            }
            catch (Exception ex)
            {
                throw new Exception($"Error initializing pipe synchronously: {ex.Message}", ex);
            }
        }

        /// <summary>
        /// Creates the server end, allowing one instance, and waits up to 30 seconds for the helper
        /// to connect. The timeout exception is thrown inside the try, so the catch below rewraps
        /// it; both paths dispose the stream and clear _pipeServer before rethrowing.
        /// </summary>
        private async Task<NamedPipeServerStream> InitializePipeAsync(string pipeName)
        {
            try
            {
                // Create the pipe server
                _pipeServer = new NamedPipeServerStream(
                    pipeName,
                    PipeDirection.InOut,
                    1,
                    // Message mode exists only on Windows; each message carries its own length prefix.
                    Environment.OSVersion.Platform == PlatformID.Win32NT ? PipeTransmissionMode.Message : PipeTransmissionMode.Byte,
                    PipeOptions.Asynchronous);

                // Wait for connection with timeout
                var connectionTask = _pipeServer.WaitForConnectionAsync();
                var timeoutTask = Task.Delay(30000); // 30 second timeout

                // Throw an exception if the delay above is achieved
                if (await Task.WhenAny(connectionTask, timeoutTask) == timeoutTask)
                {
                    _pipeServer.Dispose();
                    _pipeServer = null;
                    throw new Exception("Timeout waiting for PowerShell helper to connect to pipe.");
                }
            }
            catch (Exception ex)
            {
                _pipeServer?.Dispose();
                _pipeServer = null;
                throw new Exception($"Error initializing pipe: {ex.Message}", ex);
            }

            // Return the pipe
            return _pipeServer;
        }

        /// <summary>
        /// Turns _scriptParameters into indented JSON, AES-encrypts it with the same fixed key and
        /// IV used for the temp script, and Base64-encodes the ciphertext so the message is plain
        /// ASCII text. Failures are rethrown with only their message, without the inner exception.
        /// </summary>
        string SerializeParams()
        {
            try
            {
                string jsonString = JsonConvert.SerializeObject(_scriptParameters, Newtonsoft.Json.Formatting.Indented);

                // Cypher's Key and IV
                byte[] Key = UTF8Encoding.UTF8.GetBytes("KEY_PLACEHOLDER_");
                // Aes needs a 16, 24 or 32-byte key and a 16-byte IV; these strings are converted
                // with UTF-8, so their byte lengths must match those sizes or the Aes setters
                // throw.
                byte[] IV = UTF8Encoding.UTF8.GetBytes("IV_PLACEHOLDER__");

                return Convert.ToBase64String(EncryptStringToBytes_Aes(jsonString, Key, IV));
            }
            catch (Exception ex)
            {
                throw new Exception("Serializing parameters: " + ex.Message);
            }
        }
        /// <summary>
        /// Fills the remoting fields of _scriptParameters from the arguments, read through
        /// _context. When the user or password is empty only the port is set, and the other
        /// remoting fields keep their ScriptParameters values.
        /// </summary>
        void RemoteParameters()
        {
            // Example: null gives 0, "5986" gives 5986, and "abc" makes Convert.ToInt32 throw a
            // FormatException that Execute's catch handles.
            _scriptParameters.RemoteConnectionPort = RemoteConnectionPort.Get(_context) == null ? 0 : Convert.ToInt32(RemoteConnectionPort.Get(_context));

            string machine = MachineRemote.Get(_context);
            string machineLocal = Environment.MachineName;
            string user = UserRemote.Get(_context);
            string password = PasswordRemote;

            if (!string.IsNullOrEmpty(user) && !string.IsNullOrEmpty(password))
            {
                // Example: MachineRemote "LOCALHOST" matches case-insensitively and runs the
                // script as a different user on this machine; "server01" takes the else branch and
                // runs remotely.
                if (string.IsNullOrEmpty(machine) ||
                    machine.Equals("localhost", StringComparison.OrdinalIgnoreCase) ||
                    machine.Equals("127.0.0.1") ||
                    machine.Equals(machineLocal, StringComparison.OrdinalIgnoreCase))
                {
                    _scriptParameters.RemoteMachine = "localhost";
                    _scriptParameters.RunOnRemoteMachine = false;
                    _scriptParameters.RemoteUser = user;
                    // The property holds the password encrypted; it is decrypted here and then
                    // travels inside the encrypted parameter message.
                    _scriptParameters.RemotePassword = PasswordDES(PasswordRemote);
                    _scriptParameters.RunAsDifferentUser = true;
                }
                else
                {
                    _scriptParameters.RemoteMachine = machine;
                    _scriptParameters.RunOnRemoteMachine = true;
                    _scriptParameters.RemoteUser = user;
                    _scriptParameters.RemotePassword = PasswordDES(PasswordRemote);
                    _scriptParameters.RunAsDifferentUser = false;
                }
            }
        }

        //COMMUNICATION
        public async Task SendMessageAsync(string message)
        {
            // Verificar conexión del canal con el proceso externo
            if (_pipeServer == null || !_pipeServer.IsConnected)
                throw new Exception("Pipe is not connected.");

            // Writes one frame: a 4-byte length from BitConverter in host byte order followed by
            // the UTF-8 body, then flushes. Example: a 1,000-byte message goes out as 4 header
            // bytes encoding 1000 and then the 1,000 body bytes, the same framing
            // ReceiveMessagesAsync expects for replies.
            try
            {
                byte[] messageBytes = Encoding.UTF8.GetBytes(message);
                // The length counts UTF-8 bytes, not characters; for the Base64 text from
                // SerializeParams the two are equal.
                byte[] lengthPrefix = BitConverter.GetBytes(messageBytes.Length);

                // Recheck connection before writing
                if (!_pipeServer.IsConnected)
                    throw new Exception("Pipe connection was lost before sending data.");

                // First writes header bytes + message length ...
                await _pipeServer.WriteAsync(lengthPrefix, 0, lengthPrefix.Length).ConfigureAwait(false);

                // Recheck connection before writing the message
                if (!_pipeServer.IsConnected)
                    throw new Exception("Pipe connection was lost after sending header.");

                // ... and then write the full encrypted serialized parameters
                await _pipeServer.WriteAsync(messageBytes, 0, messageBytes.Length).ConfigureAwait(false);
                // Flushing pushes the body to the helper before doWork moves on to reading
                // replies.
                await _pipeServer.FlushAsync().ConfigureAwait(false);
            }
            catch (IOException ex)
            {
                // Both catches wrap the failure the same way, keeping the original as the inner
                // exception.
                throw new Exception($"Failed to send message: {ex.Message}", ex);
            }
            catch (Exception ex)
            {
                throw new Exception($"Failed to send message: {ex.Message}", ex);
            }
        }
        /// <summary>
        /// Reads frames until the helper closes the pipe or the connection drops, sorting each one
        /// into psResult. A frame body is TYPE:data; ERROR data goes to psResult.Errors, RESULT
        /// data is deserialized into psResult.Response, and any other type is ignored. The temp
        /// script file is deleted when the loop ends, whether normally or by exception.
        /// </summary>
        public async Task ReceiveMessagesAsync()
        {
            // Verificar conexión del canal con el proceso externo
            if (_pipeServer == null || !_pipeServer.IsConnected)
                throw new Exception("Pipe is not connected.");

            try
            {
                // The condition is rechecked before each frame; a zero-byte header read also ends
                // the loop, which is the normal end of a run.
                while (_pipeServer.IsConnected)
                {
                    byte[] lengthPrefix = new byte[4];
                    int bytesRead = 0;

                    // Read the prefix indicating the message length
                    try
                    {
                        bytesRead = await _pipeServer.ReadAsync(lengthPrefix, 0, lengthPrefix.Length).ConfigureAwait(false);
                    }
                    catch (IOException ioEx)
                    {
                        throw new Exception($"Pipe broken while reading length prefix: {ioEx.Message}", ioEx);
                    }

                    if (bytesRead == 0)
                        break; // Pipe closed
                    // A short header read of 1 to 3 bytes is treated as a broken frame rather than
                    // retried.
                    if (bytesRead != 4)
                        throw new Exception($"Failed to read the complete message length. Only read {bytesRead} bytes.");

                    // Decoded in host byte order, matching how SendMessageAsync encodes its own
                    // headers.
                    int messageLength = BitConverter.ToInt32(lengthPrefix, 0);
                    byte[] messageBytes = new byte[messageLength];

                    try
                    {
                        bytesRead = await _pipeServer.ReadAsync(messageBytes, 0, messageLength).ConfigureAwait(false);
                    }
                    catch (IOException ioEx)
                    {
                        throw new Exception($"Pipe broken while reading message body: {ioEx.Message}", ioEx);
                    }

                    // The body must arrive in one read of exactly messageLength bytes; any shorter
                    // read is reported as an error.
                    if (bytesRead != messageLength)
                        throw new Exception($"Failed to read the complete message. Read {bytesRead} of {messageLength} bytes.");

                    // Splitting into at most two parts keeps colons inside the data. Example:
                    // "RESULT:<Objs ...>" gives type RESULT and the XML; a body with no colon
                    // throws.
                    string[] parts = Encoding.UTF8.GetString(messageBytes).Split(new[] { ':' }, 2);
                    if (parts.Length != 2)
                        throw new Exception("Invalid message format.");

                    string type = parts[0];
                    string data = parts[1];

                    if (type == "ERROR")
                    {
                        // XML error data is CLIXML for an object and is reduced to text with
                        // ToString; plain text is added unchanged.
                        if (IsXml(data))
                        {
                            PSObject _error = DeserializePSObjectFromXml(data);
                            if (psResult.Errors == null)
                                psResult.Errors = new Collection<string>();

                            psResult.Errors.Add(_error.ToString());
                        }
                        else
                        {
                            psResult.Errors.Add(data);
                        }
                    }

                    else if (type == "RESULT")
                    {
                        // A RESULT whose data cannot be deserialized is dropped silently, so
                        // OutputRows counts only objects that deserialized.
                        try
                        {
                            PSObject deserializedobj = DeserializePSObjectFromXml(data);
                            psResult.Response.Add(deserializedobj);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Limpiar la carpeta que contiene el archivo .ps1 temporal
                clearSharedFolder();
                // Rethrown with the original as inner exception; doWork then wraps it once more
                // with "Failed to receive messages".
                throw new Exception($"Failed to receive messages: {ex.Message}", ex);
            }
            finally
            {
                // Limpiar la carpeta que contiene el archivo .ps1 temporal
                clearSharedFolder();
            }
        }
        /// <summary>
        /// Turns one CLIXML string from the helper back into an object with
        /// PSSerializer.Deserialize. A PSObject result is returned as it is, and any other result
        /// is wrapped in a new PSObject, so callers always get a PSObject. Null input and a null
        /// result both throw.
        /// </summary>
        private PSObject DeserializePSObjectFromXml(string xmlobj)
        {
            if (xmlobj == null)
            {
                throw new ArgumentNullException(nameof(xmlobj), "The input XML string is null.");
            }
            object deserializedObject = PSSerializer.Deserialize(xmlobj);

            if (deserializedObject == null)
            {
                throw new InvalidOperationException("Deserialization returned a null object.");
            }

            // Convert to PSObject if the object is not already PSObject
            if (deserializedObject is PSObject psObject)
            {
                var baseObject = psObject.BaseObject;

                return psObject;
            }
            else
            {
                PSObject convertedPSObject = new PSObject(deserializedObject);
                return convertedPSObject;
            }
        }
        /// <summary>
        /// Cheap test first: after trimming, the text must start with '&lt;' and end with '&gt;',
        /// so a plain message like "Access denied" never reaches the parser. Otherwise LoadXml
        /// decides, with XmlResolver set to null so no external resources are fetched while
        /// checking.
        /// </summary>
        private bool IsXml(string input)
        {
            if (string.IsNullOrWhiteSpace(input)) return false;

            input = input.Trim();
            if (!input.StartsWith("<") || !input.EndsWith(">")) return false;

            try
            {
                var xmlDoc = new XmlDocument { XmlResolver = null };
                xmlDoc.LoadXml(input);
                return true;
            }
            catch (XmlException)
            {
                // Only XmlException is caught; other exceptions from LoadXml propagate to
                // ReceiveMessagesAsync.
                return false;
            }
        }

        //SHARED TEMPORAL FOLDER
        private string SaveScriptToTempFile(string psScript, NativeActivityContext context)
        {
            // Ensures the shared folder exists and sets its permissions on every call, then writes
            // the script, after $using resolution and AES encryption, to a random .ps1 name in
            // that folder and returns the path. Errors in either step are rethrown as a plain
            // Exception carrying only the message.
            try
            {
                #region Verificar si el directorio existe, si no crearlo
                if (!Directory.Exists(_sharedTempDirectory))
                {
                    Directory.CreateDirectory(_sharedTempDirectory);
                }
                SetDirectoryPermissions(_sharedTempDirectory);
                #endregion
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            // Generate the script path into the shared directory
            var scriptFilePath = Path.Combine(_sharedTempDirectory, Path.GetRandomFileName() + ".ps1");
            try
            {
                // Cypher's Key and IV
                byte[] Key = UTF8Encoding.UTF8.GetBytes("KEY_PLACEHOLDER_");
                // ParseAndSubs runs inside the encrypt call below, which is where sessionVariables
                // and _usingVariables get filled for this run.
                byte[] IV = UTF8Encoding.UTF8.GetBytes("IV_PLACEHOLDER__");

                //Creates and writes the file into the shared directory
                var scriptContent = EncryptStringToBytes_Aes(ParseAndSubs(psScript, context), Key, IV);
                // The bytes written are ciphertext, not readable PowerShell, even though the name
                // ends in .ps1.
                File.WriteAllBytes(scriptFilePath, scriptContent);

                return scriptFilePath; // Returning the shared path
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// On Windows, gives BUILTIN\Users full control of the folder, inherited by subfolders and
        /// files, so any local user account, including a different run-as user, has access.
        /// </summary>
        private static void SetDirectoryPermissions(string directoryPath)
        {
            // BUILTIN\Users and NTFS access rules exist only on Windows; elsewhere the folder keeps its owner's rights.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return;
            DirectoryInfo dInfo = new DirectoryInfo(directoryPath);
            DirectorySecurity dSecurity = dInfo.GetAccessControl();

            // Config
            FileSystemAccessRule fsRule = new FileSystemAccessRule(
                new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null), // BUILTIN\Users
                FileSystemRights.FullControl, // Accept everything: lecture, writing, read and execution, etc.
                InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                PropagationFlags.None,
                AccessControlType.Allow
            );

            // Removing the matching rule before adding it keeps repeated calls from piling up
            // duplicate entries for this rule.
            dSecurity.RemoveAccessRule(fsRule);
            dSecurity.AddAccessRule(fsRule);

            // Apply permissions
            dInfo.SetAccessControl(dSecurity);
        }
        /// <summary>
        /// Deletes only this run's script file, not the folder; File.Exists returns false for a
        /// null or missing path, so calling it twice or before any script is saved does nothing.
        /// </summary>
        private void clearSharedFolder()
        {
            if (File.Exists(scriptPath))
            {
                File.Delete(scriptPath);
            }
        }

        /// <summary>
        /// Encrypts UTF-8 text with AES using the defaults of Aes.Create, which are CBC mode with
        /// PKCS7 padding. Empty text, a missing key or a missing IV throw ArgumentNullException.
        /// Example: 20 bytes of text pad to 32 bytes of ciphertext, since output grows to the next
        /// multiple of 16.
        /// </summary>
        public static byte[] EncryptStringToBytes_Aes(string plainText, byte[] Key, byte[] IV)
        {
            if (plainText == null || plainText.Length <= 0)
                throw new ArgumentNullException(nameof(plainText));
            if (Key == null || Key.Length == 0)
                throw new ArgumentNullException("Key");
            if (IV == null || IV.Length == 0)
                throw new ArgumentNullException("IV");

            using (var aes = Aes.Create())
            {
                aes.Key = Key;
                aes.IV = IV;

                var encryptor = aes.CreateEncryptor(aes.Key, aes.IV);
                using (var ms = new MemoryStream())
                {
                    // The writer has to be disposed, which flushes the CryptoStream and writes the
                    // final padded block, before ms.ToArray reads the result.
                    using (var cryptoStream = new CryptoStream(ms, encryptor, CryptoStreamMode.Write))
                    using (var writer = new StreamWriter(cryptoStream))
                    {
                        writer.Write(plainText);
                    }
                    return ms.ToArray();
                }
            }
        }

        /// <summary>
        /// Decrypts a stored password with Decrypt.TripleDES, using the key text that
        /// Globals.GetString returns for Globals.lsb; it serves both the remote password and the
        /// script passwords.
        /// </summary>
        private string PasswordDES(string password)
        {
            return Decrypt.TripleDES(password, Globals.GetString(Globals.lsb));
        }

        /// <summary>
        /// Decrypts each script password into _passwordsDict, preferring the Password field over
        /// PasswordBinding; if both are blank the name maps to an empty string. A name already in
        /// the dictionary makes Dictionary.Add throw, which Execute's catch handles.
        /// </summary>
        private void Passes(List<NamePasswordPair> scriptPasses)
        {
            scriptPasses.ForEach(x =>
            {
                string pass = "";
                if (!string.IsNullOrWhiteSpace(x.Password))
                    pass = PasswordDES(x.Password);
                else if (!string.IsNullOrWhiteSpace(x.PasswordBinding))
                    pass = PasswordDES(x.PasswordBinding);
                _passwordsDict.Add(x.Name, pass);
            });
        }

        /// <summary>
        /// Sends a name and value to tracking only when TrackOutputs is Yes, using the context
        /// saved by Execute.
        /// </summary>
        public void ShowTrackData(string name, string value)
        {
            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
            {
                TrackData(name, value, _context);
            }
        }
        //Remove the $using prefixes from the script
        //And setting the variables available for the session
        public string ParseAndSubs(string psScript, NativeActivityContext context)
        {
            // Rebuilt on every call, so only the variables of the script being saved reach the
            // helper.
            sessionVariables = new Dictionary<string, object>();

            try
            {
                // RemoveUsingPrefix returns the script text to save and lists the referenced names
                // in _usingVariables.
                string inlineScript = InlineScriptDialog.RemoveUsingPrefix(psScript, out _usingVariables);

                foreach (string _usingVariable in _usingVariables)
                {

                    // A script password name takes priority over a workflow variable with the same
                    // name.
                    if (_passwordsDict.ContainsKey(_usingVariable))
                    {
                        sessionVariables.Add(_usingVariable, _passwordsDict[_usingVariable]);
                        continue;
                    }

                    // A plain name like "a" is found directly in the workflow's DataContext; a
                    // name with a property path or index has no such property, so the lookup
                    // throws and the catch below handles it.
                    try
                    {
                        // Get the value of the variable from the context
                        object value = context.DataContext.GetProperties()[_usingVariable].GetValue(context.DataContext);

                        // Add the variable to the session variables
                        sessionVariables.Add(_usingVariable, value);
                    }
                    catch
                    {
                        // Example: "a.b[0]" gives parent "a", GetPropertyValue reads the remaining
                        // path ".b[0]" from a's value, and the result is stored under
                        // "a_d_b_po_0_pc_". If the parent is not a workflow variable either, this
                        // throws and the whole call fails.
                        string parentKeyName = _usingVariable.Split('[')[0].Split('.')[0];
                        object parentObject = context.DataContext.GetProperties()[parentKeyName].GetValue(context.DataContext);
                        object value = InlineScriptDialog.GetPropertyValue(parentObject, _usingVariable.Substring(_usingVariable.IndexOf(parentKeyName) + parentKeyName.Length));

                        // Brackets, dots and quotes become _po_, _pc_, _d_, _dq_ and _q_, turning
                        // the path into a key without those characters.
                        string key = _usingVariable.Replace("[", "_po_").Replace(".", "_d_").Replace("]", "_pc_").Replace("\"", "_dq_").Replace("'", "_q_");
                        sessionVariables.Add(key, value);
                    }
                }

                return inlineScript;
            }
            catch (Exception e)
            {
                // Rewrapped with only the message, so the original exception type is not kept.
                throw new Exception("Error parsing and substituting: " + e.Message);
            }
        }

        /// <summary>
        /// Does the blocking part of a run: starts the helper, connects the pipe, sends parameters,
        /// reads replies and waits for exit, then reports through the bookmark. Failures end in
        /// BookmarkThrowException instead of propagating out of this method.
        /// </summary>
        private void doWork(string bookmarkId, ProcessStartInfo startInfo, string pipeName)
        {
            try
            {
                #region Creating the PsResult object and initializing the Response and Errors
                // A fresh result for each run keeps replies from an earlier execution out; the
                // null checks cover PsResult leaving its collections unset.
                psResult = new PsResult();

                if (psResult.Response == null)
                    psResult.Response = new Collection<PSObject>();

                if (psResult.Errors == null)
                    psResult.Errors = new Collection<string>();
                #endregion

                // The process lives only in this using block; the finally below kills it if still
                // running and disposes the pipe, whichever step failed.
                using (var process = new Process())
                {
                    process.StartInfo = startInfo;
                    try
                    {
                        // Start process
                        process.Start();

                        // Try to connect external process into the named pipe
                        try
                        {
                            // The helper must connect within the 30-second limit of
                            // InitializePipeAsync; on failure the just-started process is killed
                            // here.
                            InitializePipe(pipeName);
                        }
                        catch (Exception pipeEx)
                        {
                            if (!process.HasExited)
                            {
                                try { process.Kill(); } catch { }
                            }
                            throw new Exception("Failed to establish pipe connection: " + pipeEx.Message, pipeEx);
                        }

                        // Send parameters to the external process
                        try
                        {
                            // The parameter frame is fully written before any reply is read, so
                            // the helper receives its input first.
                            SendMessageAsync(SerializeParams()).Wait();
                        }
                        catch (Exception sendEx)
                        {
                            throw new Exception("Failed to send parameters: " + sendEx.Message, sendEx);
                        }

                        // Receive messages from the external process
                        try
                        {
                            // Blocks until the helper closes the pipe; only then does the
                            // 60-second exit wait start.
                            ReceiveMessagesAsync().Wait();
                        }
                        catch (Exception recvEx)
                        {
                            throw new Exception("Failed to receive messages: " + recvEx.Message, recvEx);
                        }

                        // Wait the process to exit for 60 seconds, avoid deadlock
                        if (!process.WaitForExit(60000))
                            throw new Exception("PowerShell process did not exit within the expected time");
                    }
                    finally
                    {
                        // Kill failures, for example when the process exits in between, are
                        // ignored so the pipe is still disposed.
                        if (!process.HasExited)
                        {
                            try { process.Kill(); } catch { }
                        }
                        if (_pipeServer != null)
                        {
                            try { _pipeServer.Dispose(); } catch { }
                            _pipeServer = null;
                        }
                    }
                }

                #region SYNCHRONOUS FINAL RESULTS
                try
                {
                    // Any error message fails the run: the errors go to OutputErrorMessages and
                    // the bookmark is faulted with them joined by newlines, while Output and
                    // OutputRows stay unset. Example: errors "x" and "y" give an exception message
                    // of "x", a newline, then "y".
                    if (psResult.Errors != null && psResult.Errors.Any())
                    {
                        BookmarkSetValue(bookmarkId, OutputErrorMessages, psResult.Errors);
                        BookmarkThrowException(bookmarkId, new Exception(string.Join(Environment.NewLine, psResult.Errors)));
                    }
                    else
                    {
                        BookmarkSetValue(bookmarkId, OutputRows, psResult.Response.Count);
                        BookmarkSetValue(bookmarkId, Output, psResult.Response);

                        // With tracking on, each output object is tracked under the title Output
                        // by its ToString, and a null item is tracked as "Output[i] is null";
                        // tracking failures are ignored so they cannot block the resume.
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            for (int i = 0; i < psResult.Response.Count; i++)
                            {
                                string title = "Output";
                                var item = psResult.Response[i];
                                if (item != null)
                                {
                                    try
                                    {
                                        BookmarkTrackDataWithTitle(bookmarkId, title, item.ToString());
                                    }
                                    catch { }
                                }
                                else
                                {
                                    try { BookmarkTrackDataWithTitle(bookmarkId, title, "Output[" + i + "] is null"); } catch { }
                                }
                            }
                        }

                        // Resuming comes last so every output is set before the workflow
                        // continues.
                        ResumeBookmark(bookmarkId);
                    }
                }
                catch (Exception ex)
                {
                    // Failures while setting outputs or resuming fault the bookmark instead.
                    BookmarkThrowException(bookmarkId, ex);
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Failures from the steps above arrive already wrapped. Example: a connect timeout
                // reads "Failed to establish pipe connection: Error initializing pipe
                // synchronously: Error initializing pipe: Timeout waiting for PowerShell helper to
                // connect to pipe."
                BookmarkThrowException(bookmarkId, ex);
            }
        }
    }
}
