using System;
using RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes
{
    /// <summary>The XenApp/XenDesktop connection of a connect activity's output: the live connection itself, or one opened from a PersistanceXenApp.</summary>
    public static class HelperXenapp
    {
        public static DesktopVirtualizationConnection CheckPersistanceConnection(object connection)
        {
            PersistanceXenApp stored = connection as PersistanceXenApp;
            if (stored == null)
            {
                if (connection == null)
                {
                    throw new ArgumentNullException("connection", "No XenApp/XenDesktop connection: the output of the connect activity is required.");
                }
                return (DesktopVirtualizationConnection)connection;
            }

            return new DesktopVirtualizationConnection(stored.Server, stored.Username,
                Decrypt.TripleDES(stored.Password, Globals.GetString(Globals.lsb)), stored.LogonType, stored.LogonProvider, stored.UseImpersonation);
        }

        /// <summary>Closes a connection that CheckPersistanceConnection opened from stored data; a live connection stays open.</summary>
        public static void CloseConnection(object connection, DesktopVirtualizationConnection opened)
        {
            if (connection is PersistanceXenApp && opened != null)
            {
                opened.Close();
            }
        }
    }
}
