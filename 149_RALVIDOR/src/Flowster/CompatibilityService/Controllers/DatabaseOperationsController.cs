/*
 * Exposes SQL-related operations over Web API: listing data sources, testing a SQL configuration,
 * listing the databases on a server, and composing and running a script for a tenant. Every action
 * passes its input unchanged to the injected IDatabaseOperationsService and returns that service's
 * result, so all of the behavior lives in the service.
 */
using RALVIDOR.Flowster.CompatibilityService.BL.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.FlowsterInstances;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web.Http;

namespace RALVIDOR.Flowster.CompatibilityService.Controllers
{
    [Route("api/[controller]")]
    public class DatabaseOperationsController : ApiController
    {
        private IDatabaseOperationsService _databaseOperationsService;

        public DatabaseOperationsController(IDatabaseOperationsService databaseOperationsService)
        {
            _databaseOperationsService = databaseOperationsService;
        }

        public List<string> GetDataSources()
        {
            return _databaseOperationsService.GetDataSources();
        }

        public bool TestSQLConfiguration(SqlConfigurationDto config)
        {
            return _databaseOperationsService.TestSQLConfiguration(config);
        }

        [HttpPost, Route("GetSQLDatabases")]
        public List<string> GetSQLDatabases([FromBody] SqlConfigurationDto config)
        {
            return _databaseOperationsService.GetSQLDatabases(config);
        }

        [HttpPost, Route("ComposeAndRunSQLScript")]
        public bool ComposeAndRunSQLScript([FromBody] Tuple<SqlConfigurationDto, TenantDto> configAndTenant)
        {
            // The POST body is a two-item tuple: Item1 is the SQL configuration and Item2 is the
            // tenant, and they reach the service in that order.
            return _databaseOperationsService.ComposeAndRunSQLScript(configAndTenant.Item1, configAndTenant.Item2);
        }
    }
}
