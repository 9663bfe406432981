using System;

namespace RALVIDOR.Flowster.ActivityLibrary.MSTeams.Classes
{
    /// <summary>
    /// The Microsoft Teams connection made by Token Get: the application (and tenant) or user
    /// credentials from which Connector requests the Graph access token for each call.
    /// </summary>
    [Serializable]
    public class ConnectionToken
    {
        public string TenantId { get; set; }

        public string ClientId { get; set; }

        public string ClientSecret { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        /// <summary>The token scope; null gives https://graph.microsoft.com/.default.</summary>
        public string Scope { get; set; }

        /// <summary>The token grant type; null gives client_credentials.</summary>
        public string Grant_Type { get; set; }
    }
}
