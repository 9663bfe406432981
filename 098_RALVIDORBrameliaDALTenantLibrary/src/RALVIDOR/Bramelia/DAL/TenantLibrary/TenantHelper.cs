/*
 * Builds a map from tenant id to a connection string by reading every MappingTenantDatabase row
 * from the master context with its Database and Tenant loaded. Host comes from ServerName, the
 * database from DbName, and integrated security is set in both branches.
 */
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.DAL.TenantLibrary
{
    public class TenantHelper
    {
        internal static int MaxReferences = 4;

        public static Dictionary<int, string> GetTenantsConnectionStringsWithIds()
        {
            using (var fmsm = new FlowsterMasterContext())
            {
                var result = new Dictionary<int, string>();
                // AsNoTracking skips change tracking because the rows are only read; the Include
                // calls load Database and Tenant so both navigations are filled in the loop.
                var db = fmsm.MappingTenantDatabase.AsNoTracking().Include(_ => _.Database).Include(_ => _.Tenant);
                foreach (var mtd in db)
                {
                    // Null or empty SqlInstance targets the server's default port, so Host is only
                    // ServerName; otherwise SqlInstance is the port of the PostgreSQL server.
                    if (string.IsNullOrEmpty(mtd.Database.SqlInstance))
                    {
                        var connectionString = string.Format("Host={0};Database={1};Integrated Security=True", mtd.Database.ServerName, mtd.Database.DbName);
                        // Dictionary.Add throws on a duplicate key, so a tenant mapped to two
                        // databases makes the whole call fail.
                        result.Add(mtd.Tenant.Id, connectionString);
                    }
                    else
                    {
                        // Example: srv1, 5433, t1 gives Host=srv1;Port=5433;Database=t1;Integrated
                        // Security=True.
                        var connectionString = string.Format("Host={0};Port={1};Database={2};Integrated Security=True", mtd.Database.ServerName, mtd.Database.SqlInstance, mtd.Database.DbName);
                        result.Add(mtd.Tenant.Id, connectionString);
                    }
                }
                return result;
            }
        }
    }
}
