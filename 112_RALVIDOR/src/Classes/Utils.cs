using System;
using Microsoft.ConfigurationManagement.ManagementProvider;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes
{
    /// <summary>
    /// What ConnectToSCCM hands on when the connection is persisted: the site server and the
    /// credentials (password encrypted), so each step connects again.
    /// </summary>
    [Serializable]
    public class PersistanceConnection
    {
        public string SCCMConfig { get; set; }
        public string username { get; set; }
        public string password { get; set; }
    }

    public static class Utils
    {
        /// <summary>
        /// The open connection a step received, or a new one for a persisted connection (closed
        /// again by CloseConnection once the step is done).
        /// </summary>
        public static WqlConnectionManager PersistanceConnectionCheck(object connection)
        {
            WqlConnectionManager manager = connection as WqlConnectionManager;
            if (manager != null)
            {
                return manager;
            }
            PersistanceConnection persisted = connection as PersistanceConnection;
            if (persisted == null)
            {
                throw new Exception("The connection is not an SCCM connection. Use the output of a Connect to SCCM activity");
            }
            WqlConnectionManager opened = new WqlConnectionManager(new SmsNamedValuesDictionary());
            opened.Connect(persisted.SCCMConfig, persisted.username, Decrypt.TripleDES(persisted.password, Globals.GetString(Globals.lsb)));
            return opened;
        }

        /// <summary>
        /// Whether a query is a WQL select the provider can run: "select ... from Class", with
        /// an optional where clause.
        /// </summary>
        public static bool IsQueryValid(this WqlConnectionManager connection, string query)
        {
            return !string.IsNullOrWhiteSpace(query)
                && System.Text.RegularExpressions.Regex.IsMatch(query.Trim(), @"^select\s+.+?\s+from\s+\w+(\s+where\s+.+)?$",
                    System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
        }

        /// <summary>Closes a connection PersistanceConnectionCheck opened for a persisted connection.</summary>
        public static void CloseConnection(object connection, WqlConnectionManager manager)
        {
            if (connection is PersistanceConnection && manager != null)
            {
                manager.Close();
                manager.Dispose();
            }
        }
    }
}
