/*
 * Contract for the database helper calls that DatabaseOperationsService forwards to remote
 * endpoints. Every method except GetDataSources takes the SQL configuration as input.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.FlowsterInstances;

namespace RALVIDOR.Flowster.CompatibilityManagementService.Interfaces
{
    public interface IDatabaseOperationsService
    {
        Task<List<string>> GetDataSources();
        Task<bool> TestSQLConfiguration(SqlConfigurationDto config);
        Task<List<string>> GetSQLDatabases(SqlConfigurationDto config);
        Task<bool> ComposeAndRunSQLScript(SqlConfigurationDto config, TenantDto tenantDto);
    }
}
