using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Scheduler;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Webservice;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Security.Principal;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.WFManagementService
{
  public partial class WFManagementService : IWFManagementService
  {
    #region Get Approval Tab

#if LEFT_OUT // called only by PrepareApprovalWithValuesProcess (left out); Workflow has none of the members it sets
    /// <summary>
    /// Returns one entry per instance-and-log pair for instances blocked at the approval bookmark.
    /// The inner joins drop any instance that has no matching log or approval detail.
    /// ApprovalDetail keeps the descending Id order of appDetails.
    /// </summary>
    public async Task<List<RestApi.Infrastructure.Models.Workflow.Workflow>> GetSpecialPersistedWorkflowsApproval()
    {
      var workflows = new List<RestApi.Infrastructure.Models.Workflow.Workflow>();
      
      try
      {
        var allInstances = _flowsterContext.InstancesTable.AsNoTracking().Where(x => x.BlockingBookmarks.Contains("RALVIDORActivityApprovalBookmark")).AsQueryable();

        // Runs started from the designer are excluded. Their WfGuid is compared with the instance
        // Id as text.
        var excludeWfGuids = await _flowsterContext.PendingWorkflows.Where(p => p.FromDesigner == true).Select(x => x.WfGuid).ToListAsync();

        var approvalInstances = await allInstances.Where(x => x.BlockingBookmarks.Contains("RALVIDORActivityApprovalBookmark") 
                && !excludeWfGuids.Contains(x.Id.ToString()))
                                           .ToListAsync();

        var approvalInstancesIds = approvalInstances.Select(x => x.Id.ToString()).ToList();
        var typeIds = new List<WorkflowStateEnum?>() { WorkflowStateEnum.Completed, WorkflowStateEnum.RuntimeError, WorkflowStateEnum.WaitingForApproval };
        var logs = await _flowsterContext.WfLog.Include(x => x.WfTimestamp)
                                                     .ThenInclude(x => x.WfVersion)
                                                     .ThenInclude(x => x.WfDisplayName)
                                                     .Include(x => x.GroupChild)
                                                     .Where(o => approvalInstancesIds.Contains(o.WfGuid) && o != null
                                                       && o.Type != "fromDesigner")
                                                     .ToListAsync();

        var appDetails = await _flowsterContext.ActivityApprovalDetail
          .AsNoTracking()
          .Where(o => approvalInstancesIds.Contains(o.WfGuid))
          .OrderByDescending(x => x.Id)
          .ToListAsync();

        var isVisible = await _userManagementService.GetUserLanguageId();

        workflows = approvalInstances.Join(logs, approvalInstance => approvalInstance.Id.ToString(), log => log.WfGuid, (approvalInstance, log) => new { approvalInstance, log })
          .Join(appDetails, a => a.approvalInstance.Id.ToString(), aad => aad.WfGuid, (a, aad) => new { a, aad })
         .GroupBy(a => new { a.a.approvalInstance, a.a.log }, a => a.aad)
         .Select(a => new RestApi.Infrastructure.Models.Workflow.Workflow
         {
           Id = int.Parse(a.Key.approvalInstance.Id.ToString()),
           BlockingBookmarkId = a.Key.approvalInstance.BlockingBookmarks.Contains("RALVIDORActivityApprovalBookmark") ? 11111 : 0,
           BlockingBookmarkName = a.Key.approvalInstance.BlockingBookmarks.Contains("RALVIDORActivityApprovalBookmark") ? "RALVIDORActivityApprovalBookmark" : "",
           BlockingType = ApprovalHelper.GetBlockingType(appDetails).ToString(),

           StepName = a.Key.log == null ? "CodeActivity"
               : a.Key.log.GroupChild != null
               ? a.Key.log.GroupChild.Title
               : a.Key.log.StepPath != null
                   ? a.Key.log.StepPath.Substring(a.Key.log.StepPath.LastIndexOf("/") + 1) + " - " + a.Key.log.Name
                   : a.Key.log.Name,

           StepType = a.Key.log != null && a.Key.log.StepPath.Contains("PendingWork") ? "" : a.Key.log == null ? "" : a.Key.log.Type,

           WfVersion = a.Key.log == null ? FormValueProvider.GetPropertyValue((object)a.Key.approvalInstance.WorkflowDefinition, "VersionNumber")?.ToString()
                               : a.Key.log.WfTimestamp.WfVersion.WfDisplayName.Name + " - v" + a.Key.log.WfTimestamp.WfVersion.Number,

           WfLogId = a.Key.log != null ? a.Key.log.Id : -11,
           WfGuid = a.Key.approvalInstance.Id.ToString(),
           LastUpdatedTime = a.Key.log == null ? (DateTime?)null : a.Key.log.TimeStamp ?? a.Key.log.TimeStamp,

           ApprovalDetail = a.ToList(),
         }).Where(o => !string.IsNullOrEmpty(o.BlockingBookmarkName))
            .ToList();
      }
      catch (Exception ex)
      {
        // The exception is logged, then rethrown, so callers still see the failure.
        await _loggingService.LogException($"GetSpecialPersistedWorkflowsApproval ", ex);
        throw ex;
      }
      return workflows;

    }
#endif
#if LEFT_OUT // foreign vocabulary: the dynamic approval form (ApprovalHelper, Incoming.Dynamic, ApprovalPivot, FormValueProvider, Concepts, locale keys) exists nowhere
    /// <summary>
    /// Builds the approval form for each workflow waiting at an approval step. Matched approval
    /// details are set to InProgress through ApprovalHelper before any form is assembled, so those
    /// updates are not undone when a later step throws.
    /// </summary>
    public async Task<bool> PrepareApprovalWithValuesProcess(int tenantId)
    {
      var approvalProcess = new List<ApprovalPivot>();
      var allList = new List<ApprovalPivot>();
      RestApi.Infrastructure.Models.Dynamic.DynamicFom dynamicForm = new RestApi.Infrastructure.Models.Dynamic.DynamicFom();
      var errors = string.Empty;
      var goNext = true;

      try
      {
        var workflows = await GetSpecialPersistedWorkflowsApproval();
        var parameters = await _parametersManagementService.GetParameters();
        var languages = await _parametersManagementService.GetLanguagesList();
        // The language code is lowered before comparing, so "EN-US" and "en-US" also match.
        var locale = languages.Where(l => l.Code.ToLower() == "en-us").FirstOrDefault();

        var isVisible = await _userManagementService.GetUserLanguageId();


        // Workflows whose earlier activities were reassigned get no approval form.
        foreach (var workflow in workflows.Where(o => !o.ArePreviousActivitiesReassigned))
        {
          var listParams = new List<Tuple<string, string, string, bool, string, bool, string, bool>>();

          foreach (var application in workflow.ApprovalDetail)
          {
            ApprovalPivot results = new ApprovalPivot();
            goNext = true;
            var deserializedParams = FormValueProvider.GetDynamicObjectProperties(application.ParametersValues);
            // A detail with no stored values is still set in progress, but only when it is the
            // workflow's single approval detail. Its value is empty and it is marked
            // "NotMandatory".
            if (deserializedParams.Count == 0 && workflow.ApprovalDetail.Count == 1)
            {
              application.Status = RestApi.Infrastructure.Helpers.ApprovalStatusEnum.InProgress.ToString();
              var validApplication = await ApprovalHelper.ApprovalUpdate(_flowsterContext, application, tenantId);
              results.ApprovalDetail = Tuple.Create(approvalProcess.Min(i => i == null ? -1 : i.ApprovalDetail.Item1), approvalProcess.Max(i => i == null ? -1 : i.ApprovalDetail.Item1) + 1);
              listParams.Add(Tuple.Create(application.ParameterName.ToString(), application.ParameterDisplayName, "", application.ParameterIsMandatory, "NotMandatory", application.IsVisible, application.VisibleValue, isVisible));
              approvalProcess.Add(results);
              continue;
            }

            else if (deserializedParams == null)
            {
              goNext = false;
            }
            else
            {
              foreach (var item in deserializedParams)
              {
                if (item.Name == application.ParameterName)
                {
                  application.Status = RestApi.Infrastructure.Helpers.ApprovalStatusEnum.InProgress.ToString();
                  var validApplication = await ApprovalHelper.ApprovalUpdate(_flowsterContext, application, tenantId);
                  results.ApprovalDetail = Tuple.Create(approvalProcess.Min(i => i == null ? -1 : i.ApprovalDetail.Item1), approvalProcess.Max(i => i == null ? -1 : i.ApprovalDetail.Item1) + 1);
                  listParams.Add(Tuple.Create(application.ParameterName.ToString(), application.ParameterDisplayName.ToString(), item.Value.ToString(), item.IsMandatory, item.MandatoryValue, application.IsVisible, application.VisibleValue, isVisible));
                  approvalProcess.Add(results);
                  // continue applies to the inner loop over stored values. Scanning goes on
                  // through the remaining values, and the detail still falls through to the level
                  // and parameter-list steps below.
                  continue;
                }
              }

              if (goNext == false)
              {
                application.Status = RestApi.Infrastructure.Helpers.ApprovalStatusEnum.Terminated.ToString();
                var validApplication = await ApprovalHelper.ApprovalUpdateNegative(_flowsterContext, application, tenantId);
              }

              // Item1 is the lowest level recorded so far and Item2 is one past the highest. For
              // recorded levels 0 and 2 this gives (0, 3), and workflow.Level becomes 3.
              results.ApprovalDetail = Tuple.Create(approvalProcess.Min(i => i == null ? -1 : i.ApprovalDetail.Item1), approvalProcess.Max(i => i == null ? -1 : i.ApprovalDetail.Item1) + 1);

              workflow.Level = results.ApprovalDetail.Item2;
              // Every Param added for this workflow points to the same listParams instance. Values
              // added later for another detail also show up in Params that were added earlier.
              workflow.ParametersList.Add(
                new RestApi.Infrastructure.Models.ApprovalManagement.Param()
                {
                  ParamList = listParams,
                }
              );
              continue;
            }

            results.ApprovalDetail = Tuple.Create(approvalProcess.Min(i => i == null ? -1 : i.ApprovalDetail.Item1), approvalProcess.Max(i => i == null ? -1 : i.ApprovalDetail.Item1) + 1);

            workflow.Level = results.ApprovalDetail.Item2;
            workflow.ParametersList.Add(
              new RestApi.Infrastructure.Models.ApprovalManagement.Param()
              {
                ParamList = listParams,
              }
            );
            continue;

          }


          dynamicForm = new RestApi.Infrastructure.Models.Dynamic.DynamicFom();

          var top = ApprovalHelper.Top;
          var rightLeftPositions = ApprovalHelper.RightLeftPositions;

          var start = top;
          int cpt = 0;

          var num = 3;
          var totalLevel = 0;
          // An empty approvalProcess yields level 0, so the loop below still builds one row.
          if (approvalProcess.FirstOrDefault() == null)
          {
            totalLevel = 0;
          }
          else
          {
            totalLevel = approvalProcess.Where(x => x != null && x.ApprovalDetail != null).Max(i => i == null ? -1 : i.ApprovalDetail.Item1);
          }
          // With num fixed at 3, the shift is 46 * 0 = 0. top only moves if num is changed.
          if (totalLevel > num * 16)
            top = top - 46 * (num - 3);
          var hasRows = false;
          // Levels are walked from the highest down to 0. After each row, top moves down by 46 and
          // start sits 8 below it, so top 100 becomes 146 with start 154.
          for (int i = totalLevel; i >= 0; i--)
          {
            var row = new RestApi.Infrastructure.Models.Dynamic.Row();
            var cpt1 = 0;
            var ordering = 1;
            // Only approvals whose Row matches the current (top, start) pair are placed in this
            // row, taken in ascending level order.
            foreach (var approval in approvalProcess.OrderBy(x => x.ApprovalDetail.Item1).Where(y => y.Row.Item1 == top && y.Row.Item2 == start))
            {

              var paramList = approval.ParameterList;

              if (paramList.Item1 != null)
              {
                // OrderBy on a bool puts false before true. Parameters whose Item7 is not
                // "NotMandatory" therefore come before optional ones in each row.
                foreach (var items in paramList.Item2.ParamList.OrderBy(x => x.Item7 == "NotMandatory"))
                {
                  ConfigureForm(ordering, rightLeftPositions, top, start, row, items);
                  // The next field's ordering continues from the count of positions already in the
                  // row, so fields from several approvals do not share a slot.
                  ordering = row.Position.Count();
                }
              }
            }
            if (row.IsEmpty == true)
            {
              dynamicForm.Rows.Add(row);
              hasRows = true;
            }
            top = top + 46;
            start = top + 8;
            cpt = cpt + 2 + (46 * num);
          }

          var merge = Mergelist(allList, approvalProcess);
          allList = merge;
          if (hasRows)
          {
            workflow.DynamicForm = new List<Incoming.Dynamic.DynamicForm>();
            // Form titles come from the "en-us" language entry. locale is null when no such entry
            // exists, and the lookup here then throws.
            workflow.DynamicForm.Add(new Incoming.Dynamic.DynamicForm { Id = 1, Title = locale.MW_Key1967, Ref = $"{ApprovalHelper.FormRef}1" });
            workflow.DynamicForm.Add(new Incoming.Dynamic.DynamicForm { Id = 2, Title = locale.MW_Key1968, Ref = $"{ApprovalHelper.FormRef}2" });
            workflow.DynamicFormDefinition = dynamicForm;
          }
        }

      }
      catch (Exception ex)
      {
        await _loggingService.LogException($"Preparation Approval ", ex);
        throw ex;
      }
      return true;
    }
#endif

    #endregion

    #region Stop Workflow 

    /// <summary>
    /// A failed stop still returns 200, with only the message telling the two outcomes apart.
    /// Exceptions become 500 carrying the message and inner exception.
    /// </summary>
    public async Task<Tuple<int, string>> StopScheduled(int id)
    {

      try
      {
        var hasStop = await _schedulerManagementService.StopScheduledAsync(id);
        if (hasStop)
        {
          return new Tuple<int, string>(200, "Scheduled workflow has been stopped");
        }
        else
        {
          return new Tuple<int, string>(200, "Failed to stop the scheduled workflow");
        }

      }
      catch (Exception ex)
      {
        await _loggingService.LogException("StopScheduled()", ex);
        return new Tuple<int, string>((int)System.Net.HttpStatusCode.InternalServerError, ex.Message + " " + ex.InnerException?.ToString());
      }
    }

    /// <summary>
    /// As with StopScheduled, both outcomes return 200 and only the message differs.
    /// </summary>
    public async Task<Tuple<int, string>> StopRunning(string guid)
    {
      try
      {
        var hasStop = await StopRunningAsync(guid);
        if (hasStop)
        {
          return new Tuple<int, string>(200, "Workflow has been stopped");
        }
        else
        {
          return new Tuple<int, string>(200, "Failed to stop the workflow");
        }

      }
      catch (Exception ex)
      {
        await _loggingService.LogException("StopRunning()", ex);
        return new Tuple<int, string>((int)System.Net.HttpStatusCode.InternalServerError, ex.Message + " " + ex.InnerException?.ToString());
      }

    }
    #endregion

    #region Common APIs

    /// <summary>
    /// The timestamp is resolved in this order: WorkflowId (first timestamp of that display name),
    /// then TimestampId, then category and display name, preferring the default timestamp.
    /// </summary>
    public async Task<Tuple<int, object>> GetParameters(WorkflowDataVM workflowData, string userName, string userDomain, bool isFromPortal)
    {
      try
      {
        await this._userManagementService.GetUserForSamAccountAsync(userName, userDomain);
        var host = Dns.GetHostEntry(Dns.GetHostName());
        // First throws when the host has no IPv4 address. The catch below turns that into a 500.
        var HoneIp = host.AddressList.Where(ip => ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork).Select(ip => ip.ToString()).First();

        WorkflowTimestampDto timestamp;

        if (workflowData.WorkflowId != null)
        {
          var list = await GetWorkflowTimestampsByDisplayNameId((int)workflowData.WorkflowId, true);
          timestamp = list.FirstOrDefault();
        }
        else if (workflowData.TimestampId != null && workflowData.TimestampId.HasValue)
        {
          timestamp = await GetWorkflowTimestamp((int)workflowData.TimestampId, true);
        }
        else
        {
          var list = await GetWorkflowTimestamps(
            workflowData.WfCategory,
            workflowData.WfDisplayName,
            false,
            true);
          // The category message is returned only when a category was given and nothing matched.
          // An empty result without a category gets the display-name message instead.
          if (!string.IsNullOrWhiteSpace(workflowData.WfCategory) && !list.Any())
            return new Tuple<int, object>((int)System.Net.HttpStatusCode.NotFound, new { Message = $"Workflow Category could not be found" });

          var tempDefault = list.FirstOrDefault(x => x.IsDefault);
          timestamp = tempDefault ?? list.FirstOrDefault();
          if (timestamp == null)
            return new Tuple<int, object>((int)System.Net.HttpStatusCode.NotFound, new { Message = $"Workflow Display Name could not be found" });
        }
        if (timestamp == null)
          return new Tuple<int, object>((int)System.Net.HttpStatusCode.NotFound, new { Message = $"Workflow could not be found" });


        // Rights are checked only for non-portal calls. Missing rights return 404, the same code
        // as an unknown workflow.
        if (
          isFromPortal == false
          && await HasRightsOnTimestamp(timestamp.Id, userName, userDomain)
          == false
          )
          return new Tuple<int, object>((int)System.Net.HttpStatusCode.NotFound, new { Message = $"User has no rights for the selected workflow" });

        var parameters = await _parametersManagementService.GetWorkflowParametersFromDb(timestamp.Id, false);

        // Virtual parameters are not exposed. Required is the inverse of IsOptional.
        return new Tuple<int, object>((int)System.Net.HttpStatusCode.OK,
        parameters.Where(x => x.IsVirtual == false)
          .Select(x => new
          {
            Key = x.Name,
            Value = x.DisplayName,
            Type = x.Type,
            Required = !x.IsOptional
          }));
      }
      catch (Exception ex)
      {
        await this._loggingService.LogException("WFManagement.GetParameters()", ex);
        return new Tuple<int, object>((int)System.Net.HttpStatusCode.InternalServerError, new { Message = $"{ex.Message} {ex.InnerException?.ToString()}" });
      }
    }

    /// <summary>
    /// wfId is a display name id. Null is returned both when nothing matches and when the query
    /// fails.
    /// </summary>
    public async Task<Category> GetWorkflowCategoryByWfId(int wfId)
    {
      try
      {
        return await _flowsterContext.WfTimestamp.Include(wt => wt.WfVersion)
          .ThenInclude(wv => wv.WfDisplayName)
          .ThenInclude(wdn => wdn.Category)
          .Where(wt => wt.WfVersion.WfDisplayName.Id == wfId)
          .Select(a => a.WfVersion.WfDisplayName.Category)
          .FirstOrDefaultAsync();
      }
      catch (Exception ex)
      {
        await this._loggingService.LogException("WFManagement.GetWorkflowCategoryByWfId()", ex);
        return null;
      }
    }
    public async Task<WorkflowCategoryDto> GetWorkflowCategoryByName(string name)
    {
      try
      {
        // IsDeleted != true also accepts categories whose IsDeleted is null. The name must match
        // exactly.
        var category = await _flowsterContext.Category
          .AsNoTracking()
          .FirstOrDefaultAsync(c => c.IsDeleted != true && c.Name == name);
        if (category != null)
        {
          return new WorkflowCategoryDto(category);
        }
      }
      catch (Exception ex)
      {
        await this._loggingService.LogException("WFManagement.GetWorkflowCategoryByName()", ex);
      }
      return null;
    }


    public void AddCatLevel(List<WorkflowCategoryDto> catList, int i)
    {
      // The level is raised here and again in the recursive call, so it steps by two per depth.
      // Called with 0, the top level gets 1, children get 3 and grandchildren get 5. This
      // overwrites the Level = 1 set earlier.
      i += 1;
      foreach (var category in catList)
      {
        category.Level = i;
        if (category.WorkflowSubCategories.Count > 0)
        {
          AddCatLevel(category.WorkflowSubCategories, i + 1);
        }
      }
    }

    #endregion
  }
}
