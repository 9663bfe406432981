/*
 * Runs PowerShell scripts in two ways and supplies helpers for the data they exchange.
 * RunPowerShell copies a configured executable to a per-call file and writes the script beside it,
 * encrypted with SecOperation. It starts the copy with anonymous pipe handles, sends the Base64
 * binary-serialized parameters over one pipe, and reads Base64 results or "@error" lines back over
 * the other until the child closes it. RunExternalPowerShell instead runs a script file in a local
 * runspace inside this process. Both return a PsResult of responses and error strings, catching
 * exceptions instead of throwing.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.DesignPool.ParameterEditors.Classes;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Design;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.ServiceProcess;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using RALVIDOR.Flowster.ActivityLibrary.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.Classes
{
        public static class PowershellHelper
        {
            public static PsResult RunPowerShell(Dictionary<string, object> sessionVariables, Dictionary<string, object> scriptParameters, string script, string remoteMachine = null, int remoteMachinePort = 5985, string remoteUser = null, string remotePass = null)
            {
                System.Console.WriteLine("RunPowerShell");

            Collection<PSObject> Responses = new Collection<PSObject>();

            var PowerShellInstances = new List<PowerShell>();

            var AsyncResults = new List<IAsyncResult>();

            var Errors = new Collection<string>();

            object[] listparams = new object[7];
            listparams[0] = sessionVariables;
            listparams[1] = scriptParameters;
            listparams[2] = "script";
            listparams[3] = remoteMachine;
            listparams[4] = remoteMachinePort;
            listparams[5] = remoteUser;
            // The password is encrypted with SecOperation only when non-empty; null or empty is
            // sent unchanged.
            listparams[6] = !string.IsNullOrEmpty(remotePass) ? SecOperation.Encrypt(remotePass) : remotePass;
            try
            {
                // Two one-way pipes: the child reads from writeStream and writes to readStream.
                // Inheritable handles let the started process open them from the handle strings
                // passed on its command line.
                AnonymousPipeServerStream writeStream = new AnonymousPipeServerStream(PipeDirection.Out, HandleInheritability.Inheritable);
                AnonymousPipeServerStream readStream = new AnonymousPipeServerStream(PipeDirection.In, HandleInheritability.Inheritable);
                // PSexepath comes from app settings and is resolved against the application base
                // directory; a missing setting makes Path.Combine throw, which the outer catch
                // reports.
                string PSexepath = System.Configuration.ConfigurationManager.AppSettings["PSexepath"];
                string FilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, PSexepath);

                string pipeReadValue = writeStream.GetClientHandleAsString();
                string pipeWriteValue = readStream.GetClientHandleAsString();
                // If no "__@wfid@__" entry exists, FirstOrDefault gives a default pair whose Value
                // is null, so the names read "WF_Activity<guid>" and an empty id argument is
                // passed.
                var WFID = scriptParameters.FirstOrDefault(v => v.Key.ToString() == "__@wfid@__");

                string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                if (!Directory.Exists(Path.Combine(folderPath, @"powershellprocs\")))
                    Directory.CreateDirectory(Path.Combine(folderPath, @"powershellprocs\"));
                var SourcePath = FilePath;
                // A fresh GUID per call keeps file names distinct even for the same workflow, e.g.
                // id 42 gives WF42_Activity<guid>.exe and WF42_Activity<guid>.ps1.
                Guid g = Guid.NewGuid();
                var DestFileName = string.Format("WF{0}_Activity{1}.exe", WFID.Value, g);
                var ScriptPath = string.Format("WF{0}_Activity{1}.ps1", WFID.Value, g);
                string destinationpath = Path.Combine(folderPath, @"powershellprocs\");
                var DestFilePath = Path.Combine(destinationpath, DestFileName);
                var DestScriptPath = Path.Combine(destinationpath, ScriptPath);
           
                if (!File.Exists(DestFilePath))
                    File.Copy(SourcePath, DestFilePath);
                // Only the encrypted script is written to disk; the child receives its path as the
                // last, quoted argument.
                var secureScript = SecOperation.Encrypt(script);
                File.WriteAllText(DestScriptPath, secureScript);
                // Arguments in order: the client end of the outgoing pipe, the client end of the
                // incoming pipe, the workflow id and the quoted script path.
                var processStartInfo = new ProcessStartInfo(DestFilePath, pipeReadValue + " " + pipeWriteValue + " " + WFID.Value?.ToString() + " \"" + DestScriptPath + "\"")
                {
                    CreateNoWindow = true,
                    RedirectStandardOutput = true,
                    UseShellExecute = false
                };
                Process proc = Process.Start(processStartInfo);
                var procid = proc.Id;
                // The parent must drop its copies of the client handles after the child has
                // started; otherwise a writer would stay open here and ReadLine below would never
                // return null.
                writeStream.DisposeLocalCopyOfClientHandle();
                readStream.DisposeLocalCopyOfClientHandle();

                // All seven parameters go as one Base64 line of a BinaryFormatter-serialized
                // object array. Disposing the writer closes the outgoing pipe, which marks the end
                // of the child's input.
                using (var sw = new StreamWriter(writeStream))

                {
                    try
                    {
                        System.IO.MemoryStream memStream = new System.IO.MemoryStream();
                        BinaryFormatter binForm = new BinaryFormatter();
                        binForm.Serialize(memStream, listparams);
                        memStream.Flush();
                        memStream.Position = 0;
                        var inputASstring = Convert.ToBase64String(memStream.ToArray());
                        sw.WriteLine(inputASstring);
                        sw.Flush();
                        Console.Out.Flush();
                    }
                    catch (Exception ee)
                    {
                        // A serialization failure is recorded, but the method still goes on to
                        // read the child's output.
                        Errors.Add(ee.ToString());
                    }
                }

                using (StreamReader sr = new StreamReader(readStream))
                {
                    string temp;
                    // Reads until the child closes its end of the incoming pipe.
                    while ((temp = sr.ReadLine()) != null)
                    {

                        Console.Out.Flush();
                        // Lines containing "@error" carry error text with the marker removed;
                        // every other line is decoded as URL-safe Base64 of a binary-serialized
                        // PSObject.
                        if (!temp.Contains("@error"))
                        {
                            try
                            {
                                MemoryStream m1 = new MemoryStream(DecodeUrlBase64(temp));
                                BinaryFormatter m2 = new BinaryFormatter();
                                // A payload of another type becomes null through the as cast and
                                // is still added to Responses.
                                var o = m2.Deserialize(m1) as PSObject;

                                Responses.Add(o);
                            }
                            catch (Exception eee)
                            {
                                Errors.Add(eee.ToString());
                            }
                        }
                        else
                        {
                            Errors.Add(temp.Replace("@error", ""));
                        }

                    }

                }
                // The child is awaited only after its output pipe has reached end of stream.
                proc.WaitForExit();
                proc.Close();
                Console.WriteLine("Client execution finished");
                try
                {
                    // The id captured at start is looked up again and any process listed under it
                    // is killed; failures here are ignored.
                    var delprocess = GetProcByID(procid);
                    if (delprocess != null)
                    {
                        delprocess.Kill();
                    }
                }
                catch { }
                try
                {
                    // Only the script file is removed at once; the executable copies stay until
                    // the sweep below.
                    File.Delete(DestScriptPath);

                }
                catch { }
                try
                {
                    DirectoryInfo d = new DirectoryInfo(destinationpath);
                    foreach (var file in d.GetFiles())
                    {
                        // The sweep covers the whole folder: any file created more than two days
                        // ago is deleted, including earlier executable copies (e.g. one made three
                        // days back). Files that can't be deleted are skipped.
                        if (file.CreationTime < DateTime.Now.AddDays(-2))
                        {
                            try
                            {
                                file.Delete();
                            }
                            catch { }
                        }

                    }
                }
                catch { }
                
            }
                

            catch (Exception ex)
            {
                // Such a result carries just this exception's text and leaves Response unset.
                return new PsResult { Errors = new Collection<string> { ex.ToString() } };
            }
            return new PsResult { Response = Responses, Errors = Errors };
            }
            /// <summary>
            /// Runs the script at filePath in a new local runspace. Only entries of scriptParams
            /// whose Name also appears in list become parameters, and sendConfirm adds Confirm set
            /// to false. If the run records errors, its output is dropped in favour of those
            /// errors.
            /// </summary>
            public static PsResult RunExternalPowerShell(string filePath, List<NameObjectValuePair> list, List<NameObjectValuePair> scriptParams, bool sendConfirm)
            {
                var Responses = new Collection<PSObject>();

                var PowerShellInstances = new List<PowerShell>();

                var AsyncResults = new List<IAsyncResult>();

                var Errors = new Collection<string>();

                try
                {
                    using (var runspace = RunspaceFactory.CreateRunspace())
                    {
                        runspace.Open();
                        using (var psInstance = PowerShell.Create())
                        {
                            psInstance.Runspace = runspace;
                            var command = new Command(filePath);
                            foreach (var item in scriptParams)
                            {

                                if (list.Any(x => x.Name == item.Name))
                                {
                                    command.Parameters.Add(item.Name, item.Value);
                                }
                                
                            }
                            if (sendConfirm)
                            {
                                command.Parameters.Add("Confirm", false);
                            }
                            psInstance.Commands.AddCommand(command);

                            PowerShellInstances.Add(psInstance);
                            // Exactly one instance is started, so the loop below makes a single
                            // pass, and EndInvoke blocks until the script finishes.
                            AsyncResults.Add(psInstance.BeginInvoke());

                            for (var i = 0; i < PowerShellInstances.Count; i++)
                            {
                                var output = PowerShellInstances[i].EndInvoke(AsyncResults[i]);

                                // When error records exist, the method returns them alone, and
                                // output produced before the error is discarded.
                                if (PowerShellInstances[i].HadErrors)
                                {
                                    if (PowerShellInstances[i].Streams != null && PowerShellInstances[i].Streams.Error != null && PowerShellInstances[i].Streams.Error.Count > 0)
                                    {
                                        try
                                        {
                                            foreach (var error in PowerShellInstances[i].Streams.Error)
                                            {
                                                Errors.Add(error.Exception.ToString());
                                            }
                                        }
                                        catch { }
                                        if (Errors.Any())
                                        {
                                            return new PsResult { Errors = Errors };
                                        }
                                    }
                                }
                                // Null items and items without a base object are skipped. A
                                // ServiceController is replaced by its ServiceName converted to
                                // PSObject; every other item is kept as is.
                                foreach (var outputItem in output.Where(x => x != null && x.ImmediateBaseObject != null))
                                {
                                    if (outputItem.ImmediateBaseObject.GetType().Name != "ServiceController")
                                    {
                                        PSObject item = outputItem;
                                        Responses.Add(item);
                                    }
                                    else
                                    {
                                        PSObject item = new PSObject();
                                        item = (PSObject)((ServiceController)outputItem.ImmediateBaseObject).ServiceName;
                                        Responses.Add(item);
                                    }
                                }
                            }

                        }

                    }

                }
                catch (Exception ex)
                {
                   
                    // Exceptions while opening the runspace or invoking the script surface here as
                    // the only error text.
                    return new PsResult { Errors = new Collection<string> { ex.ToString() } };
                }

                return new PsResult { Response = Responses, Errors = Errors };
            }
            /// <summary>
            /// Scans the full process list and returns null when no process has that id.
            /// </summary>
            public static Process GetProcByID(int id)
            {
                return Process.GetProcesses().FirstOrDefault(pr => pr.Id == id);
            }
        /// <summary>
        /// Maps the URL-safe alphabet back to standard Base64 and pads to a multiple of four, e.g.
        /// "ab-_cd" (6 chars) becomes "ab+/cd==" (8 chars).
        /// </summary>
        public static byte[] DecodeUrlBase64(string s)
        {
            s = s.Replace('-', '+').Replace('_', '/').PadRight(4 * ((s.Length + 3) / 4), '=');
            return Convert.FromBase64String(s);
        }
        /// <summary>
        /// Drops one trailing '=' when the length leaves remainder 1 modulo 4, e.g. "abcd=" (5
        /// chars) becomes "abcd"; other strings are returned unchanged.
        /// </summary>
        public static string Repad(string base64)
        {
            int mod4 = base64.Length % 4;
            if (mod4 == 1 && base64[base64.Length - 1] == '=')
                return base64.Substring(0, base64.Length - 1);
            return base64;
        }
        /// <summary>
        /// The serializer is built for the runtime type of data, so a null argument throws.
        /// </summary>
        public static string SerializeToXml(PSObject data)
            {
                StringWriter stringWriter = null;
                XmlSerializer xmlSerializer = new XmlSerializer(data.GetType());
                // Serializes an object into an Xml String
                stringWriter = new StringWriter();
                xmlSerializer.Serialize(stringWriter, data);

                string stringSerial = stringWriter.ToString();
                stringWriter.Close();
                return stringSerial;
            }
            /// <summary>
            /// Reads XML written for PSObject back and casts the result to PSObject.
            /// </summary>
            public static PSObject DeserializeFromXML(string xmlData)
            {
                StringReader stringReader = null;
                XmlSerializer xmlDeserializer = new XmlSerializer(typeof(System.Management.Automation.PSObject));
                stringReader = new StringReader(xmlData);
                PSObject person = (PSObject)xmlDeserializer.Deserialize(stringReader);
                stringReader.Close();
                return person;
            }
        }
    /// <summary>
    /// Symmetric DES over UTF-8 text with Base64 output. Both methods build the same key and IV
    /// from fixed string literals, so text from Encrypt decodes only with this Decrypt, and a
    /// change to the pair must be made in both.
    /// </summary>
    public class SecOperation
    {
        /// <summary>
        ///     Encrypt the string.
        /// </summary>
        /// <param name="textToEncrypt">Input Text</param>
        public static string Encrypt(string textToEncrypt)
        {
            try
            {
                string toReturn = "";
                string publickey = "12345678";
                string secretkey = "87654321";
                byte[] secretkeyByte = { };
                secretkeyByte = System.Text.Encoding.UTF8.GetBytes(secretkey);
                byte[] publickeybyte = { };
                publickeybyte = System.Text.Encoding.UTF8.GetBytes(publickey);
                MemoryStream ms = null;
                CryptoStream cs = null;
                byte[] inputbyteArray = System.Text.Encoding.UTF8.GetBytes(textToEncrypt);
                using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
                {
                    ms = new MemoryStream();
                    cs = new CryptoStream(ms, des.CreateEncryptor(publickeybyte, secretkeyByte), CryptoStreamMode.Write);
                    cs.Write(inputbyteArray, 0, inputbyteArray.Length);
                    cs.FlushFinalBlock();
                    toReturn = Convert.ToBase64String(ms.ToArray());
                }
                return toReturn;
            }
            catch (Exception ex)
            {
                // The rethrow keeps the message and inner exception of the caught error, but not
                // that error itself or its stack trace.
                throw new Exception(ex.Message, ex.InnerException);
            }
        }
        /// <summary>
        ///     Decrypt the string.
        /// </summary>
        /// <param name="textToDecrypt">Input Text</param>
        public static string Decrypt(string textToDecrypt)
        {
            try
            {
                string toReturn = "";
                string publickey = "12345678";
                string secretkey = "87654321";
                byte[] privatekeyByte = { };
                privatekeyByte = System.Text.Encoding.UTF8.GetBytes(secretkey);
                byte[] publickeybyte = { };
                publickeybyte = System.Text.Encoding.UTF8.GetBytes(publickey);
                MemoryStream ms = null;
                CryptoStream cs = null;
                // Spaces are turned back into '+' before decoding, so Base64 whose plus signs were
                // turned into spaces still decodes.
                byte[] inputbyteArray = new byte[textToDecrypt.Replace(" ", "+").Length];
                inputbyteArray = Convert.FromBase64String(textToDecrypt.Replace(" ", "+"));
                using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
                {
                    ms = new MemoryStream();
                    cs = new CryptoStream(ms, des.CreateDecryptor(publickeybyte, privatekeyByte), CryptoStreamMode.Write);
                    cs.Write(inputbyteArray, 0, inputbyteArray.Length);
                    cs.FlushFinalBlock();
                    toReturn = System.Text.Encoding.UTF8.GetString(ms.ToArray());
                }
                return toReturn;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }
    }
    }
