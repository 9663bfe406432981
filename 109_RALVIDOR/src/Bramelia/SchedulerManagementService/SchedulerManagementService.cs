/*
 * These methods read and delete workflow schedule rows through the EF Core context
 * _flowsterContext. StopScheduledAsync deletes a schedule together with its recurrence row and its
 * processing-queue entries, and commits them all in one SaveChangesAsync call. The read methods
 * return one schedule's flags or its name/value/display-value parameters.
 * GetTimestampScheduledOnce and GetTimestampsScheduledOnce handle one-off schedules, meaning rows
 * with no SchedulerType, no SchedulerId and HasRun false. They build WorkflowStartParametersDto
 * objects by deserializing the stored CompiledWorkflow bytes in GetWorkflowStartParameters, then
 * copy schedule columns over the result. Every public method except GetTimestampsScheduled logs
 * its exceptions through _loggingService and rethrows them.
 */
using RALVIDOR.Exceptions;
using RALVIDOR.Flowster.DAL.DtoLibrary;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Deprecated;
using RALVIDOR.Flowster.SchedulerManagementService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Helpers;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.SchedulerManagementService
{
    public partial class SchedulerManagementService : ISchedulerManagementService
    {
        /// <summary>
        /// Returns false only when no WfSchedule has this id. In every other case it stages the
        /// deletions, saves and returns true, even when some of the rows it looks for are absent.
        /// </summary>
        public async Task<bool> StopScheduledAsync(int id)
        {
            try
            {
                WfSchedule details = await _flowsterContext.WfSchedule
                                                .Include(s => s.SchedulerMinutely)
                                                .Include(s => s.SchedulerHourly)
                                                .Include(s => s.SchedulerDaily)
                                                .Include(s => s.SchedulerWeekly)
                                                .Include(s => s.SchedulerMonthly)
                                                .Include(s => s.SchedulerYearly)
                                                .Where(s => s.Id == id)
                                                .FirstOrDefaultAsync();

                if (details == null)
                    return false;

                // A one-off schedule has SchedulerId or SchedulerType null, so no recurrence row
                // is touched. A SchedulerType that matches none of the six branches below also
                // removes nothing. Each branch queries its recurrence table again by SchedulerId
                // and stages a Remove only if that row exists.
                if (details.SchedulerId.HasValue && details.SchedulerType.HasValue)
                {
                    if (details.SchedulerType.Value == (int)Helper.SchedulerType.Daily)
                    {
                        SchedulerDaily sched = await _flowsterContext.SchedulerDaily
                            .Where(a => a.Id == details.SchedulerId.Value)
                            .FirstOrDefaultAsync();
                        if (sched != null)
                            _flowsterContext.SchedulerDaily.Remove(sched);
                    }
                    else if (details.SchedulerType.Value == (int)Helper.SchedulerType.Weekly)
                    {
                        SchedulerWeekly sched = await _flowsterContext.SchedulerWeekly
                            .Where(a => a.Id == details.SchedulerId.Value)
                            .FirstOrDefaultAsync();
                        if (sched != null)
                            _flowsterContext.SchedulerWeekly.Remove(sched);
                    }
                    else if (details.SchedulerType.Value == (int)Helper.SchedulerType.Monthly)
                    {
                        SchedulerMonthly sched = await _flowsterContext.SchedulerMonthly
                            .Where(a => a.Id == details.SchedulerId.Value)
                            .FirstOrDefaultAsync();
                        if (sched != null)
                            _flowsterContext.SchedulerMonthly.Remove(sched);
                    }
                    else if (details.SchedulerType.Value == (int)Helper.SchedulerType.Yearly)
                    {
                        SchedulerYearly sched = await _flowsterContext.SchedulerYearly
                            .Where(a => a.Id == details.SchedulerId.Value)
                            .FirstOrDefaultAsync();
                        if (sched != null)
                            _flowsterContext.SchedulerYearly.Remove(sched);
                    }
                    else if (details.SchedulerType.Value == (int)Helper.SchedulerType.Minutes)
                    {
                        SchedulerMinutely sched = await _flowsterContext.SchedulerMinutely
                            .Where(a => a.Id == details.SchedulerId.Value)
                            .FirstOrDefaultAsync();
                        if (sched != null)
                            _flowsterContext.SchedulerMinutely.Remove(sched);
                    }
                    else if (details.SchedulerType.Value == (int)Helper.SchedulerType.Hourly)
                    {
                        SchedulerHourly sched = await _flowsterContext.SchedulerHourly
                            .Where(a => a.Id == details.SchedulerId.Value)
                            .FirstOrDefaultAsync();
                        if (sched != null)
                            _flowsterContext.SchedulerHourly.Remove(sched);
                    }
                }

                // Errors in this inner block are logged by message only and then swallowed.
                // SaveChangesAsync below still runs, so a staged recurrence-row removal is
                // committed even if the queue entries or the schedule row could not be staged.
                try
                {
                    // Queue entries are linked to the schedule through IdWfSchedule. If there are
                    // none, nothing is staged for this table.
                    List<WfScheduleProcessingQueue> wfScheduleProcessingQueues = await _flowsterContext.WfScheduleProcessingQueue
                        .Where(x => x.IdWfSchedule == id)
                        .ToListAsync();
                    if (wfScheduleProcessingQueues.Count > 0)
                        _flowsterContext.WfScheduleProcessingQueue.RemoveRange(wfScheduleProcessingQueues);

                    WfSchedule sched = await _flowsterContext.WfSchedule
                        .Where(a => a.Id == details.Id)
                        .FirstOrDefaultAsync();
                    if (sched != null)
                        _flowsterContext.WfSchedule.Remove(sched);
                }
                catch (Exception ex)
                {
                    await _loggingService.LogException(ex.Message, null);
                }
                // Every Remove above is only tracked until this point. This single call commits
                // the recurrence row, the queue entries and the schedule together. If it fails,
                // the outer catch logs the error and rethrows it.
                await _flowsterContext.SaveChangesAsync();

                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException($"StopScheduledAsync()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns the inverse of OnlyUser. OnlyUser true gives false, while false or null gives
        /// true; for example, null makes `null == true` false, so the method returns true. A
        /// missing schedule also gives false, so false alone doesn't show whether the row exists.
        /// </summary>
        public async Task<bool> GetScheduledWFUser(int tId)
        {
            try
            {
                WfSchedule dto = await _flowsterContext.WfSchedule
                                                .Where(a => a.Id == tId)
                                                .FirstOrDefaultAsync();

                if (dto != null) return dto.OnlyUser == true ? false : true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException($"GetScheduledWFUser()", ex);
                throw ex;
            }
            return false;
        }

        /// <summary>
        /// A null Fallback and a missing schedule both come back as false.
        /// </summary>
        public async Task<bool> GetScheduledFallback(int scheduleId)
        {
            try
            {
                WfSchedule dto = await _flowsterContext.WfSchedule
                                                .Where(a => a.Id == scheduleId)
                                                .FirstOrDefaultAsync();

                if (dto != null) return dto.Fallback.GetValueOrDefault();
            }
            catch (Exception ex)
            {
                await _loggingService.LogException($"GetScheduledFallback()", ex);
                throw ex;
            }
            return false;
        }

        /// <summary>
        /// Collects the schedule's parameters whose IsVirtual is true, each as a (Name, Value,
        /// DisplayValue) tuple. The list is empty when there are none.
        /// </summary>
        public async Task<List<Tuple<string, string, string>>> GetVirtualScheduleParameters(int schedId)
        {
            List<Tuple<string, string, string>> schedDictionary = new List<Tuple<string, string, string>>();
            try
            {
                List<ScheduleParameters> scheduleParameters = await _flowsterContext.ScheduleParameters
                    .Where(a => a.IdScheduled == schedId && a.IsVirtual.HasValue && a.IsVirtual == true)
                    .ToListAsync();
                foreach (ScheduleParameters param in scheduleParameters)
                {
                    schedDictionary.Add(new Tuple<string, string, string>(param.Name, param.Value, param.DisplayValue));
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException($"GetVirtualScheduleParameters()", ex);
                throw ex;
            }
            return schedDictionary;
        }

        public async Task<List<Tuple<string, string, string>>> GetScheduleParameters(int schedId)
        {
            List<Tuple<string, string, string>> schedDictionary = new List<Tuple<string, string, string>>();
            try
            {
                // This filter is the complement of the virtual one: IsVirtual is null or false.
                // Each parameter row of the schedule therefore lands in exactly one of the two
                // lists.
                List<ScheduleParameters> scheduleParameters = await _flowsterContext.ScheduleParameters
                    .Where(a => a.IdScheduled == schedId && (a.IsVirtual.HasValue == false || (a.IsVirtual.HasValue && a.IsVirtual == false)))
                    .ToListAsync();
                foreach (ScheduleParameters param in scheduleParameters)
                {
                    schedDictionary.Add(new Tuple<string, string, string>(param.Name, param.Value, param.DisplayValue));
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException($"GetScheduleParameters()", ex);
                throw ex;
            }
            return schedDictionary;
        }

        /// <summary>
        /// Filters the result of GetTimestampsScheduledAll(null) to entries whose IdGroupChild
        /// equals the argument. This method has no try/catch of its own, so exceptions reach the
        /// caller unchanged.
        /// </summary>
        public async Task<List<WorkflowStartParametersDto>> GetTimestampsScheduled(int idGroupChild)
        {
            return
                (await GetTimestampsScheduledAll(null))
                    .Where(a => a.IdGroupChild == idGroupChild)
                    .ToList();
        }

        /// <summary>
        /// Looks up one pending one-off schedule by id. An idGroupChild greater than 0 also
        /// requires the group to match; 0 or a negative value matches on the id alone. When nothing
        /// matches, an empty WorkflowStartParametersDto is returned rather than null.
        /// </summary>
        public async Task<WorkflowStartParametersDto> GetTimestampScheduledOnce(int idGroupChild, int scheduleId)
        {
            try
            {
                // This initial instance is replaced in both branches below; a failed lookup leaves
                // null there.
                WfSchedule wfScheduled = new WfSchedule();
                if (idGroupChild > 0)
                {
                    wfScheduled = await _flowsterContext.WfSchedule
                        .Where(ws => ws.HasRun == false && ws.SchedulerType == null && ws.SchedulerId == null && ws.IdGroupChild == idGroupChild && ws.Id == scheduleId)
                        .FirstOrDefaultAsync();
                }
                else
                {
                    wfScheduled = await _flowsterContext.WfSchedule
                        .Where(ws => ws.HasRun == false && ws.SchedulerType == null && ws.SchedulerId == null && ws.Id == scheduleId)
                        .FirstOrDefaultAsync();
                }

                if (wfScheduled != null)
                {
                    var startParametersDto = await GetWorkflowStartParameters(wfScheduled.CompiledWorkflow);
                    // Reads the Timestamp column of the WfTimestamp row that the schedule
                    // references. If that row is missing, ts gets the type's default value.
                    var ts = await _flowsterContext.WfTimestamp
                        .Where(t => t.Id == wfScheduled.IdWfTimestamp)
                        .Select(t => t.Timestamp)
                        .FirstOrDefaultAsync();
                    // If copying fails, the error is logged and the partly filled DTO is still
                    // returned.
                    try
                    {
                        startParametersDto.TimestampId = wfScheduled.IdWfTimestamp;
                        startParametersDto.Timestamp = wfScheduled.SubmitedAt;
                        startParametersDto.Guid = wfScheduled.Id.ToString();
                        startParametersDto.ScheduleTime = wfScheduled.StartTime;
                        startParametersDto.WFSchedulerId = wfScheduled.Id;
                        startParametersDto.IdGroupChild = wfScheduled.IdGroupChild;
                        startParametersDto.OnlyUserView = wfScheduled.OnlyUser;
                        startParametersDto.Fallback = wfScheduled.Fallback;
                        // Set to an empty string because the filter above only admits schedules
                        // without a recurrence type.
                        startParametersDto.ScheduledRepetitiveType = "";
                        startParametersDto.WFTimestamp = ts;
                        // This single-schedule path copies Aborted. The list version below copies
                        // ScheduleWfState instead.
                        startParametersDto.Aborted = wfScheduled.Aborted;
                    }
                    catch (Exception ex)
                    {
                        await _loggingService.LogException($"GetTimestampsScheduledOnce()", ex);
                    }
                    return startParametersDto;
                }

                return new WorkflowStartParametersDto();
            }
            catch (Exception ex)
            {
                await _loggingService.LogException($"GetTimestampsScheduledOnce()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Turns stored workflow bytes into a start-parameters DTO and doesn't rethrow. If the
        /// first deserialization fails with anything other than the deprecated-format exception,
        /// the method logs it and returns a fresh empty DTO. If translation fails, it logs that and
        /// returns the untranslated DTO.
        /// </summary>
        private async Task<WorkflowStartParametersDto> GetWorkflowStartParameters(byte[] compiledWorkflow)
        {
            var startParametersDto = new WorkflowStartParametersDto();

            try
            {
                try
                {
                    startParametersDto = Serialization.DeserializeObject<WorkflowStartParametersDto>(compiledWorkflow, false, true, true);

                    // Translation runs only when the user service returns a language id. A null id
                    // keeps the deserialized text as it is.
                    int? languageId = await _userManagementService.GetUserLanguageId();
                    if (languageId != null)
                    {
                        startParametersDto = await _userManagementService.TranslateWorkflowStartParametersDto(startParametersDto, languageId.Value);
                    }
                }
                catch (XMLSerializationDeprecatedException)
                {
                    // The deprecated format is read by decoding the same bytes as UTF-8 XML and
                    // converting the old shape to the current DTO. This path never translates.
                    WorkflowStartParametersDeprecated startParametersDeprecated = System.Text.Encoding.UTF8.GetString(compiledWorkflow).DeserializeXML<WorkflowStartParametersDeprecated>(true);
                    startParametersDto = startParametersDeprecated.ConvertToCurrentDto();
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException($"SchedulerManagementService.GetWorkflowStartParameters()", ex);
            }

            return startParametersDto;
        }

        /// <summary>
        /// A negative idGroupChild means all groups. Unlike GetTimestampScheduledOnce, 0 here
        /// matches only rows whose IdGroupChild is 0. AsNoTracking applies because the rows are
        /// only read. For N matching schedules there are N further timestamp queries, run one after
        /// another in the loop.
        /// </summary>
        public async Task<List<WorkflowStartParametersDto>> GetTimestampsScheduledOnce(int idGroupChild)
        {
            try
            {
                List<WfSchedule> wfScheduled = await _flowsterContext.WfSchedule.AsNoTracking()
                        .Where(ws => (ws.IdGroupChild == idGroupChild || idGroupChild < 0))
                        .Where(ws => ws.HasRun == false && ws.SchedulerType == null && ws.SchedulerId == null)
                        .ToListAsync();

                List<WorkflowStartParametersDto> outputList = new List<WorkflowStartParametersDto>();
                foreach (WfSchedule wf in wfScheduled)
                {
                    var timestamp = await _flowsterContext.WfTimestamp
                        .Where(t => t.Id == wf.IdWfTimestamp)
                        .Select(t => t.Timestamp)
                        .FirstOrDefaultAsync();

                    // Never throws for bad bytes. A schedule whose workflow could not be read
                    // still yields an entry, holding only the fields copied below.
                    var startParametersDto = await GetWorkflowStartParameters(wf.CompiledWorkflow);
                    // Copy errors are swallowed without logging, and the DTO is added to the list
                    // anyway.
                    try
                    {
                        startParametersDto.TimestampId = wf.IdWfTimestamp;
                        startParametersDto.Timestamp = wf.SubmitedAt;
                        startParametersDto.Guid = wf.Id.ToString();
                        startParametersDto.ScheduleTime = wf.StartTime;
                        startParametersDto.WFSchedulerId = wf.Id;
                        startParametersDto.IdGroupChild = wf.IdGroupChild;
                        startParametersDto.OnlyUserView = wf.OnlyUser;
                        startParametersDto.Fallback = wf.Fallback;
                        startParametersDto.ScheduledRepetitiveType = "";
                        startParametersDto.WFTimestamp = timestamp;
                        // This list path copies ScheduleWfState, not Aborted.
                        startParametersDto.ScheduleWfState = wf.ScheduleWfState;
                    }
                    catch
                    {
                    }
                    outputList.Add(startParametersDto);
                }

                // Sorts by ScheduleTime, latest first. For example, schedules at 10:00 and 08:00
                // come out in that order.
                IOrderedEnumerable<WorkflowStartParametersDto> orderedAll = outputList.OrderByDescending(wf => wf.ScheduleTime);

                return orderedAll.ToList();
            }
            catch (Exception ex)
            {
                await _loggingService.LogException($"GetTimestampsScheduledOnce()", ex);
                throw ex;
            }
        }
    }

}
