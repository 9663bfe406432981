/*
 * Contract for SQL setup tasks: listing data sources and databases, testing a configuration, and
 * running a script for a tenant.
 */
using System.Collections.Generic;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.FlowsterInstances;

namespace RALVIDOR.Flowster.CompatibilityService.BL.Interfaces
{
    public interface IDatabaseOperationsService
    {
        List<string> GetDataSources();
        bool TestSQLConfiguration(SqlConfigurationDto config);
        List<string> GetSQLDatabases(SqlConfigurationDto config);
        /// <summary>
        /// Needs both the SQL configuration and the tenant, and reports the outcome as a boolean.
        /// </summary>
        bool ComposeAndRunSQLScript(SqlConfigurationDto sqlConfiguration, TenantDto tenantDto);
    }
}
