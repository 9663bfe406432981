/*
 * Runs PowerShell for a tenant, either locally or on a named server through Invoke-Command with a
 * credential, and sends HTML mail through Send-MailMessage. Execute and ExecuteGrid follow the
 * same sequence: decrypt the stored password, create and open a runspace, attach one PowerShell
 * pipeline, start it with BeginInvoke, wait on EndInvoke, then dispose the pipeline and close the
 * runspace before shaping results. Execute turns each output object into its string form, while
 * ExecuteGrid flattens chosen properties of each object into one list. Passwords arrive
 * AES-encrypted and are decrypted with the key returned by Globals.GetString(Globals.lsb); the
 * only state the instance holds is its NLog logger.
 */
using RALVIDOR.Flowster.CompatibilityService.Interfaces;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Mail;
using NLog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Reflection;
using System.Security;
using System.Linq;
using System.ServiceProcess;
using System.Net;
using System.Text;
using System.Net.Mail;
using System.Threading.Tasks;


namespace RALVIDOR.Flowster.CompatibilityService.BL.Services
{
    public class PowerShellScriptService : IPowershellScriptControllerService
    {
        private readonly ILogger _logger;

        public PowerShellScriptService()
        {
            _logger = LogManager.GetCurrentClassLogger();
        }
        #region Execute
        /// <summary>
        /// Returns an empty list for a null or empty script without creating a runspace. Otherwise
        /// the returned list holds either one error message from the step that failed, or the
        /// string form of every output object. An empty serverName means run locally; any other
        /// value means remote execution with username and the encrypted password.
        /// </summary>
        public List<string> Execute(string script, int tenantId, string serverName = "", string username = "",string password="")
        {
            if (string.IsNullOrEmpty(script))
            {
                return new List<string>();
            }

            List<string> _errors = new List<string>();
            string pwd = "";
            // A failed decryption is only logged; pwd stays empty, and an empty pwd later keeps
            // the remote branch from being taken.
            try
            {
                if (password != "")
                {
                    pwd = Decrypt.WithAES(password, Globals.GetString(Globals.lsb));
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Execute RunPSScript() on tenantId " + tenantId.ToString());
            }

            try
            {
                var output = new Collection<PSObject>();
                List<PowerShell> pss;
                List<IAsyncResult> iasyncs;
                try
                {
                    output = new Collection<PSObject>();
                    pss = new List<PowerShell>();
                    iasyncs = new List<IAsyncResult>();
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "ExecutePSS() on tenantId " + tenantId.ToString());
                    _errors.Add("Administration error: Collections declaration");
                    return _errors;
                };
                Runspace runspace;
                try
                {
                    runspace = RunspaceFactory.CreateRunspace();
                    if (runspace == null)
                    {
                        _errors.Add("Administration error: Null runspace");
                        return _errors;
                    }


                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "ExecutePSS1() on tenantId " + tenantId.ToString());
                    _errors.Add("Administration error: RunSpace creation");
                    return _errors;
                }
                try
                {
                    // Open must succeed before a pipeline is attached; on failure the runspace is
                    // disposed here because nothing else refers to it yet.
                    runspace.Open();
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "ExecutePSS2() on tenantId " + tenantId.ToString());
                    _errors.Add("Administration error: RunSpace open");
                    runspace.Dispose();
                    return _errors;
                }
                PowerShell ps;
                try
                {
                    ps = PowerShell.Create();
                    if (ps == null)
                    {
                        _errors.Add("Administration error: Null powershell object");
                        return _errors;
                    }
                    // Binding the pipeline to this runspace means the later Close and Dispose of
                    // the runspace end the session the script ran in.
                    ps.Runspace = runspace;

                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "ExecutePSS3() on tenantId " + tenantId.ToString());
                    _errors.Add("Administration error: PowerShell creation");
                    return _errors;
                }

                try
                {
                    // Local mode: the script text is added unchanged and runs in this process's
                    // runspace.
                    if (serverName == "")
                    {
                        ps.AddScript(script);
                    }
                    // The decrypted password is copied character by character into a SecureString
                    // because PSCredential takes only that type; with an empty pwd it stays empty.
                    var securepwd = new SecureString();
                    for (int i = 0; i < pwd.Length; i++)
                    {
                        securepwd.AppendChar(pwd[i]);
                    };
                    // Remote mode needs all three values. When a server name is given but the
                    // username or the decrypted password is empty, neither this branch nor the
                    // local one adds a command.
                    if (serverName != "" && pwd != "" && username != "")
                    {
                        var Credentials = new PSCredential(@username, securepwd);
                        // Single quotes are doubled so the name stays inside the single-quoted
                        // PowerShell literal below; for example srv'01 becomes 'srv''01'.
                        var quotedServerName = (serverName ?? "").Replace("'", "''");
                        // Set-Variable stores the credential as $cred in the runspace so the
                        // following script can pass it to Invoke-Command. The user script is
                        // placed inside the -ScriptBlock braces, and its result, held in $a, is
                        // written out by echo.
                        ps.AddCommand("Set-Variable");
                        ps.AddParameter("Name", "cred");
                        ps.AddParameter("Value", Credentials);
                        ps.AddScript("$a = Invoke-Command -ComputerName '" + quotedServerName + "' -Credential $cred -ScriptBlock {" + script + "}");
                        ps.AddScript("echo $a");
                    }

                    // Exactly one pipeline and one async handle are added, so the loop below runs
                    // once; the two lists stay index-aligned.
                    pss.Add(ps);
                    iasyncs.Add(ps.BeginInvoke());
                }
                catch (Exception ex)
                {

                    _logger.Error(ex, "ExecutePSS4() on tenantId " + tenantId.ToString());
                    _errors.Add("Administration error: Powershell object and script run (BeginInvoke)");
                    ps.Dispose();
                    return _errors;
                }
                for (int i = 0; i < pss.Count; i++)
                {
                    try
                    {
                        // EndInvoke blocks until the script finishes and rethrows a failure of the
                        // pipeline, which lands in the catch below.
                        var results = pss[i].EndInvoke(iasyncs[i]);
                        if (results != null)
                            foreach (PSObject result in results)
                            {
                                // The check compares the type's simple name. ServiceController
                                // results are replaced by a PSObject holding only the service
                                // name, so the string output lists names; every other object is
                                // kept as returned.
                                var item = ((PSObject)result).ImmediateBaseObject.GetType().Name;
                                if (item != "ServiceController")
                                {
                                    var objectt = (PSObject)result;
                                    output.Add(objectt);
                                }
                                else
                                {
                                    var objectt = new PSObject();
                                    objectt = (PSObject)((ServiceController)result.ImmediateBaseObject).ServiceName;
                                    output.Add(objectt);
                                }
                            }
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex, "ExecutePSS5() on tenantId " + tenantId.ToString());
                        _errors.Add("Administration error: PSCommand.EndInvoke and Output loop");
                        ps.Dispose();
                        return _errors;
                    }
                }

                try
                {
                    // Cleanup runs before output is converted to strings, so a failure here
                    // returns only the dispose message and no script output.
                    if (ps != null)
                    {
                        ps.Dispose();
                    }
                    if (runspace != null)
                    {
                        runspace.Close();
                        runspace.Dispose();
                    }
                    runspace = null;
                    ps = null;
                }
                catch (Exception ex)
                {
                    _errors.Add("Dispose error" + ex.ToString());
                    return _errors;
                }
                try
                {
                    // Script output goes into the same list used for error messages, one string
                    // per object in output order; a script that writes nothing yields an empty
                    // list.
                    foreach (var item in output)
                    {
                        _errors.Add(item.ToString());
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "ExecutePSS6() on tenantId " + tenantId.ToString());
                    _errors.Add("Output foreach exception" + ex.Message + ex.InnerException + ex.Source + ex.StackTrace);
                    return _errors;
                }


            }
            catch (Exception e)
            {
                // Catches whatever the inner blocks did not, and appends message, inner exception,
                // source and stack trace as one string.
                _logger.Error(e, "ExecutePSS7() on tenantId " + tenantId.ToString());
                _errors.Add("Administration General Exception: " + e.Message + e.InnerException + e.Source + e.StackTrace);

            }
            return _errors;
        }
        #endregion

        #region Execute Grid
        /// <summary>
        /// Uses the same setup and remote handling as Execute, but returns a flat list of cell
        /// values. For each non-string result it adds one value per entry of columns, in order. For
        /// example, columns Name and Status with two objects give Name1, Status1, Name2, Status2.
        /// String results are split on separator instead. Setup failures return the error list;
        /// later failures are only logged, and the values gathered so far are returned.
        /// </summary>
        public List<string> ExecuteGrid(string script, string[] columns, string separator, int tenantId, string serverName="", string username = "", string password = "")
        {
            if (string.IsNullOrEmpty(script))
            {
                return new List<string>();
            }

            List<string> _errors = new List<string>();
            List<string> data = new List<string>();
            string pwd = "";
            // A decryption failure is only logged, leaving pwd empty.
            try
            {
                if (password != "")
                {
                    pwd = Decrypt.WithAES(password, Globals.GetString(Globals.lsb));
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "RunPSScriptGrid() on tenantId " + tenantId.ToString());
            }

            try
            {
                var output = new Collection<PSObject>();
                List<PowerShell> pss;
                List<IAsyncResult> iasyncs;
                try
                {
                    output = new Collection<PSObject>();
                    pss = new List<PowerShell>();
                    iasyncs = new List<IAsyncResult>();

                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "RunPSScriptGrid1() on tenantId " + tenantId.ToString());
                    _errors.Add("Administration error: Collections declaration");
                    return _errors;
                };
                Runspace runspace;
                try
                {
                    runspace = RunspaceFactory.CreateRunspace();
                    if (runspace == null)
                    {
                        _errors.Add("Administration error: Null runspace");
                        return _errors;
                    }


                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "RunPSScriptGrid2() on tenantId " + tenantId.ToString());
                    _errors.Add("Administration error: RunSpace creation");
                    return _errors;
                }
                try
                {
                    runspace.Open();
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "RunPSScriptGrid3() on tenantId " + tenantId.ToString());
                    _errors.Add("Administration error: RunSpace open");
                    return _errors;
                }
                PowerShell ps;
                try
                {
                    ps = PowerShell.Create();
                    if (ps == null)
                    {
                        _errors.Add("Administration error: Null powershell object");
                        return _errors;
                    }
                    ps.Runspace = runspace;

                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "RunPSScriptGrid4() on tenantId " + tenantId.ToString());
                    _errors.Add("Administration error: PowerShell creation");
                    return _errors;
                }

                try
                {
                    if (serverName == "")
                    { 
                        ps.AddScript(script); 
                    }
                    var securepwd = new SecureString();
                    for (int i = 0; i < pwd.Length; i++)
                    {
                        securepwd.AppendChar(pwd[i]);
                    };
                    if (serverName != "" && pwd != "" && username != "")
                    {
                        var Credentials = new PSCredential(@username, securepwd);
                        var quotedServerName = (serverName ?? "").Replace("'", "''");
                        ps.AddCommand("Set-Variable");
                        ps.AddParameter("Name", "cred");
                        ps.AddParameter("Value", Credentials);
                        ps.AddScript("$a = Invoke-Command -ComputerName '" + quotedServerName + "' -Credential $cred -ScriptBlock {" + script + "}");
                        ps.AddScript("echo $a");
                    }
                    pss.Add(ps);
                    iasyncs.Add(ps.BeginInvoke());
                }
                catch (Exception ex)
                {

                    _logger.Error(ex, "RunPSScriptGrid5() on tenantId " + tenantId.ToString());
                    _errors.Add("Administration error: Powershell object and script run (BeginInvoke)");
                    return _errors;

                }
                for (int i = 0; i < pss.Count; i++)
                {
                    try
                    {
                        var results = pss[i].EndInvoke(iasyncs[i]);
                        if (results != null)
                            foreach (PSObject result in results)
                            {
                                var result2 = result;
                                // String output is treated as text that is already formatted; it
                                // is split into cells rather than read column by column.
                                if (!(result.BaseObject is string))
                                {
                                    var item = ((PSObject)result).ImmediateBaseObject.GetType().Name;

                                    if (item != "ServiceController")
                                    {
                                        foreach (string column in columns)
                                        {
                                            try
                                            {
                                                if (result2.BaseObject != null)
                                                {
                                                    // Reflection on the CLR type is tried first. When
                                                    // the type has no such property, the PowerShell
                                                    // property set is searched, which covers members
                                                    // that exist only on the PSObject, such as those
                                                    // produced by Select-Object.
                                                    var property = result2.BaseObject.GetType().GetProperty(column);
                                                    if (property != null)
                                                    {
                                                        var value = property.GetValue(result2.BaseObject);
                                                        data.Add(value.ToString());
                                                    }
                                                    else
                                                    {
                                                        // When neither lookup finds the column, nothing is
                                                        // added for that cell, so later values in the flat
                                                        // list shift left by one.
                                                        var pso = result2.Properties.FirstOrDefault(a => a.Name == column);
                                                        if (pso != null)
                                                        {
                                                            data.Add(pso.Value.ToString());
                                                        }
                                                    }
                                                }

                                            }
                                            catch
                                            {
                                                // Any failure reading a cell, such as a null value
                                                // whose ToString throws, is recorded as a single
                                                // space so the cell still keeps its place.
                                                data.Add(" ");
                                            }
                                        }
                                    }
                                    else
                                    {
                                        var objectt = new PSObject();
                                        objectt = (PSObject)((ServiceController)result.ImmediateBaseObject).ServiceName;
                                        // ServiceController results are read column by column from
                                        // the controller itself, the same way as other objects,
                                        // for example Status or DisplayName.
                                        foreach (string column in columns)
                                        {

                                            try
                                            {
                                                if (result2.BaseObject != null)
                                                {


                                                    var property = result2.BaseObject.GetType().GetProperty(column);
                                                    if (property != null)
                                                    {
                                                        var value = property.GetValue(result2.BaseObject);
                                                        data.Add(value.ToString());
                                                    }
                                                    else
                                                    {
                                                        var pso = result2.Properties.FirstOrDefault(a => a.Name == column);
                                                        if (pso != null)
                                                        {
                                                            data.Add(pso.Value.ToString());
                                                        }

                                                    }

                                                }

                                            }
                                            catch
                                            {
                                                data.Add(" ");
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // RemoveEmptyEntries drops empty pieces: with separator ; the
                                    // text a;b;;c adds a, b and c.
                                    string[] lines = (result.BaseObject as string).Split(new string[] { separator }, StringSplitOptions.RemoveEmptyEntries);
                                    data.AddRange(lines);
                                }
                            }
                    }
                    catch (Exception ex)
                    {
                        // A pipeline failure is only logged; the method still cleans up and
                        // returns whatever cells were collected.
                        _logger.Error(ex, "RunPSScriptGrid6() on tenantId " + tenantId.ToString());
                    }
                }

                try
                {
                    if (ps != null)
                    {
                        ps.Dispose();
                    }
                    if (runspace != null)
                    {
                        runspace.Close();
                        runspace.Dispose();
                    }
                    runspace = null;
                    ps = null;
                }
                catch (Exception ex)
                {

                    _logger.Error(ex, "RunPSScriptGrid7 Dispose() on tenantId " + tenantId.ToString());
                }
            }
            catch (Exception e)
            {
                _logger.Error(e, "RunPSScriptGrid8 on tenantId " + tenantId.ToString());
            }
            return data;
        }

        //Email
        private static bool ValidateRemoteCertificate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors policyErrors)
        {

            // Accepts the server certificate only when the TLS check reported no policy errors. It
            // is hooked into ServicePointManager's process-wide validation callback during the
            // mail send.
            return policyErrors == System.Net.Security.SslPolicyErrors.None;
        }
        #endregion


        /// <summary>
        /// Sends one HTML mail through Send-MailMessage in a runspace pool. Returns true on
        /// success, or false after logging any exception. There is no await, so the whole send runs
        /// on the calling thread before the task is returned.
        /// </summary>
        public async Task<bool> SendMailFromPowershell(MailDetails mailDetails)
        {

            try
            {
                using (var runspacePool = RunspaceFactory.CreateRunspacePool())
                {
                runspacePool.Open();
                using (var power  = PowerShell.Create())
                {
                    ServicePointManager.ServerCertificateValidationCallback += ValidateRemoteCertificate;
                    power.RunspacePool = runspacePool;
                    // Parameters map from MailDetails, with Host going to SmtpServer and Address
                    // going to To. SSL is always requested, and Port is passed only when it has a
                    // value; otherwise the cmdlet's default port applies.
                    power.AddCommand("Send-MailMessage");

                    power.AddParameter("SmtpServer", mailDetails.Host);
                    power.AddParameter("UseSsl");
                    if (mailDetails.Port.HasValue)
                    {
                        
                        power.AddParameter("Port", mailDetails.Port.Value);
                    }
                    power.AddParameter("From", mailDetails.From);
                    power.AddParameter("To", mailDetails.Address);
                    // The password is decrypted even when no username is set; a decryption failure
                    // ends in the catch and returns false.
                    string pwd=  Decrypt.WithAES(mailDetails.Password, Globals.GetString(Globals.lsb));
                    // Credentials are sent only when a username is present; otherwise the cmdlet
                    // runs without -Credential.
                    if (!String.IsNullOrWhiteSpace(mailDetails.Username))
                    {
                        power.AddParameter("Credential", new PSCredential(mailDetails.Username, ConvertToSecureString(pwd)));
                    }

                    power.AddParameter("Subject", mailDetails.Subject);
                    power.AddParameter("BodyAsHtml", true);
                    power.AddParameter("Encoding", Encoding.UTF8);
                    if (!String.IsNullOrWhiteSpace(mailDetails.Content))
                    {
                        power.AddParameter("Body", mailDetails.Content);
                    
                    }
                    power.AddParameter("Priority", "Normal");

                        // Invoke runs synchronously. Non-terminating cmdlet errors do not throw
                        // here, so the error stream is checked afterwards.
                        power.Invoke();

                        if (power.HadErrors)
                        {
                            if (power.Streams.Error.Count > 0)
                            {
                                var errors = "";
                                // All error messages are joined with no separator into one
                                // exception, so errors A and B become AB. The catch logs it and
                                // returns false.
                                foreach (var error in power.Streams.Error)
                                {
                                    errors += error.Exception.Message;
                                }
                                throw new Exception(errors);
                            }
                        }

                }
                }
                return true;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "SendMailFromPowershell");
                return false;
            }
        }

        /// <summary>
        /// Returns null for a null, empty or whitespace-only source; otherwise returns a
        /// SecureString with the same characters in order.
        /// </summary>
        public SecureString ConvertToSecureString( string Source )
        {
            if( string.IsNullOrWhiteSpace(Source) )
                return null;

            var output = new SecureString();

            foreach( var c in Source.ToCharArray() )
                output.AppendChar( c );

            return output;
        }
    }
}
