using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.SchedulerManagementService.Helper;
using RALVIDOR.Flowster.SchedulerManagementService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Helpers;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.SchedulerManagementService
{
  public partial class SchedulerManagementService : ISchedulerManagementService
  {
    #region Private Methods

    private async Task<bool> RemoveScheduleParameters(int scheduleId)
    {
      try
      {
        var parameters = _flowsterContext.ScheduleParameters.Where(schedule => schedule.IdScheduled == scheduleId);

        _flowsterContext.ScheduleParameters.RemoveRange(parameters);

        int resultsDB = await _flowsterContext.SaveChangesAsync();

        // SaveChangesAsync counts every pending change in the context, so true does not mean
        // parameter rows were deleted. Errors are logged and return false.
        return resultsDB > 0;
      }
      catch (Exception exception)
      {
        await _loggingService.LogException("RemoveScheduleParameters()", exception);
      }

      return false;
    }

    #endregion Private Methods

    #region Public Methods

    /// <summary>
    /// Stops workflow sheduler and removes parameter settings.
    /// </summary>
    public async Task<bool> StopScheduled(int id)
    {
      try
      {
        // Loaded without tracking just to read SchedulerType and SchedulerId. The schedule itself
        // is queried again further down so a tracked instance is removed.
        WfSchedule details = await _flowsterContext.WfSchedule
                                                  .AsNoTracking()
                                                  .Include(x => x.SchedulerDaily)
                                                  .Include(x => x.SchedulerMonthly)
                                                  .Include(x => x.SchedulerYearly)
                                                  .Include(x => x.SchedulerMinutely)
                                                  .Include(x => x.SchedulerHourly)
                                                  .Where(apd => (apd.Id.Equals(id)))
                                                  .FirstOrDefaultAsync();
        if (details != null)
        {
          // The type-specific row is removed only when both SchedulerId and SchedulerType are set.
          // A type outside the six handled here removes no scheduler row but still stops the
          // schedule.
          if (details.SchedulerId != null && details.SchedulerType != null)
          {
            if (details.SchedulerType.Value == (int)SchedulerType.Daily) //Daily
            {
              SchedulerDaily schedule = await _flowsterContext.SchedulerDaily
                                                  .FirstOrDefaultAsync(a => a.Id == details.SchedulerId.Value);
              if (schedule != null)
              {
                _flowsterContext.SchedulerDaily.Remove(schedule);
              }
            }
            else if (details.SchedulerType.Value == (int)SchedulerType.Weekly) //Weekly
            {
              SchedulerWeekly schedule = await _flowsterContext.SchedulerWeekly
                                                 .FirstOrDefaultAsync(a => a.Id == details.SchedulerId.Value);
              if (schedule != null)
              {
                _flowsterContext.SchedulerWeekly.Remove(schedule);
              }
            }
            else if (details.SchedulerType.Value == (int)SchedulerType.Monthly) //Monthly
            {
              SchedulerMonthly schedule = await _flowsterContext.SchedulerMonthly
                                                .FirstOrDefaultAsync(a => a.Id == details.SchedulerId.Value);
              if (schedule != null)
              {
                _flowsterContext.SchedulerMonthly.Remove(schedule);
              }
            }
            else if (details.SchedulerType.Value == (int)SchedulerType.Yearly) //Yearly
            {
              SchedulerYearly schedule = await _flowsterContext.SchedulerYearly
                                                .FirstOrDefaultAsync(a => a.Id == details.SchedulerId.Value);
              if (schedule != null)
              {
                _flowsterContext.SchedulerYearly.Remove(schedule);
              }
            }
            else if (details.SchedulerType.Value == (int)SchedulerType.Minutes) //Minutes
            {
              SchedulerMinutely schedule = await _flowsterContext.SchedulerMinutely
                                                .FirstOrDefaultAsync(a => a.Id == details.SchedulerId.Value);
              if (schedule != null)
              {
                _flowsterContext.SchedulerMinutely.Remove(schedule);
              }
            }
            else if (details.SchedulerType.Value == (int)SchedulerType.Hourly) //Hourly
            {
              SchedulerHourly schedule = await _flowsterContext.SchedulerHourly
                                                .FirstOrDefaultAsync(a => a.Id == details.SchedulerId.Value);
              if (schedule != null)
              {
                _flowsterContext.SchedulerHourly.Remove(schedule);
              }
            }
          }
        }
        else
        {
          return false;
        }

        try
        {
          List<WfScheduleProcessingQueue> queueWorkflowToProcess = await _flowsterContext.WfScheduleProcessingQueue
                                     .Where(x => x.IdWfSchedule == id)
                                     .ToListAsync();
          if (queueWorkflowToProcess.Count > 0)
          {
            _flowsterContext.WfScheduleProcessingQueue.RemoveRange(queueWorkflowToProcess);
          }

          // details is untracked, so this tracked instance is the one handed to Remove.
          WfSchedule wfScheduled = await _flowsterContext.WfSchedule.FirstOrDefaultAsync(a => a.Id == details.Id);
          if (wfScheduled != null)
          {
            _flowsterContext.WfSchedule.Remove(wfScheduled);
          }

          // RemoveScheduleParameters calls SaveChangesAsync itself, so that one save also commits
          // the scheduler row, queue entries and schedule removed above. Its result counts all of
          // those rows, not just parameters, and is ignored here.
          await RemoveScheduleParameters(id);
        }
        catch (Exception exception)
        {
          await _loggingService.LogException("StopScheduledInner()", exception);
        }

        // Errors in the inner block are only logged, so the method still saves whatever was
        // tracked and returns true. False is returned only when no schedule with this id exists.
        await _flowsterContext.SaveChangesAsync();

        return true;
      }
      catch (Exception exception)
      {
        await _loggingService.LogException("StopScheduled()", exception);

        throw exception;
      }
    }

    /// <summary>
    /// Schedules a new workflow
    /// </summary>
    public async Task<int> ScheduleWorkflow(ScheduleWorkflowVM scheduleWorkflowVM)
    {
      int result = -1;

      var parameters = scheduleWorkflowVM.Parameters;

      try
      {
        // A non-empty Guid is taken as the id of an existing schedule and nothing is written. A
        // non-numeric Guid throws FormatException, which is logged and rethrown.
        if (!String.IsNullOrEmpty(parameters.Guid))
        {
          // The schedule id is carried in the parameters Guid
          return await Task<int>.Run(() => Convert.ToInt32(parameters.Guid));
        }
        else
        {
          GroupChildDto child = await _userManagementService.GetUserById(parameters.IdGroupChild);

          // Set before serialization so CompiledWorkflow carries the user's name as
          // Domain\DisplayName and the identifier.
          parameters.GroupChildDisplayName = child.Domain + "\\" + child.DisplayName;
          parameters.GroupChildIdentifier = child.Identifier;

          WfSchedule scheduleDB = new WfSchedule
          {
            IdGroupChild = parameters.IdGroupChild,
            IdWfTimestamp = parameters.TimestampId,
            StartTime = scheduleWorkflowVM.StartTimestamp,
            SubmitedAt = DateTime.Now,
            HasRun = false,
            Aborted = false,
            CompiledWorkflow = Serialization.SerializeObject<WorkflowStartParametersDto>(parameters, false),
            Fallback = parameters.Fallback
          };

          // Only one-off schedules (no Type) get NextExecutionTime here and are logged. Recurring
          // ones are left without it.
          if (!scheduleWorkflowVM.Type.HasValue)
          {
            scheduleDB.NextExecutionTime = scheduleWorkflowVM.StartTimestamp;
          }

          _flowsterContext.WfSchedule.Add(scheduleDB);

          // The database assigns Id on save, so it is read, and scheduling info is logged, only
          // after this call.
          await _flowsterContext.SaveChangesAsync();

          if (!scheduleWorkflowVM.Type.HasValue)
          {
            await LogSchedulingInfo(scheduleDB);
          }

          result = scheduleDB.Id;
        }
      }
      catch (Exception exception)
      {
        await _loggingService.LogException("SheduleWorkflow()", exception);

        throw exception;
      }

      return result;
    }

    /// <summary>
    /// Updates a already existing scheduled workflow
    /// </summary>
    public async Task<bool> UpdateScheduleWorkflow(ScheduleWorkflowVM scheduleWorkflowVM)
    {
      try
      {
        var parameters = scheduleWorkflowVM.Parameters;

        WfSchedule wfSchedule = await _flowsterContext.WfSchedule.FirstOrDefaultAsync(a => a.Id == parameters.WFSchedulerId);
        if (wfSchedule != null)
        {
          // Missing user fields are filled from the stored schedule's user, and IdGroupChild is
          // reset to the stored value so the request cannot move the schedule to another user.
          if ((parameters.GroupChildDisplayName == null || parameters.GroupChildIdentifier == null) && wfSchedule.IdGroupChild > 0)
          {
            GroupChildDto child = await _userManagementService.GetUserById(wfSchedule.IdGroupChild);

            parameters.GroupChildDisplayName = child.Domain + "\\" + child.DisplayName;
            parameters.GroupChildIdentifier = child.Identifier;
            parameters.IdGroupChild = wfSchedule.IdGroupChild;
          }

          wfSchedule.CompiledWorkflow = Serialization.SerializeObject<WorkflowStartParametersDto>(parameters, false);

          // Returns false when the schedule is not found or the serialized text is unchanged,
          // since an unchanged value is not saved.
          int resultsDB = await _flowsterContext.SaveChangesAsync();

          return resultsDB > 0;
        }
      }
      catch (Exception exception)
      {
        await _loggingService.LogException("UpdateScheduleWorkflow()", exception);

        throw exception;
      }

      return false;
    }

    /// <summary>
    /// Adds virtual parameters.
    /// </summary>
    public async Task<bool> AddVirtualScheduleParameters(ScheduleParametersVM scheduleParametersVM)
    {
      try
      {
        // Every row is stored as virtual; Item4 of each tuple is ignored. An empty list saves
        // nothing and still returns true.
        foreach (Tuple<string, string, string, bool?> parameter in scheduleParametersVM.Parameters)
        {
          _flowsterContext.ScheduleParameters.Add(
              new ScheduleParameters
              {
                IdScheduled = scheduleParametersVM.ScheduleId,
                Name = parameter.Item1,
                Value = parameter.Item2,
                DisplayValue = parameter.Item3,
                IsVirtual = true
              });
        }

        await _flowsterContext.SaveChangesAsync();
      }
      catch (Exception exception)
      {
        await _loggingService.LogException("AddVirtualScheduleParameters()", exception);

        throw exception;
      }

      return true;
    }

    /// <summary>
    /// Insert schedule parameter into DB
    /// </summary>
    /// <param name="scheduleParametersVM">Schedule id, group child and parameter list</param>
    /// <returns>true once the parameters are saved</returns>
    public async Task<bool> AddScheduleParameters(ScheduleParametersVM scheduleParametersVM)
    {
      try
      {
        var parameters = scheduleParametersVM.Parameters;

        // IsVirtual is left at its default and Item4 is not used. Use UpdateScheduleParameters to
        // keep per-parameter flags.
        foreach (Tuple<string, string, string, bool?> parameter in parameters)
        {
          _flowsterContext.ScheduleParameters.Add(
              new ScheduleParameters
              {
                IdScheduled = scheduleParametersVM.ScheduleId,
                Name = parameter.Item1,
                Value = parameter.Item2,
                DisplayValue = parameter.Item3
              });
        }

        await _flowsterContext.SaveChangesAsync();

        // Parameters are logged only after the save succeeds.
        await LogSchedulingParametersInfo(
                parameters,
                scheduleParametersVM.ScheduleId,
                scheduleParametersVM.IdGroupChild);
      }
      catch (Exception exception)
      {
        await _loggingService.LogException("AddScheduleParameters()", exception);

        throw exception;
      }

      return true;
    }

    /// <summary>
    /// Updates the schedule parameter.
    /// </summary>
    /// <param name="scheduleParametersVM">The schedule parameters vm.</param>
    public async Task<bool> UpdateScheduleParameters(ScheduleParametersVM scheduleParametersVM)
    {
      try
      {
        var schedules = _flowsterContext.ScheduleParameters
          .Where(a => a.IdScheduled == scheduleParametersVM.ScheduleId);

        // Replace-all: old rows are deleted and new ones inserted in the single save below. An
        // empty list just clears the schedule's parameters.
        _flowsterContext.ScheduleParameters.RemoveRange(schedules);

        List<Tuple<string, string, string, bool?>> parameters = scheduleParametersVM.Parameters;

        foreach (Tuple<string, string, string, bool?> parameter in parameters)
        {
          _flowsterContext.ScheduleParameters.Add(
              new ScheduleParameters
              {
                IdScheduled = scheduleParametersVM.ScheduleId,
                Name = parameter.Item1,
                Value = parameter.Item2,
                DisplayValue = parameter.Item3,
                IsVirtual = parameter.Item4
              });
        }

        int resultsDB = await _flowsterContext.SaveChangesAsync();

        await LogSchedulingParametersInfo(parameters,
            scheduleParametersVM.ScheduleId,
            scheduleParametersVM.IdGroupChild);

        return resultsDB > 0;
      }
      catch (Exception exception)
      {
        await _loggingService.LogException("UpdateScheduleParameters()", exception);
      }

      // Unlike the Add methods, errors here are logged and reported as false rather than rethrown.
      return false;
    }

    /// <summary>
    /// Gets the next run time for the workflow.
    /// </summary>
    /// <param name="schedule">The scheduled DTO.</param>
    /// <returns>DateTime of the next run time.</returns>
    public async Task<DateTime> GetNextScheduleDateTime(WorkflowScheduleDto schedule)
    {
      // Setting HasRun skips the first-run branches of the per-type calculators, such as the
      // HasRun == false checks in GetWfMinutelyNextRunTime. This changes the caller's DTO.
      schedule.HasRun = true; // Important to make the calculation for the next execution time!

      // SchedulerType must be set; Value throws InvalidOperationException when it is null.
      SchedulerType schedulerType = (SchedulerType)schedule.SchedulerType.Value;

      // Switch to get the next run time based on the schedule type
      Dictionary<SchedulerType, Func<WorkflowScheduleDto, Task<DateTime>>> lambda = new Dictionary<SchedulerType, Func<WorkflowScheduleDto, Task<DateTime>>>
            {
                {
                    SchedulerType.Daily, new Func<WorkflowScheduleDto, Task<DateTime>>(
                        delegate (WorkflowScheduleDto wf)
                        {
                            // debe ser el día de hoy y la hora que se haya configurado en CONFIG (Ejemplo: Hoy a las 2pm), ése será el día de la primera ejecución 
                            wf.SubmitedAt = DateTime.Now.Date + schedule.StartTimeDaily.TimeOfDay;

                            return GetWfDailyNextRunTime(wf, true);
                        }
                    )
                },
                {
                    SchedulerType.Weekly, new Func<WorkflowScheduleDto, Task<DateTime>>(
                        delegate (WorkflowScheduleDto wf)
                        {
                            // debe ser el día de hoy y la hora que se haya configurado en CONFIG (Ejemplo: Hoy a las 2pm), ése será el día de la primera ejecución
                            wf.SubmitedAt = DateTime.Now.Date + schedule.StartWeek.TimeOfDay;

                            return GetWfWeeklyNextRunTime(wf, true);
                        }
                    )
                },
                {
                    SchedulerType.Monthly, new Func<WorkflowScheduleDto, Task<DateTime>>(
                        delegate (WorkflowScheduleDto wf)
                        {
                            // debe ser el día de hoy y la hora que se haya configurado en CONFIG (Ejemplo: Hoy a las 2pm), ése será el día de la primera ejecución 
                            wf.SubmitedAt = DateTime.Now.Date + schedule.StartMonth.TimeOfDay;

                            return GetWfMonthlyNextRunTime(wf, true);
                        }
                    )
                },
                {
                    SchedulerType.Yearly, new Func<WorkflowScheduleDto, Task<DateTime>>(
                        delegate (WorkflowScheduleDto wf)
                        {
                            // debe ser el día de hoy y la hora que se haya configurado en CONFIG (Ejemplo: Hoy a las 2pm), ése será el día de la primera ejecución 
                            wf.SubmitedAt = DateTime.Now.Date + schedule.StartTimeYearly.TimeOfDay;

                            return GetWfYearlyNextRunTime(wf, true);
                        }
                    )
                },
                {
                    SchedulerType.Minutes, new Func<WorkflowScheduleDto, Task<DateTime>>(
                        delegate (WorkflowScheduleDto wf)
                        {
                            // debe ser el día de hoy y la hora que se haya configurado en CONFIG (Ejemplo: Hoy a las 2pm), ése será el día de la primera ejecución 
                            wf.SubmitedAt = DateTime.Now.Date + schedule.StartMinute.TimeOfDay;

                            return GetWfMinutelyNextRunTime(wf, true);
                        }
                    )
                },
                {
                    SchedulerType.Hourly, new Func<WorkflowScheduleDto, Task<DateTime>>(
                         delegate (WorkflowScheduleDto wf)
                         {
                            // debe ser el día de hoy y la hora que se haya configurado en CONFIG (Ejemplo: Hoy a las 2pm), ése será el día de la primera ejecución 
                            wf.SubmitedAt = DateTime.Now.Date + schedule.StartHour?.TimeOfDay;

                             return GetWfHourlyNextRunTime(wf, true);
                         }
                    )
                }
            };

      if (lambda.ContainsKey(schedulerType))
      {
        DateTime result = await lambda[schedulerType](schedule);

        // La hora del prox tiempo debe ser mayor a la hora actual por lo menos 1 minuto
        result = result.AddSeconds(-result.Second);

        // Both times are cut to whole minutes before comparing. For example, 14:05:12 and a
        // current time of 14:05:40 are both treated as 14:05, so the result becomes 14:06.
        DateTime current = DateTime.Now;
        current = current.AddSeconds(-current.Second);

        // Same minute as now: move one minute ahead
        if (result == current)
        {
          result = result.AddMinutes(1);
        }

        return result;
      }

      // DateTime.MinValue means the scheduler type has no entry in the dictionary above.
      return DateTime.MinValue;
    }

    #region Minutely Scheduler

    private async Task<DateTime> GetWfMinutelyNextRunTime(WorkflowScheduleDto workflowScheduled, bool setStartTime = false)
    {
      // La Hora InicioMinutos ----- Resp usar StartMinutes TimeOfDay S

      // Fecha Submitted ----- Resp usar workflowScheduled.SubmitedAt
      DateTime result = DateTime.Now;

      //Setear los  rangos en caso que sea una workflow con schedule.
      TimeSpan ini = DateTime.Parse("00:00").TimeOfDay;
      TimeSpan end = DateTime.Parse("23:59").TimeOfDay;

      if (workflowScheduled.TimeRange != null)
      {
        // TimeRange is expected as "HH:mm-HH:mm". Without it the window is 00:00-23:59.
        ini = DateTime.Parse(workflowScheduled.TimeRange.Split('-')[0]).TimeOfDay;
        end = DateTime.Parse(workflowScheduled.TimeRange.Split('-')[1]).TimeOfDay;
      }

      // Overnight range, such as 22:00-06:00. If the time now is after the end, e.g. 23:00, the
      // window becomes 22:00-23:59. If it is before the end, e.g. 03:00, the next check makes it
      // 00:00-06:00.
      if (ini.TotalMinutes > end.TotalMinutes)
      {
        //si la hora sobrepasa las 12 am y la hora de fin es diferente a 23:59
        if (result.TimeOfDay.TotalMinutes > end.TotalMinutes)
        {
          // Se espera:  80 > 10  y  80 < 0:00 , End se pasa a -- ini a 23:59
          end = DateTime.Parse("23:59").TimeOfDay;
        }
      }

      if (ini.TotalMinutes > end.TotalMinutes)
      {
        if (result.TimeOfDay.TotalMinutes < end.TotalMinutes)
        {
          // Ejemplo: Se espera:  20 > 10 y 20 < 23:59:00 , ini se pasa a --  start 12 AM
          ini = DateTime.Parse("00:00").TimeOfDay;
        }
      }

      try
      {
        if (workflowScheduled.HasRun == false)
        {
          // Si No ha corrido y
          // La Hora InicioMinutos es menor que la hora de Inicio ó Rango Inicio
          if (workflowScheduled.StartMinute.TimeOfDay.TotalMinutes < ini.TotalMinutes)
          {
            // Date Submitted + P  --- DateTime.Now + P  success
            return (workflowScheduled.StartMinute.AddMinutes(DateTime.Parse(workflowScheduled.TimeRange.Split('-')[0]).TimeOfDay.TotalMinutes - workflowScheduled.StartMinute.TimeOfDay.TotalMinutes));
          }
        }

        if (workflowScheduled.HasRun == false)
        {
          // Si No ha corrido y
          // La Hora  Fin an Rango es menor que la Hora InicioMinutos
          if (end.TotalMinutes < workflowScheduled.StartMinute.TimeOfDay.TotalMinutes)
          {
            // SubmittedAt S-  S es Mañana
            return (workflowScheduled.StartMinute.Date.AddDays(1).AddHours(ini.Hours).AddMinutes(ini.Minutes));
          }
        }

        if (workflowScheduled.HasRun == false)
        {
          // Si No ha corrido y
          //  La Hora Actual es menor a la (Hora InicioMinutos + 2 mins)
          if ((result - workflowScheduled.StartMinute).TotalMinutes < 2)
          {
            return workflowScheduled.StartMinute;
          }
        }

        if (workflowScheduled.StartMinute > workflowScheduled.SubmitedAt && workflowScheduled.StartMinute <= result)
        {
          //  La Hora InicioMinutos ya llegó y es posterior a SubmittedAt
          return result.AddSeconds(-result.Second);
        }

        if (workflowScheduled.StartMinute > result && workflowScheduled.StartMinute > workflowScheduled.SubmitedAt)
        {
          //  La Hora InicioMinutos es mayor a la  Hora Actual  success
          //  InicioMinutos S   --  SubmittedAt S
          return workflowScheduled.StartMinute;
        }

        // The time now lies outside the window, so the run moves to the window start on the day
        // after the last execution. LastExecutionTime must be set; if it is not, the exception is
        // logged and the method returns the current time.
        if (ini.TotalMinutes > result.TimeOfDay.TotalMinutes || end.TotalMinutes < result.TimeOfDay.TotalMinutes)
        {
          // Hora Actual previa al rango  -- espere a la otra sesion
          return DateTime.Parse(workflowScheduled.LastExecutionTime.Value.Date.AddDays(1).AddHours(ini.Hours).AddMinutes(ini.Minutes).ToString());
        }

        if (setStartTime)
        {
          // SUBMITTED es Hoy
          // La Hora InicioMinutos es mayor a la Hora Actual
          if (workflowScheduled.StartMinute.TimeOfDay > DateTime.Now.TimeOfDay)
          {
            return (DateTime.Now.Date + workflowScheduled.StartMinute.TimeOfDay);
          }
        }

        // Submitted S  + P    success
        result = workflowScheduled.SubmitedAt.Value.AddMinutes(workflowScheduled.RepeatEachMinute.Value);
      }
      catch (Exception exception)
      {
        await _loggingService.LogException("GetWfMinutelyNextRunTime() WorkflowScheduleDto", exception);
      }

      // On success this holds SubmitedAt plus RepeatEachMinute, e.g. 14:00 with 15 gives 14:15.
      // After an exception it is still the DateTime.Now taken at the start.
      return result;
    }

    #endregion

    #endregion Public Methods
  }
}
