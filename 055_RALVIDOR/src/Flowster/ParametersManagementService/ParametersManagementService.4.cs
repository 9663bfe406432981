/*
 * Loads the parameters of one workflow timestamp, optionally limited to one parameter group, and
 * turns them into DTOs for display. Database rows are fetched with every data source variant and
 * its lookup types eagerly loaded. They are then passed, with the global variables and the
 * workflow's JavaScript variables, to ProcessWfParameters. The result is sorted by its order index
 * and, when the current user has a language set, translated before it is returned.
 */
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using NCalc;
using Newtonsoft.Json;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Threading.Tasks;
using System.Data;
using System;

namespace RALVIDOR.Flowster.ParametersManagementService
{
    public partial class ParametersManagementService : IParametersManagementService
    {

        /// <summary>
        /// With paramGroupId left null, the filter matches only parameters that have no group,
        /// because EF Core turns the null comparison into an IS NULL test; it does not return
        /// parameters from every group.
        /// </summary>
        public async Task<List<WorkflowParameterDto>> GetWorkflowParametersWithGlobalVarByGroup(int timestampId, int? paramGroupId = null)
        {
            // Stays empty until processing succeeds; a failed query rethrows, so this empty list
            // is never returned for an error.
            var parameterList = new List<WorkflowParameterDto>();

            // Both lookups run before the try block, so a failure in either one propagates without
            // the logging below.
            var globalVars = await _globalVariablesService.GetAllVariables();
            var jsVariables = await GetJSVariablesForWorkflow(timestampId);

            try
            {
                // Each data source navigation is included twice because one ThenInclude chain
                // loads a single nested reference, so DataSourceType and CustomControlType each
                // need their own chain. AsNoTracking keeps the loaded entities out of the
                // context's change tracker, so edits to them would not be saved through this
                // context.
                var blo = await _flowsterContext.WfParameter
                    .Include(x => x.WfParameterGroup)
                    .Include(x => x.WfParameterPowershell)
                        .ThenInclude(x => x.DataSourceType)
                    .Include(x => x.WfParameterPowershell)
                        .ThenInclude(x => x.CustomControlType)
                    .Include(x => x.WfParameterSqlDataSource)
                        .ThenInclude(x => x.DataSourceType)
                    .Include(x => x.WfParameterSqlDataSource)
                        .ThenInclude(x => x.CustomControlType)
                    .Include(x => x.WfParameterSsh)
                        .ThenInclude(x => x.DataSourceType)
                    .Include(x => x.WfParameterSsh)
                        .ThenInclude(x => x.CustomControlType)
                    .Include(x => x.WfParameterTestValue)
                    .Include(x => x.WfParameterValue)
                    .Include(x => x.WfParameterVmpickerDataSource)
                        .ThenInclude(x => x.DataSourceType)
                    .Include(x => x.WfParameterVmpickerDataSource)
                        .ThenInclude(x => x.CustomControlType)
                    .Include(x => x.WfParameterVmwareHostPickerDataSource)
                        .ThenInclude(x => x.DataSourceType)
                    .Include(x => x.WfParameterVmwareHostPickerDataSource)
                        .ThenInclude(x => x.CustomControlType)
                    .Include(x => x.WfParameterWmiDataSource)
                        .ThenInclude(x => x.DataSourceType)
                    .Include(x => x.WfParameterWmiDataSource)
                        .ThenInclude(x => x.CustomControlType)
                    .Include(x => x.WfParameterJavaScriptDataSource)
                        .ThenInclude(x => x.DataSourceType)
                    .Include(x => x.WfParameterJavaScriptDataSource)
                        .ThenInclude(x => x.CustomControlType)
                    .Include(x => x.WfParameterPythonDataSource)
                        .ThenInclude(x => x.DataSourceType)
                    .Include(x => x.WfParameterPythonDataSource)
                        .ThenInclude(x => x.CustomControlType)
                    .Include(x => x.WfParameterAdDataSource)
                        .ThenInclude(x => x.DataSourceType)
                    .Include(x => x.WfParameterAdDataSource)
                        .ThenInclude(x => x.CustomControlType)
                    .Include(x => x.WfParameterConfig)
                    .AsNoTracking()
                    .Where(p => p.IdWfTimestamp == timestampId && p.IdWfParameterGroup == paramGroupId).ToListAsync();

                parameterList = await ProcessWfParameters(jsVariables, globalVars, blo, false);
            }
            catch (Exception ex)
            {
                // The exception is logged and then rethrown, so the caller still sees the failure.
                await _loggingService.LogException("ParametersManagement.GetWorkflowParametersWithGlobalVar()", ex);
                throw ex;
            }

            // OrderBy is stable, so parameters that share an OrderIndex keep the order produced by
            // ProcessWfParameters.
            var parametersListRet = parameterList.OrderBy(x => x.OrderIndex).ToList();

            int? userLanguageId = await _userManagementService.GetUserLanguageId();
            // Without a language id, the sorted DTOs are returned untranslated.
            if (userLanguageId.HasValue)
            {
                parametersListRet = await _userManagementService.TranslateParametersDto(parametersListRet, userLanguageId.Value, true, true);
            }

            return parametersListRet;
        }
    }
}
