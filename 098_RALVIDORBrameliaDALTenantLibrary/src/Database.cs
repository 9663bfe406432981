/*
 * Entity describing one tenant database by server name and IP, instance, database name, optional
 * provider and SQL login, reached from tenants through MappingTenantDatabase rows.
 */
using System.Collections.Generic;

#nullable disable

namespace RALVIDOR.Flowster.DAL.TenantLibrary.Database
{
    public class Database
    {
        public Database()
        {
            MappingTenantDatabase = new HashSet<MappingTenantDatabase>();
        }

        public int Id { get; set; }
        public string ServerName { get; set; }
        public string ServerIp { get; set; }
        /// <summary>
        /// TenantHelper puts a non-empty value here into the connection string as the Port.
        /// </summary>
        public string SqlInstance { get; set; }
        public string DbName { get; set; }
        /// <summary>
        /// Nullable key of the row held in IdProviderNavigation; null leaves the database without a
        /// ProviderType.
        /// </summary>
        public int? IdProvider { get; set; }
        public string SQLAuthUser { get; set; }
        public string SqlAuthPassword { get; set; }

        public ProviderType IdProviderNavigation { get; set; }
        public ICollection<MappingTenantDatabase> MappingTenantDatabase { get; set; }
    }
}
