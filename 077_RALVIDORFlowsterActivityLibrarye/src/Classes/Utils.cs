using System;
using Novell.Directory.Ldap;

// In the activities' parent namespace: there, unqualified Utils finds this class before the
// namespace RALVIDOR.Utils (131).
namespace RALVIDOR.Flowster.ActivityLibrary.eDirectory
{
    /// <summary>
    /// The eDirectory connection of an activity: the LdapConnection its Connection input carries,
    /// which stays open for the workflow's next activities.
    /// </summary>
    internal static class Utils
    {
        internal static LdapConnection PersistanceConnectionCheck(object input)
        {
            LdapConnection connection = input as LdapConnection;
            if (connection == null || !connection.Connected)
            {
                throw new Exception("The Connection is not an open eDirectory (LDAP) connection.");
            }
            return connection;
        }

        /// <summary>A live connection given as input stays open; nothing else is held.</summary>
        internal static void CloseConnection(object input, LdapConnection connection)
        {
            if (!ReferenceEquals(input, connection))
            {
                connection.Disconnect();
            }
        }
    }
}
