using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using RenviRio;


namespace NorreLor
{
    /// <summary>
    /// Holds no state, so the methods can be called in any order except that the restore depends on
    /// an earlier save for the same port.
    /// </summary>
    public class SSLOperations
    {
        public static bool IsSSL(string host, string port)
        {
            // Builds the "Namespace.Class.Method" text once, so every log entry of this call
            // carries the same tag.
            MethodBase methodBase = MethodBase.GetCurrentMethod();
            string method = $"{methodBase.DeclaringType}.{methodBase.Name}";
            try
            {
                Process process = new Process();
                ProcessStartInfo startInfo = new ProcessStartInfo();

                // Shell execution must be off for standard output to be redirected; with it on,
                // Start would throw and the catch would return false.
                startInfo.UseShellExecute = false;
                startInfo.CreateNoWindow = true;
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                startInfo.RedirectStandardOutput = true;
                startInfo.FileName = "netsh.exe";
                startInfo.Arguments = "http show sslcert ipport=" + host + ":" + port;

                DebugFlowster.WriteInfo(method, "Checking SSL status for " + port + ". Executing: " + startInfo.FileName + " " + startInfo.Arguments);

                process.StartInfo = startInfo;
                process.Start();

                string output = "";
                // Reads until netsh closes its output. ReadLine drops line breaks, so lines are
                // joined with no separator; this is enough for a substring test but fuses the end
                // of one line with the start of the next.
                while (!process.StandardOutput.EndOfStream)
                {
                    output +=  process.StandardOutput.ReadLine();
                }
                DebugFlowster.WriteInfo(method, "netsh output: " + output);
                // Both sides are lowercased, so "LOCALHOST" matches "localhost" in the output.
                if (output.ToLower().Contains(host.ToLower()))
                {
                    DebugFlowster.WriteInfo(method, "Checking SSL status for " + port + " returned True");

                    return true;
                }

                DebugFlowster.WriteInfo(method, "Checking SSL status for " + port + " returned False");

                return false;
            }
            catch (Exception ex)
            {
                // A netsh.exe that cannot be started, or any other exception, is reported as "no
                // binding".
                DebugFlowster.WriteException(ex, method, "failed to run netsh");
                return false;
            }
        }

        /// <summary>
        /// Binds the certificate with the given thumbprint to host:port, naming the "my" store and
        /// a fresh random application id. Success means the combined output contains none of
        /// "error", "fehler" or "incorrect" in any case; an exception also gives false.
        /// </summary>
        public static bool EnableSSL(string host, string port, string thumbprint)
        {
            MethodBase methodBase = MethodBase.GetCurrentMethod();
            string method = $"{methodBase.DeclaringType}.{methodBase.Name}";

            // A new GUID on every call, so two enables of the same port never share an application
            // id.
            Guid guid = Guid.NewGuid();

            try
            {
                Process process = new Process();
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.UseShellExecute = false;
                startInfo.RedirectStandardOutput = true;
                startInfo.CreateNoWindow = true;
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                startInfo.FileName = "netsh.exe";

                // Encodes with Encoding.Default and decodes as UTF-8; plain ASCII hex digits come
                // through this round trip unchanged.
                byte[] tBytes = System.Text.Encoding.Default.GetBytes(thumbprint);
                thumbprint = System.Text.Encoding.UTF8.GetString(tBytes);

                // Removes every '?' and space, so a thumbprint typed as "ab cd ef" becomes
                // "abcdef".
                thumbprint = thumbprint.Replace("?", "").Replace(" ", "");

                string arguments = "";
                // In the format string "{{" and "}}" produce literal braces around {2}, so the
                // argument reads appid={guid} with the GUID in its hyphenated form.
                arguments = String.Format("http add sslcert ipport={0}:{1} appid={{{2}}} certhash={3} certstore=my", host, port, guid, thumbprint);

                // The logged command includes the thumbprint but no secret, since the certificate
                // is referenced only by hash.
                DebugFlowster.WriteInfo(method, "Enabling SSL for " + port + ". Executing: " + startInfo.FileName + " " + arguments);

                startInfo.Arguments =  arguments;

                process.StartInfo = startInfo;
                process.Start();

                string output = "";
                while (!process.StandardOutput.EndOfStream)
                {
                   output += process.StandardOutput.ReadLine();
                }
                // netsh is judged only by text, not by exit code; the German word covers
                // German-language systems, and all three checks are case-insensitive.
                if (!output.ToLower().Contains("error") && !output.ToLower().Contains("fehler") && !output.ToLower().Contains("incorrect"))
                {
                    DebugFlowster.WriteInfo(method, String.Format("Enable SSL on port {0} done: {1}", port, output));

                    return true;
                }

                DebugFlowster.WriteInfo(method, String.Format("Enable SSL on port {0} failed: {1}", port, output));

                return false;
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, method, "failed to run netsh");
                return false;
            }
        }

        /// <summary>
        /// Removes the binding for host:port and applies the same error-word test as EnableSSL to
        /// decide success.
        /// </summary>
        public static bool DisableSSL(string host, string port)
        {
            MethodBase methodBase = MethodBase.GetCurrentMethod();
            string method = $"{methodBase.DeclaringType}.{methodBase.Name}";

            try
            {
                Process process = new Process();
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.UseShellExecute = false;
                startInfo.CreateNoWindow = true;
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                startInfo.RedirectStandardOutput = true;
                startInfo.FileName = "netsh.exe";
                startInfo.Arguments = "http delete sslcert ipport=" + host + ":" + port;

                DebugFlowster.WriteInfo(method, "Disabling SSL for " + port + ". Executing: " + startInfo.FileName + " " + startInfo.Arguments);

                process.StartInfo = startInfo;
                process.Start();
                string output =  "";
                while (!process.StandardOutput.EndOfStream)
                {
                   output += process.StandardOutput.ReadLine();
                }
                if (!output.ToLower().Contains("error") && !output.ToLower().Contains("fehler") && !output.ToLower().Contains("incorrect"))
                {
                    DebugFlowster.WriteInfo(method, String.Format("Disable SSL on port {0} done: {1}", port, output));

                    return true;
                }

                DebugFlowster.WriteInfo(method, String.Format("Disable SSL on port {0} failed: {1}", port, output));

                return false;
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, method, "failed to run netsh");
                return false;
            }
        }

        /// <summary>
        /// Loads the certificate file with its password and returns the Thumbprint property, the
        /// certificate's SHA-1 hash as 40 uppercase hex characters. On any failure, such as a wrong
        /// password or a missing file, it returns "notRetrieved", so callers must compare against
        /// that text rather than test for null.
        /// </summary>
        public static string GetCertThumbprint(string certPath, string password)
        {
            MethodBase methodBase = MethodBase.GetCurrentMethod();
            string method = $"{methodBase.DeclaringType}.{methodBase.Name}";
            DebugFlowster.WriteInfo(method, "certPath: " + certPath);
            try
            {
                X509Certificate2 cert = new X509Certificate2();
                cert.Import(certPath, password, X509KeyStorageFlags.DefaultKeySet);
                return cert.Thumbprint;
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, method, "failed to get certificate thumbprint");
                return "notRetrieved";
            }
        }

        public static void SaveAttachedCertificateDetailsToFile(string port)
        {
            MethodBase methodBase = MethodBase.GetCurrentMethod();
            string method = $"{methodBase.DeclaringType}.{methodBase.Name}";
            try
            {
                Process process = new Process();
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.UseShellExecute = false;
                startInfo.CreateNoWindow = true;
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                startInfo.RedirectStandardOutput = true;
                startInfo.FileName = "netsh.exe";
                startInfo.Arguments = "http show sslcert ipport=0.0.0.0:" + port;


                DebugFlowster.WriteInfo(method, "Checking SSL status for " + port + ". Executing: " + startInfo.FileName + " " + startInfo.Arguments);

                process.StartInfo = startInfo;
                process.Start();


                List<string> netsh_output = new List<string>();
                while (!process.StandardOutput.EndOfStream)
                {
                    netsh_output.Add(process.StandardOutput.ReadLine());
                }

                // Must build the same path as GetCertificateDetailsFromFiles, or the restore will
                // not find the file.
                string commonAppData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData).ToString();
                string flowsterDir = System.IO.Path.Combine(commonAppData, "Flowster Solutions", "Flowster Studio");
                string fileName = System.IO.Path.Combine(flowsterDir, port + "_sslcert.txt");

                // Neither File.Create nor StreamWriter creates the folder, so the directory must
                // already exist or the catch runs.
                if (!File.Exists(fileName))
                    File.Create(fileName).Dispose();
                // StreamWriter opened this way truncates the file, so each save replaces the
                // previous one for that port.
                using (TextWriter tw = new StreamWriter(fileName))
                {
                    foreach (string line in netsh_output)
                    {
                        // The English and German label checks are independent; lines matching none
                        // of the three pairs are dropped. Removing all spaces turns "
                        // Certificate Hash   : abcd" into "CertificateHash:abcd", the form the
                        // restore searches for.
                        if (line.ToLower().Contains("certificate hash") || line.ToLower().Contains("zertifikathash"))
                        {
                            tw.WriteLine(line.Replace(" ", ""));
                        }
                        if (line.ToLower().Contains("application id") || line.ToLower().Contains("anwendungs-id"))
                        {
                            tw.WriteLine(line.Replace(" ", ""));
                        }
                        if (line.ToLower().Contains("certificate store name") || line.ToLower().Contains("zertifikatspeichername"))
                        {
                            tw.WriteLine(line.Replace(" ", ""));
                        }
                    }
                }
                DebugFlowster.WriteInfo(method, "Successfully saved ssl cert data for port " + port + " to file " + fileName + ".");
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, method, "failed to run netsh");
                // The exception also goes to the console, since the method has no return value to
                // signal failure.
                Console.WriteLine(ex);
            }
        }

        public static bool RestorePreviouslyUsedSslCert(string port)
        {
            MethodBase methodBase = MethodBase.GetCurrentMethod();
            string method = $"{methodBase.DeclaringType}.{methodBase.Name}";

            List<string> SslCertData = GetCertificateDetailsFromFiles(port);
            // The list is never null here, because GetCertificateDetailsFromFiles always returns a
            // list.
            DebugFlowster.WriteInfo(method, "retrieved sslcert info for port " + port + ":" + string.Join(System.Environment.NewLine, SslCertData.ToArray()));

            string applicationID = string.Empty;
            string certificateHash = string.Empty;
            string certificateStoreName = string.Empty;
            if (SslCertData != null && SslCertData.Count > 0)
            {
                foreach (string line in SslCertData)
                {
                    // Labels are searched without spaces because the save removed them. If a label
                    // appears twice, the later line wins.
                    if (line.ToLower().Contains("certificatehash") || line.ToLower().Contains("zertifikathash"))
                    {
                        // Takes the text between the first and second colon, so
                        // "CertificateHash:abcd" gives "abcd".
                        certificateHash = line.Split(new char[] { ':' })[1];
                    }
                    if (line.ToLower().Contains("applicationid") || line.ToLower().Contains("anwendungs-id"))
                    {
                        applicationID = line.Split(new char[] { ':' })[1];
                    }
                    if (line.ToLower().Contains("certificatestorename") || line.ToLower().Contains("zertifikatspeichername"))
                    {
                        certificateStoreName = line.Split(new char[] { ':' })[1];
                    }

                }
            }

            try
            {
                Process process = new Process();
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.UseShellExecute = false;
                startInfo.RedirectStandardOutput = true;
                startInfo.CreateNoWindow = true;
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                startInfo.FileName = "netsh.exe";

                // The appid is used exactly as saved, with no braces added, unlike the format used
                // in EnableSSL.
                startInfo.Arguments = "http add sslcert ipport=0.0.0.0:" + port + " appid=" + applicationID + " certhash=" + certificateHash + " certstore=" + certificateStoreName;

                process.StartInfo = startInfo;
                process.Start();

                string output = "";
                while (!process.StandardOutput.EndOfStream)
                {
                    output += process.StandardOutput.ReadLine();
                }
                // Uses the same English and German error-word test as EnableSSL and DisableSSL.
                if (!output.ToLower().Contains("error") && !output.ToLower().Contains("fehler") && !output.ToLower().Contains("incorrect"))
                {
                    DebugFlowster.WriteInfo(method, String.Format("Enable SSL on port {0} done: {1}", port, output));

                    return true;
                }

                DebugFlowster.WriteInfo(method, String.Format("Enable SSL on port {0} failed: {1}", port, output));

                return false;
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, method, "failed to run netsh");
                return false;
            }
        }

        /// <summary>
        /// Returns every line of "&lt;port&gt;_sslcert.txt" in order, or an empty list when the
        /// file is missing; it never returns null.
        /// </summary>
        public static List<string> GetCertificateDetailsFromFiles(string port)
        {
            MethodBase methodBase = MethodBase.GetCurrentMethod();
            string method = $"{methodBase.DeclaringType}.{methodBase.Name}";

            List<string> sslCertData = new List<string>();

            string commonAppData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData).ToString();
            string flowsterDir = System.IO.Path.Combine(commonAppData, "Flowster Solutions", "Flowster Studio");
            string fileName = System.IO.Path.Combine(flowsterDir, port+"_sslcert.txt");

            DebugFlowster.WriteInfo(method, fileName + " found. retrieving data");
            {
                if (File.Exists(fileName))
                {
                    // The name File here is a local array, so the read must spell out
                    // System.IO.File.
                    var File = System.IO.File.ReadAllLines(fileName);
                    foreach (var line in File)
                    {
                        sslCertData.Add(line);
                    }
                }
                else
                {
                    Console.WriteLine(fileName + " doesn't exist...");
                }
            }

            return sslCertData;
        }
    }
}
