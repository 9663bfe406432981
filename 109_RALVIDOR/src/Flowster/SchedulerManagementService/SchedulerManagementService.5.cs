/*
 * Part of the scheduler management service: a check of whether a workflow schedule is still
 * eligible under its stop rules, and a lookup of the id of the last schedule row. WhereCall picks
 * the type-specific settings entity by SchedulerType, with 0 to 5 meaning daily, weekly, monthly,
 * yearly, minutely and hourly. If that entity is absent, the resulting exception is logged with
 * text naming the type, and the schedule counts as not eligible. GetLastRepetitiveScheduled reads
 * through the shared _flowsterContext, returns -1 when there is no row, and logs and rethrows on
 * failure.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.SchedulerManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using static System.DateTime;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore.Metadata.Internal;
using System.Linq.Expressions;
using Newtonsoft.Json;
using RALVIDOR.Flowster;

namespace RALVIDOR.Flowster.SchedulerManagementService

{
    public partial class SchedulerManagementService : ISchedulerManagementService
    {
        //WhereCall:
        private bool WhereCall(WfSchedule apd)
        {
            try
            {
                // Only a schedule that is not Deactivated and whose HasRun is true is checked against
                // its stop rules; every other schedule returns true at once.
                if (apd.ScheduleWfState != ScheduleWfState.Deactivated && apd.HasRun == true)
                {

                    if (apd.HasRun == true)
                    {
                        // A schedule that has run but has a null SchedulerType matches none of the
                        // rules below and gets false.
                        if (apd.SchedulerType != null)
                        {
                            // StopNever is checked first for every type: for example, type 1 with
                            // SchedulerWeekly.StopNever true returns true without looking at
                            // counts or dates. If the navigation property for the type is null,
                            // the access throws and the catch block returns false.
                            if (apd.SchedulerType == 0 && apd.SchedulerDaily.StopNever == true) return true;
                            if (apd.SchedulerType == 1 && apd.SchedulerWeekly.StopNever == true) return true;
                            if (apd.SchedulerType == 2 && apd.SchedulerMonthly.StopNever == true) return true;
                            if (apd.SchedulerType == 3 && apd.SchedulerYearly.StopNever == true) return true;
                            if (apd.SchedulerType == 4 && apd.SchedulerMinutely.StopNever == true) return true;
                            if (apd.SchedulerType == 5 && apd.SchedulerHourly.StopNever == true) return true;

                            // Count limit: StopAfter must be at least 1 and still above the
                            // executions so far, with null executions counted as 0. With StopAfter
                            // 5 and NumberOfExecutions 4 the result is true; at 5 the check fails
                            // and the date rules are tried next. A null StopAfter makes both
                            // lifted comparisons false.
                            if (apd.SchedulerType == 0 && apd.SchedulerDaily.StopAfter >= 1 && apd.SchedulerDaily.StopAfter > (apd.SchedulerDaily.NumberOfExecutions ?? 0)) return true;
                            if (apd.SchedulerType == 1 && apd.SchedulerWeekly.StopAfter >= 1 && apd.SchedulerWeekly.StopAfter > (apd.SchedulerWeekly.NumberOfExecutions ?? 0)) return true;
                            if (apd.SchedulerType == 2 && apd.SchedulerMonthly.StopAfter >= 1 && apd.SchedulerMonthly.StopAfter > (apd.SchedulerMonthly.NumberOfExecutions ?? 0)) return true;
                            if (apd.SchedulerType == 3 && apd.SchedulerYearly.StopAfter >= 1 && apd.SchedulerYearly.StopAfter > (apd.SchedulerYearly.NumberOfExecutions ?? 0)) return true;
                            if (apd.SchedulerType == 4 && apd.SchedulerMinutely.StopAfter >= 1 && apd.SchedulerMinutely.StopAfter > (apd.SchedulerMinutely.NumberOfExecutions ?? 0)) return true;
                            if (apd.SchedulerType == 5 && apd.SchedulerHourly.StopAfter >= 1 && apd.SchedulerHourly.StopAfter > (apd.SchedulerHourly.NumberOfExecutions ?? 0)) return true;

                            // Date limit: StopOn must be set and later than the current local
                            // time, which comes from Now through the static import of DateTime.
                            // For example, a StopOn of tomorrow returns true, and a StopOn of
                            // yesterday falls through.
                            if (apd.SchedulerType == 0 && apd.SchedulerDaily.StopNever != true && apd.SchedulerDaily.StopOn != null && apd.SchedulerDaily.StopOn > Now) return true;
                            if (apd.SchedulerType == 1 && apd.SchedulerWeekly.StopNever != true && apd.SchedulerWeekly.StopOn != null && apd.SchedulerWeekly.StopOn > Now) return true;
                            if (apd.SchedulerType == 2 && apd.SchedulerMonthly.StopNever != true && apd.SchedulerMonthly.StopOn != null && apd.SchedulerMonthly.StopOn > Now) return true;
                            if (apd.SchedulerType == 3 && apd.SchedulerYearly.StopNever != true && apd.SchedulerYearly.StopOn != null && apd.SchedulerYearly.StopOn > Now) return true;
                            if (apd.SchedulerType == 4 && apd.SchedulerMinutely.StopNever != true && apd.SchedulerMinutely.StopOn != null && apd.SchedulerMinutely.StopOn > Now) return true;
                            if (apd.SchedulerType == 5 && apd.SchedulerHourly.StopNever != true && apd.SchedulerHourly.StopOn != null && apd.SchedulerHourly.StopOn > Now) return true;
                        }
                        // Reached when no rule matched: the count and date limits are used up, or
                        // SchedulerType is outside 0 to 5.
                        return false;
                    }
                    else return false;
                }
                else return true;
            }
            catch (Exception ex)
            {
                // Logging sits in its own try with an empty catch, so a failure while building or
                // writing the message cannot escape, and the method still returns false.
                try
                {
                    if (apd.SchedulerType == 0)
                    {
                        // The message names the scheduler type only when it is 0 to 5; other
                        // values log nothing.
                        _loggingService.LogException("WhereCall() - Scheduling Data missing für Scheduling ID " + apd.SchedulerId + ". Job have no daily scheduler entry.", ex);
                    }
                    else if (apd.SchedulerType == 1)
                    {
                        _loggingService.LogException("WhereCall() - Scheduling Data missing für Scheduling ID " + apd.SchedulerId + ". Job have no weekly scheduler entry.", ex);
                    }
                    else if (apd.SchedulerType == 2)
                    {
                        _loggingService.LogException("WhereCall() - Scheduling Data missing für Scheduling ID " + apd.SchedulerId + ". Job have no monthly scheduler entry.", ex);
                    }
                    else if (apd.SchedulerType == 3)
                    {
                        _loggingService.LogException("WhereCall() - Scheduling Data missing für Scheduling ID " + apd.SchedulerId + ". Job have no yearly scheduler entry.", ex);
                    }
                    else if (apd.SchedulerType == 4)
                    {
                        _loggingService.LogException("WhereCall() - Scheduling Data missing für Scheduling ID " + apd.SchedulerId + ". Job have no minutely scheduler entry.", ex);
                    }
                    else if (apd.SchedulerType == 5)
                    {
                        _loggingService.LogException("WhereCall() - Scheduling Data missing für Scheduling ID " + apd.SchedulerId + ". Job have no hourly scheduler entry.", ex);
                    }
                }
                catch
                {
                }

                // Any exception, such as a missing type-specific entity, makes the schedule
                // ineligible and does not stop the caller.
                return false;
            }


        }

        //Last repetitive Job id
        public async Task<int> GetLastRepetitiveScheduled()
        {
            try
            {
                // Takes the last WfSchedule entity the query returns; no ordering is applied here,
                // so "last" depends on the order the provider returns.
                WfSchedule obj = await _flowsterContext.WfSchedule.LastOrDefaultAsync();
                
                // -1 is the value returned when the table has no rows.
                int lastWfScheduleId = -1;

                if(obj != null)
                {
                    lastWfScheduleId = obj.Id;
                }

                return lastWfScheduleId;
            }
            catch(Exception ex)
            {
                // The failure is logged under the method name before the exception is passed on to
                // the caller.
                await _loggingService.LogException("GetLastRepetitiveScheduled()", ex);
                throw ex;
            }
        }
    }
}
