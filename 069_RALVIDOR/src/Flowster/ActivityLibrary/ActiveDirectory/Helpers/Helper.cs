using System;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.ADirectory;

namespace RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Helpers
{
    /// <summary>
    /// The Active Directory connection of an activity: the live ADConnection Connect To Active
    /// Directory outputs, or one made anew from a persisted connection's settings and closed again
    /// after the activity.
    /// </summary>
    public static class Helper
    {
        public static ADConnection CheckPersistanceConnection(object input)
        {
            ADConnection connection = input as ADConnection;
            if (connection != null)
            {
                return connection;
            }
            PersistanceConnectionAD persisted = input as PersistanceConnectionAD;
            if (persisted == null)
            {
                throw new Exception("The Connection is not an Active Directory connection. Use the output of Connect To Active Directory.");
            }
            return new ADConnection(persisted.Path, persisted.Username, persisted.Password, persisted.Protocol, persisted.LogonType,
                persisted.LogonProvider, persisted.adSite, persisted.domain, null, persisted.port);
        }

        /// <summary>Closes a connection CheckPersistanceConnection made for a persisted input.</summary>
        public static void CloseConnection(object input, ADConnection connection)
        {
            if (input is PersistanceConnectionAD && connection != null)
            {
                connection.Close();
            }
        }
    }

    /// <summary>
    /// An Active Directory connection kept as its settings (Connect To Active Directory with
    /// persistence off), so the workflow can be serialized; Helper connects from it.
    /// </summary>
    [Serializable]
    public class PersistanceConnectionAD
    {
        public string Path { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string Protocol { get; set; }
        public string LogonType { get; set; }
        public string LogonProvider { get; set; }
        public string adSite { get; set; }
        public string domain { get; set; }
        public int port { get; set; }
    }
}
