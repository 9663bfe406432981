using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.SchedulerManagementService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.SchedulerManagementService.Helper;

namespace RALVIDOR.Flowster.SchedulerManagementService
{
    public partial class SchedulerManagementService : ISchedulerManagementService
    {
        /// <summary>
        /// Updates the monthly repeat settings of the WfSchedule whose id is in DailyTimestampId.
        /// It returns false only when ScheduleTime is null, and true otherwise, even when no
        /// schedule has that id. Any exception is logged under this method's name and rethrown.
        /// </summary>
        public async Task<bool> ScheduleMonthlyUpdate(RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels.ScheduleUpdateVM scheduleUpdateVM)
        {
            try
            {
                //Emēģina sakonvertēt stringu skaitlī un atrast eksistējošo sarakstu montly ieraksta tabulā, ja tāds neeksistē tad objekts ir null un tiek veidota jauna montly ieraksta objekta instance //
                int monthlyID = int.Parse(scheduleUpdateVM.DailyTimestampId);
                // Yields null for an unknown id. The whole update block is then skipped, but
                // SaveChanges and logging still run.
                WfSchedule wfSchedule = await _flowsterContext.WfSchedule.FirstOrDefaultAsync(a => a.Id == monthlyID);

                // Ja sarakstā netika ievadīts laiks tad metode beidz darbību //
                if (scheduleUpdateVM.ScheduleTime == null)
                {
                    return false;
                }


                // Only leading and trailing commas are removed, for example ",05/03/2024 14:30,"
                // becomes "05/03/2024 14:30". This must happen before the ":" test and ParseExact,
                // which reject any extra characters.
                scheduleUpdateVM.ScheduleTime = scheduleUpdateVM.ScheduleTime.Trim(',');

                if (wfSchedule != null)
                {
                    wfSchedule.Fallback = scheduleUpdateVM.HasFallback;
                    // OnlyUser is the inverse of the form flag, so a schedule visible to all users
                    // is stored as OnlyUser = false.
                    wfSchedule.OnlyUser = !scheduleUpdateVM.IsViewByAllUsers;

                    //Mainīgie, kuriem pie noklusējuma tiek piešķirta null vērtība. Tie pēc tam tiek aizpildīti no formas vērtībām vai paliek null //
                    bool? stopNeverValue = false;
                    int? stopAfterValue = null;
                    DateTime? stoponValue = null;

                    //Izmantojot LINQ, tiek pārbaudīts vai monthly objektam ir ievadīta vērtība, ja nē tad ir null //
                    SchedulerMonthly sMonthly = await _flowsterContext.SchedulerMonthly.FirstOrDefaultAsync(a => a.Id == wfSchedule.SchedulerId);

                    // Each empty catch keeps the default when the field is missing or unparsable.
                    // StopNever stays false rather than null, while StopAfter and StopOn stay
                    // null. bool.Parse ignores letter case, so "True" and "false" are both
                    // accepted.
                    try { stopNeverValue = bool.Parse(scheduleUpdateVM.StopNever); } catch { }
                    try { stopAfterValue = int.Parse(scheduleUpdateVM.After); } catch { }
                    // The stop date must include a time. A date-only value such as "05/03/2024"
                    // fails both formats and leaves StopOn null.
                    try { stoponValue = DateTime.ParseExact(scheduleUpdateVM.ScheduleTimeOn, new string[] { "dd/MM/yyyy HH:mm", "dd/MM/yyyy HH:mm:ss"}, CultureInfo.InvariantCulture, DateTimeStyles.None); } catch { }
                    
                    if (sMonthly != null)
                    {
                        // Unlike the stop fields, Repeat is required. A missing or non-numeric
                        // value throws, and no changes are saved.
                        sMonthly.RepeatEach = int.Parse(scheduleUpdateVM.Repeat);

                        //Pārbaudes, kas pārliecinās, ka formatējuma stringa rezultējošā vērtība tiek uzstādīta kā scheduler vērtība //
                        if (scheduleUpdateVM.ScheduleTime.Contains(":"))
                        {
                            // The formats are day first, so "05/03/2024 14:30" is 5 March 2024 at
                            // 14:30. InvariantCulture makes "/" a literal slash whatever the
                            // server culture is.
                            sMonthly.Start = DateTime.ParseExact(scheduleUpdateVM.ScheduleTime, new string[] { "dd/MM/yyyy HH:mm", "dd/MM/yyyy HH:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None);
                        }
                        else
                        {
                            // A value without ":" must be a date only, and Start becomes midnight
                            // of that day.
                            sMonthly.Start = DateTime.ParseExact(scheduleUpdateVM.ScheduleTime, "dd/MM/yyyy", CultureInfo.InvariantCulture);

                        }

                        sMonthly.StopNever = stopNeverValue;
                        sMonthly.StopAfter = stopAfterValue;
                        sMonthly.StopOn = stoponValue;

                        wfSchedule.SchedulerType = (int)SchedulerType.Monthly;
                        wfSchedule.SchedulerId = sMonthly.Id;
                        // Type and SchedulerId are assigned before this call because the call
                        // receives the whole wfSchedule with its updated fields.
                        wfSchedule.NextExecutionTime = await GetWfMonthlyNextRunTime(wfSchedule);

                    }
                    else
                    {
                        //Ja nav eksistējošais montly objekts, tad tiek veidota jauna instance, tā iekļauta datu bāzē, ka arī b`zem ieraksta. Montly objekts tiek padots b`zem wf ieraksta //
                        SchedulerMonthly montly = new SchedulerMonthly();
                        montly.RepeatEach = int.Parse(scheduleUpdateVM.Repeat);
                        montly.WfSchedule = new List<WfSchedule>();
                        montly.StopNever = stopNeverValue;


                        //Pārbaudes, kas pārliecinās, ka formatējuma stringa rezultējošā vērtība tiek uzstādīta kā scheduler vērtība //
                        if (scheduleUpdateVM.ScheduleTime.Contains(":"))
                        {
                            montly.Start = DateTime.ParseExact(scheduleUpdateVM.ScheduleTime, new string[] { "dd/MM/yyyy HH:mm", "dd/MM/yyyy HH:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None);
                        }
                        else
                        {
                            montly.Start = DateTime.ParseExact(scheduleUpdateVM.ScheduleTime, "dd/MM/yyyy", CultureInfo.InvariantCulture);

                        }

                        montly.StopAfter = stopAfterValue;
                        montly.StopOn = stoponValue;

                        // The new row is linked through navigation properties in both directions,
                        // not through SchedulerId. Because wfSchedule is tracked by the context,
                        // SaveChanges also inserts the new monthly row.
                        wfSchedule.SchedulerMonthly = montly;
                        montly.WfSchedule.Add(wfSchedule);

                        _flowsterContext.SchedulerMonthly.AsEnumerable().LastOrDefault();
                        wfSchedule.SchedulerType = (int)SchedulerType.Monthly;
                        wfSchedule.NextExecutionTime = await GetWfMonthlyNextRunTime(wfSchedule);
                    }
                }

                // This is the only save, so schedule and scheduler changes are committed together.
                // If any parse throws earlier, nothing from this call is written.
                await _flowsterContext.SaveChangesAsync();

                await LogSchedulingInfo(wfSchedule);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ScheduleMonthlyUpdate()", ex);
                // Callers see the failure only as this exception, because the method returns false
                // solely for a missing ScheduleTime.
                throw ex;
            }

            return true;
        }
        /// <summary>
        /// Weekly counterpart of ScheduleMonthlyUpdate. It also stores the seven weekday flags.
        /// </summary>
        public async Task<bool> ScheduleWeeklyUpdate(RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels.ScheduleUpdateWeeklyVM scheduleUpdateWeeklyVM)
        {
            try
            {
                //Emēģina sakonvertēt stringu skaitlī un atrast eksistējošo sarakstu weekly ieraksta tabulā, ja tāds neeksistē tad objekts ir null un tiek veidota jauna weekly ieraksta objekta instance //
                int weeklyID = int.Parse(scheduleUpdateWeeklyVM.DailyTimestampId);
                WfSchedule wfSchedule = await _flowsterContext.WfSchedule.FirstOrDefaultAsync(a => a.Id == weeklyID);

                // Ja sarakstā netika ievadīts laiks tad metode beidz darbību //
                if (scheduleUpdateWeeklyVM.ScheduleTime == null)
                {
                    return false;
                }

                //Mainīgie, kuriem pie noklusējuma tiek piešķirta null vērtība. Tie pēc tam tiek aizpildīti no formas vērtībām vai paliek null //
                bool? stopNeverValue = false;
                int? stopAfterValue = null;
                DateTime? stoponValue = null;

                // Trimming happens before the ":" test and ParseExact for the same reason as in
                // the monthly update.
                scheduleUpdateWeeklyVM.ScheduleTime = scheduleUpdateWeeklyVM.ScheduleTime.Trim(',');

                //Dienu upstādījumi, kuri tiks pārveidoti no mainīgo bool vērtībām, uz schedulera atbilstošo dienu vērtību //
                bool? repMValue = false;
                bool? repTValue = false;
                bool? repWValue = false;
                bool? repThValue = false;
                bool? repFrValue = false;
                bool? repSaValue = false;
                bool? repSuValue = false;

                if (wfSchedule != null)
                {
                    wfSchedule.Fallback = scheduleUpdateWeeklyVM.HasFallback;
                    wfSchedule.OnlyUser = !scheduleUpdateWeeklyVM.IsViewByAllUsers;

                    //Izmantojot LINQ, tiek pārbaudīts vai weekly objektam ir ievadīta vērtība, ja nē tad ir null //
                    SchedulerWeekly schedulerWeekly = await _flowsterContext.SchedulerWeekly.FirstOrDefaultAsync(a => a.Id == wfSchedule.SchedulerId);

                    #region Dienu objektu ievade atrastajā WF objektā + to parsēšana
                    // Each day is parsed on its own, so one bad value does not reset the other
                    // days.
                    try { repMValue = bool.Parse(scheduleUpdateWeeklyVM.RepeatMonday); } catch { }
                    try { repTValue = bool.Parse(scheduleUpdateWeeklyVM.RepeatTuesday); } catch { }
                    try { repWValue = bool.Parse(scheduleUpdateWeeklyVM.RepeatWednesday); } catch { }
                    try { repThValue = bool.Parse(scheduleUpdateWeeklyVM.RepeatThursday); } catch { }
                    try { repFrValue = bool.Parse(scheduleUpdateWeeklyVM.RepeatFriday); } catch { }
                    try { repSaValue = bool.Parse(scheduleUpdateWeeklyVM.RepeatSaturday); } catch { }
                    try { repSuValue = bool.Parse(scheduleUpdateWeeklyVM.RepeatSunday); } catch { }
                    #endregion

                    try { stopNeverValue = bool.Parse(scheduleUpdateWeeklyVM.StopNever); } catch { }
                    try { stopAfterValue = int.Parse(scheduleUpdateWeeklyVM.After); } catch { }
                    // The stop date needs a time part here too, otherwise StopOn stays null.
                    try { stoponValue = DateTime.ParseExact(scheduleUpdateWeeklyVM.ScheduleTimeOn, new string[] { "dd/MM/yyyy HH:mm", "dd/MM/yyyy HH:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None); } catch { }
                    
                    if (schedulerWeekly != null)
                    {
                        // Repeat is required and throws when it is missing or not a number.
                        schedulerWeekly.RepeatEachWeek = int.Parse(scheduleUpdateWeeklyVM.Repeat);
                        
                        //Pārbaudes, kas pārliecinās, ka formatējuma stringa rezultējošā vērtība tiek uzstādīta kā scheduler vērtība //
                        if (scheduleUpdateWeeklyVM.ScheduleTime.Contains(":"))
                        {
                            schedulerWeekly.Start = DateTime.ParseExact(scheduleUpdateWeeklyVM.ScheduleTime, new string[] { "dd/MM/yyyy HH:mm", "dd/MM/yyyy HH:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None);
                        }
                        else
                        {
                            schedulerWeekly.Start = DateTime.ParseExact(scheduleUpdateWeeklyVM.ScheduleTime, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                        }


                        schedulerWeekly.StopNever = stopNeverValue;
                        schedulerWeekly.RepeatDayM = repMValue;
                        schedulerWeekly.RepeatDayT = repTValue;
                        schedulerWeekly.RepeatDayW = repWValue;
                        schedulerWeekly.RepeatDayTh = repThValue;
                        schedulerWeekly.RepeatDayFr = repFrValue;
                        schedulerWeekly.RepeatDaySa = repSaValue;
                        schedulerWeekly.RepeatDaySu = repSuValue;
                        schedulerWeekly.StopAfter = stopAfterValue;
                        schedulerWeekly.StopOn = stoponValue;


                        wfSchedule.SchedulerType = (int)SchedulerType.Weekly;
                        wfSchedule.SchedulerId = schedulerWeekly.Id;
                        // SchedulerType and SchedulerId are set before the next run time is worked
                        // out from wfSchedule.
                        wfSchedule.NextExecutionTime = await GetWfWeeklyNextRunTime(wfSchedule);
                    }

                    else
                    {
                        //Ja nav eksistējošais weekly objekts, tad tiek veidota jauna instance, tā iekļauta datu bāzē, ka arī b`zem ieraksta. Wekly objekts tiek padots b`zem wf ieraksta //
                        SchedulerWeekly scheduler = new SchedulerWeekly
                        {
                            RepeatEachWeek = int.Parse(scheduleUpdateWeeklyVM.Repeat),
                            StopNever = stopNeverValue,
                            StopAfter = stopAfterValue,
                            StopOn = stoponValue,
                            RepeatDayM = repMValue,
                            RepeatDayT = repTValue,
                            RepeatDayW = repWValue,
                            RepeatDayTh = repThValue,
                            RepeatDayFr = repFrValue,
                            RepeatDaySa = repSaValue,
                            RepeatDaySu = repSuValue,
                        };

                        //Pārbaudes, kas pārliecinās, ka formatējuma stringa rezultējošā vērtība tiek uzstādīta kā scheduler vērtība //
                        if (scheduleUpdateWeeklyVM.ScheduleTime.Contains(":"))
                        {
                            scheduler.Start = DateTime.ParseExact(scheduleUpdateWeeklyVM.ScheduleTime, new string[] { "dd/MM/yyyy HH:mm", "dd/MM/yyyy HH:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None);
                        }
                        else
                        {
                            scheduler.Start = DateTime.ParseExact(scheduleUpdateWeeklyVM.ScheduleTime, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                        }
                        // Here the link is made only from the weekly side, through its collection.
                        // wfSchedule.SchedulerId is not assigned.
                        scheduler.WfSchedule = new List<WfSchedule>();

                        scheduler.WfSchedule.Add(wfSchedule);
                        // The new weekly row is added to the context explicitly. That, together
                        // with its collection link to wfSchedule, is what SaveChanges persists.
                        _flowsterContext.SchedulerWeekly.Add(scheduler);

                        wfSchedule.SchedulerType = (int)SchedulerType.Weekly;
                        wfSchedule.NextExecutionTime = await GetWfWeeklyNextRunTime(wfSchedule);
                    }
                }

                // A single save covers both the schedule and the weekly row.
                await _flowsterContext.SaveChangesAsync();

                await LogSchedulingInfo(wfSchedule);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ScheduleWeeklyUpdate()", ex);
                // The exception is logged first, then rethrown to the caller.
                throw ex;
            }

            return true;
        }
        /// <summary>
        /// Yearly counterpart of ScheduleMonthlyUpdate. It stores RepeatEach and the start and stop
        /// options, and returns false only for a null ScheduleTime.
        /// </summary>
        public async Task<bool> ScheduleYearlyUpdate(RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels.ScheduleUpdateVM scheduleUpdateVM)
        {
            try
            {
                //Emēģina sakonvertēt stringu skaitlī un atrast eksistējošo sarakstu yearly ieraksta tabulā, ja tāds neeksistē tad objekts ir null un tiek veidota jauna yearly ieraksta objekta instance //
                int yearlyID = int.Parse(scheduleUpdateVM.DailyTimestampId);
                WfSchedule wfSchedule = await _flowsterContext.WfSchedule.FirstOrDefaultAsync(a => a.Id == yearlyID);

                // Ja sarakstā netika ievadīts laiks tad metode beidz darbību //
                if (scheduleUpdateVM.ScheduleTime == null)
                {
                    return false;
                }

                // Commas at either end are removed before the format is chosen and parsed.
                scheduleUpdateVM.ScheduleTime = scheduleUpdateVM.ScheduleTime.Trim(',');

                if (wfSchedule != null)
                {
                    wfSchedule.Fallback = scheduleUpdateVM.HasFallback;
                    wfSchedule.OnlyUser = !scheduleUpdateVM.IsViewByAllUsers;

                    //Izmantojot LINQ, tiek pārbaudīts vai yearly objektam ir ievadīta vērtība, ja nē tad ir null //
                    SchedulerYearly schedulerYearly = await _flowsterContext.SchedulerYearly.FirstOrDefaultAsync(a => a.Id == wfSchedule.SchedulerId);

                    //Mainīgie, kuriem pie noklusējuma tiek piešķirta null vērtība. Tie pēc tam tiek aizpildīti no formas vērtībām vai paliek null //
                    bool? stopNeverValue = false;
                    int? stopAfterValue = null;
                    DateTime? stoponValue = null;

                    // Missing or unparsable stop fields keep their defaults: StopNever false,
                    // StopAfter and StopOn null.
                    try { stopNeverValue = bool.Parse(scheduleUpdateVM.StopNever); } catch { }
                    try { stopAfterValue = int.Parse(scheduleUpdateVM.After); } catch { }
                    try { stoponValue = DateTime.ParseExact(scheduleUpdateVM.ScheduleTimeOn, new string[] { "dd/MM/yyyy HH:mm", "dd/MM/yyyy HH:mm:ss"}, CultureInfo.InvariantCulture, DateTimeStyles.None); } catch { }
                    
                    if (schedulerYearly != null)
                    {
                        // Repeat is required. A missing or non-numeric value throws before any
                        // save.
                        schedulerYearly.RepeatEach = int.Parse(scheduleUpdateVM.Repeat);

                        //Pārbaudes, kas pārliecinās, ka formatējuma stringa rezultējošā vērtība tiek uzstādīta kā scheduler vērtība //
                        if (scheduleUpdateVM.ScheduleTime.Contains(":"))
                        {
                            schedulerYearly.Start = DateTime.ParseExact(scheduleUpdateVM.ScheduleTime, new string[] { "dd/MM/yyyy HH:mm", "dd/MM/yyyy HH:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None);
                        }
                        else
                        {
                            // A date-only start is stored at midnight.
                            schedulerYearly.Start = DateTime.ParseExact(scheduleUpdateVM.ScheduleTime, "dd/MM/yyyy", CultureInfo.InvariantCulture);

                        }

                        schedulerYearly.StopNever = stopNeverValue;
                        schedulerYearly.StopAfter = stopAfterValue;
                        schedulerYearly.StopOn = stoponValue;


                        wfSchedule.SchedulerType = (int)SchedulerType.Yearly;
                        wfSchedule.SchedulerId = schedulerYearly.Id;
                        // The yearly type and id are set before the next run time is computed.
                        wfSchedule.NextExecutionTime = await GetWfYearlyNextRunTime(wfSchedule);
                    }
                    else
                    {
                        //Ja nav eksistējošais yearly objekts, tad tiek veidota jauna instance, tā iekļauta datu bāzē, ka arī b`zem ieraksta. Yearly objekts tiek padots b`zem wf ieraksta //
                        SchedulerYearly schedulerYear = new SchedulerYearly();
                        schedulerYear.RepeatEach = int.Parse(scheduleUpdateVM.Repeat);

                        //Pārbaudes, kas pārliecinās, ka formatējuma stringa rezultējošā vērtība tiek uzstādīta kā scheduler vērtība //
                        if (scheduleUpdateVM.ScheduleTime.Contains(":"))
                        {
                            schedulerYear.Start = DateTime.ParseExact(scheduleUpdateVM.ScheduleTime, new string[] { "dd/MM/yyyy HH:mm", "dd/MM/yyyy HH:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None);
                        }
                        else
                        {
                            schedulerYear.Start = DateTime.ParseExact(scheduleUpdateVM.ScheduleTime, "dd/MM/yyyy", CultureInfo.InvariantCulture);

                        }


                        schedulerYear.StopNever = stopNeverValue;
                        schedulerYear.StopAfter = stopAfterValue;
                        schedulerYear.StopOn = stoponValue;

                        schedulerYear.WfSchedule = new List<WfSchedule>();

                        // The new yearly row reaches the context through the tracked wfSchedule
                        // and is inserted at SaveChanges.
                        wfSchedule.SchedulerYearly = schedulerYear;
                        schedulerYear.WfSchedule.Add(wfSchedule);

                        _flowsterContext.SchedulerYearly.AsEnumerable().LastOrDefault();
                        wfSchedule.SchedulerType = (int)SchedulerType.Yearly;
                        wfSchedule.NextExecutionTime = await GetWfYearlyNextRunTime(wfSchedule);
                    }
                }

                // Everything changed above is committed in this one call.
                await _flowsterContext.SaveChangesAsync();

                await LogSchedulingInfo(wfSchedule);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ScheduleYearlyUpdate()", ex);
                throw ex;
            }

            return true;
        }
    }
}
