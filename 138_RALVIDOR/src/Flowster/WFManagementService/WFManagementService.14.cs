/*
 * Finds workflow timestamp records whose workflow display name contains the given text, skipping
 * records of type "deleted", and returns them as DTOs. The user with its group child and the
 * version with its display name and category are loaded alongside, so each DTO can read them. Any
 * exception is logged and an empty list is returned instead of the error.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.ClientsManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.WebserviceManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
using RALVIDOR.Flowster.PermissionsManagementService.Interfaces;

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : Interfaces.IWFManagementService
    {
        // services

        public async Task<List<WorkflowTimestampDto>> GetWorkflowTimestamps(string displayName)
        {
            var workflows = new List<WorkflowTimestampDto>();

            try
            {
                // AsNoTracking keeps the results read-only. The type and display-name filter runs
                // in the database query, while the DTO mapping in Select runs in memory after
                // ToListAsync.
                var wfTimestamp = (await _flowsterContext.WfTimestamp.AsNoTracking()
                        .Include(wt => wt.WfUser)
                        .Include(wt => wt.WfUser).ThenInclude(u => u.GroupChild)
                        .Include(wt => wt.WfVersion)
                        .Include(wt => wt.WfVersion).ThenInclude(wv => wv.WfDisplayName)
                        .Include(wt => wt.WfVersion).ThenInclude(wv => wv.WfDisplayName).ThenInclude(wdn => wdn.Category)
                        .Where(wt => wt.Type != "deleted" && wt.WfVersion.WfDisplayName.DisplayName.Contains(displayName)).ToListAsync()
                    ).Select(wt =>
                    {
                        var item = new WorkflowTimestampDto(wt);
                        return item;
                    }).ToList();

                if (wfTimestamp.Any())
                {
                    workflows.AddRange(wfTimestamp);
                }


            }
            catch (Exception e)
            {
                // An exception from the query or the mapping happens before AddRange, so the
                // caller still receives the empty list.
                await _loggingService.LogException("WFManagement.GetWorkflows()", e);
            }

            return workflows;
        }
    }
}
