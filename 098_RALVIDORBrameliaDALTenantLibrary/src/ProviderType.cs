/*
 * Entity for a database provider with a name and connection string, listing the Database rows that
 * reference it.
 */
using System.Collections.Generic;

#nullable disable

namespace RALVIDOR.Flowster.DAL.TenantLibrary.Database
{
    public class ProviderType
    {
        public ProviderType()
        {
            Database = new HashSet<Database>();
        }

        public int Id { get; set; }
        public string ConnectionString { get; set; }
        public string Name { get; set; }

        public ICollection<Database> Database { get; set; }
    }
}
