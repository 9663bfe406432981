/*
 * Runs a PowerShell script for a parent process and sends the results back over anonymous pipes.
 * Main reads base64 lines from the input pipe named by args[0]. Each line is deserialized with
 * BinaryFormatter into an object array, and only the last line's array is kept. It decrypts the
 * script file at args[3] and the password, then opens a local runspace, or a WSMan remote one when
 * computer, user and password are all given. It sets variables, adds parameters and waits for the
 * script to finish. Each output object goes to the output pipe named by args[1] as one base64
 * line, followed by "@error"-prefixed lines for every collected error.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.IO;
using System.IO.Pipes;
using System.ServiceProcess;
using System.Security;
using System.Text;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Linq;

namespace PSHelperConsole
{
    /// <summary>
    /// Holds only static members: the entry point, two pipe writers, an XML helper and the string
    /// decryptor; nothing is kept between calls.
    /// </summary>
    class Program
    {
        /// <summary>
        /// Expects args[0] and args[1] to be the handle strings of pipes created by the parent, and
        /// args[3] to be the path of the encrypted script; args[2] is not read. Every outcome is
        /// reported as text, on the pipe or the console, not as an exit code.
        /// </summary>
        static void Main(string[] args)
        {
            PowerShell powershell = null;
            Runspace runspace = null;
            // output collects objects to send back; errorMessages collects non-fatal problems, and
            // these are always written after all output lines.
            Collection<PSObject> output = new Collection<PSObject>();
            // vCollection and AsyncResult are parallel lists: the handle at index i in AsyncResult
            // belongs to the PowerShell instance at index i; here each receives one entry.
            List<PowerShell> vCollection = new List<PowerShell>();
            List<IAsyncResult> AsyncResult = new List<IAsyncResult>();
            Collection<string> errorMessages = new Collection<string>();
            Dictionary<string, object> variables = new Dictionary<string, object>();
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            string scriptContent = string.Empty;
            string remoteComputer = null;
            // Default WSMan HTTP port, kept when parameterList[4] is null.
            int port = 5985;
            string username = null;
            string password = null;
            string inputPipeName = string.Empty;
            string outputPipeName = string.Empty;
            string scriptPath = string.Empty;
            
            try
            {
                // Validate and extract command line arguments
                if (args == null || args.Length < 4)
                {
                    // With fewer than four arguments the pipe names are unknown, so the error can
                    // only go to the console; the collection entry itself is never sent.
                    errorMessages.Add("Insufficient arguments provided");
                    Console.WriteLine("@errorInsufficient arguments provided");
                    return;
                }
                
                inputPipeName = args[0];
                outputPipeName = args[1];
                scriptPath = args[3];
                
                // The pipe is opened from the handle string passed down by the parent, which must
                // hold the matching server end.
                using (AnonymousPipeClientStream stream = new AnonymousPipeClientStream(PipeDirection.In, inputPipeName))
                {
                    using (AnonymousPipeClientStream senderStream = new AnonymousPipeClientStream(PipeDirection.Out, outputPipeName))
                    {
                        // Stays null if the pipe delivers no lines, which then fails the
                        // validation below.
                        object[] parameterList = null;
                        
                        try
                        {
                            // Read parameters
                            using (StreamReader sr = new StreamReader(stream))
                            {
                                string line;
                                // Reads until the parent closes its write end, so the parent must
                                // close it or this loop never ends; a later line overwrites the
                                // array from an earlier one.
                                while ((line = sr.ReadLine()) != null)
                                {
                                    Console.Out.Flush();
                                    // Decode base64 back to byte array
                                    byte[] data = Convert.FromBase64String(line);

                                    // Deserialize from memory stream
                                    using (MemoryStream inStream = new MemoryStream(data))
                                    {
                                        BinaryFormatter binaryFormatter = new BinaryFormatter();
                                        // The "as" cast gives null for a payload that is not an
                                        // object array, and that null is then rejected as invalid
                                        // parameters.
                                        parameterList = binaryFormatter.Deserialize(inStream) as object[];
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // One bad base64 line or failed deserialization stops the whole run
                            // before anything is executed.
                            errorMessages.Add("Error reading parameters: " + ex.Message);
                            WriteErrorsToSender(senderStream, errorMessages);
                            return;
                        }
                        
                        // Validate parameter list
                        if (parameterList == null || parameterList.Length < 7)
                        {
                            errorMessages.Add("Invalid parameters received");
                            WriteErrorsToSender(senderStream, errorMessages);
                            return;
                        }
                        
                        try
                        {
                            // Extract and validate parameters
                            variables = parameterList[0] as Dictionary<string, object> ?? new Dictionary<string, object>();
                            parameters = parameterList[1] as Dictionary<string, object> ?? new Dictionary<string, object>();
                            
                            // The script is taken from the file given in args[3], not from the
                            // pipe. The file's text must be base64 DES ciphertext for Decrypt to
                            // accept it.
                            if (!string.IsNullOrEmpty(scriptPath) && File.Exists(scriptPath))
                            {
                                scriptContent = Decrypt(File.ReadAllText(scriptPath));
                                parameterList[2] = scriptContent; // Update the parameter list with the actual script content
                            }
                            else
                            {
                                errorMessages.Add("Script file not found: " + scriptPath);
                                WriteErrorsToSender(senderStream, errorMessages);
                                return;
                            }
                            
                            remoteComputer = parameterList[3]?.ToString() ?? "";
                            // This is an unboxing cast, so only a boxed int works. A long or a
                            // string throws InvalidCastException, which the catch below reports as
                            // a processing error.
                            port = parameterList[4] != null ? (int)parameterList[4] : 5985;
                            username = parameterList[5]?.ToString() ?? "";
                            // An empty or missing password stays empty, and that alone forces a
                            // local runspace.
                            password = !string.IsNullOrEmpty(parameterList[6]?.ToString()) ? Decrypt(parameterList[6].ToString()) : "";
            
                        }
                        catch (Exception ex)
                        {
                            errorMessages.Add("Error processing parameters: " + ex.Message);
                            WriteErrorsToSender(senderStream, errorMessages);
                            return;
                        }
                        
                        try
                        {
                            // Create and configure runspace
                            try
                            {
                                // Remote only when all three values are non-blank. For example, a
                                // computer name with a blank user name runs the script locally.
                                if (!string.IsNullOrWhiteSpace(remoteComputer) && 
                                    !string.IsNullOrWhiteSpace(username) && 
                                    !string.IsNullOrWhiteSpace(password))
                                {
                                    // Remote runspace creation
                                    SecureString securedPasword = new SecureString();
    
                                    // Copies the decrypted password character by character into
                                    // the SecureString that PSCredential requires.
                                    foreach (char c in password.ToCharArray())
                                    {
                                        securedPasword.AppendChar(c);
                                    }
    
                                    PSCredential credential = new PSCredential(username, securedPasword);
    
                                    runspace = RunspaceFactory.CreateRunspace(new WSManConnectionInfo(new Uri(string.Format("http://{0}:{1}/wsman", remoteComputer, port)), "http://schemas.microsoft.com/powershell/Microsoft.PowerShell", credential));
                                }
                                else
                                {
                                    // Local runspace creation
                                    runspace = RunspaceFactory.CreateRunspace();
                                }

                                // Open must come before SessionStateProxy is used below; an
                                // unreachable remote host fails here and is caught as a pipeline
                                // creation error.
                                runspace.Open();
                                powershell = PowerShell.Create();
                                powershell.Runspace = runspace;
                                
                                // Configure script and parameters
                                if (!string.IsNullOrWhiteSpace(scriptContent))
                                {
                                    // The script is added as one command, so the parameters added
                                    // below bind to that script's param block.
                                    powershell.AddScript(scriptContent);
                                }
                                

                                // Add variables
                                foreach (KeyValuePair<string, object> variable in variables)
                                {
                                    // A failed variable is recorded, and the run continues with
                                    // the remaining variables.
                                    try
                                    {
                                        // Variables are set in the runspace's session state, so
                                        // the script sees them as ordinary variables without
                                        // declaring them.
                                        powershell.Runspace.SessionStateProxy.SetVariable(variable.Key, variable.Value);
                                    }
                                    catch (Exception ex)
                                    {
                                        errorMessages.Add("Error setting variable " + variable.Key + ": " + ex.Message);
                                    }
                                }
                                
                                foreach (KeyValuePair<string, object> parameter in parameters)
                                {
                                    try
                                    {
                                        // Each parameter attaches to the last command added, which
                                        // is the script; a failure is recorded and the run
                                        // continues.
                                        powershell.AddParameter(parameter.Key, parameter.Value);
                                    }
                                    catch (Exception ex)
                                    {
                                        errorMessages.Add("Error adding parameter " + parameter.Key + ": " + ex.Message);
                                    }
                                }
                                
                                using (powershell)
                                {
                                    vCollection.Add(powershell);
                                    // BeginInvoke starts the script; the EndInvoke call below
                                    // waits for it at once, so execution is effectively
                                    // synchronous.
                                    AsyncResult.Add(powershell.BeginInvoke());
                                    
                                    // Process results
                                    for (int i = 0; i < vCollection.Count; i++)
                                    {
                                        try
                                        {
                                            // Blocks until the script ends. A terminating error is
                                            // thrown here and recorded by the catch at the end of
                                            // this loop.
                                            PSDataCollection<PSObject> result = vCollection[i].EndInvoke(AsyncResult[i]);
                                            
                                            // Process errors immediately
                                            if (vCollection[i].HadErrors)
                                            {
                                                if (vCollection[i].Streams?.Error != null && vCollection[i].Streams.Error.Count > 0)
                                                {
                                                    foreach (ErrorRecord er in vCollection[i].Streams.Error)
                                                    {
                                                        errorMessages.Add(er.Exception?.ToString() ?? er.ToString());
                                                    }
                                                }
                                            }
                                                
                                            // Continue processing results even with errors
                                            foreach (PSObject item in result.Where(x => x != null && x.ImmediateBaseObject != null))
                                            {
                                                try{
                                                    // The type is matched by its simple name. Matching
                                                    // objects are replaced by their service name, and
                                                    // every other object is passed on unchanged.
                                                    if(item.ImmediateBaseObject.GetType().Name != "ServiceController")
                                                    {
                                                        output.Add(item);
                                                    }
                                                    else
                                                    {
                                                        PSObject tmpObj = new PSObject();

                                                        // PSObject's string conversion wraps the service
                                                        // name, so the parent receives a name string rather
                                                        // than the controller object.
                                                        tmpObj = (PSObject)((ServiceController)item.ImmediateBaseObject).ServiceName;

                                                        output.Add(tmpObj);
                                                    }
                                                    
                                                }
                                                    
                                                catch (Exception ex)
                                                {
                                                    // A failure on one item is recorded, and the
                                                    // remaining items are still processed.
                                                    errorMessages.Add("Error processing result: " + ex.Message);
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            errorMessages.Add("Error executing PowerShell command: " + ex.Message);
                                        }
                                    }
                                }
                                
                                   
                            }
                            catch (Exception ex)
                            {
                                // Catches failures in opening the runspace, creating the pipeline
                                // or starting it. Whatever output was gathered before the failure
                                // is still sent.
                                errorMessages.Add("Pipeline creation error: " + ex.Message);
                                if (ex.InnerException != null)
                                {
                                    // Only one level of inner exception is added.
                                    errorMessages.Add("Inner exception: " + ex.InnerException.Message);
                                }
                            }
                        }
                        finally
                        {
                            // Clean up PowerShell resources
                            try
                            {
                                // Exceptions during cleanup are swallowed so that the results are
                                // still written afterwards.
                                powershell?.Dispose();
                            }
                            catch { }
                            
                            try
                            {
                                if (runspace != null)
                                {
                                    // The runspace is closed before it is disposed; for a remote
                                    // runspace this ends the session.
                                    runspace.Close();
                                }
                                runspace?.Dispose();
                            }
                            catch { }
                        }

                        // Results are sent only after cleanup, so the parent receives nothing
                        // until the runspace is closed.
                        Console.Out.Flush();

                        // Always send results, even if empty or errors occurred
                        WriteResultsToSender(senderStream, output, errorMessages);
                    }
                }
            }
            catch (Exception ex)
            {
                // Last resort error handling
                errorMessages.Add("Fatal error: " + ex.Message);
                
                // Try to send the error message before exiting
                if (!string.IsNullOrEmpty(outputPipeName))
                {
                    // The earlier pipe object has already been disposed by its using block, so a
                    // new client stream is opened on the same handle.
                    try
                    {
                        using (AnonymousPipeClientStream senderStream = new AnonymousPipeClientStream(PipeDirection.Out, outputPipeName))
                        {
                            WriteErrorsToSender(senderStream, errorMessages);
                        }
                    }
                    catch
                    {
                        // If we can't even send errors, write to console with specific prefix
                        Console.WriteLine("@error" + ex.Message);
                    }
                }
                else
                {
                    // Without an output pipe name the console is the only place to report; the
                    // "@error" prefix marks the line for whoever reads it.
                    Console.WriteLine("@error" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Safely writes serialized output to the output pipe with error handling
        /// </summary>
        static void WriteResultsToSender(AnonymousPipeClientStream sender, Collection<PSObject> output, Collection<string> errorMessages)
        {
            // Disposing the writer closes the pipe, which signals end of data to the parent.
            // Output lines come first, then error lines, and the parent can tell them apart
            // because "@" is not a base64 character.
            using (StreamWriter writer = new StreamWriter(sender))
            {
                // Write PowerShell output objects
                foreach (PSObject result in output)
                {
                    try
                    {
                        using (MemoryStream ms = new MemoryStream())
                        {
                            BinaryFormatter bf = new BinaryFormatter();
                            // Each PSObject is serialized on its own, so one object that cannot be
                            // serialized costs only its own line.
                            bf.Serialize(ms, result);
                            ms.Flush();
                            ms.Position = 0;
                            string base64 = Convert.ToBase64String(ms.ToArray());
                            writer.WriteLine(base64);

                            // Ensure data is flushed immediately
                            writer.Flush();
                            Console.Out.Flush();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Adding here is allowed because the loop enumerates output, not
                        // errorMessages, and the new message is still sent in the error loop
                        // below.
                        errorMessages.Add("Error serializing output: " + ex.Message);
                    }
                }
                
                // Write error messages with special prefix
                foreach (string errMsg in errorMessages)
                {
                    try
                    {
                        // Each message becomes one line. A message containing line breaks, such as
                        // an exception's ToString text, spans several lines, and only the first
                        // carries the prefix.
                        writer.WriteLine("@error" + errMsg);
                        writer.Flush();
                        Console.Out.Flush();
                    }
                    catch { }
                }
            }
        }
        
        /// <summary>
        /// Safely writes only error messages to the output pipe
        /// </summary>
        static void WriteErrorsToSender(AnonymousPipeClientStream sender, Collection<string> errorMessages)
        {
            // Same line format as the error section of WriteResultsToSender, used on paths where
            // there is no output to send.
            using (StreamWriter writer = new StreamWriter(sender))
            {
                foreach (string errMsg in errorMessages)
                {
                    try
                    {
                        writer.WriteLine("@error" + errMsg);
                        writer.Flush();
                        Console.Out.Flush();
                    }
                    catch { }
                }
            }
        }
        
        /// <summary>
        /// Serializes a PSObject to XML string
        /// </summary>
        public static string SerializeToXml(PSObject data)
        {
            // Returns null instead of throwing when serialization fails for any reason, including
            // a null argument.
            string xmlString = null;
            StringWriter stringWriter = null;
            
            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(data.GetType());
                stringWriter = new StringWriter();
                xmlSerializer.Serialize(stringWriter, data);
                xmlString = stringWriter.ToString();
            }
            catch (Exception)
            {
                xmlString = null;
            }
            finally
            {
                if (stringWriter != null)
                {
                    // Closed in finally so the writer is released even when serialization throws.
                    stringWriter.Close();
                }
            }

            return xmlString;
        }

        /// <summary>
        /// Decrypts an encrypted string using DES algorithm
        /// </summary>
        public static string Decrypt(string textToDecrypt)
        {
            try
            {
                // Starts empty and is replaced only after decryption completes.
                string decryptedString = "";
                string key = "12345678";
                string iv ="87654321";
                // Both strings are eight ASCII characters, so their UTF-8 bytes give the 8-byte
                // key and IV that DES requires.
                byte[] ivByteString = Encoding.UTF8.GetBytes(iv);
                byte[] keyBytes = Encoding.UTF8.GetBytes(key);
                
                // Spaces are turned back into plus signs before decoding. For example, "ab c="
                // becomes "ab+c=", restoring base64 text in which '+' was changed to a space.
                byte[] inputByteArray = Convert.FromBase64String(textToDecrypt.Replace(" ", "+"));

                using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
                {
                    using (MemoryStream mStream = new MemoryStream())
                    {
                        // The decryptor uses the provider's default mode and padding, CBC and
                        // PKCS7, so the ciphertext must have been produced with the same settings.
                        using (CryptoStream cStream = new CryptoStream(mStream, des.CreateDecryptor(keyBytes, ivByteString), CryptoStreamMode.Write))
                        {
                            cStream.Write(inputByteArray, 0, inputByteArray.Length);
                            // FlushFinalBlock processes the last block and strips its padding;
                            // reading the memory stream before this would miss the final bytes.
                            cStream.FlushFinalBlock();
                            decryptedString = Encoding.UTF8.GetString(mStream.ToArray());
                        }
                    }
                }
                
                return decryptedString;
            }
            catch (Exception ex)
            {
                // Any failure, such as bad base64, a wrong key or bad padding, is rethrown with a
                // prefixed message; the new exception's inner exception is the original's inner
                // exception, not the original itself.
                throw new Exception("Decryption failed: " + ex.Message, ex.InnerException);
            }
        }
    }
}
