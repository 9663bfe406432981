/*
 * Runs as a helper process that gets its work over a named pipe. Main takes the pipe name from the
 * first argument, checks that PowerShell 7 is available, connects to the pipe as a client,
 * receives one length-prefixed message of Base64 AES ciphertext, and decrypts it into JSON for the
 * static _scriptParameters. It then picks one of three ways to run the script: on a remote
 * machine, in a pwsh.exe process under another account, or inside this process. Each way reads the
 * encrypted script from the file path in the parameters, decrypts it with the same AES routine,
 * and sends output and errors back over the same pipe as "RESULT:" or "ERROR:" frames. All methods
 * share the static pipe and parameters, so the pipe must be connected and the parameters decoded
 * before any strategy or SendMessageAsync runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Management.Automation;
using System.Net.NetworkInformation;
using System.Security;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Management.Automation.Runspaces;
using System.IO;
using Newtonsoft.Json;

using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Xml.Serialization;
using NLog;
using System.IO.Pipes;
using System.Diagnostics;

namespace PSV7HelperConsole
{
    class Program
    {
        // Add a static field to hold the script parameters
        private static ScriptParameters _scriptParameters;

        /// <summary>
        /// Main PowerShell execution stratergy
        /// </summary>
        /// <returns></returns>
        private delegate Task PowerShellExecutionStrategy();

        /// <summary>
        /// A single duplex pipe carries both the incoming parameters and every outgoing result
        /// frame. It stays null until InitializePipesAsync runs, so the send and receive methods
        /// check it before use.
        /// </summary>
        private static NamedPipeClientStream _dataPipe; // Declare the pipe client

        //LOGGER
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// A missing argument, missing PowerShell 7, empty message or failed decryption is logged,
        /// and Main returns normally. Only an exception thrown inside the try block ends the
        /// process with exit code 1.
        /// </summary>
        public static async Task Main(string[] args)
        {
            logger.Info("Starting helper application...");

            // Only args[0] is read, and any extra arguments are ignored.
            if (args.Length < 1)
            {
                logger.Error($"Insufficient arguments provided. Expected 1, received {args.Length}.");
                return;
            }

            logger.Info("Arg1, dataPipeName: " + args[0]);

            // Data pipe
            string dataPipeName = args[0];

            // On Windows this looks for pwsh.exe at two fixed install paths. On other platforms it
            // always reports true.
            if (!HelpersClass.IsPowerShell7Installed())
            {
                logger.Error("PowerShell 7 is not installed.");
                return;
            }

            try
            {
                // DATA STREAM FOR RECEIVING AND SENDING DATA + OBTAINING PARAMETERS
                await InitializePipesAsync(dataPipeName);

                // Receive the encrypted script parameters
                string scriptParams = await ReceiveMessageAsync();

                // ReceiveMessageAsync returns null on any pipe or framing failure, and a
                // zero-length frame decodes to an empty string, so both cases stop the run here.
                if (string.IsNullOrEmpty(scriptParams))
                {
                    logger.Error("Received no data from the pipe.");
                    return;
                }

                // Returns null for bad Base64, failed decryption, bad JSON or a JSON null literal,
                // each logged at its own stage.
                ScriptParameters decryptedSP = DecryptScriptParams(scriptParams);
                if (decryptedSP == null)
                {
                    logger.Error("Failed to decrypt script parameters — aborting.");
                    return;
                }
                // store in the static field
                _scriptParameters = decryptedSP;

                
                // The pipe must stay open while this runs, because every strategy reports through
                // SendMessageAsync. DisposePipes runs only in the finally block, after this call.
                await ExecutePowerShellScriptAsync();
            }
            catch (Exception ex)
            {
                logger.Error("An error occurred: " + ex.Message);
                Environment.Exit(1);
            }
            finally
            {
                // Close the pipes if they are open
                DisposePipes();
            }

            logger.Info("Helper application finished.");
        }

        /// <summary>
        /// Connects to a pipe on the local machine ('.') with read and write access. The parent
        /// must already be listening; otherwise ConnectAsync throws after 10 seconds and the catch
        /// exits the process with code 1.
        /// </summary>
        private static async Task InitializePipesAsync(string dataPipeName)
        {
            try
            {
                _dataPipe = new NamedPipeClientStream(".", dataPipeName, PipeDirection.InOut);

                logger.Info("Connecting to the data pipe...");
                await _dataPipe.ConnectAsync(10000); // Wait for up to 10000 ms for the connection
                if (_dataPipe.IsConnected)
                {
                    logger.Info("Connected to the data pipe: " + dataPipeName);
                }
            }
            catch (Exception ex)
            {
                logger.Error("Failed to initialize pipe: " + ex.Message);
                Environment.Exit(1);
            }
        }

        /// <summary>
        /// The null-conditional call lets this run from Main's finally block even when the pipe was
        /// never created.
        /// </summary>
        private static void DisposePipes()
        {
            _dataPipe?.Dispose();
            logger.Info("Disposing pipe");
        }

        private static async Task ExecutePowerShellScriptAsync()
        {
            logger.Info("EXECUTING");

            // The delegate lets each branch choose a method while all of them share the single
            // await at the end.
            PowerShellExecutionStrategy strategy;

            // Remote execution wins when both flags are true. When both are false, the script runs
            // inside this process.
            if (_scriptParameters.RunOnRemoteMachine)
            {
                logger.Info("RunOnRemoteMachine");
                strategy = ExecutePowerShellScriptOnRemoteMachine;
            }
            else if (_scriptParameters.RunAsDifferentUser)
            {
                logger.Info("RunAsDifferentUser");
                strategy = PowerShellRunAsSeparateProcess;
            }
            else
            {
                logger.Info("RunNotIsolated");
                strategy = ExecutePowerShellScriptNotIsolated;
            }

            await strategy();
        }

        // Execute the decrypted PowerShell script on remote machine.
        private static async Task ExecutePowerShellScriptOnRemoteMachine()
        {
            // The credential is built before the try block, so a null RemotePassword throws from
            // passwordToSecureString without reaching the catch below, and Main handles it
            // instead.
            PSCredential credential = new PSCredential(
                _scriptParameters.RemoteUser,
                passwordToSecureString(_scriptParameters.RemotePassword)
            );
            try
            {
                // Targets the WinRM endpoint over HTTP with Negotiate authentication. When
                // RemoteConnectionPort is null, port 5985 is used, and the log line below uses the
                // same default.
                var wsManConnectionInfo = new WSManConnectionInfo(new Uri($"http://{_scriptParameters.RemoteMachine}:{_scriptParameters.RemoteConnectionPort ?? 5985}/wsman"))
                {
                    Credential = credential,
                    AuthenticationMechanism = AuthenticationMechanism.Negotiate
                };
                using (Runspace runspace = RunspaceFactory.CreateRunspace(wsManConnectionInfo))
                {
                    // Opening connects and authenticates synchronously, so an unreachable host or
                    // rejected credential throws here and is sent back as an ERROR frame.
                    runspace.Open();
                    using (PowerShell powerShell = PowerShell.Create())
                    {
                        powerShell.Runspace = runspace;
                        // Variables are set on the remote runspace before the script is added, so
                        // the script sees them as ordinary variables.
                        AddSessionParameters(powerShell);

                        // decrypt the script and add it to the PowerShell instance
                        powerShell.AddScript(DecryptPowerShellScript());
                        // Parameters must come after AddScript, because AddParameters attaches
                        // them to the most recently added command.
                        AddPSParameters(powerShell, _scriptParameters);

                        logger.Info("Attempting to connect to remote machine: {0} on port: {1}", _scriptParameters.RemoteMachine, _scriptParameters.RemoteConnectionPort ?? 5985);

                        await HandlePowerShellResults(powerShell);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("Error while connecting to remote machine: {0}", ex.Message);
                await SendMessageAsync(ex.Message, "ERROR");
            }
        }

        /// <summary>
        /// Runs the script inside this process without opening a runspace itself. Unlike the remote
        /// and separate-process paths, it has no catch of its own, so setup exceptions go up to
        /// Main.
        /// </summary>
        private static async Task ExecutePowerShellScriptNotIsolated()
        {
            using (PowerShell powerShell = PowerShell.Create())
            {
                AddSessionParameters(powerShell);

                // Decrypt the script and add it to the PowerShell instance
                powerShell.AddScript(DecryptPowerShellScript());
                AddPSParameters(powerShell, _scriptParameters);

                logger.Info("Executing PS Not Isolated");

                await HandlePowerShellResults(powerShell);
            }
        }

        /// <summary>
        /// Follows the same steps as the in-process path, but in a runspace opened here and
        /// disposed when the method ends.
        /// </summary>
        private static async Task ExecutePowerShellScriptIsolatedAsync()
        {
            using (Runspace runspace = RunspaceFactory.CreateRunspace())
            {
                runspace.Open();
                using (PowerShell powerShell = PowerShell.Create())
                {
                    powerShell.Runspace = runspace;

                    AddSessionParameters(powerShell);

                    // decrypt the script and add it to the PowerShell instance
                    powerShell.AddScript(DecryptPowerShellScript());
                    AddPSParameters(powerShell, _scriptParameters);

                    logger.Info("Executing PS Isolated");

                    await HandlePowerShellResults(powerShell);
                }
            }
        }
        /// <summary>
        /// Writes the decrypted script to a uniquely named .ps1 file and starts pwsh.exe on it
        /// under RemoteUser's account. It forwards stdout lines as RESULT frames and stderr lines
        /// as ERROR frames while the child runs, and the finally block deletes the file whatever
        /// the outcome.
        /// </summary>
        public static async Task PowerShellRunAsSeparateProcess()
        {
            logger.Info("Running PowerShell as a separate process...");

            string tempFile = null;
            try
            {
                // DecryptPowerShellScript returns null on failure; File.WriteAllText then writes
                // an empty file, so the child runs nothing and no exception is raised here.
                string scriptContent = DecryptPowerShellScript();
                string tempDir = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                    "powershellprocs");

                // CreateDirectory would also succeed on an existing folder; the check only decides
                // whether to log the creation.
                if (!Directory.Exists(tempDir))
                {
                    Directory.CreateDirectory(tempDir);
                    logger.Info("Created temporary directory: " + tempDir);
                }

                // Use a unique file name for the temporary script
                tempFile = Path.Combine(
                    tempDir,
                    Guid.NewGuid().ToString() + ".ps1");

                File.WriteAllText(tempFile, scriptContent);

                // Starting under another user's credentials and redirecting both streams each
                // require UseShellExecute to be false. The Verb setting only matters for shell
                // execution.
                var psi = new ProcessStartInfo
                {
                    FileName = "pwsh.exe",
                    Arguments = $"-ExecutionPolicy Bypass -File \"{tempFile}\"",
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    UseShellExecute = false,
                    CreateNoWindow = true,

                    UserName = _scriptParameters.RemoteUser,
                    Domain = "localhost",
                    PasswordInClearText = _scriptParameters.RemotePassword,
                    Verb = "runas"
                };

                // Stdout and stderr are drained at the same time, so neither pipe buffer fills up
                // and stalls the child while the other stream is being read.
                using (var process = Process.Start(psi))
                {
                    // asynchronously read stdout
                    var readStdOut = Task.Run(async () =>
                    {
                        string line;
                        while ((line = await process.StandardOutput.ReadLineAsync()) != null)
                        {
                            // Each line is sent as its own frame as soon as it is read, before it
                            // is logged.
                            await SendMessageAsync(PSObjectSerializer.Serialize(line, logger), "RESULT");
                            logger.Info("PowerShell Output: " + line);
                        }
                    });

                    // asynchronously read stderr
                    var readStdErr = Task.Run(async () =>
                    {
                        string errorLine;
                        while ((errorLine = await process.StandardError.ReadLineAsync()) != null)
                        {
                            await SendMessageAsync(PSObjSerialize(errorLine), "ERROR");
                            logger.Error("PowerShell Error: " + errorLine);
                        }
                    });

                    // wait for both to finish
                    await Task.WhenAll(readStdOut, readStdErr);

                    // now wait for the process itself
                    await process.WaitForExitAsync();
                    // The exit code is only logged; a non-zero code adds no ERROR frame beyond
                    // what stderr already forwarded.
                    logger.Info("PowerShell process exited with code: " + process.ExitCode);

                    if (process.ExitCode != 0)
                    {
                        logger.Error("PowerShell process exited with a non-zero exit code.");
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures to decrypt, write the file or start the process reach the parent only
                // as this exception message.
                await SendMessageAsync(ex.Message, "ERROR");
                logger.Error("An error occurred while running PowerShell: " + ex.Message);
            }
            finally
            {
                // Clean up the temp file once we’re done
                if (!string.IsNullOrEmpty(tempFile) && File.Exists(tempFile))
                {
                    // A failed delete is logged as a warning and not rethrown, so cleanup does not
                    // replace the earlier outcome.
                    try
                    {
                        File.Delete(tempFile);
                        logger.Info("Temporary script file deleted: " + tempFile);
                    }
                    catch (Exception ex)
                    {
                        logger.Warn("Failed to delete temporary script file: " + tempFile + ". Error: " + ex.Message);
                    }
                }
            }
        }




        /// <summary>
        /// Serializes the PSObject into a string.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string PSObjSerialize(PSObject obj)
        {
            // Passes through to PSObjectSerializer, so a serialization failure comes back as an
            // empty string rather than an exception.
            return PSObjectSerializer.Serialize(obj, logger);
        }

        /// <summary>
        /// process each element of the sessionvariable parameter and create a new list that will be passed into the powershell script
        /// </summary>
        /// <param name="powerShell"></param>
        private static void AddSessionParameters(PowerShell powerShell)
        {
            // Each entry becomes a runspace variable holding the whole Collection<PSObject> built
            // by the JSON converter, so a single JSON value still arrives as a one-item
            // collection.
            logger.Info("Adding session variables");
            foreach (var sessionVar in _scriptParameters.SessionVariables)
            {
                // Each variable's value is written to the log at info level.
                logger.Info("Setting variable: {0} with value: {1}", sessionVar.Key, sessionVar.Value);
                powerShell.Runspace.SessionStateProxy.SetVariable(sessionVar.Key, sessionVar.Value);
            }

        }

        /// <summary>
        /// Decoding runs in three stages, each with its own catch, so the log shows whether Base64,
        /// AES or JSON failed. Every failure returns null, and Main treats null as a reason to
        /// abort.
        /// </summary>
        private static ScriptParameters DecryptScriptParams(string encrypted)
        {
            try
            {
                // 1) B64 → bytes
                byte[] cipherBytes;
                try { cipherBytes = Convert.FromBase64String(encrypted); }
                catch (Exception ex) { logger.Error("Base64 decode failed: " + ex.Message); return null; }

                // 2) bytes → plaintext
                string json;
                try
                {
                    json = DecryptStringFromBytes_Aes(cipherBytes);
                    logger.Info("Decrypted String length: " + json.Length);
                }
                catch (Exception ex) { logger.Error("AES decrypt failed: " + ex.Message); return null; }

                // 3) plaintext → object
                try
                {
                    var serializerSettings = new JsonSerializerSettings
                    {
                        // Tolerant; skips fields that don’t exist on ScriptParameters
                        MissingMemberHandling = MissingMemberHandling.Ignore
                    };

                    // Ignore lets extra JSON fields through. Properties missing from the JSON keep
                    // their defaults, so PSParams and SessionVariables start as empty maps rather
                    // than null.
                    return JsonConvert.DeserializeObject<ScriptParameters>(json, serializerSettings);
                }
                catch (JsonReaderException jex)
                {
                    logger.Error($"JSON parse failed at path {jex.Path}, line {jex.LineNumber}, pos {jex.LinePosition}: {jex.Message}");
                    return null;
                }
                catch (Exception ex)
                {
                    logger.Error("JSON deserialize failed: " + ex.Message);
                    return null;
                }
            }
            catch (Exception ex)
            {
                logger.Error("Error while decrypting scriptParams " + encrypted + ": " + ex.Message);
                return null;
            }
        }


        /// <summary>
        /// Does nothing when the map is null or empty. Otherwise each key becomes a parameter name
        /// bound to its List&lt;string&gt;, so a parameter receives a list even when only one
        /// string was sent.
        /// </summary>
        private static void AddPSParameters(PowerShell powerShell, ScriptParameters scriptParameters)
        {
            if (scriptParameters.PSParams != null && scriptParameters.PSParams.Count > 0)
            {
                // This overload takes an IDictionary (works with Dictionary<string,List<string>>)
                powerShell.AddParameters(scriptParameters.PSParams);
            }
        }


        /// <summary>
        /// Serializes a Hashtable to an XML string.
        /// </summary>
        public static string SerializeHashtableToXml(Hashtable hashtable)
        {
            // Copies each Hashtable entry into a generic dictionary before it is handed to
            // XmlSerializer.
            var dict = new Dictionary<object, object>();
            foreach (DictionaryEntry entry in hashtable)
            {
                dict[entry.Key] = entry.Value;
            }

            var xmlSerializer = new XmlSerializer(typeof(Dictionary<object, object>));
            using (var stringWriter = new StringWriter())
            {
                xmlSerializer.Serialize(stringWriter, dict);
                return stringWriter.ToString();
            }
        }

        /// <summary>
        /// BeginInvoke followed at once by EndInvoke blocks until the pipeline finishes. Output is
        /// then sent after the whole run, one RESULT frame per object, in output order.
        /// </summary>
        private static async Task HandlePowerShellResults(PowerShell powerShell)
        {
            logger.Info("Handling PowerShell results");

            var asyncResult = powerShell.BeginInvoke();
            try
            {
                foreach (var output in powerShell.EndInvoke(asyncResult))
                {
                    await SendMessageAsync(PSObjectSerializer.Serialize(output, logger), "RESULT");
                }
            }
            catch (Exception e)
            {
                // A terminating error stops output forwarding, but the error stream is still read
                // below. Non-terminating errors written before the failure are therefore still
                // reported.
                logger.Error("An exception occurred during PowerShell execution: " + e.Message);
                await SendMessageAsync(e.Message, "ERROR");
            }

            // Only each ErrorRecord's exception message is forwarded; its category and script
            // position are dropped.
            foreach (var error in powerShell.Streams.Error)
            {
                logger.Info("Adding error");
                var errorMessage = error.Exception.Message;
                logger.Error("PowerShell Error: " + errorMessage);
                await SendMessageAsync(errorMessage, "ERROR");
            }
        }

        /// <summary>
        /// Decrypt string
        /// </summary>
        public static string DecryptStringFromBytes_Aes(byte[] cipherText)
        {
            // the same placeholder key and IV the caller (psv7 activity, 122) encrypts with
            byte[] key = System.Text.Encoding.UTF8.GetBytes("KEY_PLACEHOLDER_");
            byte[] iv = System.Text.Encoding.UTF8.GetBytes("IV_PLACEHOLDER__");

            // Empty input also throws ArgumentNullException. DecryptScriptParams and
            // DecryptPowerShellScript both catch it.
            if (cipherText == null || cipherText.Length == 0)
            {
                throw new ArgumentNullException(nameof(cipherText));
            }

            if (key == null || key.Length == 0)
            {
                throw new ArgumentNullException("Key");
            }

            if (iv == null || iv.Length == 0)
            {
                throw new ArgumentNullException("IV");
            }

            // Aes.Create defaults to CBC mode with PKCS7 padding, so the sender must use the same
            // mode, padding, key and IV. A mismatch normally shows up as a CryptographicException
            // while reading.
            using (Aes aesAlg = Aes.Create())
            {
                aesAlg.Key = key;
                aesAlg.IV = iv;

                ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);

                using (MemoryStream msDecrypt = new MemoryStream(cipherText))
                {
                    using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                    {
                        // StreamReader honours a byte-order mark and otherwise decodes UTF-8, so
                        // the plaintext is expected to be UTF-8 text.
                        using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                        {
                            return srDecrypt.ReadToEnd();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Script holds a file path, and the file contains raw ciphertext bytes, not Base64 as in
        /// the pipe message. Any read or decrypt failure is logged and returns null.
        /// </summary>
        public static string DecryptPowerShellScript()
        {
            try
            {
                byte[] scriptBytes = File.ReadAllBytes(_scriptParameters.Script);
                return DecryptStringFromBytes_Aes(scriptBytes);
            }
            catch (Exception ex)
            {
                logger.Error("Error while decrypting script: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// convert password to secure string
        /// </summary>
        public static SecureString passwordToSecureString(string password) 
        {
            // Copies the characters one at a time. A null password throws from the foreach, and
            // the result is not made read-only.
            SecureString secureString = new SecureString();
            foreach (char c in password)
            {
                secureString.AppendChar(c);
            }
            return secureString;
        }


        /// <summary>
        /// A frame is a 4-byte length in BitConverter's machine byte order, followed by that many
        /// UTF-8 bytes. Any failure is logged and turned into a null return.
        /// </summary>
        public static async Task<string> ReceiveMessageAsync()
        {
            if (_dataPipe == null || !_dataPipe.IsConnected)
            {
                logger.Error("Pipe is not connected.");
                return null;
            }

            try
            {
                logger.Info("Receiving message from the pipe... ");
                byte[] lengthPrefix = new byte[4];
                // All four prefix bytes must arrive in one read; a short read counts as failure
                // and is not retried.
                if (await _dataPipe.ReadAsync(lengthPrefix, 0, lengthPrefix.Length).ConfigureAwait(false) != 4)
                {
                    logger.Error("Failed to read the message length.");
                    throw new Exception("Failed to read the message length.");
                }

                int messageLength = BitConverter.ToInt32(lengthPrefix, 0);
                // Negative lengths are rejected. A length of zero makes a zero-size chunk, skips
                // the loop, and returns an empty string.
                if (messageLength < 0)
                {
                    throw new Exception("Invalid message length: " + messageLength);
                }

                using (MemoryStream messageBuffer = new MemoryStream())
                {
                    // Reads are capped at 81920 bytes. For example, a 200000-byte message is read
                    // as 81920, 81920, then 36160 bytes, unless the pipe returns less per call.
                    byte[] chunk = new byte[Math.Min(messageLength, 81920)];
                    while (messageBuffer.Length < messageLength)
                    {
                        int toRead = (int)Math.Min(chunk.Length, messageLength - messageBuffer.Length);
                        int read = await _dataPipe.ReadAsync(chunk, 0, toRead).ConfigureAwait(false);
                        // A zero-byte read means the other end closed the pipe before the whole
                        // message arrived.
                        if (read == 0)
                        {
                            throw new Exception("Failed to read the complete message.");
                        }
                        messageBuffer.Write(chunk, 0, read);
                    }

                    // GetBuffer avoids a copy, but the buffer may be longer than the data, so
                    // decoding stops at Length.
                    return System.Text.Encoding.UTF8.GetString(messageBuffer.GetBuffer(), 0, (int)messageBuffer.Length);
                }
            }
            catch (Exception ex)
            {
                logger.Error("Failed to receive message " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Builds frames in the same layout ReceiveMessageAsync reads. For example, type RESULT
        /// with message "ok" becomes "RESULT:ok", 9 bytes, sent after a prefix holding 9. Send
        /// failures are logged and swallowed, so callers never see them.
        /// </summary>
        public static async Task SendMessageAsync(string message, string messageType)
        {
            if (_dataPipe == null || !_dataPipe.IsConnected)
            {
                logger.Error("Pipe is not connected.");
                return;
            }

            try
            {
                string messageWithType = $"{messageType}:{message}";

                logger.Info("Sending fullmsg: " + messageWithType);

                byte[] messageBytes = System.Text.Encoding.UTF8.GetBytes(messageWithType);

                byte[] lengthPrefix = BitConverter.GetBytes(messageBytes.Length);

                await _dataPipe.WriteAsync(lengthPrefix, 0, lengthPrefix.Length).ConfigureAwait(false);
                await _dataPipe.WriteAsync(messageBytes, 0, messageBytes.Length).ConfigureAwait(false);
                // The flush pushes both the prefix and the payload out before the method returns.
                await _dataPipe.FlushAsync().ConfigureAwait(false);

                logger.Info("Message sent successfully.");
            }
            catch (Exception ex)
            {
                logger.Error("Failed to send message " + ex.Message);
            }
        }
    }
}
