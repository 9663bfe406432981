using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {
#if LEFT_OUT // called nowhere; Workflow has no constructor from an instance row
        /// <summary>
        /// Returns running workflows blocked at the approval-with-values step, skipping those
        /// started from the designer.
        /// </summary>
        public async Task<List<Workflow>> GetSpecialPersistedWorkflowsApprovalWithValues()
        {
            List<Workflow> result = new List<Workflow>();

            try
            {
                #region get all the necessary values

                var allInstances = _flowsterContext.InstancesTable.AsNoTracking().Where(x => x.BlockingBookmarks.Contains("RALVIDORActivityApprovalWithValuesBookmark"));

                // Workflows started from the designer are left out. An empty list excludes
                // nothing.
                var excludeWfGuids = await _flowsterContext.PendingWorkflows
                                          .Where(p => p.FromDesigner == true)
                                          .Select(x => x.WfGuid)
                                          .ToListAsync();

                // The exclusion list holds GUID strings, so the instance Id is compared as a
                // string.
                var approvalWithValuesInstances = await allInstances
                                                            .Where(x => x.BlockingBookmarks.Contains("RALVIDORActivityApprovalWithValuesBookmark") && !excludeWfGuids.Contains(x.Id.ToString()))
                                                            .ToListAsync();
                // Logs and approval details key on WfGuid strings, so the instance Ids are turned
                // into strings to match them.
                var approvalWithValuesInstancesIds = approvalWithValuesInstances.Select(x => x.Id.ToString()).ToList();
                var notCancelledStates             = new List<WorkflowStateEnum?>()
                {
                    WorkflowStateEnum.Started,
                    WorkflowStateEnum.UnhandledException,
                    WorkflowStateEnum.Persisted,
                };

                var logs = await _flowsterContext.WfLog.AsNoTracking()
                                  .Include(x => x.WfTimestamp)
                                  .ThenInclude(x => x.WfVersion)
                                  .ThenInclude(x => x.WfDisplayName)
                                  .Include(x => x.GroupChild)
                                  .Where(o => approvalWithValuesInstancesIds.Contains(o.WfGuid) && o != null)
                                  .ToListAsync();

                // Newest approval details come first within each workflow once joined.
                var appDetails = await _flowsterContext.ActivityApprovalDetail.AsNoTracking().Where(o => approvalWithValuesInstancesIds.Contains(o.WfGuid))
                                                       .OrderByDescending(x => x.Id)
                                                       .ToListAsync();

                var languageId = (await _userManagementService.GetUserLanguageId());

                #endregion

                // Inner joins drop any instance that has no log or no approval detail. Grouping by
                // instance and log folds the rows repeated per approval detail, so each
                // instance/log pair gives one Workflow.
                result = approvalWithValuesInstances
                        .Join(logs,
                              approvalWithValuesInstance => approvalWithValuesInstance.Id.ToString(),
                              log => log.WfGuid,
                              (approvalWithValuesInstance, log) => new
                              {
                                  approvalWithValuesInstance, log
                              })
                        .Join(appDetails,
                              a => a.approvalWithValuesInstance.Id.ToString(),
                              aad => aad.WfGuid,
                              (a, aad) => new
                              {
                                  a, aad
                              })
                        .GroupBy(a => new
                                 {
                                     a.a.approvalWithValuesInstance, a.a.log
                                 },
                                 a => a.aad)
                        .Select(g => new Workflow(g.Key.approvalWithValuesInstance))
                        .Where(o => !string.IsNullOrEmpty(o.BlockingBookmarkName))
                        .ToList();
            }
            catch (Exception e)
            {
                // The failure is logged here and still passed on to the caller, so nothing partial
                // is returned.
                await _loggingService.LogException("GetSpecialPersistedWorkflowsApprovalWithValues ", e);

                throw e;
            }

            return result;
        }
#endif
    }
}
