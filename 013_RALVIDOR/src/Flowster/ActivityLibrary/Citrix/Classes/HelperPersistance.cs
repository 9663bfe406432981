using System;
using RALVIDOR.Helpers.Cryptography;
using XenAPI;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes
{
    /// <summary>The XenServer session of a connect activity's output: the live session itself, or one logged in from a PersistanceConnection.</summary>
    public static class HelperPersistance
    {
        public static Session CheckPersistanceConnection(object connection)
        {
            PersistanceConnection stored = connection as PersistanceConnection;
            if (stored == null)
            {
                if (connection == null)
                {
                    throw new ArgumentNullException("connection", "No XenServer session: the output of the Connect to Citrix activity is required.");
                }
                return (Session)connection;
            }

            SSLXenSession session = new SSLXenSession(stored.Hostname, stored.Port);
            session.login_with_password(stored.Username, Decrypt.TripleDES(stored.Password, Globals.GetString(Globals.lsb)), API_Version.API_1_1);
            return session;
        }

        /// <summary>Logs out a session that CheckPersistanceConnection opened from stored data; a live session stays open.</summary>
        public static void CloseConnection(object connection, Session session)
        {
            if (connection is PersistanceConnection && session != null)
            {
                session.logout();
            }
        }
    }
}
