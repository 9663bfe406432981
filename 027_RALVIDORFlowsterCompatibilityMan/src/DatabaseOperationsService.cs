/*
 * Forwards SQL data-source and database requests to remote DatabaseOperations endpoints through
 * the shared compatibility HTTP client. Each method builds a relative action path, sends one
 * request and returns the reply typed as the method's result. The class holds no state other than
 * the two injected services. On an exception the method logs it under its own name, waits for that
 * log call, and then rethrows, so the caller still sees the failure.
 */
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.HttpClientManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.FlowsterInstances;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.CompatibilityManagementService
{
    public class DatabaseOperationsService : IDatabaseOperationsService
    {
        /// <summary>
        /// The client is stored by the constructor without a null check. If it is null, the first
        /// call throws inside the try, and that error is logged and rethrown like any other.
        /// </summary>
        private ICompatibilityHttpClientService _compatibilityHttpClientService;
        private ILoggingService _loggingService;

        public DatabaseOperationsService(ICompatibilityHttpClientService compatibilityHttpClientService, ILoggingService loggingService)
        {
            _compatibilityHttpClientService = compatibilityHttpClientService;
            _loggingService = loggingService;
        }

        /// <summary>
        /// This is the only call in the class that uses GET with no body; the other three POST the
        /// SQL configuration.
        /// </summary>
        public async Task<List<string>> GetDataSources()
        {
            try
            {
                string actionPath = "api/DatabaseOperations/GetDataSources";
                return await _compatibilityHttpClientService.Get<List<string>>(actionPath);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetDataSources()", ex);
                throw ex;
            }
        }
        public async Task<bool> TestSQLConfiguration(SqlConfigurationDto config)
        {
            try
            {
                string actionPath = "api/DatabaseOperations/TestSQLConfiguration";
                // The server's boolean is returned unchanged. A false reply is a normal result and
                // is not logged; only an exception reaches the catch.
                return await _compatibilityHttpClientService.Post<bool>(actionPath, config);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("TestSQLConfiguration()", ex);
                throw ex;
            }
        }
        public async Task<List<string>> GetSQLDatabases(SqlConfigurationDto config)
        {
            try
            {
                string actionPath = "api/DatabaseOperations/GetSQLDatabases";
                // The same configuration object used by TestSQLConfiguration is posted here, and
                // the database names come back as plain strings.
                return await _compatibilityHttpClientService.Post<List<string>>(actionPath, config);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetSQLDatabases()", ex);
                throw ex;
            }
        }
        public async Task<bool> ComposeAndRunSQLScript(SqlConfigurationDto config, TenantDto tenantDto)
        {
            try
            {
                string actionPath = "api/DatabaseOperations/ComposeAndRunSQLScript";
                // Post takes a single payload, so both inputs are packed into one Tuple with the
                // configuration first and the tenant second. The endpoint must read them in that
                // order.
                return await _compatibilityHttpClientService.Post<bool>(actionPath, new Tuple<SqlConfigurationDto, TenantDto>(config, tenantDto));
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ComposeAndRunSQLScript()", ex);
                throw ex;
            }
        }
    }
}
