/*
 * Builds the WorkflowInformation shown for one workflow timestamp of a client. It first checks
 * whether the file name is listed in one of three client add-on settings, which picks a custom
 * view. It then loads the timestamp, its JavaScript variables and the global variables, and
 * finally loads and processes the timestamp's parameters. Translation into the user's language is
 * applied to both the timestamp and the parameters, but only when no custom view applies. A
 * failure while loading parameters is logged and leaves the parameter list empty; any other
 * failure is logged and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.TenantLibrary;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using RALVIDOR.Flowster.WFManagementService.Helper;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using Microsoft.Extensions.Options;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Dashboard;
using System.Security;

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {
        public async Task<WorkflowInformation> GetWorkflowInfoWithDTSLoaded(int timestampId, int clientId, string filename)
        {
            try
            {
                // Starts empty so that if the parameter query or processing fails below, the
                // result still carries an empty list rather than null.
                var parameterList = new List<WorkflowParameterDto>();

                //Check if custom workflow and load custom view
                var idmAddonValues = (await _clientsManagementService.GetClientSettingValue(clientId, "IDM_Addon")).Split(';');
                // Each add-on setting is a ';'-separated list of file names. If a setting value is
                // null, Split throws and the outer catch logs and rethrows.
                var zalleviaAddonValues = (await _clientsManagementService.GetClientSettingValue(clientId, "ZALLEVIA_Addon")).Split(';');
                var telsalorAddonValues = (await _clientsManagementService.GetClientSettingValue(clientId, "TELSALOR_Addon")).Split(';');
                string customView = null;
                // Matching is exact and case-sensitive, and the first matching add-on wins. For
                // example, a file listed under both IDM_Addon and TELSALOR_Addon gets the "IDM"
                // view.
                if(idmAddonValues.Any(x => x == filename)) { customView = "IDM"; }
                else if (zalleviaAddonValues.Any(x => x == filename)) { customView = "ZALLEVIA"; }
                else if (telsalorAddonValues.Any(x => x == filename)) { customView = "TELSALOR"; }
                            
                //load global variables

                List<CVariableDto> globalVars = await _globalVariablesService.GetAllVariables();

                // On the custom-view path FirstOrDefaultAsync yields null when no timestamp has
                // this id. The later read of CustomGUI then throws and ends up in the outer catch.
                WorkflowTimestampDto timestamp = null;
                if (customView != null)
                {
                    // Custom views load the timestamp with its related groups, users, checkouts,
                    // versions and translations through this query instead of
                    // GetWorkflowTimestamp.
                    timestamp = await _flowsterContext.WfTimestamp
                   .Include(wt => wt.WfParameterGroup).AsNoTracking()
                   .Include(wt => wt.WfTimestampTranslations)
                   .Include(wt => wt.WfGroup).ThenInclude(wt => wt.Group)
                   .Include(wt => wt.WfUser).ThenInclude(u => u.GroupChild)
                   .Include(wt => wt.WfCheckout).ThenInclude(wc => wc.GroupChild)
                   .Include(wt => wt.WfVersion)
                   .CleanTimestamp()
                   .FirstOrDefaultAsync(t => t.Id == timestampId);
                }
                else
                {
                    timestamp = await this.GetWorkflowTimestamp(timestampId);
                }

                //load  javascript variables
                var jsVariables = await _parametersManagementService.GetJSVariablesForWorkflow(timestampId);

                //load translations for timestamp
                string customGUIsource = timestamp.CustomGUI ?? "";
                // Stays null unless the timestamp defines a custom GUI.
                int? guiWidth = null;

                var userLanguageId = await _userManagementService.GetUserLanguageId();
                // Custom views are never translated. TranslateTimestampsDto takes a list, so the
                // single timestamp is wrapped and the first result taken back.
                if (userLanguageId != null && customView == null)
                {
                    var translatedTimestamps = await _userManagementService.TranslateTimestampsDto(new List<WorkflowTimestampDto> { timestamp }, (int)userLanguageId, true);
                    timestamp = translatedTimestamps.FirstOrDefault();
                }

                // Runs after translation, so it reads the possibly translated timestamp, while
                // customGUIsource was captured before translation. A custom GUI with no GuiWidth
                // gets 80, and a stored width of 60 stays 60.
                if (timestamp.CustomGUI != null)
                {
                    guiWidth = timestamp.GuiWidth ?? 80;
                }

                var wfInfo = new WorkflowInformation()
                {

                    WorkflowTimestamp = timestamp,
                    JsVariables = jsVariables,
                    CustomGUISource = customGUIsource,
                    CustomGUIWidth = guiWidth,
                    DisplayStartSummary = timestamp.DisplayStartSummary,
                    CustomView = customView

                };

                // Parameter failures are contained here so the workflow information is still
                // returned, with only the parameter list left empty.
                try
                {

                    //Evaluate Parameters
                    var WfParameterList = await _flowsterContext.WfParameter
                        //Workflow
                        .Include(x => x.WfParameterGroup)
                        //all WefParameterByXXX
                        .Include(x => x.WfParameterJavaScriptDataSource).ThenInclude(x => x.CustomControlType).AsNoTracking()
                        .Include(x => x.WfParameterJavaScriptDataSource).ThenInclude(x => x.DataSourceType).AsNoTracking()

                        .Include(x => x.WfParameterPythonDataSource).ThenInclude(x => x.CustomControlType).AsNoTracking()
                        .Include(x => x.WfParameterPythonDataSource).ThenInclude(x => x.DataSourceType).AsNoTracking()

                        .Include(x => x.WfParameterSqlDataSource).ThenInclude(x => x.CustomControlType).AsNoTracking()
                        .Include(x => x.WfParameterSqlDataSource).ThenInclude(x => x.DataSourceType).AsNoTracking()

                        .Include(x => x.WfParameterWmiDataSource).ThenInclude(x => x.CustomControlType).AsNoTracking()
                        .Include(x => x.WfParameterWmiDataSource).ThenInclude(x => x.DataSourceType).AsNoTracking()

                        .Include(x => x.WfParameterVmpickerDataSource).ThenInclude(x => x.CustomControlType).AsNoTracking()
                        .Include(x => x.WfParameterVmpickerDataSource).ThenInclude(x => x.DataSourceType).AsNoTracking()

                        .Include(x => x.WfParameterVmwareHostPickerDataSource).ThenInclude(x => x.CustomControlType).AsNoTracking()
                        .Include(x => x.WfParameterVmwareHostPickerDataSource).ThenInclude(x => x.DataSourceType).AsNoTracking()

                        .Include(x => x.WfParameterSsh).ThenInclude(x => x.CustomControlType).AsNoTracking()
                        .Include(x => x.WfParameterSsh).ThenInclude(x => x.DataSourceType).AsNoTracking()

                        .Include(x => x.WfParameterPowershell).ThenInclude(x => x.DataSourceType).AsNoTracking()
                        .Include(x => x.WfParameterPowershell).ThenInclude(x => x.CustomControlType).AsNoTracking()

                        .Include(x => x.WfParameterValue).AsNoTracking()
                        .Include(x => x.WfParameterTestValue).AsNoTracking()
                        .Include(x => x.WfParameterConfig).AsNoTracking()

                        .Include(x => x.WfParameterAdDataSource).ThenInclude(x => x.CustomControlType).AsNoTracking()
                        .Include(x => x.WfParameterAdDataSource).ThenInclude(x => x.DataSourceType).AsNoTracking()

                        .Include(x => x.WfParameterGroup).AsNoTracking()
                        .Where(p => p.IdWfTimestamp == timestampId)
                        .ToListAsync();

                    // Processes the loaded parameters together with the JavaScript and global
                    // variables, and replaces the empty list created at the start.
                    parameterList = await _parametersManagementService.ProcessWfParameters(jsVariables, globalVars, WfParameterList, true);
                }
                catch (Exception ex)
                {
                    await _loggingService.LogException("ParametersManagement.GetWorkflowInfoWithDTSLoaded()", ex);
                }

                // Uses the same condition as the timestamp translation, so timestamp and
                // parameters are either both translated or both left as stored. It also runs on
                // the empty list when the parameter load failed.
                if (userLanguageId != null && customView == null)
                {
                    parameterList = await _userManagementService.TranslateParametersDto(parameterList, (int)userLanguageId, true);

                }
                // Assigned after construction because the list is final only after the optional
                // translation.
                wfInfo.OrderedParametersAfterDependencies = parameterList;

                return wfInfo;

            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetWorkflowWithDTSLoaded()", ex);
                // After logging, the exception propagates to the caller, so unlike parameter
                // errors these failures return no partial result.
                throw ex;
            }

        }
    }
}
