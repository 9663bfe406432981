using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using NCalc;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Jint;
using RALVIDOR.Flowster.LoggingService;
using RALVIDOR.Flowster.CompatibilityManagementService;
using RALVIDOR.Flowster.UserManagementService;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;

namespace RALVIDOR.Flowster.ParametersManagementService
{
    public partial class ParametersManagementService : IParametersManagementService
    {
        /// <summary>
        /// Fetches all parameter-groups from the database including group-translations.
        /// </summary>
        /// <returns>Returns <see cref="List{WorkflowParameterGroupDto}"/> </returns>
        public async Task<List<WorkflowParameterGroupDto>> GetWFParameterGroups(int timestampId, bool showIcon)
        {
            try
            {
                var qParamGroups = _flowsterContext.WfParameterGroup
                    .Include(o => o.WfParameterGroupTranslations)
                    .Where(x => x.IdWfTimestamp == timestampId)
                    .OrderBy(x => x.OrderIndex)
                    .Select(wpg => new WorkflowParameterGroupDto()
                    {
                        Id = wpg.Id,
                        IdWfTimestamp = wpg.IdWfTimestamp,
                        Name = wpg.Name,
                        Description = wpg.Description,
                        Icon = showIcon ? (wpg.Icon != null ? wpg.Icon.ToArray() : new byte[] { 0 }) : new byte[] { 0 },
                        OrderIndex = wpg.OrderIndex,
                        WfParameterGroupTranslations = wpg.WfParameterGroupTranslations.ToList()
                    });

                // The query runs here, filtered to one workflow version and sorted by OrderIndex.
                List<WorkflowParameterGroupDto> paramGroups = await qParamGroups.ToListAsync();
                
                //TRANSLATE after db query to load less data
                int? languageId = await _userManagementService.GetUserLanguageId();
                // Without a user language the groups are returned untranslated, with their stored
                // names and descriptions.
                if (languageId != null)
                {
                    paramGroups = await _userManagementService.TranslateParameterGroupsDto(paramGroups, languageId.Value);
                }
                return paramGroups;

            }
            catch (Exception exception)
            {
                // Logged and rethrown with the original stack trace, so callers still see the
                // failure.
                await _loggingService.LogException("ParamGroupsManagement.GetAllParameterGroups()", exception);
                throw;
            }
        }

        /// <summary>
        /// Increments the value of a loop parameter by one.
        /// </summary>
        /// <param name="parameterID"></param>
        /// <returns>Returns bool (true == success, false == no success)</returns>
#if LEFT_OUT // called nowhere; WfParameter has no ParameterType or Value, FormParameterTypeEnum exists nowhere
        public async Task<bool> IncrementLoopParam(int parameterID)
        {
            try
            {
                WfParameter incrParam = await _flowsterContext.WfParameter.SingleOrDefaultAsync(x => x.Id == parameterID);
                int countID = await _flowsterContext.WfParameter.Where(x => x.IdWfTimestamp == incrParam.IdWfTimestamp && x.ParameterType == (int)FormParameterTypeEnum.Import).CountAsync();
                // The value is stored as text, so it is parsed, incremented and written back; for
                // example "4" becomes "5". A non-numeric value makes int.Parse throw
                // FormatException.
                incrParam.Value = (int.Parse(incrParam.Value) + 1).ToString();

                return true;
            }
            catch (Exception exception)
            {
                // A failed increment reaches the caller as a rethrown exception, not as false.
                await _loggingService.LogException("ParamManagement.IncrementLoopParam()", exception);
                throw;
            }
        }
#endif
    }
}
