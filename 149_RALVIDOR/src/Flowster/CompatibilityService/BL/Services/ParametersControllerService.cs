/*
 * Evaluates the data sources behind workflow parameters and reads older stored formats, returning
 * results as lists of text lines or as single strings. SSH scripts, ODBC, PostgreSQL and MongoDB
 * queries, WMI queries, NCalc expressions, PowerShell scripts and IronPython scripts each have
 * their own evaluator, which opens its own connection, runspace or engine on every call. Most
 * evaluators that take a password or connection string first pass the secret through
 * Decrypt.WithAES with a key from Globals. Most failures are logged through the shared logger and
 * returned as message lines inside the result list rather than thrown. The other methods read
 * legacy content: binary global-variable folders, data-contract parameter XML and workflow XAML,
 * which is decrypted when it holds an EncryptedData element and then either scanned for its
 * arguments or cleaned inside a separate AppDomain.
 */
using System;
using System.Activities;
using System.Activities.XamlIntegration;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Odbc;
using System.DirectoryServices;
using System.DirectoryServices.Protocols;
using System.IO;
using System.Linq;
using System.Management;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Policy;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xaml;
using System.Xml;
using System.Xml.Linq;
using RALVIDOR.Flowster.Administration.DataContracts;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using RALVIDOR.Flowster.CompatibilityService.Models;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.CompatibilityService.Extensions;
using RALVIDOR.Flowster.CompatibilityService.Interfaces;
using RALVIDOR.Flowster.CompatibilityService.BL.Helpers;
using RALVIDOR.Flowster.DTO;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Helpers.Cryptography;
using IronPython.Hosting;
using IronPython.Runtime;
using Microsoft.Scripting.Hosting;
using NCalc;
using NLog;
using Npgsql;
using Renci.SshNet;
using MongoDB.Driver;
using MongoDB.Bson;
using MongoDB.Bson.IO;
using Newtonsoft.Json;

namespace RALVIDOR.Flowster.CompatibilityService.BL.Services
{
    /// <summary>
    /// Each call builds its own connections, runspaces or script engines. The logger is the only
    /// state kept between calls.
    /// </summary>
    public class ParametersControllerService : IParametersControllerService
    {
        /// <summary>
        /// Named after this class by GetCurrentClassLogger. Each error path passes a tag naming the
        /// method, and where a method has several catch blocks, a trailing number tells which step
        /// failed.
        /// </summary>
        private readonly ILogger _logger;

        public ParametersControllerService()
        {
            _logger = LogManager.GetCurrentClassLogger();
        }

        #region Ssh Keyboard interactive
        /// <summary>
        /// Builds a client that offers two authentication methods, plain password and
        /// keyboard-interactive, but does not connect it. The interactive handler answers every
        /// prompt whose text contains "Password: " (case ignored) with the same password, and
        /// leaves all other prompts unanswered. EvaluateSSHPortal swaps to this client when
        /// keyBoardInteractive is set, and connects it itself.
        /// </summary>
        private SshClient SSHKeyboard(string ipaddress, int port, string username, string password)
        {
            KeyboardInteractiveAuthenticationMethod keybdauth =
              new KeyboardInteractiveAuthenticationMethod(username);
            PasswordAuthenticationMethod pwauth =
                      new PasswordAuthenticationMethod(username, password);
            keybdauth.AuthenticationPrompt += new EventHandler<Renci.SshNet.Common.AuthenticationPromptEventArgs>(
            delegate (object asender, Renci.SshNet.Common.AuthenticationPromptEventArgs xe)
            {
                foreach (var prompt in xe.Prompts)
                {
                    if (prompt.Request.IndexOf("Password: ",
                      StringComparison.InvariantCultureIgnoreCase) > -1)
                    {
                        prompt.Response = password;
                    }
                }
            });


            ConnectionInfo connNfo = new ConnectionInfo(ipaddress, 22, username, pwauth,
              keybdauth);

            return new SshClient(connNfo);
        }
        #endregion

        /// <summary>
        /// Reads a legacy global-variables blob and returns it as DTO folders. The runtime type of
        /// the deserialized root decides the shape: an ObservableCollection&lt;CFolder&gt; becomes
        /// a folder tree, and a single CVariable becomes one folder holding just that variable. Any
        /// other type yields an empty list. The type tests compare exact types, so a subclass of
        /// either type falls through to the empty result.
        /// </summary>
        public List<CFolderDto> DeserializeOldGVS(byte[] gvContent)
        {
            MemoryStream memoryStream = new MemoryStream(gvContent);
#pragma warning disable SYSLIB0011 // Type or member is obsolete
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binaryFormatter =
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            var obj = binaryFormatter.Deserialize(memoryStream);
#pragma warning restore SYSLIB0011 // Type or member is obsolete
            List<CFolderDto> ret = new List<CFolderDto>();
            if (obj.GetType() == typeof(ObservableCollection<CFolder>))
            {
                /*Get root folders*/
                var lst = obj as ObservableCollection<CFolder>;

                // A root folder is one whose ParentName is empty or whitespace after Trim. The
                // query is lazy, so the Count() check below enumerates it again.
                var rootFolders = lst.Where(a => a.ParentName.Trim() == "");

                foreach (var folder in rootFolders)
                {
                    CFolderDto rootFolder = IterateOnFolder(folder);
                    ret.Add(rootFolder);
                }

                /*If no root folder*/
                if (rootFolders.Count() == 0)
                {
                    var rtfolders = lst;
                    foreach (var folder in rtfolders)
                    {
                        CFolderDto rootFolder = IterateOnFolder(folder);
                        ret.Add(rootFolder);
                    }
                }

            }
            else if (obj.GetType() == typeof(CVariable))
            {
                // A lone variable is wrapped in a new folder named after its FolderName. This
                // branch returns at once instead of going through ret.
                CVariable variable = (CVariable)obj;
                CFolderDto folder = new CFolderDto();
                folder.Name = variable.FolderName;
                folder.Variables = new List<CVariableDto>();
                folder.Variables.Add(variable.ConvertToCurrent());
                return new List<CFolderDto>() { folder };
            }

            return ret;
        }

        /// <summary>
        /// Converts one legacy folder and its whole subtree depth-first. ConvertToCurrent gives the
        /// folder's own fields, then the folder's variables are converted and appended. Each
        /// subfolder is then converted by a recursive call and appended in its stored order.
        /// AddRange is called on the converted folder's Variables and SubFolders, so
        /// ConvertToCurrent must return both lists non-null. Recursion depth equals the depth of
        /// the folder tree.
        /// </summary>
        private CFolderDto IterateOnFolder(CFolder folder)
        {
            CFolderDto newFolder = folder.ConvertToCurrent();

            var variables = folder.Variables.Select(a => a.ConvertToCurrent()).ToList();

            newFolder.Variables.AddRange(variables);

            List<CFolder> subfolders = folder.SubFolders;

            List<CFolderDto> subfoldersDto = new List<CFolderDto>();

            foreach (CFolder subfolder in subfolders)
            {
                CFolderDto subfolderDto = IterateOnFolder(subfolder);
                subfoldersDto.Add(subfolderDto);
            }

            newFolder.SubFolders.AddRange(subfoldersDto);

            return newFolder;
        }

        /// <summary>
        /// Turns stored data-contract XML into a parameter dictionary. The first attempt reads a
        /// Dictionary&lt;string, object&gt; root. When that throws, the same bytes are read again
        /// as a List&lt;WorkflowParameter_DTO&gt;, which is wrapped under the single key
        /// "parameters". An exception from the second read reaches the caller.
        /// </summary>
        public Dictionary<string, object> DeserializeOldParameters(string xml, Type toType)
        {
            // Trailing NUL characters are stripped before parsing, so "<a/>\0\0" becomes "<a/>".
            // Only the end of the string is trimmed.
            xml = xml.TrimEnd((char)0);

            using (Stream stream = new MemoryStream())
            {
                // The text is encoded as UTF-8 into a memory stream, which is rewound to 0 so
                // ReadObject starts at the first byte.
                byte[] data = System.Text.Encoding.UTF8.GetBytes(xml);
                stream.Write(data, 0, data.Length);
                stream.Position = 0;

                // Both serializers share this list of types that may appear as object-typed
                // dictionary values or as list items. A stored element whose contract is neither
                // listed here nor resolved by DTOContractResolver makes ReadObject throw.
                List<Type> knownTypes = new List<Type>();
                knownTypes.Add(typeof(Dictionary<string, object>));
                knownTypes.Add(typeof(WorkflowParameter_DTO));
                knownTypes.Add(typeof(WF_Parameter_Config_DTO));
                knownTypes.Add(typeof(WF_Parameter_DTO));
                knownTypes.Add(typeof(WF_Parameter_WMI_DataSource_DTO));
                knownTypes.Add(typeof(WF_Parameter_SQL_DataSource_DTO));
                knownTypes.Add(typeof(WF_Parameter_AD_DataSource_DTO));
                knownTypes.Add(typeof(WF_Parameter_SSH_DTO));
                knownTypes.Add(typeof(WF_Parameter_Powershell_DTO));
                knownTypes.Add(typeof(WF_Parameter_VMPicker_DataSource_DTO));
                knownTypes.Add(typeof(WF_Parameter_VMwareHostPicker_DataSource_DTO));
                knownTypes.Add(typeof(WF_Parameter_Value_DTO));
                knownTypes.Add(typeof(WorkflowParameterGroup));
                knownTypes.Add(typeof(WF_Parameter_Group_DTO));
                knownTypes.Add(typeof(List<WorkflowParameterGroup>));
                knownTypes.Add(typeof(List<WF_Parameter_Group_DTO>));
                knownTypes.Add(typeof(List<WorkflowParameter_DTO>));
                knownTypes.Add(typeof(List<JavascriptVariable_DTO>));
                // The arguments after the known types set: no limit on items in the object graph,
                // extension data not ignored, object references preserved, no surrogate, and
                // DTOContractResolver for mapping type names.
                DataContractSerializer dataContractSerializer = new DataContractSerializer(typeof(Dictionary<string, object>), knownTypes, int.MaxValue, false, true, null, new DTOContractResolver());

                //Backward compatibility
                try
                {
                    // A root of another type that still reads without error becomes null through
                    // the as-cast and does not trigger the fallback. Only an exception leads to
                    // the legacy path.
                    return dataContractSerializer.ReadObject(stream) as Dictionary<string,object>;
                }
                catch (Exception ex)
                {
                    // The failed read has moved the stream forward, so it is rewound before the
                    // second attempt.
                    stream.Position = 0;

                    // This reader is built with preserveObjectReferences set to false, unlike the
                    // first one. The as-cast gives a null list if the root is not that list type.
                    List<WorkflowParameter_DTO> lst = (dataContractSerializer = new DataContractSerializer(typeof(List<WorkflowParameter_DTO>), knownTypes, int.MaxValue, false, false, null, new DTOContractResolver())).ReadObject(stream) as List<WorkflowParameter_DTO>;

                    return new Dictionary<string, object>() { { "parameters", lst } };
                }
            }
        }

        #region SSH
        /// <summary>
        /// Tests a key-based login. The private key text is turned into bytes with
        /// Encoding.Default, opened with passPhrase and used for one connect on the given port. The
        /// method returns IsConnected after Connect. Any exception, such as a key that cannot be
        /// read or a refused login, is logged and reported as false.
        /// </summary>
        public bool SSHConnectWithCertificate(string machine, string username, int port, string passPhrase, string certificateContent)
        {
            try
            {
                SshClient client = new SshClient(machine, port, username, new PrivateKeyFile(new MemoryStream(System.Text.Encoding.Default.GetBytes(certificateContent)), passPhrase));
                client.Connect();
                return client.IsConnected;
            }
            catch (Exception e)
            {
                _logger.Error(e, "SSHConnect()");
                return false;
            }
        }

        /// <summary>
        /// Runs a script over SSH with a password login and returns its output as one line. The
        /// password is first passed through AES decryption, and if that throws, the value passed in
        /// is used unchanged. An empty string comes back when the connection does not come up or
        /// anything throws. The exception is only logged, so a caller cannot tell a failure from a
        /// script with no output.
        /// </summary>
        public string EvaluateSSHPortal(string machine, string username, string password, string script, bool keyBoardInteractive = false)
        {
            string result = "";
            try
            {
                try
                {
                    password = Decrypt.WithAES(password, Globals.GetString(Globals.lsb));
                }
                catch { }

                // A password client is built first and is replaced by the keyboard-interactive one
                // from SSHKeyboard when the flag is set.
                SshClient sshClient = new SshClient(machine, username, password);
                if (keyBoardInteractive)
                {
                    sshClient = SSHKeyboard(machine, 22, username, password);
                }

                sshClient.Connect();
                if (sshClient.IsConnected)
                {
                    SSHInvoker sshInvoker = new SSHInvoker(sshClient);

                    // Before sending, "\r" and then Environment.NewLine are removed from the
                    // script. Afterwards every "\n" is removed from the output and trailing spaces
                    // are trimmed. For example, output "host1\nhost2 \n" becomes "host1host2", so
                    // multi-line results are joined without a separator.
                    result = sshInvoker.SendScript(script.Replace("\r", String.Empty).Replace(Environment.NewLine, String.Empty)).Replace("\n", String.Empty).TrimEnd(' ');

                    sshClient.Disconnect();
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "EvaluateSSHPortal()");
            }

            return result;
        }

        /// <summary>
        /// Same flow as EvaluateSSHPortal, but with a key-based login on port 22. The password is
        /// decrypted when possible and then used as the passphrase of the private key built from
        /// certificateContent. The using block disposes the client on every path, and failures are
        /// logged and give an empty string.
        /// </summary>
        public string EvaluateSSHPortalCertificate(string machine, string username, string password, string script, string certificateContent)
        {
            string result = "";

            try
            {
                password = Decrypt.WithAES(password, Globals.GetString(Globals.lsb));

            }
            catch { }

            try
            {
                using (SshClient sshClient = new SshClient(machine, 22, username, new PrivateKeyFile(new MemoryStream(System.Text.Encoding.Default.GetBytes(certificateContent)), password)))
                {
                    sshClient.Connect();
                    if (sshClient.IsConnected)
                    {
                        SSHInvoker sshInvoker = new SSHInvoker(sshClient);

                        result = sshInvoker.SendScript(script.Replace("\r", String.Empty).Replace(Environment.NewLine, String.Empty)).Replace("\n", String.Empty).TrimEnd(' ');

                        sshClient.Disconnect();
                    }
                }

            }
            catch (Exception ex)
            {
                _logger.Error(ex, "EvaluateSSHPortalCertificate()");
            }

            return result;
        }

        #endregion
        #region SQL
        public async Task<List<string>> EvaluateSQLParameter(string connectionString, string command)
        {
            if (connectionString.ToLower().Contains("mongodb://"))
                return ExecuteMongoDbScript(connectionString, command).GetAwaiter().GetResult();

            #region declarations

            OdbcDataReader readerResults;
            string cleanConnectionString = "";
            string encryptedPassword = "";
            // For ODBC strings, everything after the last "PWD=" (case ignored) is treated as the
            // encrypted password, decrypted and put back. For example, "DSN=Sales;UID=app;PWD=Xy9"
            // splits into "DSN=Sales;UID=app;PWD=" and "Xy9", and the decrypted text replaces
            // "Xy9". Any keys after PWD would be taken into the password part, so PWD has to be
            // the last key. If decryption throws, the text is put back as found.
            if (connectionString.ToUpper().Contains("PWD="))
            {
                cleanConnectionString = connectionString;
                int indexOfPassword = cleanConnectionString.ToUpper().LastIndexOf("PWD=");
                // When the string ends right after "PWD=", there is no value to decrypt, and the
                // string is kept as it is.
                if (indexOfPassword + "PWD=".Length < cleanConnectionString.Length)
                {
                    encryptedPassword = cleanConnectionString.Substring(indexOfPassword + "PWD=".Length);
                    cleanConnectionString = cleanConnectionString.Remove(indexOfPassword + "PWD=".Length);
                    try
                    {
                        encryptedPassword = Decrypt.WithAES(encryptedPassword, Globals.GetString(Globals.lsb));

                    }
                    catch { }
                    cleanConnectionString += encryptedPassword;
                }
                connectionString = cleanConnectionString;
            }

            List<string> lstResult = new List<string>();
            OdbcCommand odbcCommand = new OdbcCommand();
            string cmdResult = "";
            #endregion

            #region ODBC
            try
            {
                OdbcConnection con = new OdbcConnection(connectionString);

                // A newly built OdbcConnection starts Closed, so this always opens it. An open
                // failure skips to the outer catch and on to the PostgreSQL attempt.
                if (con.State == ConnectionState.Closed || (con.State == ConnectionState.Broken))
                {
                    con.Open();
                }

                try
                {

                    odbcCommand = con.CreateCommand();
                    odbcCommand.CommandText = command;
                    readerResults = odbcCommand.ExecuteReader();

                    // Each row becomes one string: column 0, then ", " plus the ToString of each
                    // further column. For example, a row (7, "disk", DBNull) gives "7, disk, ",
                    // because DBNull prints as empty.
                    while (readerResults.Read())
                    {
                        string row = readerResults[0].ToString();
                        for (int i = 1; i < readerResults.FieldCount; i++)
                        {
                            row = row + ", " + readerResults[i].ToString();
                        }

                        lstResult.Add(row);
                    }
                }
                catch (Exception e)
                {
                    // A command or read failure after the connection opened adds one error line.
                    // The list is still returned at the end of this try, so the PostgreSQL path is
                    // not tried in that case.
                    _logger.Error(e, "Administration error: EvaluateSQLParameter2()");
                    lstResult.Add(string.Format("Error reading results. Please check CommandString. Exception - '{0}'", e.Message));

                    if ((con != null) && (con.State != ConnectionState.Closed))
                    {
                        con.Close();
                        con.Dispose();
                        con = null;
                    }
                }
                finally
                {
                    // Runs on success and on failure. The catch above sets con to null after
                    // disposing it, so this block then skips the connection.
                    if (odbcCommand != null)
                        odbcCommand.Dispose();

                    odbcCommand = null;

                    if (con != null)
                    {

                        con.Close();
                        con.Dispose();
                    }
                    con = null;
                }

                return lstResult;
            }
            catch (Exception e)
            {
                _logger.Error(e, "Administration error: EvaluateSQLParameter1()");
                // Reached only when the ODBC connection failed. This message is kept and added to
                // the list only if the PostgreSQL attempt fails too, so the caller then sees both
                // reasons.
                cmdResult = string.Format("Error connecting to selected database. Please check ConnectionString. Exception - '{0}'", e.Message);
            }
            #endregion
            #region PostgreSQL
            NpgsqlConnection postgresConnection = null;

            // The PostgreSQL attempt is wrapped in an Action so it can run on its own task under a
            // time limit. It writes into the captured lstResult and postgresConnection, so the
            // finally below can close the connection whatever the outcome of the wait.
            Action executionAction = () =>
            {
                try
                {
                    // Npgsql strings carry the password as "Password=...;", matched
                    // case-sensitively. The text from "Password=" up to the next ';' is isolated,
                    // its value is decrypted, and every occurrence of that value is replaced. For
                    // example, "Host=db;Password=Ab1;Database=x" isolates "Password=Ab1" and
                    // replaces "Ab1" with the decrypted text. The value must be followed by ';',
                    // because otherwise IndexOf gives -1, Remove throws, and the catch below
                    // records the error.
                    int passwordIndex = connectionString.IndexOf("Password=");
                    if (passwordIndex > -1)
                    {
                        var substr = connectionString.Remove(0, passwordIndex);
                        var substr2 = substr.Remove(substr.IndexOf(';'));


                        var substr3 = Decrypt.WithAES(substr2.Replace("Password=", ""), Globals.GetString(Globals.lsb));

                        connectionString = connectionString.Replace(substr2.Replace("Password=", ""), substr3);

                    }

                    postgresConnection = new NpgsqlConnection(connectionString.ToString());
                    postgresConnection.Open();
                    NpgsqlDataReader reader = new NpgsqlCommand(command, postgresConnection).ExecuteReader();

                    // Rows are joined as in the ODBC path, except that a column whose read throws
                    // is left out and the row is still added.
                    while (reader.Read())
                    {
                        string row = reader[0].ToString();
                        for (int i = 1; i < reader.FieldCount; i++)
                        {
                            try
                            {
                                if (reader[i] != null)
                                    row = row + ", " + reader[i].ToString();
                            }
                            catch { }
                        }

                        lstResult.Add(row);
                    }

                    postgresConnection.Close();
                }
                catch (Exception e)
                {
                    _logger.Error(e, "Administration error: EvaluateSQLParameter3()");
                    // Adds the earlier ODBC connection message first and then this one, so the
                    // list holds two error lines.
                    lstResult.Add(cmdResult);
                    lstResult.Add(string.Format("Error reading results. Please check CommandString. Exception - '{0}'", e.Message));
                }
            };

            try
            {
                // ExecuteActionWithTimeout gets 30000 ms. Anything it throws is only logged, and
                // lstResult is returned with whatever it holds at that point.
                await ExecuteActionWithTimeout(executionAction, 30000);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Administration error: EvaluateSQLParameter3()");
            }
            finally
            {
                // postgresConnection is assigned inside the action, so it is still null here if
                // the action failed before creating it.
                if (postgresConnection != null)
                {
                    postgresConnection.Close();
                    postgresConnection.Dispose();
                }
            }
            #endregion

            return lstResult;
        }
        /// <summary>
        /// Starts the action on a new task and awaits it through the TimeoutAfter extension with
        /// the given limit in milliseconds. The default limit is 5000, and EvaluateSQLParameter
        /// passes 30000.
        /// </summary>
        async static Task ExecuteActionWithTimeout(Action executionAction, int timeout = 5000)
        {
            using (Task taskExecution = new Task(executionAction))
            {
                taskExecution.Start();
                await taskExecution.TimeoutAfter(timeout);
            }
        }

        async Task<List<string>> ExecuteMongoDbScript(string connectionString, string command)
        {
            var result = new List<string>();
            string database = "";
            string host = "";
            string port = "";
            string pass = "";
            string user = "";
            try
            {
                const string PATTERN_HOST_PORT_CREDENTIALS_DB = @"mongodb://(.*):(.*)@(.*):(.*)/(.*)";
                const string PATTERN_HOST_PORT_DB = @"mongodb://(.*):(.*)/(.*)";

                if (connectionString.Contains("@"))
                {
                    var parsedInfo = Regex.Match(connectionString, PATTERN_HOST_PORT_CREDENTIALS_DB);
                    var encPass = parsedInfo.Groups[2].Value;
                    // The user is kept only when a password is present, so a URL with a user and
                    // an empty password connects without credentials.
                    if (!String.IsNullOrEmpty(encPass))
                    {
                        var decPassword = Decrypt.WithAES(encPass, Globals.GetString(Globals.lsb));
                        user = parsedInfo.Groups[1].Value;
                        pass = decPassword;
                    }

                    host = parsedInfo.Groups[3].Value;
                    port = parsedInfo.Groups[4].Value;
                    database = parsedInfo.Groups[5].Value;
                }
                else
                {
                    var parsedInfo = Regex.Match(connectionString, PATTERN_HOST_PORT_DB);
                    host = parsedInfo.Groups[1].Value;
                    port = parsedInfo.Groups[2].Value;
                    database = parsedInfo.Groups[3].Value;
                }
            }
            catch (Exception e)
            {
                _logger.Error(e, "ExecuteMongoDbScript()");
            }

            try
            {
                MongoClientSettings clientSettings = new MongoClientSettings();
                MongoServerAddress mongoServerAddress = new MongoServerAddress(host, int.Parse(port));
                clientSettings.Server = mongoServerAddress;
                // Credentials are attached only when both user and password are non-empty. They
                // use SCRAM-SHA-1, with the admin database as the authentication source.
                if (!String.IsNullOrEmpty(user) && !String.IsNullOrEmpty(pass))
                {
                    var mech = "SCRAM-SHA-1";
                    MongoInternalIdentity iden = new MongoInternalIdentity("admin", user);
                    PasswordEvidence evidence = new PasswordEvidence(pass);
                    MongoCredential mongoCredential = new MongoCredential(mech, iden, evidence);
                    clientSettings.Credential = mongoCredential;
                }
                MongoClient mongoClient = new MongoClient(clientSettings);

                var databaseObj = mongoClient.GetDatabase(database);
                try
                {
                    // The command text is parsed as a JSON command document, such as "{ ping: 1 }"
                    // or "{ count: 'orders' }", and run against the named database. The reply
                    // document is written in strict JSON mode as the single result line.
                    var mongoQuery = new JsonCommand<BsonDocument>(command);
                    var documentResult = databaseObj.RunCommand(mongoQuery);
                    var jss = new JsonWriterSettings() { OutputMode = JsonOutputMode.Strict };
                    result.Add(documentResult.ToJson(jss));
                }
                catch (Exception e)
                {
                    result.Add(string.Format("Error reading results. Exception - '{0}'", e.Message));
                }

                mongoClient.ListDatabases().ToList();
            }

            catch (Exception e)
            {
                result.Add(string.Format("Error connecting to selected database. Please check ConnectionString. Exception - '{0}'", e.Message));
            }

            return result;
        }


        #endregion

        #region Wmi
        /// <summary>
        /// Runs a WMI query and returns the requested columns as a flat list, row by row. Column
        /// names are lowercased and trimmed, and a "name" column is always present as a fallback.
        /// Passing the same column twice after normalising, for example "Name" and " name", makes
        /// Dictionary.Add throw before any try block, so the exception reaches the caller.
        /// </summary>
        public List<string> EvaluateWMIQueryGridToList(string user, string password, string machine, string query,
            string[] columns)
        {

            var decryptedPassword = password;
            columns = columns.Select(a => a.ToLower().Trim()).ToArray();
            Dictionary<string, List<string>> resultColumns = new Dictionary<string, List<string>>();
            foreach (var column in columns)
            {
                resultColumns.Add(column, new List<string>());
            }

            if (!resultColumns.ContainsKey("name"))
            {
                resultColumns.Add("name", new List<string>());
            }

            #region things
            List<string> retStrings = new List<string>();
            try
            {
                // Decryption is tried only for a non-blank password. If it throws, the password is
                // used as passed.
                if (!String.IsNullOrWhiteSpace(password))
                {
                    decryptedPassword = Decrypt.WithAES(password, Globals.GetString(Globals.lsb));
                }

            }
            catch { }


            ConnectionOptions connection = new ConnectionOptions();
            ManagementScope scope;
            // When both user and password are set, the scope connects with those credentials;
            // otherwise the process's own identity is used. A blank machine means localhost, and
            // the namespace is always root\cimv2.
            if (!String.IsNullOrWhiteSpace(user) && !String.IsNullOrWhiteSpace(decryptedPassword))
            {
                connection.Username = user;
                connection.Password = decryptedPassword;

                /*Connecting to WMI scope */
                try
                {
                    scope = new ManagementScope(String.Format(@"\\{0}\root\cimv2",
                                                                    String.IsNullOrWhiteSpace(machine) ? "localhost" : machine), connection);
                }
                catch (Exception e)
                {
                    retStrings.Add(String.Format("Error creating wmi connection. Exception - '{0}'", e.Message));
                    return retStrings;
                }
            }
            else
            {
                /*Connecting to WMI scope */
                try
                {
                    scope = new ManagementScope(String.Format(@"\\{0}\root\cimv2",
                                                                    String.IsNullOrWhiteSpace(machine) ? "localhost" : machine));
                }
                catch (Exception e)
                {
                    _logger.Error(e, "EvaluateWMIQueryGridToList1()");
                    retStrings.Add(String.Format("Error creating wmi connection. Exception - '{0}'", e.Message));
                    return retStrings;
                }
            }

            #endregion

            int count = 0;

            try
            {
                // The scope is assigned to the searcher after construction, so the query runs
                // against the chosen machine and credentials.
                using (var managementObjectSearcher = new ManagementObjectSearcher(query))
                {
                    /*Setting connection scope */
                    managementObjectSearcher.Scope = scope;

                    using (var mgmtObjectCollection = managementObjectSearcher.Get())
                    {
                        try
                        {
                            // count is the number of returned objects and becomes the number of
                            // output rows below.
                            count = mgmtObjectCollection.Count;
                            foreach (ManagementObject result in mgmtObjectCollection)
                            {
                                var retrievedColumns = result.Properties.Cast<PropertyData>().Select(a => a.Name.ToLower());
                                // An object that has a Name property but none of the requested
                                // columns adds only its Name to the "name" list. Otherwise, each
                                // property whose lowercased name was requested adds its value to
                                // that column's list, or "-" when the value is null.
                                if (retrievedColumns.FirstOrDefault(a => a == "name") != null
                                    &&
                                    retrievedColumns.Intersect(columns).Count() == 0
                                    && result.GetPropertyValue("Name") != null)
                                {
                                    resultColumns["name"].Add(result.GetPropertyValue("Name").ToString());
                                }
                                else
                                {
                                    foreach (var oColumn in result.Properties)
                                    {
                                        if (result.GetPropertyValue(oColumn.Name) != null
                                            && columns.Contains(oColumn.Name.ToLower()))
                                        {
                                            resultColumns[oColumn.Name.ToLower()].Add(
                                                result.GetPropertyValue(oColumn.Name).ToString());
                                        }
                                        else if (result.GetPropertyValue(oColumn.Name) == null
                                                 && columns.Contains(oColumn.Name.ToLower()))
                                        {
                                            resultColumns[oColumn.Name.ToLower()].Add("-");
                                        }
                                    }
                                }
                            }
                        }

                        catch (Exception e)
                        {
                            _logger.Error(e, "EvaluateWMIQueryGridToList2()");
                            retStrings.Add("Output foreach exception" + e.Message + e.InnerException + e.Source
                                           + e.StackTrace);
                            return retStrings;
                        }
                    }
                }
                // The lists are read back as rows: for row i, every column with more than i
                // entries adds its i-th value. For example, columns ["name","size"] over disks C:
                // 100 and D: 200 give "C:","100","D:","200". A column with fewer entries is
                // skipped in the later rows, which shifts the values that follow it.
                for (int i = 0; i < count; i++)
                {
                    foreach (string s in resultColumns.Keys)
                    {
                        if (resultColumns[s].Count > i)
                        {
                            retStrings.Add(resultColumns[s][i]);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                _logger.Error(e, "EvaluateWMIQueryGridToList3()");
                retStrings.Add(string.Format("Error reading results. Please check the WMI Query. Exception - '{0}'", e.Message));
            }

            return retStrings;

        }

        /// <summary>
        /// Runs a WMI query and returns one comma-joined string per object. The field list is the
        /// text between "select " and " from" in the lowercased query, used only when it holds a
        /// comma. "SELECT Name, Size FROM Win32_LogicalDisk" yields the fields name and size and
        /// rows like "C:,100". With a single field or "*", every property of each object is joined
        /// instead, in the order WMI lists them.
        /// </summary>
        public List<string> EvaluateWMIQueryToListMultipleFields(string user, string password, string machine, string query)
        {
            var decryptedPassword = password;
            List<string> fields = new List<string>();

            string francaise = Regex.Match(query.ToLower(), "select (.+?) from").Groups[1].Value;

            if (francaise.Contains(","))
            {
                fields = francaise.Split(',').Select(a => a.Trim()).ToList();
            }


            #region Initialize

            try
            {
                if (!String.IsNullOrWhiteSpace(password))
                {
                    decryptedPassword = Decrypt.WithAES(password, Globals.GetString(Globals.lsb));
                }

            }
            catch { }

            List<string> retStrings = new List<string>();
            ConnectionOptions connection = new ConnectionOptions();
            ManagementScope scope;

            // Same scope selection as in EvaluateWMIQueryGridToList: explicit credentials only
            // when both user and decrypted password are non-blank, and localhost for a blank
            // machine.
            if (!String.IsNullOrWhiteSpace(user) && !String.IsNullOrWhiteSpace(decryptedPassword))
            {
                connection.Username = user;
                connection.Password = decryptedPassword;

                /*Connecting to WMI scope */
                try
                {
                    scope = new ManagementScope(String.Format(@"\\{0}\root\cimv2",
                                                                    String.IsNullOrWhiteSpace(machine) ? "localhost" : machine), connection);
                }
                catch (Exception e)
                {
                    _logger.Error(e, "EvaluateWMIQueryToListMultipleFields1()");
                    retStrings.Add(String.Format("Error creating wmi connection. Exception - '{0}'", e.Message));
                    return retStrings;
                }
            }
            else
            {
                /*Connecting to WMI scope */
                try
                {
                    scope = new ManagementScope(String.Format(@"\\{0}\root\cimv2",
                                                                    String.IsNullOrWhiteSpace(machine) ? "localhost" : machine));
                }
                catch (Exception e)
                {
                    _logger.Error(e, "EvaluateWMIQueryToListMultipleFields2()");
                    retStrings.Add(String.Format("Error creating wmi connection. Exception - '{0}'", e.Message));
                    return retStrings;
                }
            }

            #endregion

            try
            {
                using (ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher(query))
                {
                    /*Setting connection scope */
                    managementObjectSearcher.Scope = scope;

                    using (ManagementObjectCollection mgmtObjectCollection = managementObjectSearcher.Get())
                    {
                        try
                        {
                            foreach (ManagementObject result in mgmtObjectCollection)
                            {
                                List<PropertyData> properties = result.Properties.Cast<PropertyData>().ToList();
                                string res = "";
                                if (fields.Count == 0)
                                {
                                    foreach (var property in properties)
                                    {
                                        res += result.GetPropertyValue(property.Name).ToString() + ',';
                                    }
                                }
                                else
                                {
                                    foreach (var fieldName in fields)
                                    {
                                        res += result.GetPropertyValue(fieldName).ToString() + ',';
                                    }
                                }

                                // Drops the trailing comma left by the loops above.
                                res = res.Substring(0, res.Length - 1);
                                retStrings.Add(res);
                            }
                        }

                        catch (Exception e)
                        {
                            _logger.Error(e, "EvaluateWMIQueryToListMultipleFields3()");
                            retStrings.Add("Output foreach exception" + e.Message + e.InnerException + e.Source + e.StackTrace);
                            return retStrings;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                _logger.Error(e, "EvaluateWMIQueryToListMultipleFields4()");
                retStrings.Add(string.Format("Error reading results. Please check the WMI Query. Exception - '{0}'", e.Message));
            }

            return retStrings;
        }

        /// <summary>
        /// Runs a WMI query and returns one value per object, for single-column lists. It prefers
        /// the Name property. The first property is used instead only when the object has exactly
        /// one property or no Name at all. Null values are skipped, so the list can be shorter than
        /// the number of objects.
        /// </summary>
        public List<string> EvaluateWMIQueryToList(string user, string password, string machine, string query)
        {
            var decryptedPassword = password;

            #region Initialize
            try
            {
                if (!String.IsNullOrWhiteSpace(password))
                {
                    decryptedPassword = Decrypt.WithAES(password, Globals.GetString(Globals.lsb));
                }

            }
            catch { }

            List<string> retStrings = new List<string>();
            ConnectionOptions connection = new ConnectionOptions();
            ManagementScope scope;
            if (!String.IsNullOrWhiteSpace(user) && !String.IsNullOrWhiteSpace(decryptedPassword))
            {
                connection.Username = user;
                connection.Password = decryptedPassword;

                /*Connecting to WMI scope */
                try
                {
                    scope = new ManagementScope(String.Format(@"\\{0}\root\cimv2",
                                                                    String.IsNullOrWhiteSpace(machine) ? "localhost" : machine), connection);
                }
                catch (Exception e)
                {
                    _logger.Error(e, "EvaluateWMIQueryToList1()");
                    retStrings.Add(String.Format("Error creating wmi connection. Exception - '{0}'", e.Message));
                    return retStrings;
                }
            }
            else
            {
                /*Connecting to WMI scope */
                try
                {
                    scope = new ManagementScope(String.Format(@"\\{0}\root\cimv2",
                                                                    String.IsNullOrWhiteSpace(machine) ? "localhost" : machine));
                }
                catch (Exception e)
                {
                    _logger.Error(e, "EvaluateWMIQueryToList2()");
                    retStrings.Add(String.Format("Error creating wmi connection. Exception - '{0}'", e.Message));
                    return retStrings;
                }
            }

            #endregion

            #region Query
            try
            {
                using (var managementObjectSearcher = new ManagementObjectSearcher(query))
                {
                    /*Setting connection scope */
                    managementObjectSearcher.Scope = scope;

                    using (var mgmtObjectCollection = managementObjectSearcher.Get())
                    {
                        try
                        {
                            foreach (ManagementObject result in mgmtObjectCollection)
                            {
                                List<PropertyData> properties = result.Properties.Cast<PropertyData>().ToList();
                                // "SELECT Name, Size FROM Win32_LogicalDisk" gives each disk's
                                // Name. "SELECT Size FROM Win32_LogicalDisk" has a single property
                                // and gives each Size. An object with several properties and no
                                // Name gives its first one, and one whose Name is null adds
                                // nothing.
                                if (properties.Count > 1)
                                {
                                    if (properties.Any(a => a.Name == "Name") && result.GetPropertyValue("Name") != null)
                                    {
                                        retStrings.Add(result.GetPropertyValue("Name").ToString());
                                    }
                                }

                                if (properties.Count == 1 || !properties.Any(a => a.Name == "Name"))
                                {
                                    var field = properties[0];
                                    if (result.GetPropertyValue(field.Name) != null)
                                    {
                                        retStrings.Add(result.GetPropertyValue(field.Name).ToString());
                                    }
                                }
                            }
                        }

                        catch (Exception e)
                        {
                            _logger.Error(e, "EvaluateWMIQueryToList3()");
                            retStrings.Add("Output foreach exception" + e.Message + e.InnerException + e.Source + e.StackTrace);
                            return retStrings;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                _logger.Error(e, "EvaluateWMIQueryToList4()");
                retStrings.Add(string.Format("Error reading results. Please check the WMI Query. Exception - '{0}'", e.Message));
            }
            #endregion

            return retStrings;
        }
        #endregion

        #region expression
        /// <summary>
        /// Evaluates an arithmetic or logical expression with NCalc and returns the result as text.
        /// For example, "2 + 3 * 4" gives "14" and "5 &gt; 3" gives "True". A parse or evaluation
        /// error is logged and gives an empty string.
        /// </summary>
        public string EvaluateExpression(string expressionValue)
        {
            try
            {
                return new Expression(expressionValue).Evaluate().ToString();
            }
            catch (Exception e)
            {
                _logger.Error(e, "EvaluateExpression()");
                return "";
            }
        }
        #endregion
        #region pss
        /// <summary>
        /// Runs a PowerShell script, either locally in a fresh runspace or on serverName through
        /// Invoke-Command, and returns the text of each output object. Each setup step has its own
        /// try block that logs and returns one "Administration error" line naming the step, so the
        /// list shows where the run stopped. The command list and the async-result list each get
        /// exactly one entry here.
        /// </summary>
        public List<string> ExecutePSS(string script, string serverName = "", string username = "", string password = "", bool returnErrors = false)
        {
            #region toReturn null or empty
            if (String.IsNullOrEmpty(script))
            {
                return new List<string>();
            }
            #endregion

            List<string> retStrings = new List<string>();

            #region Decode password
            string decryptPass = "";
            try
            {
                // A password that fails to decrypt is used as given. In ExecutePSSGrid the same
                // failure leaves the password empty.
                if (!String.IsNullOrWhiteSpace(password))
                {
                    decryptPass = Decrypt.WithAES(password, Globals.GetString(Globals.lsb));
                }
            }
            catch (Exception e)
            {
                decryptPass = password;
                _logger.Error(e, "ExecutePSSDecode()");
            }
            #endregion

            try
            {
                #region Collections declaration
                Collection<PSObject> resultCollection;
                List<PowerShell> powerShellCommandCollection;
                List<IAsyncResult> powerShellAsyncResultCollection;
                try
                {
                    resultCollection = new Collection<PSObject>();
                    powerShellCommandCollection = new List<PowerShell>();
                    powerShellAsyncResultCollection = new List<IAsyncResult>();
                }
                catch (Exception e)
                {
                    _logger.Error(e, "ExecutePSS1()");
                    retStrings.Add("Administration error: Collections declaration");
                    return retStrings;
                }
                #endregion

                #region RunSpace creation

                Runspace runspace;
                try
                {
                    // The runspace is created, opened and attached to the PowerShell object
                    // explicitly, so each call runs in its own session, which is closed at the
                    // end.
                    runspace = RunspaceFactory.CreateRunspace();
                    if (runspace == null)
                    {
                        retStrings.Add("Administration error: Null runspace");
                        return retStrings;
                    }
                }
                catch (Exception e)
                {
                    _logger.Error(e, "ExecutePSS2()");
                    retStrings.Add("Administration error: RunSpace creation");
                    return retStrings;
                }
                #endregion

                #region RunSpace open

                try
                {
                    runspace.Open();
                }
                catch (Exception e)
                {
                    _logger.Error(e, "ExecutePSS3()");
                    retStrings.Add("Administration error: RunSpace open");
                    return retStrings;
                }

                #endregion

                #region Powershell creation

                PowerShell powerShellCommand;
                try
                {
                    powerShellCommand = PowerShell.Create();
                    if (powerShellCommand == null)
                    {
                        retStrings.Add("Administration error: Null powershell object");
                        return retStrings;
                    }

                    powerShellCommand.Runspace = runspace;

                }
                catch (Exception e)
                {
                    _logger.Error(e, "ExecutePSS4()");
                    retStrings.Add("Administration error: PowerShell creation");
                    return retStrings;
                }

                #endregion

                #region Add script and run it

                try
                {
                    // With no server, the script is added as is. With a server, Set-Variable first
                    // stores the credential in $cred. The script then runs remotely inside
                    // Invoke-Command's script block, with the server name escaped for a
                    // single-quoted string, and $a, which holds the remote output, is echoed back.
                    // The remote commands are added only when server, username and password are
                    // all non-blank.
                    if (String.IsNullOrWhiteSpace(serverName))
                    {
                        powerShellCommand.AddScript(script);
                    }

                    // The decrypted password is copied character by character into a SecureString,
                    // because the PSCredential constructor used here takes that type.
                    SecureString secStringPassword = new SecureString();
                    for (int plainString = 0; plainString < decryptPass.Length; plainString++)
                    {
                        secStringPassword.AppendChar(decryptPass[plainString]);
                    }

                    if (!String.IsNullOrWhiteSpace(serverName) && !String.IsNullOrWhiteSpace(decryptPass) && !String.IsNullOrWhiteSpace(username))
                    {
                        PSCredential credentialObject =
                        new PSCredential(username, secStringPassword);

                        powerShellCommand.AddCommand("Set-Variable");
                        powerShellCommand.AddParameter("Name", "cred");
                        powerShellCommand.AddParameter("Value", credentialObject);

                        powerShellCommand.AddScript("$a = Invoke-Command -ComputerName '" + System.Management.Automation.Language.CodeGeneration.EscapeSingleQuotedStringContent(serverName) + "' -Credential $cred -ScriptBlock {" + script + "}");
                        powerShellCommand.AddScript("echo $a");
                    }

                    powerShellCommandCollection.Add(powerShellCommand);
                    // BeginInvoke starts the pipeline asynchronously, and EndInvoke below waits
                    // for it and returns the output collection.
                    powerShellAsyncResultCollection.Add(powerShellCommand.BeginInvoke());
                }
                catch (Exception e)
                {
                    _logger.Error(e, "ExecutePSS4()");
                    retStrings.Add("Administration error: Powershell object and script run (BeginInvoke)");
                    return retStrings;
                }
                #endregion

                #region Process the command results
                // A single pipeline is queued, so this loop runs once. An exception from EndInvoke
                // or from the output loop is logged and returned as one error line.
                for (int i = 0; i < powerShellCommandCollection.Count; i++)
                {
                    try
                    {
                        var tempResultCollection = powerShellCommandCollection[i].EndInvoke(powerShellAsyncResultCollection[i]);
                        if (tempResultCollection != null && tempResultCollection.Count() > 0)
                        {
                            foreach (var result in tempResultCollection)
                            {
                                var objectFromCollection = result;
                                // ServiceController objects, such as those from Get-Service, are
                                // replaced by their ServiceName, read through reflection, so they
                                // print as the service name. All other objects are kept and
                                // printed later with PSObject.ToString.
                                if (objectFromCollection.ImmediateBaseObject.GetType().Name != "ServiceController")
                                {
                                    resultCollection.Add(objectFromCollection);
                                }
                                else
                                {
                                    var psService = new PSObject();
                                    psService = (PSObject)objectFromCollection.ImmediateBaseObject.GetType().GetProperty("ServiceName")
                                        .GetValue(objectFromCollection.ImmediateBaseObject)?.ToString();
                                    resultCollection.Add(psService);
                                }
                            }
                        }
                        else
                        {
                            // Error records are returned only when the pipeline produced no output
                            // and returnErrors is set, each as its exception's full text. When
                            // there is output, errors are not reported.
                            if (returnErrors)
                            {
                                if (powerShellCommand.HadErrors)
                                {
                                    foreach (var error in powerShellCommand.Streams.Error)
                                    {
                                        retStrings.Add(error.Exception.ToString());
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        _logger.Error(e, "ExecutePSS5()");
                        retStrings.Add("Administration error: PSCommand.EndInvoke and Output loop");
                        return retStrings;
                    }
                }
                // The PowerShell object and runspace are released before the results are turned
                // into strings, so any error lines added above come first in the list.
                try
                {
                    if (powerShellCommand != null)
                        powerShellCommand.Dispose();

                    if (runspace != null)
                    {
                        runspace.Close();
                        runspace.Dispose();
                    }

                    runspace = null;
                    powerShellCommand = null;
                }
                catch (Exception e)
                {
                    retStrings.Add("Dispose error" + e.ToString());
                    return retStrings;
                }
                #endregion
                #region Stream results
                // Each collected object is printed with PSObject.ToString and appended after any
                // error lines.
                try
                {
                    foreach (PSObject psObject in resultCollection)
                    {
                        retStrings.Add(psObject.ToString());
                    }
                }
                catch (Exception e)
                {
                    _logger.Error(e, "ExecutePSS6()");
                    retStrings.Add("Output foreach exception" + e.Message + e.InnerException + e.Source + e.StackTrace);
                    return retStrings;
                }
                #endregion
            }
            catch (Exception e)
            {
                _logger.Error(e, "ExecutePSS7()");
                retStrings.Add("Administration General Exception: " + e.Message + e.InnerException + e.Source + e.StackTrace);
            }

            return retStrings;
        }

        /// <summary>
        /// Runs an IronPython script in a new engine and scope and turns the value it evaluates to
        /// into lines. A Python list is read element by element: a tuple or a nested list becomes
        /// its items joined by commas, and any other element is skipped. For example, [(1, 'a'),
        /// (2, 'b')] gives "1,a" and "2,b". Any other value becomes one line with its ToString. An
        /// exception's message is returned as the only line, so errors look like data to the
        /// caller.
        /// </summary>
        public async Task<List<string>> ExecutePythonWidget(string script)
        {
            List<string> result = new List<string>();

            try
            {
                ScriptEngine engine = Python.CreateEngine();
                ScriptScope scope = engine.CreateScope();
                ScriptSource source = engine.CreateScriptSourceFromString(script, Microsoft.Scripting.SourceCodeKind.AutoDetect);
                object data = source.Execute(scope);

                if (data is PythonList)
                {
                    foreach (var row in data as IEnumerable)
                    {
                        if (row is PythonTuple)
                        {
                            var rowString = "";
                            foreach (var item in row as IEnumerable)
                            {
                                rowString += item + ",";
                            }
                            //this removes empty , at the last position
                            rowString = rowString.Substring(0, rowString.Length - 1);
                            result.Add(rowString);
                        }
                        if (row is PythonList)
                        {
                            var rowString = string.Join(",", (row as IEnumerable).Cast<object>());
                            result.Add(rowString);
                        }
                    }
                    return result;
                }
                else
                {
                    result.Add(data.ToString());
                    return result;
                }
            }
            catch (Exception ex)
            {
                result.Add(ex.Message);
                return result;
            }
        }


        /// <summary>
        /// Runs a PowerShell script like ExecutePSS and flattens its output into cells for a grid
        /// with the given columns. String output is split on separator with empty parts dropped.
        /// Any other object adds one cell per requested column it has. Setup failures return an
        /// "Administration error" line. Failures while reading output are only logged, and the
        /// cells gathered so far are returned.
        /// </summary>
        public List<string> ExecutePSSGrid(string script, string[] columns, string separator, string serverName = "", string username = "", string password = "")
        {
            if (String.IsNullOrEmpty(script))
            {
                return new List<string>();
            }

            List<string> lstRes = new List<string>();
            List<string> retStrings = new List<string>();

            #region Decode password
            string decryptPass = "";
            try
            {
                // Only the empty string skips decryption here. A failed decryption is logged and
                // leaves decryptPass empty, so the remote branch below is not taken.
                if (password != "")
                {
                    decryptPass = Decrypt.WithAES(password, Globals.GetString(Globals.lsb));
                }
            }
            catch (Exception e)
            {
                _logger.Error(e, "ExecutePSSGrid()");
            }
            #endregion

            try
            {
                #region Collections declaration
                List<PowerShell> powerShellCommandCollection;
                List<IAsyncResult> powerShellAsyncResultCollection;
                try
                {
                    powerShellCommandCollection = new List<PowerShell>();
                    powerShellAsyncResultCollection = new List<IAsyncResult>();
                }
                catch (Exception e)
                {
                    _logger.Error(e, "ExecutePSSGrid1()");
                    lstRes.Add("Administration error: Collections declaration");
                    return lstRes;
                }
                #endregion

                #region RunSpace creation

                Runspace runspace;
                try
                {
                    runspace = RunspaceFactory.CreateRunspace();
                    if (runspace == null)
                    {
                        lstRes.Add("Administration error: Null runspace");
                        return lstRes;
                    }
                }
                catch (Exception e)
                {
                    _logger.Error(e, "ExecutePSSGrid2()");
                    lstRes.Add("Administration error: RunSpace creation");
                    return lstRes;
                }
                #endregion

                #region RunSpace open

                try
                {
                    runspace.Open();
                }
                catch (Exception e)
                {
                    _logger.Error(e, "ExecutePSSGrid3()");
                    lstRes.Add("Administration error: RunSpace open");
                    return lstRes;
                }

                #endregion

                #region Powershell creation

                PowerShell powerShellCommand;
                try
                {
                    powerShellCommand = PowerShell.Create();
                    if (powerShellCommand == null)
                    {
                        lstRes.Add("Administration error: Null powershell object");
                        return lstRes;
                    }

                    powerShellCommand.Runspace = runspace;

                }
                catch (Exception e)
                {
                    _logger.Error(e, "ExecutePSSGrid4()");
                    lstRes.Add("Administration error: PowerShell creation");
                    return lstRes;
                }
                #endregion

                #region Add script and run it

                try
                {
                    // The local and remote branches match ExecutePSS, but here server, user and
                    // password are compared with "" instead of being checked for blanks.
                    if (serverName == "")
                    {
                        powerShellCommand.AddScript(script);
                    }

                    SecureString secStringPassword = new SecureString();
                    for (int plainString = 0; plainString < decryptPass.Length; plainString++)
                    {
                        secStringPassword.AppendChar(decryptPass[plainString]);
                    }

                    if (serverName != "" && decryptPass != "" && username != "")
                    {
                        PSCredential credentialObject =
                        new PSCredential(username, secStringPassword);

                        powerShellCommand.AddCommand("Set-Variable");
                        powerShellCommand.AddParameter("Name", "cred");
                        powerShellCommand.AddParameter("Value", credentialObject);

                        powerShellCommand.AddScript("$a = Invoke-Command -ComputerName '" + System.Management.Automation.Language.CodeGeneration.EscapeSingleQuotedStringContent(serverName ?? "") + "' -Credential $cred -ScriptBlock {" + script + "}");
                        powerShellCommand.AddScript("echo $a");
                    }

                    powerShellCommandCollection.Add(powerShellCommand);
                    powerShellAsyncResultCollection.Add(powerShellCommand.BeginInvoke());
                }
                catch (Exception e)
                {
                    _logger.Error(e, "ExecutePSSGrid5()");
                    lstRes.Add("Administration error: Powershell object and script run (BeginInvoke)");
                    return lstRes;
                }
                #endregion

                #region Process the command results
                for (int i = 0; i < powerShellCommandCollection.Count; i++)
                {
                    try
                    {
                        var tempResultCollection = powerShellCommandCollection[i].EndInvoke(powerShellAsyncResultCollection[i]);
                        if (tempResultCollection != null)
                        {
                            foreach (var result in tempResultCollection)
                            {
                                var objectFromCollection = result;
                                if (objectFromCollection.BaseObject is string)
                                {
                                    // A string output is split on the caller's separator, and each
                                    // part becomes a cell. With separator ";", the line
                                    // "web01;Running;;" gives "web01" and "Running".
                                    string[] messageColumns = (objectFromCollection.BaseObject as string).Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries);
                                    retStrings.AddRange(messageColumns);
                                    continue;
                                }
                                else
                                {
                                    if (objectFromCollection.ImmediateBaseObject.GetType().Name != "ServiceController")
                                    {
                                        foreach (var column in columns)
                                        {
                                            try
                                            {
                                                if (objectFromCollection.BaseObject != null)
                                                {
                                                    // A column is first looked up as a public property
                                                    // of the underlying .NET object, and then as a
                                                    // PowerShell property of the wrapper, such as one
                                                    // added by Select-Object. A column found in neither
                                                    // place adds no cell. A getter that throws, or a
                                                    // null value, lands in the catch and adds a single
                                                    // space as the cell.
                                                    var typeProperty = objectFromCollection.BaseObject.GetType().GetProperty(column);

                                                    if (typeProperty != null)
                                                    {
                                                        object cellValue = typeProperty.GetValue(objectFromCollection.BaseObject);
                                                        retStrings.Add(cellValue.ToString());
                                                    }
                                                    else
                                                    {
                                                        var propertyInfo = objectFromCollection.Properties.FirstOrDefault(a => a.Name == column);
                                                        if (propertyInfo != null)
                                                            retStrings.Add(propertyInfo.Value.ToString());
                                                    }
                                                }
                                            }
                                            catch
                                            {
                                                retStrings.Add(" ");
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // ServiceController objects go through the same per-column
                                        // lookup. For example, columns ["ServiceName","Status"]
                                        // give "Spooler","Running" for each service in turn.
                                        foreach (var column in columns)
                                        {
                                            try
                                            {
                                                if (objectFromCollection.BaseObject != null)
                                                {
                                                    var typeProperty = objectFromCollection.BaseObject.GetType().GetProperty(column);

                                                    if (typeProperty != null)
                                                    {
                                                        object cellValue = typeProperty.GetValue(objectFromCollection.BaseObject);
                                                        retStrings.Add(cellValue.ToString());
                                                    }
                                                    else
                                                    {
                                                        var propertyInfo = objectFromCollection.Properties.FirstOrDefault(a => a.Name == column);
                                                        if (propertyInfo != null)
                                                            retStrings.Add(propertyInfo.Value.ToString());
                                                    }
                                                }
                                            }
                                            catch
                                            {
                                                retStrings.Add(" ");
                                            }
                                        }

                                    }

                                }

                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // A failure while reading output is only logged, and the cells already
                        // added stay in the returned list.
                        _logger.Error(e, "ExecutePSSGrid6()");
                    }
                }

                // The PowerShell object and runspace are released once all output has been read. A
                // failure here is only logged.
                try
                {
                    if (powerShellCommand != null)
                        powerShellCommand.Dispose();

                    if (runspace != null)
                    {
                        runspace.Close();
                        runspace.Dispose();
                    }

                    runspace = null;
                    powerShellCommand = null;
                }
                catch (Exception e)
                {
                    _logger.Error(e, "ExecutePSSGrid7()");
                }
                #endregion
            }
            catch (Exception e)
            {
                _logger.Error(e, "ExecutePSSGrid8()");
            }

            return retStrings;
        }
        #endregion

        /// <summary>
        /// Loads the assemblies known to the activity library into the current AppDomain so that
        /// type names in XAML can be resolved. The folder is "Activity Library" beside the
        /// executing assembly. The RepositoryActivityLibrary built over it supplies a list of
        /// reference paths and a list of assembly models. Both lists are processed with
        /// Parallel.ForEach, so an exception in any item reaches the caller as an
        /// AggregateException.
        /// </summary>
        public static void LoadNecessaryAssemblies()
        {
            /*Load observers assemblies */
            RepositoryActivityLibrary repositoryLibrary = new RepositoryActivityLibrary(Path.Combine(new DirectoryInfo(Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath)).FullName,
                    "Activity Library"), true);

            Parallel.ForEach(repositoryLibrary.LoadedReferences, (refe) =>
            {
                Assembly.LoadFile(refe); //trebuie load file, load cu fullassmname nu prea aduce tipul in context
            });

            // For each model whose file exists, the loaded Assembly is stored on the model. If
            // LoadFile throws, an already-loaded assembly with the same full name (case ignored)
            // is used instead, and First throws when there is none. A path with no file leaves
            // assemblyType untouched.
            Parallel.ForEach(repositoryLibrary.LoadedAssembliesModel, (AssemblyModel assembli) =>
            {
                if (File.Exists(assembli.Path))
                {
                    try
                    {
                        assembli.assemblyType = Assembly.LoadFile(assembli.Path);
                    }
                    catch (Exception)
                    {
                        assembli.assemblyType = AppDomain.CurrentDomain.GetAssemblies().Where(ase => ase.FullName.Equals(assembli.FullAssemblyName, StringComparison.InvariantCultureIgnoreCase)).First();
                    }

                }
            });

            GC.Collect();

        }

        #region Activity Design CleanUp
        /// <summary>
        /// Cleans a workflow XAML string inside a throwaway AppDomain. Work.DoSomething runs there:
        /// it loads the activity assemblies, decrypts and re-saves the XAML, and only the resulting
        /// string crosses back. Disposing the Isolated wrapper unloads that domain together with
        /// the assemblies loaded into it. Any failure, whether in the other domain or here, is
        /// logged and returns an empty string.
        /// </summary>
        public string GetCleanedSource(string originalSource)
        {
            try
            {
                //create an isolated app domain
                using (var isolated = new Isolated<Work>())
                {
                    //return result from that app domain
                    var xmlstring = isolated.Value.DoSomething(new OriginalSource { Value = originalSource });
                    return xmlstring.SentValue;
                }
            }
            catch (Exception e)
            {
                _logger.Error(e, "GetCleanedSource()");
                return "";
            }
          
        }

        /// <summary>
        /// Carries the XAML across the AppDomain boundary. It is [Serializable] and not a
        /// MarshalByRefObject, so it is copied by value in each direction. Value holds the input
        /// and SentValue the cleaned output.
        /// </summary>
        [Serializable]
        public class OriginalSource
        {
            public string Value { get; set; }
            public string SentValue { get; set; }
        }

        /// <summary>
        /// Owns a new AppDomain and one T created inside it. T must derive from MarshalByRefObject,
        /// so Value is a proxy whose calls run in that domain. The domain reuses the current
        /// domain's setup information and gets a unique name from a GUID. Dispose unloads the
        /// domain once, and later calls do nothing because the field is cleared.
        /// </summary>
        public sealed class Isolated<T> : IDisposable where T : MarshalByRefObject
        {
            private AppDomain _domain;
            private T _value;


            public Isolated()
            {
                this._domain = AppDomain.CreateDomain(
                    "Isolated:" + Guid.NewGuid(),
                    null,
                    AppDomain.CurrentDomain.SetupInformation);

                var type = typeof(T);

                // CreateInstanceAndUnwrap loads T's assembly into the new domain by full name and
                // returns a proxy to the object created there.
                this._value = (T)this._domain.CreateInstanceAndUnwrap(
                    type.Assembly.FullName,
                    type.FullName);
            }

            public T Value
            {
                get
                {
                    return this._value;
                }
            }

            public void Dispose()
            {
                if (this._domain != null)
                {
                    AppDomain.Unload(this._domain);

                    this._domain = null;
                }
            }
        }

        /// <summary>
        /// Meant to be created in the isolated domain, so the assemblies it loads stay there.
        /// </summary>
        public class Work : MarshalByRefObject
        {
            /// <summary>
            /// Loads the activity assemblies into this domain first, so types named in the XAML
            /// resolve. The XML is read with whitespace kept, and if it contains an EncryptedData
            /// element it is decrypted in place with the key from Globals.msb. It is then loaded as
            /// an ActivityBuilder and saved again, indented, through ViewStateCleaningWriter
            /// wrapped around a builder writer. The saved text is reparsed, and its InnerXml goes
            /// back in SentValue.
            /// </summary>
            public OriginalSource DoSomething(OriginalSource origSource)
            {
                ParametersControllerService.LoadNecessaryAssemblies();
                XmlDocument doc = new XmlDocument();
                doc.PreserveWhitespace = true;
                doc.LoadXml(origSource.Value);
                if (doc.GetElementsByTagName("EncryptedData")[0] != null &&
                    doc.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
                {
                    RijndaelHelper.RijndaelSymetricKeyDecrypt(doc, Globals.GetString(Globals.msb));
                }

                XElement xFromDoc = XElement.Load(new XmlNodeReader(doc));
                ActivityBuilder xamlFromXAML = XamlServices.Load(ActivityXamlServices.CreateBuilderReader(new XamlXmlReader(xFromDoc.CreateReader()))) as ActivityBuilder;

                XmlWriterSettings XmlSettings = new XmlWriterSettings()
                {
                    Indent = true
                };

                StringBuilder builder = new StringBuilder();
                XamlServices.Save(new ViewStateCleaningWriter(ActivityXamlServices.CreateBuilderWriter(new XamlXmlWriter(XmlWriter.Create(builder, XmlSettings), new XamlSchemaContext()))), xamlFromXAML);

                XmlDocument docSerialized = new XmlDocument() { PreserveWhitespace = true };

                docSerialized.LoadXml(builder.ToString());

                string xmlString = docSerialized.InnerXml;

                // Only SentValue is set, so Value is null on the object returned to the caller.
                return new OriginalSource { SentValue = xmlString };
            }
        }
        #endregion
        /// <summary>
        /// Runs a script in a fresh runspace with one variable preset and returns the output as
        /// text. varValue is placed in the runspace's session state under varName, so with varName
        /// "x" the script reads $x. Invoke-Command runs the script block with -NoNewScope. One
        /// output object gives its ToString, no output gives "", and several outputs are joined
        /// with ";", so outputs 1, 2 and 3 give "1;2;3". Any exception is logged and gives "".
        /// </summary>
        public string RunJSVarScript(string script, string varName, object varValue)
        {
            try
            {
                //create a runspace
                Runspace runspace = RunspaceFactory.CreateRunspace();
                runspace.Open();

                //create a powershell object
                PowerShell powerShellCommand = PowerShell.Create();
                powerShellCommand.Runspace = runspace;

                string commands = script;

                powerShellCommand.Runspace.SessionStateProxy.SetVariable(varName, varValue);

                CmdletInfo cmdletInfo = new CmdletInfo("Invoke-Command", typeof(Microsoft.PowerShell.Commands.InvokeCommandCommand));
                ScriptBlock scriptBlock = ScriptBlock.Create(commands);

                powerShellCommand.AddCommand(cmdletInfo).AddParameter("NoNewScope").AddParameter("ScriptBlock", scriptBlock);

                Collection<PSObject> result;
                result = powerShellCommand.Invoke();
                string res = "";
                if (result.Count == 1)
                {
                    res = result.First().ToString();
                }
                else
                {
                    res = string.Join(";", result);
                }

                return res;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "RunJSVarScript()");
                return "";
            }
            
        }


        /// <summary>
        /// Lists the input-side arguments of a workflow XAML: every property of the loaded
        /// DynamicActivity whose type's base type is not OutArgument, so both InArgument and
        /// InOutArgument appear. Each entry takes its Type from the first generic argument, so
        /// InArgument&lt;String&gt; gives "System.String". Its Description comes from
        /// GetAnnotation, and literal defaults also fill its Value. XML loading and decryption sit
        /// outside the try, so bad XML or a failed decryption throws to the caller.
        /// </summary>
        public async Task<List<WorkflowParameterDto>> GetWorkflowParameters(string source)
        {
            #region Deserialization and content retrieval
            //source cannot be  null
            List<WorkflowParameterDto> result = new List<WorkflowParameterDto>();

            XmlDocument docOriginal = new XmlDocument();
            docOriginal.PreserveWhitespace = true;
            docOriginal.LoadXml(source);
            // The encrypted form is detected by an EncryptedData element anywhere in the document,
            // and it is decrypted in place with the key from Globals.msb before the XAML is read.
            if (docOriginal.GetElementsByTagName("EncryptedData")[0] != null &&
                docOriginal.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
            {
                Decrypt.RijndaelSymetricKeyDecrypt(docOriginal, Globals.GetString(Globals.msb));
            }

            XElement xFromDoc = XElement.Load(new XmlNodeReader(docOriginal));
            #endregion
            /* Name, Type value*/


            try
            {
                // A root that is not a DynamicActivity makes the cast null, which throws at the
                // loop. The catch logs it and an empty list is returned.
                DynamicActivity xamlFromXAML = ActivityXamlServices.Load(xFromDoc.CreateReader()) as DynamicActivity;

                foreach (DynamicActivityProperty item in xamlFromXAML.Properties)
                {
                    Type[] generics = item.Type.GetGenericArguments();
                    if (item.Type.BaseType.Name != "OutArgument")
                    {
                        if (item.Value != null)
                        {
                            dynamic val = item.Value;

                            // A default set as a literal has an expression object with a Value
                            // property, which is copied. Any expression type without that property
                            // yields a parameter with no value.
                            if (val.Expression.GetType().GetProperty("Value") != null)
                            {
                                dynamic value = (val.Expression).Value;
                                WorkflowParameterDto parameter = new WorkflowParameterDto
                                {
                                    Type = generics[0].FullName,
                                    Value = value,
                                    Description = GetAnnotation(xFromDoc.ToString(), item.Name),
                                    Name = item.Name
                                };
                                result.Add(parameter);
                            }
                            else
                            {
                                WorkflowParameterDto parameter = new WorkflowParameterDto
                                {
                                    Type = generics[0].FullName,
                                    Description = GetAnnotation(xFromDoc.ToString(), item.Name),
                                    Name = item.Name
                                };
                                result.Add(parameter);
                            }
                        }
                        else
                        {
                            // Without a default value, the argument is listed only when its type
                            // is generic.
                            if (generics.Count() > 0)
                            {
                                WorkflowParameterDto parameter = new WorkflowParameterDto
                                {
                                    Type = generics.Count() > 0 ? generics[0].FullName : "",
                                    Description = GetAnnotation(xFromDoc.ToString(), item.Name),
                                    Name = item.Name
                                };

                                result.Add(parameter);
                            }
                        }
                    }
                }
            }
            catch (Exception es)
            {
                _logger.Error(es, "GetWorkflowParameters()");
                Console.WriteLine("ParametersManagement.GetWorkflowParameters()", es);
            }

            return result;
        }

        /// <summary>
        /// Same walk as GetWorkflowParameters, but it keeps only properties whose type's base type
        /// is OutArgument or InOutArgument, so an in/out argument is returned by both methods.
        /// Values, types and descriptions are filled the same way, and errors after loading are
        /// logged and the partial list is returned.
        /// </summary>
        public async Task<List<WorkflowParameterDto>> GetWorkflowOutParameters(string source)
        {
            #region Deserialization and content retrieval
            //source cannot be  null
            List<WorkflowParameterDto> result = new List<WorkflowParameterDto>();

            XmlDocument docOriginal = new XmlDocument();
            docOriginal.PreserveWhitespace = true;
            docOriginal.LoadXml(source);
            if (docOriginal.GetElementsByTagName("EncryptedData")[0] != null &&
                docOriginal.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
            {
                Decrypt.RijndaelSymetricKeyDecrypt(docOriginal, Globals.GetString(Globals.msb));
            }

            XElement xFromDoc = XElement.Load(new XmlNodeReader(docOriginal));
            #endregion

            try
            {
                DynamicActivity xamlFromXAML = ActivityXamlServices.Load(xFromDoc.CreateReader()) as DynamicActivity;

                foreach (DynamicActivityProperty item in xamlFromXAML.Properties)
                {
                    Type[] generics = item.Type.GetGenericArguments();
                    if (item.Type.BaseType.Name == "OutArgument" || item.Type.BaseType.Name == "InOutArgument")
                    {
                        if (item.Value != null)
                        {
                            dynamic val = item.Value;
                            /*Type without value expose expression as property - Microsoft*/
                            if (val.Expression.GetType().GetProperty("Value") != null)
                            {
                                dynamic value = (val.Expression).Value;
                                WorkflowParameterDto parameter = new WorkflowParameterDto
                                {
                                    Type = generics[0].FullName,
                                    Value = value,
                                    Description = GetAnnotation(xFromDoc.ToString(), item.Name),
                                    Name = item.Name
                                };
                                result.Add(parameter);
                            }
                            else
                            {
                                WorkflowParameterDto parameter = new WorkflowParameterDto
                                {
                                    Type = generics[0].FullName,
                                    Description = GetAnnotation(xFromDoc.ToString(), item.Name),
                                    Name = item.Name
                                };
                                result.Add(parameter);
                            }
                        }
                        else
                        {
                            if (generics.Count() > 0)
                            {
                                WorkflowParameterDto parameter = new WorkflowParameterDto
                                {
                                    Type = generics.Count() > 0 ? generics[0].FullName : "",
                                    Description = GetAnnotation(xFromDoc.ToString(), item.Name),
                                    Name = item.Name
                                };

                                result.Add(parameter);
                            }
                        }
                    }
                }
            }
            catch (Exception es)
            {
                _logger.Error(es, "GetWorkflowOutParameters()");
                Console.WriteLine("ParametersManagement.GetWorkflowOutParameters()", es);

            }

            return result;
        }

        /// <summary>
        /// Finds an argument's annotation text with a regex over the serialized XAML. It matches
        /// only the exact form &lt;x:Property sap2010:Annotation.AnnotationText="..." Name="Arg"
        /// Type="..." /&gt;, with the attributes in that order and annotation text made only of
        /// letters, digits and spaces. For example, AnnotationText="Target host" Name="Host" gives
        /// "Target host". Without a match, the named group's value is empty, so the result is "".
        /// </summary>
        public string GetAnnotation(string src, string Argument)
        {
            string pattern = "<x:Property sap2010:Annotation.AnnotationText=\"(?<anotation>[0-9a-zA-Z ]*)\" Name=\"" + Argument + "\" Type=\".*\" />";

            Match m = Regex.Match(src, pattern, RegexOptions.Multiline);
            string annotation = m.Groups["anotation"].Value;

            return annotation;
        }


        /// <summary>
        /// Runs an IronPython script on a thread-pool task and returns a status code with text: 0
        /// with the value the script evaluates to, or -1 with the exception message. data + ""
        /// turns a null value into "" without throwing, so a null result gives (0, "").
        /// </summary>
        public async Task<KeyValuePair<int, string>> ExecutePythonScript(string script)
        {
            try
            {
                string ret = await Task.Run(() =>
                {
                    ScriptEngine engine = Python.CreateEngine();
                    ScriptScope scope = engine.CreateScope();
                    ScriptSource source = engine.CreateScriptSourceFromString(script, Microsoft.Scripting.SourceCodeKind.AutoDetect);
                    object data = source.Execute(scope);
                    return data + "";
                });

                return new KeyValuePair<int, string>(0, ret);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "ExecutePythonScript()");
                return new KeyValuePair<int, string>(-1, ex.Message);
            }
        }


    }
}
