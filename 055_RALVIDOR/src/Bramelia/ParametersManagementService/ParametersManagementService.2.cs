/*
 * Builds the parameter list for one workflow timestamp. It eagerly loads every parameter row for
 * that timestamp, with its data-source, config, group, value and test-value relations, and hands
 * the rows to ProcessWfParameters together with the workflow's JavaScript variables and all global
 * variables. The resulting DTOs are sorted by OrderIndex and translated when the current user has
 * a language set.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Threading.Tasks;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using Microsoft.Extensions.Options;
using NCalc;

namespace RALVIDOR.Flowster.ParametersManagementService
{
    public partial class ParametersManagementService : IParametersManagementService
    {
        public async Task<List<WorkflowParameterDto>> GetWorkflowParametersWithGlobalVar(int timestampId)
        {
            List<WorkflowParameterDto> parameterList = new List<WorkflowParameterDto>();
            // The JavaScript variables and global variables are fetched before the try block, so a
            // failure in either call propagates without being logged here.
            List<JavascriptVariableDto> jsVariables = await GetJSVariablesForWorkflow(timestampId);
            var globalVars = await _globalVariablesService.GetAllVariables();
            try
            {
                List<WfParameter> blo = new List<WfParameter>();
                // AsNoTracking returns detached snapshots, so changes to these entities are not
                // saved through this context. Every listed navigation, and the CustomControlType
                // and DataSourceType beneath each data-source kind, is loaded in the same query.
                // This means those relations are already populated on the entities passed to
                // ProcessWfParameters. A timestamp with no parameters yields an empty list rather
                // than an error.
                blo = await _flowsterContext.WfParameter.AsNoTracking()
                    .Include(x => x.WfParameterAdDataSource)
                        .ThenInclude(x => x.CustomControlType)
                    .Include(x => x.WfParameterAdDataSource)
                        .ThenInclude(x => x.DataSourceType)
                    .Include(x => x.WfParameterConfig)
                    .Include(x => x.WfParameterGroup)
                    .Include(x => x.WfParameterPowershell)
                        .ThenInclude(x => x.CustomControlType)
                    .Include(x => x.WfParameterPowershell)
                        .ThenInclude(x => x.DataSourceType)
                    .Include(x => x.WfParameterSqlDataSource)
                        .ThenInclude(x => x.CustomControlType)
                    .Include(x => x.WfParameterSqlDataSource)
                        .ThenInclude(x => x.DataSourceType)
                    .Include(x => x.WfParameterSsh)
                        .ThenInclude(x => x.CustomControlType)
                    .Include(x => x.WfParameterSsh)
                        .ThenInclude(x => x.DataSourceType)
                    .Include(x => x.WfParameterTestValue)
                    .Include(x => x.WfParameterValue)
                    .Include(x => x.WfParameterVmpickerDataSource)
                        .ThenInclude(x => x.CustomControlType)
                    .Include(x => x.WfParameterVmpickerDataSource)
                        .ThenInclude(x => x.DataSourceType)
                    .Include(x => x.WfParameterVmwareHostPickerDataSource)
                        .ThenInclude(x => x.CustomControlType)
                    .Include(x => x.WfParameterVmwareHostPickerDataSource)
                        .ThenInclude(x => x.DataSourceType)
                    .Include(x => x.WfParameterWmiDataSource)
                        .ThenInclude(x => x.CustomControlType)
                    .Include(x => x.WfParameterWmiDataSource)
                        .ThenInclude(x => x.DataSourceType)
                    .Include(x => x.WfParameterJavaScriptDataSource)
                        .ThenInclude(x => x.CustomControlType)
                    .Include(x => x.WfParameterJavaScriptDataSource)
                        .ThenInclude(x => x.DataSourceType)
                    .Include(x => x.WfParameterGroup)
                    .Include(x => x.WfParameterPythonDataSource)
                        .ThenInclude(x => x.CustomControlType)
                    .Include(x => x.WfParameterPythonDataSource)
                        .ThenInclude(x => x.DataSourceType)
                    .Where(p => p.IdWfTimestamp == timestampId).ToListAsync();
                parameterList = await ProcessWfParameters(jsVariables, globalVars, blo, false);
            }
            catch (Exception e)
            {
                // The database query and the processing step are logged under this method's name
                // and then rethrown, so callers still see the failure.
                await _loggingService.LogException("ParametersManagement.GetWorkflowParametersWithGlobalVar()", e);
                throw e;
            }
            // OrderBy is a stable sort, so parameters with equal OrderIndex keep the order
            // ProcessWfParameters produced. For example, indexes 3, 1, 1 become 1, 1, 3, and the
            // two 1s stay in their original relative order.
            var parametersListRet = parameterList
                .OrderBy(x => x.OrderIndex)
                .ToList();
            var languageId = await _userManagementService.GetUserLanguageId();
            // When the user has no language id, the sorted list is returned untranslated.
            if (languageId != null)
            {
                // Translation runs on the already sorted list.
                parametersListRet = await _userManagementService.TranslateParametersDto(parametersListRet, (int)languageId, true, true);
            }
            return parametersListRet;
        }
    }
}
