/*
 * Lists the SQL Server instances visible on the network, checks a set of credentials against a
 * server, and creates and sets up a tenant database. Each public operation first calls
 * StartImpersonation to get the credential part of the connection string, which may also log on as
 * a Windows account, and calls StopImpersonation in a finally block. Setup runs in order: create
 * the database if its name is not found, detect the App_Setting table, and only if it is absent
 * run the schema script and then the permission script. Scripts are taken from resources, have
 * their placeholders replaced, and are run through SMO.
 */
using RALVIDOR.Flowster.CompatibilityService.BL.Interfaces;
using RALVIDOR.Flowster.CompatibilityService.Properties;
using RALVIDOR.Flowster.CompatibilityService.Utils;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.FlowsterInstances;
using RALVIDOR.Helpers.Cryptography;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using NLog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.IO;
using System.Linq;

namespace RALVIDOR.Flowster.CompatibilityService.BL.Services
{
    public class DatabaseOperationsService : IDatabaseOperationsService
    {
        /// <summary>
        /// Set by StartImpersonation and read by StopImpersonation, so these two calls must be
        /// paired within one operation.
        /// </summary>
        Impersonation _impersonation;

        private readonly ILogger _logger;

        public DatabaseOperationsService()
        {
            _logger = LogManager.GetCurrentClassLogger();
        }

        /// <summary>
        /// Each row from the enumerator becomes one address: a default instance gives just the
        /// server name, and a named one gives "SRV\INST" for server SRV and instance INST.
        /// </summary>
        public List<string> GetDataSources()
        {
            List<string> sqlServerInstances = new List<string>();
            DataTable instanceTable = SqlDataSourceEnumerator.Instance.GetDataSources();
            foreach (DataRow row in instanceTable.Select())
            {
                if (string.IsNullOrWhiteSpace(row["InstanceName"] as string))
                {
                    sqlServerInstances.Add(row["ServerName"] as string);
                }
                else
                {
                    sqlServerInstances.Add(row["ServerName"] + "\\" + row["InstanceName"]);
                }
            }

            return sqlServerInstances;
        }

        /// <summary>
        /// Returns true only if a connection opens and the database list can be read. Any failure
        /// is logged and gives false rather than an exception.
        /// </summary>
        public bool TestSQLConfiguration(SqlConfigurationDto sqlConfiguration)
        {
            bool result = false;

            try
            {
                string connectionStringPassword = StartImpersonation(sqlConfiguration);

                using (SqlConnection sqlConnection = new SqlConnection("server=" + sqlConfiguration.ServerName + "; " + connectionStringPassword))
                {
                    sqlConnection.Open();
                    using (SqlDataAdapter adapter = new SqlDataAdapter("SELECT Name FROM master.sys.databases", sqlConnection))
                    {
                        DataSet data = new DataSet();
                        adapter.Fill(data);
                        List<string> dbNames = data.Tables[0].Select().Select(x => x["Name"].ToString()).ToList();
                        result = true;
                    }
                    sqlConnection.Close();
                }
            }
            catch (Exception e)
            {
                _logger.Error(e, "TestSQLConfiguration()");
            }
            finally
            {
                StopImpersonation();
            }

            return result;
        }

        /// <summary>
        /// Returns the names of all databases on sqlConfiguration.ServerName, or an empty list if
        /// connecting or querying fails (the error is logged).
        /// </summary>
        public List<string> GetSQLDatabases(SqlConfigurationDto sqlConfiguration)
        {
            List<string> result = new List<string>();

            try
            {
                string connectionStringPassword = StartImpersonation(sqlConfiguration);

                using (SqlConnection sqlConnection = new SqlConnection("server=" + sqlConfiguration.ServerName + "; " + connectionStringPassword))
                {
                    sqlConnection.Open();
                    using (SqlDataAdapter adapter = new SqlDataAdapter("SELECT Name FROM master.sys.databases", sqlConnection))
                    {
                        DataSet data = new DataSet();
                        adapter.Fill(data);
                        result = data.Tables[0].Select().Select(x => x["Name"].ToString()).ToList();
                    }

                    sqlConnection.Close();
                }
            }
            catch (Exception e)
            {
                _logger.Error(e, "GetSQLDatabases()");
            }
            finally
            {
                StopImpersonation();
            }

            return result;
        }

        /// <summary>
        /// Credentials come from sqlConfiguration, but the server, instance and database come from
        /// tenantDto.MappedDatabase. Returns true when the database and its App_Setting table
        /// already exist, or after both scripts run. Any failure, including from StartImpersonation
        /// or RunCreateDatabase, is caught by the outer handler, logged, and gives false.
        /// </summary>
        public bool ComposeAndRunSQLScript(SqlConfigurationDto sqlConfiguration, TenantDto tenantDto)
        {
            try
            {
                string connectionStringPassword = StartImpersonation(sqlConfiguration);

                if (!RunCreateDatabase(sqlConfiguration, tenantDto, connectionStringPassword))
                    return false;

                string connString = "";

                try
                {
                    // An empty SqlInstance means the default instance, so the address is just the
                    // server name. Otherwise it is "server\instance".
                    if (string.IsNullOrEmpty(tenantDto.MappedDatabase.SqlInstance))
                        connString = "Data Source=" + tenantDto.MappedDatabase.ServerName + ";Initial Catalog=" + tenantDto.MappedDatabase.DbName + ";" + connectionStringPassword;
                    else
                        connString = "Data Source=" + tenantDto.MappedDatabase.ServerName + "\\" + tenantDto.MappedDatabase.SqlInstance + ";Initial Catalog=" + tenantDto.MappedDatabase.DbName + ";" + connectionStringPassword;

                    bool tableWasCreated;
                    // The App_Setting table is the marker that the schema script has already run,
                    // so a database that already has it is left untouched.
                    try
                    {
                        SqlConnection sqlConnection = new SqlConnection(connString);
                        sqlConnection.Open();
                        tableWasCreated = (int)new SqlCommand("SELECT CASE WHEN EXISTS((SELECT * FROM information_schema.tables WHERE table_name = 'App_Setting')) THEN 1 ELSE 0 END", sqlConnection).ExecuteScalar() == 1;
                        sqlConnection.Close();
                    }
                    catch
                    {
                        // Fallback check for when the information_schema query fails: the flag is
                        // set true before a zero-row select against App_Setting, so it stays true
                        // only if that select succeeds, and any failure, including failing to
                        // open, sets it false.
                        try
                        {
                            SqlConnection sqlConnection = new SqlConnection(connString);
                            sqlConnection.Open();
                            tableWasCreated = true;
                            new SqlCommand("SELECT 1 FROM App_Setting WHERE 1 = 0", sqlConnection).ExecuteNonQuery();
                            sqlConnection.Close();
                        }
                        catch
                        {
                            tableWasCreated = false;
                        }
                    }

                    if (tableWasCreated)
                        return true;

                    // Each APPLICATIONDATABASE placeholder in the resource script is replaced with
                    // the tenant's database name. A failure here reaches the outer catch after the
                    // finally has stopped impersonation.
                    string script = Resources.SqlScript;
                    script = script.Replace("APPLICATIONDATABASE", tenantDto.MappedDatabase.DbName);
                    ExecuteSqlScript(connString, script);

                    try
                    {
                        string script2 = Resources.Permission;
                        script2 = script2.Replace("APPLICATIONDATABASE", tenantDto.MappedDatabase.DbName);
                        ExecuteSqlScript(connString, script2);
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
                finally
                {
                    StopImpersonation();
                }

                return true;
            }
            catch (Exception e)
            {
                _logger.Error(e, "ComposeAndRunSQLScript()");
                return false;
            }
        }

        /// <summary>
        /// Returns the credential fragment of a connection string. If the username or password is
        /// blank, Integrated Security is used under the current identity. With impersonation,
        /// Integrated Security is used under the impersonated Windows account. Otherwise an
        /// explicit User ID and the decrypted password are used.
        /// </summary>
        string StartImpersonation(SqlConfigurationDto sqlConfig)
        {
            string connectionStringPassword = " Integrated Security=true;";
            if (!string.IsNullOrWhiteSpace(sqlConfig.Username) && !string.IsNullOrWhiteSpace(sqlConfig.Password))
            {
                // The stored password is AES-encrypted, and the key comes from Globals.
                string sqlPassword = Decrypt.WithAES(sqlConfig.Password, Globals.GetString(Globals.lsb));

                if (sqlConfig.NeedsImpersonation)
                {
                    _impersonation = new Impersonation();
                    var usernameDomain = sqlConfig.Username.Split('\\');
                    string username = usernameDomain.Last();
                    string domain = usernameDomain.Count() > 1 ? usernameDomain.First() : "";

                    // A failed logon throws, so callers catch it and report failure.
                    if (!_impersonation.Start(username, domain, sqlPassword, _impersonation.AccessToken))
                        throw new Exception("Credentials Invalid. Please check your Username and Password.");
                }
                else
                {
                    connectionStringPassword = string.Format("User ID={0};Password={1};", sqlConfig.Username, sqlPassword);
                }
            }

            return connectionStringPassword;
        }

        void StopImpersonation()
        {
            if (_impersonation != null)
                _impersonation.Stop();
        }

        /// <summary>
        /// Connects to the server without an Initial Catalog and counts databases with the mapped
        /// name, where a null name is sent as an empty string. It returns true without changes if
        /// the database exists. Otherwise it runs the creation script. Errors propagate to the
        /// caller as exceptions.
        /// </summary>
        bool RunCreateDatabase(SqlConfigurationDto config, TenantDto tenantDto, string userPart)
        {
            string connectionStringCreate = string.Empty;

            if (string.IsNullOrEmpty(tenantDto.MappedDatabase.SqlInstance))
                connectionStringCreate = "Data Source=" + tenantDto.MappedDatabase.ServerName + ";" + userPart;
            else
                connectionStringCreate = "Data Source=" + tenantDto.MappedDatabase.ServerName + "\\" + tenantDto.MappedDatabase.SqlInstance + ";" + userPart;

            SqlConnection createSqlConn = new SqlConnection(connectionStringCreate);
            createSqlConn.Open();

            SqlCommand countCommand = new SqlCommand("SELECT COUNT(*) FROM sys.databases WHERE name = @name", createSqlConn);
            countCommand.Parameters.AddWithValue("@name", (object)tenantDto.MappedDatabase.DbName ?? string.Empty);
            uint numberOfDatabases = System.Convert.ToUInt32(countCommand.ExecuteScalar().ToString());

            createSqlConn.Close();

            if (numberOfDatabases > 0)
                return true;

            // FlowsterName becomes the database name, and PROGRAMDATA becomes a "Flowster
            // Solutions" folder under the machine's common application data folder, so the script
            // uses that location.
            string script = Resources.SqlDatabase;
            script = script.Replace("FlowsterName", tenantDto.MappedDatabase.DbName);
            script = script.Replace("PROGRAMDATA", Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions"));

            ExecuteSqlScript(connectionStringCreate, script);

            return true;
        }

        /// <summary>
        /// Runs the script through SMO's ServerConnection, whose ExecuteNonQuery accepts scripts
        /// split into batches with GO separators, which a plain SqlCommand would reject.
        /// </summary>
        private void ExecuteSqlScript(string connectionString, string script)
        {
            Server server = new Server(new ServerConnection(new Microsoft.Data.SqlClient.SqlConnection(connectionString)));
            server.ConnectionContext.ExecuteNonQuery(script);
        }
    }
}
