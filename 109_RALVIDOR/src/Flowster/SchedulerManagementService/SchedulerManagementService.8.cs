/*
 * Updates stored workflow schedules in the database through the shared _flowsterContext. The
 * administrator path finds a WfSchedule, applies its visibility and fallback, then fills or
 * creates the recurrence entity for the selected schedule type. When the type changes, the old
 * recurrence row is marked for removal, and one SaveChangesAsync then commits the edit, the new
 * row and the removal together. Two user-side methods each change a single flag on a schedule
 * found by its own Id. Every method logs failures through _loggingService under its own name and
 * rethrows them.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.SchedulerManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.SchedulerManagementService
{
	public partial class SchedulerManagementService : ISchedulerManagementService
	{
		#region Admin
		/// <summary>
		/// Returns true whenever no exception occurs, including when no WfSchedule matches. The
		/// schedule is found by its SchedulerId, not by its own Id as the user-side methods below
		/// do. Example: a schedule with the hourly type and SchedulerId 7 is edited on the Minute
		/// tab. No SchedulerMinutely with Id 7 exists, so (hourly type, 7) is kept and a new
		/// SchedulerMinutely is linked. SchedulerType becomes Minute, and SchedulerHourly 7 is
		/// removed before the save.
		/// </summary>
		public async Task<bool> EditScheduledWorkflowFromAdministrator(AdministratorUpdateScheduleVM administratorUpdateSchedule)
		{
			try
			{
				// Holds the previous schedule type (Item1) and recurrence row id (Item2), but only
				// when the selected type has no row to reuse. It stays null when an existing
				// recurrence entity is updated in place.
				Tuple<int, int> oldScheduleDetails = null;

				WfSchedule wfSchedule = _flowsterContext.WfSchedule
											.FirstOrDefault(a => a.SchedulerId == administratorUpdateSchedule.SchedulerId);

				if (wfSchedule != null)
				{
					// The view model says whether everyone may see the schedule, while the entity
					// stores the opposite flag, so the value is inverted here.
					wfSchedule.OnlyUser = !administratorUpdateSchedule.ViewByAllUsers;
					wfSchedule.Fallback = administratorUpdateSchedule.Fallback;

					// Each tab follows the same steps: look for a recurrence row of the selected
					// type whose Id equals SchedulerId, and create one if absent. It then copies
					// the tab's fields, attaches the row and sets SchedulerType. A SelectedTab
					// value matching no case leaves the recurrence and the type untouched.
					switch (administratorUpdateSchedule.SelectedTab)
					{
						case ScheduleType.Minute:
							SchedulerMinutely schedulerMinutely = await _flowsterContext.SchedulerMinutely
								.FirstOrDefaultAsync(a => a.Id == wfSchedule.SchedulerId);

							// No row of this type with the current SchedulerId means the schedule
							// is switching type, so the old type and id are captured for removal.
							// SchedulerType and SchedulerId must both have values here, or Value
							// throws and the edit is logged and rethrown.
							if (schedulerMinutely == null)
							{
								oldScheduleDetails = new Tuple<int, int>(wfSchedule.SchedulerType.Value,
																							wfSchedule.SchedulerId.Value);

								// The new entity lists the schedule in its WfSchedule collection,
								// so the relationship is set from the recurrence side as well as
								// by the assignment further down.
								schedulerMinutely = new SchedulerMinutely
								{
									WfSchedule = new List<WfSchedule>
									{
										wfSchedule
									}
								};
							}

							// A null RepeatEach becomes 0. Minutely and hourly schedules also copy
							// TimeRange; the daily, weekly, monthly and yearly branches do not set
							// it.
							schedulerMinutely.RepeatEach = administratorUpdateSchedule.MinutelyTab.RepeatEach.GetValueOrDefault();
							schedulerMinutely.Start = administratorUpdateSchedule.MinutelyTab.StartTime;
							schedulerMinutely.TimeRange = administratorUpdateSchedule.MinutelyTab.TimeRange;
							// Exactly one stop condition is kept: the chosen field is set and the
							// other two are cleared. A StopOnType outside these three cases leaves
							// all three stop fields as they were.
							switch (administratorUpdateSchedule.MinutelyTab.StopOnType)
							{
								case StopOnType.After:
									schedulerMinutely.StopAfter = administratorUpdateSchedule.MinutelyTab.StopAfter;
									schedulerMinutely.StopOn = null;
									schedulerMinutely.StopNever = false;
									break;
								case StopOnType.OnDate:
									schedulerMinutely.StopAfter = null;
									schedulerMinutely.StopOn = administratorUpdateSchedule.MinutelyTab.StopOnDate;
									schedulerMinutely.StopNever = false;
									break;
								case StopOnType.Never:
									schedulerMinutely.StopAfter = null;
									schedulerMinutely.StopOn = null;
									schedulerMinutely.StopNever = true;
									break;
							}

							// Attaching the entity and updating SchedulerType together keep the
							// schedule's type in step with the recurrence table its SchedulerId
							// refers to.
							wfSchedule.SchedulerMinutely = schedulerMinutely;
							wfSchedule.SchedulerType = (int)administratorUpdateSchedule.SelectedTab;

							break;
						case ScheduleType.Hour:
							SchedulerHourly schedulerHourly = await _flowsterContext.SchedulerHourly
								.FirstOrDefaultAsync(a => a.Id == wfSchedule.SchedulerId);

							if (schedulerHourly == null)
							{
								oldScheduleDetails = new Tuple<int, int>(wfSchedule.SchedulerType.Value,
																							wfSchedule.SchedulerId.Value);

								schedulerHourly = new SchedulerHourly
								{
									WfSchedule = new List<WfSchedule>
									{
										wfSchedule
									}
								};
							}

							schedulerHourly.RepeatEach = administratorUpdateSchedule.HourlyTab.RepeatEach.GetValueOrDefault();
							schedulerHourly.Start = administratorUpdateSchedule.HourlyTab.StartTime;
							schedulerHourly.TimeRange = administratorUpdateSchedule.HourlyTab.TimeRange;

							switch (administratorUpdateSchedule.HourlyTab.StopOnType)
							{
								case StopOnType.After:
									schedulerHourly.StopAfter = administratorUpdateSchedule.HourlyTab.StopAfter;
									schedulerHourly.StopOn = null;
									schedulerHourly.StopNever = false;
									break;
								case StopOnType.OnDate:
									schedulerHourly.StopAfter = null;
									schedulerHourly.StopOn = administratorUpdateSchedule.HourlyTab.StopOnDate;
									schedulerHourly.StopNever = false;
									break;
								case StopOnType.Never:
									schedulerHourly.StopAfter = null;
									schedulerHourly.StopOn = null;
									schedulerHourly.StopNever = true;
									break;
							}

							wfSchedule.SchedulerHourly = schedulerHourly;
							wfSchedule.SchedulerType = (int)administratorUpdateSchedule.SelectedTab;

							break;
						case ScheduleType.Day:
							SchedulerDaily schedulerDaily = await _flowsterContext.SchedulerDaily
								.FirstOrDefaultAsync(a => a.Id == wfSchedule.SchedulerId);

							if (schedulerDaily == null)
							{
								oldScheduleDetails = new Tuple<int, int>(wfSchedule.SchedulerType.Value,
																							wfSchedule.SchedulerId.Value);

								schedulerDaily = new SchedulerDaily
								{
									WfSchedule = new List<WfSchedule>
									{
										wfSchedule
									}
								};
							}

							schedulerDaily.RepeatEach = administratorUpdateSchedule.DailyTab.RepeatEach.GetValueOrDefault();
							schedulerDaily.Start = administratorUpdateSchedule.DailyTab.StartTime;

							switch (administratorUpdateSchedule.DailyTab.StopOnType)
							{
								case StopOnType.After:
									schedulerDaily.StopAfter = administratorUpdateSchedule.DailyTab.StopAfter;
									schedulerDaily.StopOn = null;
									schedulerDaily.StopNever = false;
									break;
								case StopOnType.OnDate:
									schedulerDaily.StopAfter = null;
									schedulerDaily.StopOn = administratorUpdateSchedule.DailyTab.StopOnDate;
									schedulerDaily.StopNever = false;
									break;
								case StopOnType.Never:
									schedulerDaily.StopAfter = null;
									schedulerDaily.StopOn = null;
									schedulerDaily.StopNever = true;
									break;
							}

							wfSchedule.SchedulerDaily = schedulerDaily;
							wfSchedule.SchedulerType = (int)administratorUpdateSchedule.SelectedTab;

							break;
						case ScheduleType.Week:
							SchedulerWeekly schedulerWeekly = await _flowsterContext.SchedulerWeekly
								.FirstOrDefaultAsync(a => a.Id == wfSchedule.SchedulerId);

							if (schedulerWeekly == null)
							{
								oldScheduleDetails = new Tuple<int, int>(wfSchedule.SchedulerType.Value,
																							wfSchedule.SchedulerId.Value);

								schedulerWeekly = new SchedulerWeekly
								{
									WfSchedule = new List<WfSchedule>
									{
										wfSchedule
									}
								};
							}

							// The weekly entity names its interval RepeatEachWeek; the null-to-0
							// rule is the same as in the other branches.
							schedulerWeekly.RepeatEachWeek = administratorUpdateSchedule.WeeklyTab.RepeatEach.GetValueOrDefault();
							schedulerWeekly.Start = administratorUpdateSchedule.WeeklyTab.StartTime;
							switch (administratorUpdateSchedule.WeeklyTab.StopOnType)
							{
								case StopOnType.After:
									schedulerWeekly.StopAfter = administratorUpdateSchedule.WeeklyTab.StopAfter;
									schedulerWeekly.StopOn = null;
									schedulerWeekly.StopNever = false;
									break;
								case StopOnType.OnDate:
									schedulerWeekly.StopAfter = null;
									schedulerWeekly.StopOn = administratorUpdateSchedule.WeeklyTab.StopOnDate;
									schedulerWeekly.StopNever = false;
									break;
								case StopOnType.Never:
									schedulerWeekly.StopAfter = null;
									schedulerWeekly.StopOn = null;
									schedulerWeekly.StopNever = true;
									break;
							}

							// The seven day flags are copied as given; nothing here checks that at
							// least one day is selected.
							schedulerWeekly.RepeatDayM = administratorUpdateSchedule.WeeklyTab.RepeatDayMWeek;
							schedulerWeekly.RepeatDayT = administratorUpdateSchedule.WeeklyTab.RepeatDayTWeek;
							schedulerWeekly.RepeatDayW = administratorUpdateSchedule.WeeklyTab.RepeatDayWWeek;
							schedulerWeekly.RepeatDayTh = administratorUpdateSchedule.WeeklyTab.RepeatDayThWeek;
							schedulerWeekly.RepeatDayFr = administratorUpdateSchedule.WeeklyTab.RepeatDayFrWeek;
							schedulerWeekly.RepeatDaySa = administratorUpdateSchedule.WeeklyTab.RepeatDaySaWeek;
							schedulerWeekly.RepeatDaySu = administratorUpdateSchedule.WeeklyTab.RepeatDaySuWeek;

							wfSchedule.SchedulerWeekly = schedulerWeekly;
							wfSchedule.SchedulerType = (int)administratorUpdateSchedule.SelectedTab;

							break;
						case ScheduleType.Month:
							SchedulerMonthly schedulerMonthly = await _flowsterContext.SchedulerMonthly
								.FirstOrDefaultAsync(a => a.Id == wfSchedule.SchedulerId);

							if (schedulerMonthly == null)
							{
								oldScheduleDetails = new Tuple<int, int>(wfSchedule.SchedulerType.Value,
																							wfSchedule.SchedulerId.Value);

								schedulerMonthly = new SchedulerMonthly
								{
									WfSchedule = new List<WfSchedule>
									{
										wfSchedule
									}
								};
							}

							schedulerMonthly.RepeatEach = administratorUpdateSchedule.MonthlyTab.RepeatEach.GetValueOrDefault();
							schedulerMonthly.Start = administratorUpdateSchedule.MonthlyTab.StartTime;
							switch (administratorUpdateSchedule.MonthlyTab.StopOnType)
							{
								case StopOnType.After:
									schedulerMonthly.StopAfter = administratorUpdateSchedule.MonthlyTab.StopAfter;
									schedulerMonthly.StopOn = null;
									schedulerMonthly.StopNever = false;
									break;
								case StopOnType.OnDate:
									schedulerMonthly.StopAfter = null;
									schedulerMonthly.StopOn = administratorUpdateSchedule.MonthlyTab.StopOnDate;
									schedulerMonthly.StopNever = false;
									break;
								case StopOnType.Never:
									schedulerMonthly.StopAfter = null;
									schedulerMonthly.StopOn = null;
									schedulerMonthly.StopNever = true;
									break;
							}

							wfSchedule.SchedulerMonthly = schedulerMonthly;
							wfSchedule.SchedulerType = (int)administratorUpdateSchedule.SelectedTab;

							break;
						case ScheduleType.Year:
							SchedulerYearly schedulerYearly = await _flowsterContext.SchedulerYearly
								.FirstOrDefaultAsync(a => a.Id == wfSchedule.SchedulerId);

							if (schedulerYearly == null)
							{
								oldScheduleDetails = new Tuple<int, int>(wfSchedule.SchedulerType.Value,
																							wfSchedule.SchedulerId.Value);

								schedulerYearly = new SchedulerYearly
								{
									WfSchedule = new List<WfSchedule>
									{
										wfSchedule
									}
								};
							}

							schedulerYearly.RepeatEach = administratorUpdateSchedule.YearlyTab.RepeatEach.GetValueOrDefault();
							schedulerYearly.Start = administratorUpdateSchedule.YearlyTab.StartTime;
							switch (administratorUpdateSchedule.YearlyTab.StopOnType)
							{
								case StopOnType.After:
									schedulerYearly.StopAfter = administratorUpdateSchedule.YearlyTab.StopAfter;
									schedulerYearly.StopOn = null;
									schedulerYearly.StopNever = false;
									break;
								case StopOnType.OnDate:
									schedulerYearly.StopAfter = null;
									schedulerYearly.StopOn = administratorUpdateSchedule.YearlyTab.StopOnDate;
									schedulerYearly.StopNever = false;
									break;
								case StopOnType.Never:
									schedulerYearly.StopAfter = null;
									schedulerYearly.StopOn = null;
									schedulerYearly.StopNever = true;
									break;
							}

							wfSchedule.SchedulerYearly = schedulerYearly;
							wfSchedule.SchedulerType = (int)administratorUpdateSchedule.SelectedTab;

							break;
					}
				}

				// Removal is queued before the save. This lets the single SaveChangesAsync call
				// below write the new recurrence row, the schedule changes and the deletion of the
				// old row together.
				if (oldScheduleDetails != null)
					await RemoveOldScheduledWorkflow(oldScheduleDetails);

				// Runs even when no schedule was found, in which case this method has added no
				// pending changes.
				await _flowsterContext.SaveChangesAsync();

				return true;
			}
			catch (Exception ex)
			{
				// The exception is logged under the method name and then rethrown, so callers see
				// the failure rather than a false result.
				await _loggingService.LogException("EditScheduledWorkflowFromAdministrator()", ex);
				throw ex;
			}
		}

		/// <summary>
		/// Marks the old recurrence row for deletion but does not save; the caller's
		/// SaveChangesAsync persists it. Item1 is compared against ScheduleType values cast to int,
		/// and a value matching no case removes nothing.
		/// </summary>
		async Task RemoveOldScheduledWorkflow(Tuple<int, int> oldScheduleDetails)
		{
			try
			{
				switch (oldScheduleDetails.Item1)
				{
					case (int)ScheduleType.Minute:
						// If no row has Id Item2, the lookup returns null and the next line throws
						// NullReferenceException. That exception is logged and rethrown to the
						// caller, aborting the whole edit before any save.
						SchedulerMinutely schedulerMinutely = await _flowsterContext.SchedulerMinutely
							.FirstOrDefaultAsync(sm => sm.Id == oldScheduleDetails.Item2);

						// Each branch sets the row's WfSchedule collection to null and then passes
						// the row to Remove. By this point the caller has already pointed the
						// schedule at its new recurrence row.
						schedulerMinutely.WfSchedule = null;
						_flowsterContext.SchedulerMinutely.Remove(schedulerMinutely);

						break;
					case (int)ScheduleType.Hour:
						SchedulerHourly schedulerHourly = await _flowsterContext.SchedulerHourly
							.FirstOrDefaultAsync(sh => sh.Id == oldScheduleDetails.Item2);

						schedulerHourly.WfSchedule = null;
						_flowsterContext.SchedulerHourly.Remove(schedulerHourly);

						break;
					case (int)ScheduleType.Day:
						SchedulerDaily schedulerDaily = await _flowsterContext.SchedulerDaily
							.FirstOrDefaultAsync(sd => sd.Id == oldScheduleDetails.Item2);

						schedulerDaily.WfSchedule = null;
						_flowsterContext.SchedulerDaily.Remove(schedulerDaily);

						break;
					case (int)ScheduleType.Week:
						SchedulerWeekly schedulerWeekly = await _flowsterContext.SchedulerWeekly
							.FirstOrDefaultAsync(sw => sw.Id == oldScheduleDetails.Item2);

						schedulerWeekly.WfSchedule = null;
						_flowsterContext.SchedulerWeekly.Remove(schedulerWeekly);

						break;
					case (int)ScheduleType.Month:
						SchedulerMonthly schedulerMonthly = await _flowsterContext.SchedulerMonthly
							.FirstOrDefaultAsync(smo => smo.Id == oldScheduleDetails.Item2);

						schedulerMonthly.WfSchedule = null;
						_flowsterContext.SchedulerMonthly.Remove(schedulerMonthly);

						break;
					case (int)ScheduleType.Year:
						SchedulerYearly schedulerYearly = await _flowsterContext.SchedulerYearly
							.FirstOrDefaultAsync(sy => sy.Id == oldScheduleDetails.Item2);

						schedulerYearly.WfSchedule = null;
						_flowsterContext.SchedulerYearly.Remove(schedulerYearly);

						break;
				}
			}
			catch (Exception ex)
			{
				await _loggingService.LogException("RemoveOldScheduledWorkflow()", ex);
				throw ex;
			}
		}
		#endregion Admin
		#region User
		/// <summary>
		/// Finds the schedule by its own Id and replaces only Fallback. Returns true after saving
		/// and false when no schedule has that Id; failures are logged and rethrown.
		/// </summary>
		public async Task<bool> SetScheduledFallback(ScheduledFallbackVM scheduledFallbackVM)
		{
			try
			{
				WfSchedule wfSchedule = await _flowsterContext.WfSchedule
											.FirstOrDefaultAsync(a => a.Id == scheduledFallbackVM.ScheduleId);

				if (wfSchedule != null)
				{
					wfSchedule.Fallback = scheduledFallbackVM.Fallback;

					await _flowsterContext.SaveChangesAsync();

					return true;
				}
			}
			catch (Exception ex)
			{
				await _loggingService.LogException("SetScheduledFallback()", ex);
				throw ex;
			}
			// Reached only when no schedule matched, since the save path returns inside the try.
			return false;
		}

		/// <summary>
		/// Same shape as SetScheduledFallback, but sets OnlyUser directly from the view model,
		/// without the inversion the administrator edit applies to ViewByAllUsers.
		/// </summary>
		public async Task<bool> SetScheduledWFUser(ScheduledWFUserVM scheduleWFUserVM)
		{
			try
			{
				WfSchedule wfSchedule = await _flowsterContext.WfSchedule
											.FirstOrDefaultAsync(a => a.Id == scheduleWFUserVM.ScheduleId);

				if (wfSchedule != null)
				{
					wfSchedule.OnlyUser = scheduleWFUserVM.OnlyUser;

					await _flowsterContext.SaveChangesAsync();

					return true;
				}
			}
			catch (Exception ex)
			{
				await _loggingService.LogException("SetScheduledWFUser()", ex);
				throw ex;
			}
			// Reached only when no schedule has the given Id; nothing is saved in that case.
			return false;
		}
		#endregion User
	}
}
