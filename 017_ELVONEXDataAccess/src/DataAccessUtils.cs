using System;
using System.Linq;
using System.Net;
using ELVONEX.Logging;
using RALVIDOR.Helpers.Cryptography;

namespace ELVONEX.DataAccess
{
    /// <summary>
    /// Builds and rewrites connection strings and endpoint addresses for the data layer.
    /// </summary>
    internal class DataAccessUtils
    {
        internal static string ComposeConnectionString(
            string serverHost,
            string instance,
            string databaseName,
            string user,
            string password)
        {
            var tb = System.Reflection.MethodBase.GetCurrentMethod();
            var methodSig = $"{tb.DeclaringType}.{tb.Name}";

            string connStr = string.Empty;
            // An empty user or "0" selects Windows authentication; any other user, including null,
            // selects SQL login.
            string authType = string.Equals(user, string.Empty) || string.Equals(user, "0") ? "windows" : "sql";
            string plainTextPassword = string.Empty;

            if (string.Equals(authType, "sql"))
            {
                // The stored password is decrypted only for SQL login, since Windows
                // authentication sends none.
                plainTextPassword = Decrypt.WithAES(password, ProtStrings.GetString(ProtStrings.lsb));
            }

            switch (authType.ToLower())
            {
                case "windows":
                    // An empty, whitespace or "0" instance targets the server's default port;
                    // otherwise the instance is the port of the PostgreSQL server.
                    connStr = (string.IsNullOrWhiteSpace(instance) || string.Equals(instance, "0")) ?
                                $"Host={serverHost};Database={databaseName};Integrated Security=true" :
                                $"Host={serverHost};Port={instance};Database={databaseName};Integrated Security=true";

                    break;
                case "sql":
                    connStr = (string.IsNullOrWhiteSpace(instance) || string.Equals(instance, "0")) ?
                                $"Host={serverHost};Database={databaseName};Username={user};Password={plainTextPassword}" :
                                $"Host={serverHost};Port={instance};Database={databaseName};Username={user};Password={plainTextPassword}";

                    break;
            }

            return connStr;
        }

        internal static string SetTenantConnectionStringBasedOnMainConnectionString(
            string mainConnectionString,
            string tenantDatabaseName)
        {
            var tb = System.Reflection.MethodBase.GetCurrentMethod();
            var methodSig = $"{tb.DeclaringType}.{tb.Name}";

            string newTenantConnectionString = string.Empty;

            // Connection String parts are Semi-Colon separated
            // Filter our the Database Key and Value
            // Split Out the Name 
            string dbConnNode = mainConnectionString.Split(';').Where(x => x.ToLower().Contains("database=")).FirstOrDefault();
            // The database value is the text after the first '=', so "Database=Main" gives
            // "Main". The main string must contain that key.
            string defaultDatabaseName = dbConnNode.Split('=')[1];

            // Every occurrence of the old name in the string is replaced, not only the catalog
            // value.
            newTenantConnectionString = mainConnectionString.Replace(defaultDatabaseName, tenantDatabaseName);

            return newTenantConnectionString;
        }

        internal static string ParseEndpointToHostnameOrIP(
            string inputUrl)
        {
            var tb = System.Reflection.MethodBase.GetCurrentMethod();
            var methodSig = $"{tb.DeclaringType}.{tb.Name}";

            string inputUrlFormatted = inputUrl.ToLower().Trim().Replace("http://", string.Empty).Replace("https://", string.Empty);
            string toReturn = inputUrl;

            // Drop the port or instance (after colon)
            string tmpVal = inputUrlFormatted.Split(':')[0];

            // Domain name can be a host or IP, so we must check it and trim accordingly.
            if (IPAddress.TryParse(tmpVal, out _))
            {
                toReturn = tmpVal;
            }
            else
            {
                toReturn = tmpVal.Split('.')[0];
            }

            return toReturn;
        }
    }
}
