/*
 * Builds inbox views of workflow instances for the approval service. Two builders turn a WfLog row
 * and its SystemInstancesTable into an InboxWorkflowModel: they copy the identity, status and
 * start time, fetch the display name in the user's language, and take the text inside the last
 * curly-brace pair of the instance's blocking bookmarks. GetTimestamps picks the workflow
 * timestamp ids to show in the inbox, ordered by the requested sort. Each method logs any
 * exception under its own name through the logging service and rethrows it, so callers still see
 * the failure.
 */
namespace RALVIDOR.Flowster.ApprovalManagementService
{
  using DAL.DtoLibrary.Database;
  using DAL.DtoLibrary.Database.Enums;
  using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
  using RALVIDOR.Flowster.ApprovalRolesManagementService.Interfaces;
  using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
  using RALVIDOR.Flowster.EmailManagementService.Interfaces;
  using RALVIDOR.Flowster.LanguageManagementService.Interfaces;
  using RALVIDOR.Flowster.LoggingService.Interfaces;
  using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
  using RALVIDOR.Flowster.SettingService.Interfaces;
  using RALVIDOR.Flowster.UserManagementService.Interfaces;
  using Helpers;
  using Microsoft.EntityFrameworkCore;
  using Newtonsoft.Json;
  using System;
  using System.Collections.Concurrent;
  using System.Collections.Generic;
  using System.Linq;
  using System.Threading.Tasks;
  using FL = Model.Constants.TextConstants;
  using TranslationsModel = LanguageManagementService.Models.TranslationsModel;
  using ParameterModel = ParametersManagementService.Models.ParameterModel;
  using SortOrder = RestApi.Infrastructure.Enums.SortOrderEnum;
  using UserRoles = UserManagementService.Models.UserRoles;
  using ValidationConstants = ApprovalRolesManagementService.Models.ValidationConstants;
  using Domain = RestApi.Infrastructure.Extensions.UserRightsExtension.Domain;
  using RightCodes = RestApi.Infrastructure.Extensions.UserRightsExtension.RightCodes;
  using RestApi.Infrastructure.Models;
  using ValidationException = System.ComponentModel.DataAnnotations.ValidationException;
  using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Inbox;
  using IInstanceHelper = Helpers.AzureElastic.IInstanceHelper;
  using System.Collections.Immutable;
  using AzureDbContext = Database.AzureDbContext;
  using ProcessesDefinitionsTableExt = DAL.DtoLibrary.Database.Extensions.ProcessesDefinitionsTableExt;
  using UserScope = DAL.DtoLibrary.Database.Views.UserScopeEnum;
  using ApprovalManagementUiStrings = RALVIDOR.Model.Constants.UiStrings.ApprovalManagement;
  using SortHelper = RestApi.Infrastructure.Extensions.SortHelper;
  using OperationActionsEnum = ApprovalRolesManagementService.Models.OperationActionsEnum;
  using TicketConstants = RALVIDOR.Model.Constants.TicketConstants;
  using InstanceComment = RALVIDOR.Flowster.ApprovalManagementService.Models.Inbox.InstanceComment;

  /// <seealso cref="IApprovalManagementService" />
  public partial class ApprovalManagementService : IApprovalManagementService
  {
    /// <summary>
    /// Gets the inbox workflow model persisted until.
    /// </summary>
    /// <param name="model">The model.</param>
    /// <param name="requestModel">The request model.</param>
    /// <param name="instance">The instance.</param>
    private async Task<InboxWorkflowModel> GetInboxWorkflowModelPersistedUntil(WfLog model, InboxRequestModel requestModel, SystemInstancesTable instance)
    {
      try
      {
        // A null WorkflowStatusId is reported as WaitingForEvent. PersistUntilDateTime takes the
        // part of BlockingBookmarks after the last '{' and cuts it at the first '}', so "a{x}b{y}"
        // yields "y". With no '{' the whole string, up to any '}', goes to FormatedStringToDate.
        var inboxWorkflowModel = new InboxWorkflowModel
        {
          Guid = model.WfGuid,
          TimestampId = model.IdWfTimestamp,
          WorkflowStatusId = model.WorkflowStatusId ?? WorkflowStateEnum.WaitingForEvent,
          SubmittedTime = model.StartTimestamp,
          DisplayName = await GetTranslatedDisplayName(model.IdWfTimestamp, requestModel.UserLanguageId),
          StartedBy = requestModel.Username,
          PersistUntilDateTime = (instance.BlockingBookmarks.Split('{').LastOrDefault()?.Split('}').FirstOrDefault() ?? "").FormatedStringToDate()
        };
        return inboxWorkflowModel;
      }
      catch (Exception exc)
      {
        // The log call is awaited before the bare throw, which rethrows the same exception with
        // its original stack trace.
        await _loggingService.LogException("GetInboxWorkflowModelPersistedUntil()", exc);
        throw;
      }
    }
    /// <summary>
    /// Gets the inbox workflow model waiting for event.
    /// </summary>
    /// <param name="model">The model.</param>
    /// <param name="requestModel">The request model.</param>
    /// <param name="instance">The instance.</param>
    private async Task<InboxWorkflowModel> GetInboxWorkflowModelWaitingForEvent(WfLog model, InboxRequestModel requestModel, SystemInstancesTable instance)
    {
      try
      {
        // Same mapping as the persisted-until builder, but a null status defaults to SelfAssigned.
        // The bookmark text is kept as the event keyword and is not parsed as a date, so
        // "wait{Approve}" gives EventKeyword "Approve".
        var inboxWorkflowModel = new InboxWorkflowModel
        {
          Guid = model.WfGuid,
          TimestampId = model.IdWfTimestamp,
          WorkflowStatusId = model.WorkflowStatusId ?? WorkflowStateEnum.SelfAssigned,
          SubmittedTime = model.StartTimestamp,
          DisplayName = await GetTranslatedDisplayName(model.IdWfTimestamp, requestModel.UserLanguageId),
          StartedBy = requestModel.Username,
          EventKeyword = (instance.BlockingBookmarks.Split('{').LastOrDefault()?.Split('}').FirstOrDefault() ?? "")
        };
        return inboxWorkflowModel;
      }
      catch (Exception exc)
      {
        // Logged under this method's name, then rethrown unchanged.
        await _loggingService.LogException("GetInboxWorkflowModelWaitingForEvent()", exc);
        throw;
      }
    }
    /// <summary>
    /// Gets the timestamps.
    /// </summary>
    /// <param name="model">The model.</param>
    /// <param name="includePersisted">if set to <c>true</c> [include persisted].</param>
    private async Task<List<string>> GetTimestamps(InboxRequestModel model, bool includePersisted)
    {
      try
      {
        // Because && binds tighter than ||, the filter reads (WaitingForUser or WaitingForApprover
        // or (includePersisted and Persisted)) and Active. With includePersisted false, Persisted
        // rows are left out.
        var queryable = _azureDbContext.InboxWorkflows.
            Where(x => (
            (x.WorkflowStatusId == WorkflowStateEnum.WaitingForUser ||
                       x.WorkflowStatusId == WorkflowStateEnum.WaitingForApprover) ||
                       includePersisted && x.WorkflowStatusId == WorkflowStateEnum.Persisted) &&
                       x.State == StateEnum.Active);

        // Loads every matching id newest first and splits the ids into chunks of
        // PagingBuilder.PAGING_SIZE. Only the first id of each chunk is kept, as an int. With a
        // chunk size of 10 and 25 ids this keeps 3 ids: the 1st, 11th and 21st. Only these ids
        // feed the two grouped sorts below.
        var pagingTimestamps = (await queryable.
          Select(x => x.IdWfTimestamp).
          OrderByDescending(x => x).
          ToListAsync()).
          Split(PagingBuilder.PAGING_SIZE).
          Select(x => x.FirstOrDefault().AsInt()).
          ToList();

        // Only WorkflowStatus and SubmittedTime have their own branch. Any other SortBy falls
        // through to the fallback ordering at the end.
        switch (model.SortBy)
        {
          case SortBy.WorkflowStatus:
            // Groups the selected rows by status and orders the groups by highest status value
            // first, with ids descending inside each group. page is then applied with CurrentPage
            // and PerPage to each group separately before the results are flattened into one list
            // of strings.
            return await _azureDbContext.InboxWorkflows.
              Where(x => pagingTimestamps.Contains(x.IdWfTimestamp)).
              GroupBy(x => x.WorkflowStatusId).
              Select(x => new { x.Key, Timestamps = x.Select(y => y.IdWfTimestamp) }).
              Select(x => new { x.Key.Value, Timestamps = x.Timestamps.OrderByDescending(y => y) }).
              OrderByDescending(x => x.Value).
              SelectMany(x => page(x.Timestamps, (int)model.CurrentPage, (int)model.PerPage).Select(y => y.AsString())).
              ToListAsync();

          case SortBy.SubmittedTime:
            // Same shape as the status branch, but grouped by the calendar date of StartTimestamp.
            // The newest day comes first, and each day's ids are paged on their own.
            return await _azureDbContext.InboxWorkflows.
              Where(x => pagingTimestamps.Contains(x.IdWfTimestamp)).
              GroupBy(x => x.StartTimestamp.Date).
              Select(x => new { x.Key, Timestamps = x.Select(y => y.IdWfTimestamp) }).
              Select(x => new { x.Key, Timestamps = x.Timestamps.OrderByDescending(y => y) }).
              OrderByDescending(x => x.Key).
              SelectMany(x => page(x.Timestamps, (int)model.CurrentPage, (int)model.PerPage).Select(y => y.AsString())).
              ToListAsync();
        }

        // The fallback reads the whole InboxWorkflows set, without the status, Active or chunk
        // filters. It orders by SortHelper.LastNumber of the id, with ties broken by the full id,
        // both descending.
        return await _azureDbContext.InboxWorkflows.
          OrderByDescending(x => SortHelper.LastNumber(x.IdWfTimestamp)).
          ThenByDescending(x => x.IdWfTimestamp).
          Select(x => x.IdWfTimestamp.AsString()).
          ToListAsync();
      }
      catch (Exception exc)
      {
        // Logged under this method's name, then rethrown to the caller.
        await _loggingService.LogException("GetTimestamps()", exc);
        throw;
      }
    }
  }
}
