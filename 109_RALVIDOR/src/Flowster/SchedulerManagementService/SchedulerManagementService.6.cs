/*
 * Lists the repetitive workflow schedules of six recurrence kinds as WorkflowScheduleDto objects,
 * all read through the shared _flowsterContext. GetRepetitiveTimestampsScheduledAll runs one query
 * per kind. Each query keeps the rows whose SchedulerType matches and whose matching detail row
 * exists, then projects that kind's fields. It then enriches every DTO with two further lookups
 * per row and concatenates the six lists. GetRepetitiveTimestampsScheduled instead loads every
 * typed schedule, filters them in memory with WhereCall, and hands each one to
 * GetRepetitiveTimestampScheduled. Both methods log any exception through _loggingService with
 * their own name as the label, then throw it again.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.SchedulerManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using RALVIDOR.Flowster.SchedulerManagementService.Helper;

namespace RALVIDOR.Flowster.SchedulerManagementService
{
  /// <summary>
  /// The SchedulerManagementService class.
  /// </summary>
  public partial class SchedulerManagementService : ISchedulerManagementService
    {
    ///<summary>
    ///Metodo retorna a lista com todos os agendamentos de execução do workflow
    ///</ summary>
    ///<returns>List<WorkflowScheduleDto></returns>
    public async Task<List<WorkflowScheduleDto>> GetRepetitiveTimestampsScheduledAll()
    {
      // Any failure in the six queries or the per-row lookups ends up in the catch below, so one
      // bad row aborts the whole list rather than being skipped.
      try
      {
        // Accumulator that is filled only at the end, after all six kinds have been loaded and
        // enriched.
        List<WorkflowScheduleDto> workflowSchedules = new List<WorkflowScheduleDto>();
        // Daily schedules: AsNoTracking keeps these read-only rows out of the change tracker. The
        // SchedulerDaily != null test drops a schedule typed Daily that has no daily detail row.
        // The projection reads only SchedulerDaily fields, and a null Fallback becomes false.
        List<WorkflowScheduleDto> wfSchedulesDaily = await _flowsterContext.WfSchedule.AsNoTracking().Include(x => x.SchedulerDaily).Include(x => x.SchedulerMonthly).Include(x => x.SchedulerYearly).Include(x => x.SchedulerMinutely).Include(x => x.SchedulerHourly)
            .Where(a => a.SchedulerType.HasValue && a.SchedulerType == (int)SchedulerType.Daily && a.SchedulerDaily != null)//Filter by Schedule Type = 0 = Repeat every
            .Select(w => new WorkflowScheduleDto
            {
              IdWF = w.IdWfTimestamp,//O Workflow que será executado
              RepeatEachDaily = w.SchedulerDaily.RepeatEach,
              StartTimeDaily = w.SchedulerDaily.Start,
              StopNeverDaily = w.SchedulerDaily.StopNever,
              StopAfterDaily = w.SchedulerDaily.StopAfter,
              StopDaily = w.SchedulerDaily.StopOn,
              SchedulerID = w.SchedulerId,
              SchedulerType = w.SchedulerType,
              SubmitedAt = w.SubmitedAt,
              IdWorkflowScheduled = w.Id,
              OnlyUserView = w.OnlyUser,
              GroupChild = w.IdGroupChild,
              Fallback = w.Fallback ?? false,
              LastExecutionTime = w.LastExecutionTime
            }).ToListAsync();

        // Enrichment costs two extra queries per schedule, so 10 daily schedules mean 20 more
        // round trips, awaited one after another on the same context.
        foreach (WorkflowScheduleDto w in wfSchedulesDaily)
        {
          // Finds the workflow timestamp by the IdWF copied from IdWfTimestamp; when none is
          // found, Comment, FileName and Description become empty strings instead of null.
          WfTimestamp wf = await _flowsterContext.WfTimestamp.FirstOrDefaultAsync(a => a.Id == w.IdWF);
          w.Comment = wf != null ? wf.Comment : "";
          w.FileName = wf != null ? wf.Filename : "";
          w.Description = wf != null ? wf.Description : "";
          // Reloads the same schedule by its Id with GroupChild included by name, because the
          // projection carried only the IdGroupChild key and not the group's Identifier,
          // DisplayName or Domain. This query has no AsNoTracking, so the loaded entity is tracked
          // by the context.
          WfSchedule dt = await _flowsterContext.WfSchedule.Include("GroupChild").FirstOrDefaultAsync(a => a.Id == w.IdWorkflowScheduled);
          w.Identifier = dt != null ? dt.GroupChild.Identifier : "";
          w.DisplayNameUser = dt != null ? dt.GroupChild.DisplayName : "";
          w.Domain = dt != null ? dt.GroupChild.Domain : "";
          // A null IsViewAllUsersVisible on the timestamp defaults to true, while a null
          // ViewAllUsersDefaultConfig defaults to false.
          w.IsViewAllUsersVisible = wf.IsViewAllUsersVisible.HasValue ? wf.IsViewAllUsersVisible.Value : true;
          w.ViewAllUsersDefaultConfig = wf.ViewAllUsersDefaultConfig.HasValue ? wf.ViewAllUsersDefaultConfig.Value : false;
        }


        // Weekly schedules: each of the seven day flags maps a null to false, so a day with no
        // stored flag counts as not selected. Identifier and DisplayNameUser are projected from
        // GroupChild here, but the loop below assigns them again.
        List<WorkflowScheduleDto> wfSchedulesWeekly = await _flowsterContext.WfSchedule.AsNoTracking().Include(x => x.SchedulerHourly).Include(x => x.SchedulerMinutely).Include(x => x.SchedulerYearly).Include(x => x.SchedulerMonthly).Include(x => x.SchedulerDaily).Include(x => x.SchedulerWeekly)
            .Where(a => a.SchedulerType.HasValue && a.SchedulerType == (int)SchedulerType.Weekly && a.SchedulerWeekly != null)//Filter by Schedule Type = 1 = Repeat weekly
            .Select(w => new WorkflowScheduleDto
            {
              SchedulerID = w.SchedulerId,
              SchedulerType = w.SchedulerType,
              Identifier = w.GroupChild.Identifier,
              IdWF = w.IdWfTimestamp,//O Workflow que será executado
              DisplayNameUser = w.GroupChild.DisplayName,
              RepeatEachWeek = w.SchedulerWeekly.RepeatEachWeek,
              StartWeek = w.SchedulerWeekly.Start,
              Stop_neverWeek = w.SchedulerWeekly.StopNever,
              Stop_AfterWeek = w.SchedulerWeekly.StopAfter,
              Stop_onWeek = w.SchedulerWeekly.StopOn,
              RepeatDayMWeek = w.SchedulerWeekly.RepeatDayM ?? false,
              RepeatDayTWeek = w.SchedulerWeekly.RepeatDayT ?? false,
              RepeatDayWWeek = w.SchedulerWeekly.RepeatDayW ?? false,
              RepeatDayThWeek = w.SchedulerWeekly.RepeatDayTh ?? false,
              RepeatDayFrWeek = w.SchedulerWeekly.RepeatDayFr ?? false,
              RepeatDaySaWeek = w.SchedulerWeekly.RepeatDaySa ?? false,
              RepeatDaySuWeek = w.SchedulerWeekly.RepeatDaySu ?? false,
              SubmitedAt = w.SubmitedAt,
              IdWorkflowScheduled = w.Id,
              OnlyUserView = w.OnlyUser,
              GroupChild = w.IdGroupChild,
              Fallback = w.Fallback ?? false,
              LastExecutionTime = w.LastExecutionTime
            }).ToListAsync();

        // Same two lookups as for daily schedules, with the same empty-string and true/false
        // defaults.
        foreach (WorkflowScheduleDto w in wfSchedulesWeekly)
        {
          WfTimestamp wf = await _flowsterContext.WfTimestamp.FirstOrDefaultAsync(a => a.Id == w.IdWF);
          w.Comment = wf != null ? wf.Comment : "";
          w.FileName = wf != null ? wf.Filename : "";
          w.Description = wf != null ? wf.Description : "";
          // The values read through this reload replace the Identifier and DisplayNameUser that
          // the weekly projection had already filled, and they also add Domain.
          WfSchedule dt = await _flowsterContext.WfSchedule.Include("GroupChild").FirstOrDefaultAsync(a => a.Id == w.IdWorkflowScheduled);
          w.Identifier = dt != null ? dt.GroupChild.Identifier : "";
          w.DisplayNameUser = dt != null ? dt.GroupChild.DisplayName : "";
          w.Domain = dt != null ? dt.GroupChild.Domain : "";
          w.IsViewAllUsersVisible = wf.IsViewAllUsersVisible.HasValue ? wf.IsViewAllUsersVisible.Value : true;
          w.ViewAllUsersDefaultConfig = wf.ViewAllUsersDefaultConfig.HasValue ? wf.ViewAllUsersDefaultConfig.Value : false;
        }


        // Monthly schedules: only the repeat interval, start and the three stop fields are
        // projected. The other Include calls have no effect on what this projection returns.
        List<WorkflowScheduleDto> wfSchedulesMonthly = await _flowsterContext.WfSchedule.AsNoTracking().Include(x => x.SchedulerHourly).Include(x => x.SchedulerMinutely).Include(x => x.SchedulerYearly).Include(x => x.SchedulerDaily).Include(x => x.SchedulerMonthly)
            .Where(a => a.SchedulerType.HasValue && a.SchedulerType == (int)SchedulerType.Monthly && a.SchedulerMonthly != null)//Filter by Schedule Type = 2 = Repeat Monthly
            .Select(w => new WorkflowScheduleDto
            {
              SchedulerID = w.SchedulerId,
              SchedulerType = w.SchedulerType,
              IdWF = w.IdWfTimestamp,//O Workflow que será executado
              RepeatEachMonth = w.SchedulerMonthly.RepeatEach,
              StartMonth = w.SchedulerMonthly.Start,
              StopNeverMonth = w.SchedulerMonthly.StopNever,
              StopAfterMonth = w.SchedulerMonthly.StopAfter,
              StopOnMonth = w.SchedulerMonthly.StopOn,
              SubmitedAt = w.SubmitedAt,
              IdWorkflowScheduled = w.Id,
              OnlyUserView = w.OnlyUser,
              GroupChild = w.IdGroupChild,
              Fallback = w.Fallback ?? false,
              LastExecutionTime = w.LastExecutionTime
            }).ToListAsync();

        // Same enrichment as for the other kinds, fed by IdWF and IdWorkflowScheduled from the
        // projection.
        foreach (WorkflowScheduleDto w in wfSchedulesMonthly)
        {
          WfTimestamp wf = await _flowsterContext.WfTimestamp.FirstOrDefaultAsync(a => a.Id == w.IdWF);
          w.Comment = wf != null ? wf.Comment : "";
          w.FileName = wf != null ? wf.Filename : "";
          w.Description = wf != null ? wf.Description : "";
          WfSchedule dt = await _flowsterContext.WfSchedule.Include("GroupChild").FirstOrDefaultAsync(a => a.Id == w.IdWorkflowScheduled);
          w.Identifier = dt != null ? dt.GroupChild.Identifier : "";
          w.DisplayNameUser = dt != null ? dt.GroupChild.DisplayName : "";
          w.Domain = dt != null ? dt.GroupChild.Domain : "";
          w.IsViewAllUsersVisible = wf.IsViewAllUsersVisible.HasValue ? wf.IsViewAllUsersVisible.Value : true;
          w.ViewAllUsersDefaultConfig = wf.ViewAllUsersDefaultConfig.HasValue ? wf.ViewAllUsersDefaultConfig.Value : false;
        }


        // Yearly schedules: filtered on SchedulerType.Yearly plus an existing SchedulerYearly row,
        // projecting the yearly repeat, start and stop fields.
        List<WorkflowScheduleDto> wfSchedulesYearly = await _flowsterContext.WfSchedule.AsNoTracking().Include(x => x.SchedulerHourly).Include(x => x.SchedulerMinutely).Include(x => x.SchedulerMonthly).Include(x => x.SchedulerDaily).Include(x => x.SchedulerYearly)
            .Where(a => a.SchedulerType.HasValue && a.SchedulerType == (int)SchedulerType.Yearly && a.SchedulerYearly != null)//Filter by Schedule Type = 3 = Repeat yearly
            .Select(w => new WorkflowScheduleDto
            {
              IdWF = w.IdWfTimestamp,//O Workflow que será executado
              RepeatEachYearly = w.SchedulerYearly.RepeatEach,
              StartTimeYearly = w.SchedulerYearly.Start,
              StopNeverYearly = w.SchedulerYearly.StopNever,
              StopAfterYearly = w.SchedulerYearly.StopAfter,
              StopOnYearly = w.SchedulerYearly.StopOn,
              SchedulerID = w.SchedulerId,
              SchedulerType = w.SchedulerType,
              SubmitedAt = w.SubmitedAt,
              IdWorkflowScheduled = w.Id,
              OnlyUserView = w.OnlyUser,
              GroupChild = w.IdGroupChild,
              Fallback = w.Fallback ?? false,
              LastExecutionTime = w.LastExecutionTime
            }).ToListAsync();

        // Same enrichment as for the other kinds.
        foreach (WorkflowScheduleDto w in wfSchedulesYearly)
        {
          WfTimestamp wf = await _flowsterContext.WfTimestamp.FirstOrDefaultAsync(a => a.Id == w.IdWF);
          w.Comment = wf != null ? wf.Comment : "";
          w.FileName = wf != null ? wf.Filename : "";
          w.Description = wf != null ? wf.Description : "";
          WfSchedule dt = await _flowsterContext.WfSchedule.Include("GroupChild").FirstOrDefaultAsync(a => a.Id == w.IdWorkflowScheduled);
          w.Identifier = dt != null ? dt.GroupChild.Identifier : "";
          w.DisplayNameUser = dt != null ? dt.GroupChild.DisplayName : "";
          w.Domain = dt != null ? dt.GroupChild.Domain : "";
          w.IsViewAllUsersVisible = wf.IsViewAllUsersVisible.HasValue ? wf.IsViewAllUsersVisible.Value : true;
          w.ViewAllUsersDefaultConfig = wf.ViewAllUsersDefaultConfig.HasValue ? wf.ViewAllUsersDefaultConfig.Value : false;
        }

        // Minute-based schedules: besides the repeat, start and stop fields, TimeRange is copied
        // from the minutely detail row.
        List<WorkflowScheduleDto> wfSchedulesMinutely = await _flowsterContext.WfSchedule.AsNoTracking().Include(x => x.SchedulerHourly).Include(x => x.SchedulerYearly).Include(x => x.SchedulerMonthly).Include(x => x.SchedulerDaily).Include(x => x.SchedulerMinutely)
            .Where(a => a.SchedulerType.HasValue && a.SchedulerType == (int)SchedulerType.Minutes && a.SchedulerMinutely != null)//Filter by Schedule Type = 4 = Repeat minutely
            .Select(w => new WorkflowScheduleDto
            {
              SchedulerID = w.SchedulerId,
              SchedulerType = w.SchedulerType,
              IdWF = w.IdWfTimestamp,//O Workflow que será executado
              RepeatEachMinute = w.SchedulerMinutely.RepeatEach,
              StartMinute = w.SchedulerMinutely.Start,
              StopNeverMinute = w.SchedulerMinutely.StopNever,
              StopAfterMinute = w.SchedulerMinutely.StopAfter,
              StopOnMinute = w.SchedulerMinutely.StopOn,
              TimeRange = w.SchedulerMinutely.TimeRange,
              SubmitedAt = w.SubmitedAt,
              IdWorkflowScheduled = w.Id,
              OnlyUserView = w.OnlyUser,
              GroupChild = w.IdGroupChild,
              Fallback = w.Fallback ?? false,
              LastExecutionTime = w.LastExecutionTime
            }).ToListAsync();

        // Same enrichment as for the other kinds.
        foreach (WorkflowScheduleDto w in wfSchedulesMinutely)
        {
          WfTimestamp wf = await _flowsterContext.WfTimestamp.FirstOrDefaultAsync(a => a.Id == w.IdWF);
          w.Comment = wf != null ? wf.Comment : "";
          w.FileName = wf != null ? wf.Filename : "";
          w.Description = wf != null ? wf.Description : "";
          WfSchedule dt = await _flowsterContext.WfSchedule.Include("GroupChild").FirstOrDefaultAsync(a => a.Id == w.IdWorkflowScheduled);
          w.Identifier = dt != null ? dt.GroupChild.Identifier : "";
          w.DisplayNameUser = dt != null ? dt.GroupChild.DisplayName : "";
          w.Domain = dt != null ? dt.GroupChild.Domain : "";
          w.IsViewAllUsersVisible = wf.IsViewAllUsersVisible.HasValue ? wf.IsViewAllUsersVisible.Value : true;
          w.ViewAllUsersDefaultConfig = wf.ViewAllUsersDefaultConfig.HasValue ? wf.ViewAllUsersDefaultConfig.Value : false;
        }

        // Hourly schedules: like the minute kind, TimeRange is taken from the hourly detail row,
        // here into the same TimeRange property.
        List<WorkflowScheduleDto> wfSchedulesHourly = await _flowsterContext.WfSchedule.AsNoTracking().Include(x => x.SchedulerMinutely).Include(x => x.SchedulerYearly).Include(x => x.SchedulerMonthly).Include(x => x.SchedulerDaily).Include(x => x.SchedulerHourly)
            .Where(a => a.SchedulerType.HasValue && a.SchedulerType == (int)SchedulerType.Hourly && a.SchedulerHourly != null)//Filter by Schedule Type = 5 = Repeat Hourly
            .Select(w => new WorkflowScheduleDto
            {
              SchedulerID = w.SchedulerId,
              SchedulerType = w.SchedulerType,
              IdWF = w.IdWfTimestamp,//O Workflow que será executado
              RepeatEachHour = w.SchedulerHourly.RepeatEach,
              StartHour = w.SchedulerHourly.Start,
              StopNeverHour = w.SchedulerHourly.StopNever,
              StopAfterHour = w.SchedulerHourly.StopAfter,
              StopOnHour = w.SchedulerHourly.StopOn,
              TimeRange = w.SchedulerHourly.TimeRange,
              SubmitedAt = w.SubmitedAt,
              IdWorkflowScheduled = w.Id,
              OnlyUserView = w.OnlyUser,
              GroupChild = w.IdGroupChild,
              Fallback = w.Fallback ?? false,
              LastExecutionTime = w.LastExecutionTime
            }).ToListAsync();

        // Same enrichment as for the other kinds.
        foreach (WorkflowScheduleDto w in wfSchedulesHourly)
        {
          WfTimestamp wf = await _flowsterContext.WfTimestamp.FirstOrDefaultAsync(a => a.Id == w.IdWF);
          w.Comment = wf != null ? wf.Comment : "";
          w.FileName = wf != null ? wf.Filename : "";
          w.Description = wf != null ? wf.Description : "";
          WfSchedule dt = await _flowsterContext.WfSchedule.Include("GroupChild").FirstOrDefaultAsync(a => a.Id == w.IdWorkflowScheduled);
          w.Identifier = dt != null ? dt.GroupChild.Identifier : "";
          w.DisplayNameUser = dt != null ? dt.GroupChild.DisplayName : "";
          w.Domain = dt != null ? dt.GroupChild.Domain : "";
          w.IsViewAllUsersVisible = wf.IsViewAllUsersVisible.HasValue ? wf.IsViewAllUsersVisible.Value : true;
          w.ViewAllUsersDefaultConfig = wf.ViewAllUsersDefaultConfig.HasValue ? wf.ViewAllUsersDefaultConfig.Value : false;
        }

        // The result is grouped in a fixed order of minutes, hourly, daily, monthly, weekly, then
        // yearly, which differs from the order the queries ran in. No query has an OrderBy, so the
        // order inside each group is whatever the database returns.
        workflowSchedules.AddRange(wfSchedulesMinutely.ToArray());
        workflowSchedules.AddRange(wfSchedulesHourly.ToArray());
        workflowSchedules.AddRange(wfSchedulesDaily.ToArray());
        workflowSchedules.AddRange(wfSchedulesMonthly.ToArray());
        workflowSchedules.AddRange(wfSchedulesWeekly.ToArray());
        workflowSchedules.AddRange(wfSchedulesYearly.ToArray());
        // With no matching schedules of any kind the list is empty, not null.
        return workflowSchedules;
      }
      catch (Exception ex)
      {
        // The method name is passed as a plain string label for the log entry before the exception
        // is thrown again to the caller.
        await _loggingService.LogException("GetRepetitiveTimestampsScheduledAll()", ex);
        throw ex;
      }
    }

    /// <summary>
    /// The repetitive schedules that still run (WhereCall), each loaded through
    /// GetRepetitiveTimestampScheduled for its type, so next run time and names are filled.
    /// </summary>
    public async Task<List<WorkflowScheduleDto>> GetRepetitiveTimestampsScheduled()
    {
      // Errors from loading or from any per-schedule call are logged below and rethrown, so the
      // caller gets no partial list.
      try
      {
        // Loads every schedule that has a SchedulerType, with all six detail tables included.
        // WhereCall is applied after ToListAsync, so it runs as an in-memory predicate over the
        // loaded entities rather than being translated to SQL. For example, 50 typed rows of which
        // WhereCall accepts 12 yield 12 DTOs.
        List<WfSchedule> schedules = (await _flowsterContext.WfSchedule.AsNoTracking()
            .Include(x => x.SchedulerDaily).Include(x => x.SchedulerWeekly).Include(x => x.SchedulerMonthly)
            .Include(x => x.SchedulerYearly).Include(x => x.SchedulerMinutely).Include(x => x.SchedulerHourly)
            .Where(a => a.SchedulerType.HasValue)
            .ToListAsync()).Where(WhereCall).ToList();

        // Filled in the same order as the filtered schedules, one DTO per schedule.
        List<WorkflowScheduleDto> workflowSchedules = new List<WorkflowScheduleDto>();
        // Each schedule costs a separate awaited call, made one at a time. The stored int type is
        // cast to Helper.SchedulerType so GetRepetitiveTimestampScheduled knows which kind to
        // build.
        foreach (WfSchedule schedule in schedules)
          workflowSchedules.Add(await GetRepetitiveTimestampScheduled(schedule.Id, (Helper.SchedulerType)schedule.SchedulerType.Value));
        // An empty list comes back when no schedule passes WhereCall.
        return workflowSchedules;
      }
      catch (Exception ex)
      {
        // Same log-then-rethrow pattern as the method above, labelled with this method's name.
        await _loggingService.LogException("GetRepetitiveTimestampsScheduled()", ex);
        throw ex;
      }
    }
  }
}
