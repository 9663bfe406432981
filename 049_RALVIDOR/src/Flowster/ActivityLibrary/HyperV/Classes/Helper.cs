using System;
using System.Management;
using RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes
{
    /// <summary>The WMI scope of a connect activity's output: the live scope itself, or one opened from a PersistanceConnection.</summary>
    public static class Helper
    {
        public static ManagementScope PersistanceConnectionCheck(object connection)
        {
            var store = connection as PersistanceConnection;
            if (store == null)
            {
                if (connection == null)
                {
                    throw new ArgumentNullException("connection", "No Hyper-V connection: the output of the connect activity is required.");
                }
                return (ManagementScope)connection;
            }

            var options = new ConnectionOptions();
            options.Username = store.Username;
            options.Authority = store.Authority;
            options.Password = string.IsNullOrEmpty(store.Password) ? store.Password : Decrypt.TripleDES(store.Password, Globals.GetString(Globals.lsb));
            var scope = new ManagementScope(store.HostName, options);
            scope.Connect();
            return scope;
        }

        /// <summary>
        /// Ends the use of a scope: a WMI scope holds no connection object to release (its COM
        /// connection goes with the scope), so only the reference is dropped.
        /// </summary>
        public static void CloseConnection(object connection, ManagementScope scope)
        {
            scope = null;
        }
    }
}
