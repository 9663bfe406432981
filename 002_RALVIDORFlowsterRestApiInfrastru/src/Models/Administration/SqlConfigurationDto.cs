/*
 * Carries SQL Server connection choices as unvalidated data-contract members: server name,
 * SQL-auth and impersonation flags, and a username with password.
 */
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration
{
    [DataContract]
    public class SqlConfigurationDto
    {
        [DataMember]
        public bool NeedsImpersonation { get; set; }

        [DataMember]
        public string Username { get; set; }

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public string ServerName { get; set; }

        [DataMember]
        public bool UseSqlAuth { get; set; }
    }
}
