using System.Collections.Generic;
using System.Linq;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using System;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using Microsoft.EntityFrameworkCore;
using System.Globalization;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using RALVIDOR.Helpers;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;

namespace RALVIDOR.Flowster.ReportingManagementService
{
	public partial class ReportingManagementService : IReportingManagementService, IDisposable
	{
		private async Task<WorkflowReportingVM> WorkflowReportingRunningWorkflows(WorkflowReportingSummaryFiltersVM filter)
		{
			// create model to return
			WorkflowReportingVM response = new WorkflowReportingVM();
			response.TotalCount = 0;
			response.WorkflowReports = new List<WorkflowReportingDto>();

			try
			{
				// Only runs whose instance status is in this list reach the report.
				var specificStatuses = new List<WorkflowStateEnum?>
				{
					WorkflowStateEnum.Persisted,
					WorkflowStateEnum.PersistedUntil,
					WorkflowStateEnum.Started,
					WorkflowStateEnum.WaitingForApproval,
					WorkflowStateEnum.WaitingForEvent,
					WorkflowStateEnum.WaitingForMoreInput
				};

				// base log data
				WorkflowReportingFilteredSortedVM processedModel = await GetFilteredSortedGuids(filter, specificStatuses);

				// get persist until guids
				var persistUntilWfs = new Dictionary<string, DateTime?>();
				(await _flowsterContext.InstancesTable.AsNoTracking()
					.Where(x => x.BlockingBookmarks.StartsWith("RALVIDORPersistUntil"))
					.ToListAsync()).GroupBy(x => x.Id)
					.Select(x => x.LastOrDefault()).ToList().ForEach(puWf =>
					{
						var date = DateTime.MinValue;
						// The length check keeps Remove from throwing on a short bookmark. A
						// failed TryParse leaves date at DateTime.MinValue.
						if (puWf != null && puWf.BlockingBookmarks.Length >= 21)
						{
							DateTime.TryParse(puWf.BlockingBookmarks.Remove(0, 16), CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
						}

						// MinValue marks "no usable date", so an unparsable bookmark shows as a
						// null PersistedUntil rather than a bogus date.
						var finalParsedDate = date != DateTime.MinValue ? (DateTime?)date : null;

						// Grouping by Id leaves one row per instance, so Add never meets the same
						// key twice.
						persistUntilWfs.Add(puWf.Id.ToString(), finalParsedDate);
					});

				// get waiting for event guids
				var waitingForEvent = new Dictionary<string, string>();
				(await _flowsterContext.InstancesTable.AsNoTracking()
					.Where(x => x.BlockingBookmarks.StartsWith("RALVIDORWaitingForEvent"))
					.ToListAsync()).GroupBy(x => x.Id)
					.Select(x => x.LastOrDefault()).ToList().ForEach(puWf =>
					{
						// The event keyword is the text after the last '/'. A bookmark with no '/'
						// yields the whole string.
						waitingForEvent.Add(puWf.Id.ToString(), puWf.BlockingBookmarks.Split('/').LastOrDefault());
					});

				// create report list
				var workflowReports = new List<WorkflowReportingDto>();

				// The language is fetched once before the loop. Timestamps are translated only
				// when the user has one.
				var userLanguageId = await _userManagementService.GetUserLanguageId();

				// build summary report
				foreach (WfLog log in processedModel.SortedWfLog)
				{
					if (userLanguageId.HasValue)
					{
						// The log entities come from no-tracking queries, so replacing the
						// timestamp with its translation affects only this report. Name, Version
						// and Category below are read from the translated one.
						List<WfTimestamp> timestampTranslated = await _userManagementService.TranslateTimestamps(new List<WfTimestamp> { log.WfTimestamp }, userLanguageId.Value, true);
						log.WfTimestamp = timestampTranslated.FirstOrDefault();
					}

					// This runs one query per log row. Only whether a tracking item exists is
					// used.
					var logHasTrackingData = await _flowsterContext.WfTrackingItem.AsNoTracking().FirstOrDefaultAsync(wt => wt.WfGuid == log.WfGuid);
					var group = await GetChildById(log.IdGroupChild);
					var newModel = new WorkflowReportingDto
					{
						Name = log.WfTimestamp.WfVersion.WfDisplayName.DisplayName,
						GUID = log.WfGuid,
						IsApproval = log.Type == "approval",
						HasTrackingData = (logHasTrackingData != null) ? true : false,
						ExecDuration = log.EndTimestamp == null ? new TimeSpan() : ((DateTime)log.EndTimestamp).Subtract(log.StartTimestamp),
						ExecStatus = log.Data,
						ExecTime = log.StartTimestamp,
						WorkflowStatusId = log.WorkflowStatusId,
						User = group.Domain + "\\" + group.Identifier,
						Version = log.WfTimestamp.WfVersion.Name,
						Timestamp = log.WfTimestamp.Timestamp.ToString(Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture),
						ExecEnd = log.EndTimestamp,
						ID_WF_Timestamp = log.IdWfTimestamp,
						PersistedUntil = persistUntilWfs.ContainsKey(log.WfGuid) ? persistUntilWfs[log.WfGuid] : null,
						ID_WF_DisplayName = log.WfTimestamp.WfVersion.WfDisplayName.Id,
						Category = log.WfTimestamp.WfVersion.WfDisplayName.Category.Name,
						EventKeyword = waitingForEvent.ContainsKey(log.WfGuid) ? waitingForEvent[log.WfGuid] : null
					};

					workflowReports.Add(newModel);
				}

				// TotalCount is the filtered total before paging, while WorkflowReports holds only
				// the current page.
				response.TotalCount = processedModel.FilteredCount;
				response.WorkflowReports = workflowReports;
			}
			catch (Exception ex)
			{
				await _loggingService.LogException("Administration error: WorkflowReportingRunningWorkflows: ", ex);

				// The exception is logged and rethrown, so a failing call never returns the empty
				// response built above.
				throw ex;
			}

			// return the new vm model
			return response;
		}

		#region Wf Parameter Config

		/// <summary>
		/// Returns false for an unknown name or when any of the three hide flags is exactly "true".
		/// The match is case-sensitive, so "True" does not hide. Only the first parameter with the
		/// name is checked.
		/// </summary>
		public bool ParameterIsSafe(string parameterName, List<WorkflowParameterDto> parametersList)
		{
			var wfParameter = parametersList.FirstOrDefault(ps => ps.Name == parameterName);

			if (wfParameter == null)
			{
				return false;
			}

			if (wfParameter.Config.Any(x => x.Name.Equals("IsHidden") && x.Value == "true"))
			{
				return false;
			}

			if (wfParameter.Config.Any(x => x.Name.Equals("Hidden") && x.Value == "true"))
			{
				return false;
			}

			if (wfParameter.Config.Any(x => x.Name.Equals("RenderingHidden") && x.Value == "true"))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// An unknown parameter name counts as not a password.
		/// </summary>
		public bool IsPassword(string parameterName, List<WorkflowParameterDto> parametersList)
		{
			var wfParameter = parametersList.FirstOrDefault(ps => ps.Name == parameterName);

			if (wfParameter == null)
			{
				return false;
			}

			if (wfParameter.IsPassword)
			{
				return true;
			}

			return false;
		}

		#endregion Wf Parameter Config

		#region Filtered Queries

		/// <summary>
		/// Returns null when id is null or no display name has that id.
		/// </summary>
		public async Task<WorkflowDisplayNameDto> GetWorkflowDisplayName(int? id)
		{
			if (id.HasValue)
			{
				var wfd = await _flowsterContext.WfDisplayName.AsNoTracking()
					.Include(x => x.Category)
					.Include(x => x.WfVersion)
					.Include(x => x.WfVersion)
					.ThenInclude(x => x.WfTimestamp)
					.Where(x => x.Id == id)
					.FirstOrDefaultAsync();

				if (wfd != null)
				{
					return new WorkflowDisplayNameDto(wfd);
				}
			}

			return null;
		}

#if LEFT_OUT // repeats GetFilteredPending, built in ReportingManagementService.11.cs: this copy reads members WorkflowPendingFiltersVM and WorkflowPendingFilteredSortedVM don't have (ReportingPendingTypesFilter, PersonId, SortedWfLog) and RelatedWfPendingTimestamp, which exists nowhere
		private async Task<WorkflowPendingFilteredSortedVM> GetFilteredPending(WorkflowPendingFiltersVM filter)
		{
			// initializing wf guid list for when nothing is available
			List<string> groupedWorkflowLogGuidsPendingLast = new List<string>();
			List<string> groupedWorkflowLogGuidsPending5Day = new List<string>();
			List<string> groupedWorkflowLogGuidsPending10Day = new List<string>();
			List<string> groupedWorkflowLogGuidsPending30Day = new List<string>();
			List<string> workflowLogGuidsPendingAll = new List<string>();
			List<Task<List<string>>> tasks = new List<Task<List<string>>>();
			// These placeholder tasks are never started, so their Status stays Created and the
			// RanToCompletion checks below skip them, leaving the matching list empty.
			var localTask5Day = new Task<List<string>>(() => { return new List<string>(); });
			var localTask10Day = new Task<List<string>>(() => { return new List<string>(); });
			var localTask30Day = new Task<List<string>>(() => { return new List<string>(); });
			var localTaskLast = new Task<List<string>>(() => { return new List<string>(); });

			// for now, until wf block in db has date not converted to string
			var timestampRoot = "2017-01-01 00:00:00";
            // All starts all four queries; any other value starts only its own.
            if (filter.ReportingPendingTypesFilter == ReportingPendingTypesEnum.Pending5Days || filter.ReportingPendingTypesFilter == ReportingPendingTypesEnum.All)
            {
                // The cutoff passed on is the operator prefix followed by UTC now minus 5 days in
                // the default full date format. Each selected window queries on its own
                // thread-pool task.
                localTask5Day = new Task<List<string>>(() => RelatedWfPendingTimestamp(filter.PersonId, filter.GroupId, timestamp: string.Format("{0}{1}",Constants.GreatherMinorOperator,DateTime.UtcNow.AddDays(-5).ToString(Constants.DefaultFullDateFormat))));
                localTask5Day.Start();
                tasks.Add(localTask5Day);
            }
            if (filter.ReportingPendingTypesFilter == ReportingPendingTypesEnum.Pending10Days || filter.ReportingPendingTypesFilter == ReportingPendingTypesEnum.All)
            {
                localTask10Day = new Task<List<string>>(() => RelatedWfPendingTimestamp(filter.PersonId, filter.GroupId, timestamp: string.Format("{0}{1}", Constants.GreatherMinorOperator, DateTime.UtcNow.AddDays(-10).ToString(Constants.DefaultFullDateFormat))));
                localTask10Day.Start();
                tasks.Add(localTask10Day);
            }
            if (filter.ReportingPendingTypesFilter == ReportingPendingTypesEnum.Pending30Days || filter.ReportingPendingTypesFilter == ReportingPendingTypesEnum.All)
            {
                localTask30Day = new Task<List<string>>(() => RelatedWfPendingTimestamp(filter.PersonId, filter.GroupId, timestamp: string.Format("{0}{1}", Constants.GreatherMinorOperator, DateTime.UtcNow.AddDays(-30).ToString(Constants.DefaultFullDateFormat))));
                localTask30Day.Start();
                tasks.Add(localTask30Day);
            }
            if (filter.ReportingPendingTypesFilter == ReportingPendingTypesEnum.LastDayRun || filter.ReportingPendingTypesFilter == ReportingPendingTypesEnum.All)
            {
                localTaskLast = new Task<List<string>>(() => RelatedWfPendingLast(filter.PersonId, filter.GroupId));
                localTaskLast.Start();
                tasks.Add(localTaskLast);
            }

			// wait for all or relevant tasks to finish
			await Task.WhenAll(tasks);

			// Task.WhenAll has already thrown if any started task failed, so this check only tells
			// started tasks from the never-started placeholders.
			if (localTask5Day.Status == TaskStatus.RanToCompletion)
			{
				groupedWorkflowLogGuidsPending5Day = await localTask5Day;
			}

			if (localTask10Day.Status == TaskStatus.RanToCompletion)
			{
				groupedWorkflowLogGuidsPending10Day = await localTask10Day;
			}

			if (localTask30Day.Status == TaskStatus.RanToCompletion)
			{
				groupedWorkflowLogGuidsPending30Day = await localTask30Day;
			}

			if (localTaskLast.Status == TaskStatus.RanToCompletion)
			{
				groupedWorkflowLogGuidsPendingLast = await localTaskLast;
			}

			// Union drops GUIDs that appear in more than one window.
			workflowLogGuidsPendingAll = groupedWorkflowLogGuidsPending5Day.Union(groupedWorkflowLogGuidsPending10Day).Union(groupedWorkflowLogGuidsPending30Day).Union(groupedWorkflowLogGuidsPendingLast).ToList();

			// we're changing timestamp to real parameter now
			timestampRoot = filter.ReportingPendingTypesFilter == ReportingPendingTypesEnum.Pending5Days ? DateTime.UtcNow.AddDays(-5).ToString(Constants.DefaultFullDateFormat) :
				filter.ReportingPendingTypesFilter == ReportingPendingTypesEnum.Pending10Days ? DateTime.UtcNow.AddDays(-10).ToString(Constants.DefaultFullDateFormat) :
				filter.ReportingPendingTypesFilter == ReportingPendingTypesEnum.Pending30Days ? DateTime.UtcNow.AddDays(-30).ToString(Constants.DefaultFullDateFormat) :
				"2017-01-01 00:00:00";


			// and using the timestamp above only if it's progressive
			var logsLinq = new Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>>
			((from wfL in _flowsterContext.WfLog.AsNoTracking()
			  select wfL).Include(x => x.WfTimestamp).ThenInclude(x => x.WfVersion).ThenInclude(x => x.WfDisplayName).ThenInclude(x => x.Category).Where(x => x.WfTimestamp.Timestamp > Convert.ToDateTime(timestampRoot)),
			// get related timestamps
			(from wfT in _flowsterContext.WfTimestamp.AsNoTracking()
			 select wfT).Include(x => x.WfVersion).ThenInclude(x => x.WfDisplayName).ThenInclude(x => x.Category));

			// those wf log guids present in 5 day block
			// with wf log, 30 day block guids, with timestamps
			List<string> filterWfBlock = new List<string>();
			List<string> filterDayBlock = new List<string>();

            // The log query is limited to the All union or to the last-run list. When neither
            // holds GUIDs, the list is empty and no logs match.
            filterWfBlock.AddRange(filter.ReportingPendingTypesFilter == ReportingPendingTypesEnum.All ? workflowLogGuidsPendingAll :
                groupedWorkflowLogGuidsPendingLast.Count > 0 ? groupedWorkflowLogGuidsPendingLast : new List<string>());

            // The timestamp query is limited to the chosen age window's GUIDs. All and LastDayRun
            // give an empty list, so no timestamps match.
            filterDayBlock.AddRange(filter.ReportingPendingTypesFilter == ReportingPendingTypesEnum.Pending5Days ? groupedWorkflowLogGuidsPending5Day :
                filter.ReportingPendingTypesFilter == ReportingPendingTypesEnum.Pending10Days ? groupedWorkflowLogGuidsPending10Day :
                filter.ReportingPendingTypesFilter == ReportingPendingTypesEnum.Pending30Days ? groupedWorkflowLogGuidsPending30Day : new List<string>());

            logsLinq = new Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>>(logsLinq.Item1.Where(x => filterWfBlock.Contains(x.WfGuid)),
                logsLinq.Item2.Where(x => filterDayBlock.Contains(x.WfGuid)));

			// Count runs a query synchronously here, before sorting.
			var count = logsLinq.Item1.Count();

			// apply user sorting
			if (filter.SortModel.Active && filter.SortModel.Direction == "asc")
			{
				// The timestamp sort is applied first. A name or group sort then issues a new
				// OrderBy, which becomes the primary order. Unknown names keep the timestamp
				// order.
				logsLinq = SortASCTimestamp(logsLinq);

				if (!String.IsNullOrEmpty(filter.SortModel.Name))
				{
					switch (filter.SortModel.Name)
					{
						case "name":
							logsLinq = SortASCVersion(logsLinq);
							break;
						case "group":
							logsLinq = SortASCCategory(logsLinq);
							break;
					}
				}
			}
			else if (filter.SortModel.Active && filter.SortModel.Direction == "desc")
			{
				logsLinq = SortDESCTimestamp(logsLinq);

				if (!String.IsNullOrEmpty(filter.SortModel.Name))
				{
					switch (filter.SortModel.Name)
					{
						case "name":
							logsLinq = SortDESCVersion(logsLinq);
							break;
						case "group":
							logsLinq = SortDESCCategory(logsLinq);
							break;
					}
				}
			}
			else
			{
				// An inactive sort or an unrecognised direction falls back to newest timestamp
				// first.
				await _loggingService.LogDebug("GetFilteredPending, no user sort request, default sort applied");
				logsLinq = SortDESCTimestamp(logsLinq);
			}

			var sortedAndFilteredWfLog = await logsLinq.Item1.ToListAsync();

			var sortedAndFilteredWfT = await logsLinq.Item2.ToListAsync();

			// build the model to return
			WorkflowPendingFilteredSortedVM response = new WorkflowPendingFilteredSortedVM
			{
				SortedWfLog = sortedAndFilteredWfLog,
				SortedWfT = sortedAndFilteredWfT,
				FilteredCount = count
			};

			// return the new vm model
			return response;
		}
#endif

#if LEFT_OUT // repeats GetFilteredSortedGuids, fuller copy built in ReportingManagementService.12.cs
		private async Task<WorkflowReportingFilteredSortedVM> GetFilteredSortedGuids(WorkflowReportingSummaryFiltersVM filter, List<WorkflowStateEnum?> specificStatuses = null)
		{
			// initializing wf guid list for when nothing is available
			List<string> groupedWorkflowLogGuids = new List<string>();

			// we need all log records too
			var logsLinq = new Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>>
			((from wfL in _flowsterContext.WfLog.AsNoTracking()
			  select wfL).Include(x => x.WfTimestamp).ThenInclude(x => x.WfVersion).ThenInclude(x => x.WfDisplayName).ThenInclude(x => x.Category),
			// get related timestamps
			(from wfT in _flowsterContext.WfTimestamp.AsNoTracking()
			 select wfT).Include(x => x.WfVersion).ThenInclude(x => x.WfDisplayName).ThenInclude(x => x.Category));

			// Both group lists feed the reporting filters, which shape both queries before any
			// GUID handling.
			var groupData = await GetGroupData();

			logsLinq = await ApplyReportingFilters(logsLinq, filter, groupData.Item1, groupData.Item2);

			int count = 0;
			// get related workflow instances on system database to reflect current status from wfLog
			if (filter.AdvancedFilters != null && filter.AdvancedFilters.WfGuidContainsFilter != null && !String.IsNullOrEmpty(filter.AdvancedFilters.WfGuidContainsFilter.ContainsTerm))
			{
				// This matches the search term anywhere in the GUID text, not just as a prefix.
				var wfSysLogLinq = (from sys in _flowsterContext.InstancesTable.AsNoTracking()
									where sys.WfGuid.ToString().Contains(filter.AdvancedFilters.WfGuidContainsFilter.ContainsTerm)
									group sys by sys.WfGuid);

				if (specificStatuses != null)
				{
					// The status is read from the first row of each GUID group; rows whose status
					// is not in the list drop the whole GUID.
					wfSysLogLinq = wfSysLogLinq.Where(x => specificStatuses.Contains(x.FirstOrDefault().WorkflowStatusId));
				}

				// attach log request at the end
				// if guid is filtered the guid must exist as workflow log, not enough to be an filtered GUID
				groupedWorkflowLogGuids = await wfSysLogLinq.Join(logsLinq.Item1, xWsys => xWsys.Key.ToString(), xWl => xWl.WfGuid, (xWsys, xWl) => xWsys.Key.ToString()).ToListAsync();

				// uf filter terms exist apply on all data prior continuing
				logsLinq = new Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>>(logsLinq.Item1.Where(x => groupedWorkflowLogGuids.Contains(x.WfGuid)),
					logsLinq.Item2.Where(x => groupedWorkflowLogGuids.Contains(x.WfGuid)));

				// The count is taken after the GUID filter but before paging, so it is the total
				// across all pages.
				count = logsLinq.Item1.Count();

				// then apply pagination
				logsLinq = new Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>>((from wfl in logsLinq.Item1
																				  orderby wfl.Id
																				  select wfl).Skip((filter.PageNumber - 1) * filter.Size).Take(filter.Size),
					logsLinq.Item2);
			}
			else
			{
				// With no GUID search term, every GUID matching the reporting filters is loaded
				// into memory before paging.
				groupedWorkflowLogGuids = await (from wsL in logsLinq.Item1
												 select wsL.WfGuid).ToListAsync();
				// This counts log rows, not distinct GUIDs, so a GUID with several log rows adds
				// more than one.
				count = groupedWorkflowLogGuids.Count();

				// then apply pagination
				logsLinq = new Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>>((from wfl in logsLinq.Item1
																				  orderby wfl.Id
																				  select wfl).Skip((filter.PageNumber - 1) * filter.Size).Take(filter.Size),
					logsLinq.Item2);

				// when guid is emtpy, wfLog report has no filter to apply effectively, or remains, report for any wf guids
				var wfSysLogLinq = (from sys in _flowsterContext.InstancesTable.AsNoTracking()
									where groupedWorkflowLogGuids.Contains(sys.WfGuid)
									group sys by sys.WfGuid);

				if (specificStatuses != null)
				{
					wfSysLogLinq = wfSysLogLinq.Where(x => specificStatuses.Contains(x.FirstOrDefault().WorkflowStatusId));
				}

				groupedWorkflowLogGuids = await wfSysLogLinq.Select(x => x.Key.ToString()).ToListAsync();
			}

			// apply user sorting
			if (filter.SortModel.Active && filter.SortModel.Direction == "asc")
			{
				// Sorting is composed after Skip/Take, so it orders only the rows of the current
				// page; which rows form the page is decided by the Id order above.
				logsLinq = SortASCTimestamp(logsLinq);

				if (!String.IsNullOrEmpty(filter.SortModel.Name))
				{
					switch (filter.SortModel.Name)
					{
						case "name":
							logsLinq = SortASCVersion(logsLinq);
							break;
						case "group":
							logsLinq = SortASCCategory(logsLinq);
							break;
					}
				}
			}
			else if (filter.SortModel.Active && filter.SortModel.Direction == "desc")
			{
				logsLinq = SortDESCTimestamp(logsLinq);

				if (!String.IsNullOrEmpty(filter.SortModel.Name))
				{
					switch (filter.SortModel.Name)
					{
						case "name":
							logsLinq = SortDESCVersion(logsLinq);
							break;
						case "group":
							logsLinq = SortDESCCategory(logsLinq);
							break;
					}
				}
			}
			else
			{
				await _loggingService.LogDebug("GetFilteredSortedGuids, no user sort request, default sort applied");
				logsLinq = SortDESCTimestamp(logsLinq);
			}

			// Both queries run against the database only here, after filtering, paging and sorting
			// have been composed.
			var sortedAndFilteredWfLog = await logsLinq.Item1.ToListAsync();

			var sortedAndFilteredWfT = await logsLinq.Item2.ToListAsync();

			// build the model to return
			WorkflowReportingFilteredSortedVM response = new WorkflowReportingFilteredSortedVM
			{
				SortedWfLog = sortedAndFilteredWfLog,
				SortedWfT = sortedAndFilteredWfT,
				FilteredCount = count
			};

			// return the new vm model
			return response;
		}
#endif

		#endregion Filtered Queries

		#region Sort Orders

		/// <summary>
		/// Each sort helper orders both queries of the pair on the same path, so logs and
		/// timestamps come back in matching order.
		/// </summary>
		private Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>> SortASCCategory(Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>> wlAndwt)
		{
			var logsASCCategory = wlAndwt.Item1.OrderBy(x => x.WfTimestamp.WfVersion.WfDisplayName.Category.Name);

			var timestampASCCategory = wlAndwt.Item2.OrderBy(x => x.WfVersion.WfDisplayName.Category.Name);

			return new Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>>(logsASCCategory, timestampASCCategory);
		}

		private Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>> SortDESCCategory(Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>> wlAndwt)
		{
			var logsDESCCategory = wlAndwt.Item1.OrderByDescending(x => x.WfTimestamp.WfVersion.WfDisplayName.Category.Name);

			var timestampDESCCategory = wlAndwt.Item2.OrderByDescending(x => x.WfVersion.WfDisplayName.Category.Name);

			return new Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>>(logsDESCCategory, timestampDESCCategory);
		}

		private Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>> SortASCVersion(Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>> wlAndwt)
		{
			var logsASCVersion = wlAndwt.Item1.OrderBy(x => x.WfTimestamp.WfVersion.Name);

			var timestampASCVersion = wlAndwt.Item2.OrderBy(x => x.WfVersion.Name);

			return new Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>>(logsASCVersion, timestampASCVersion);
		}

		private Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>> SortDESCVersion(Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>> wlAndwt)
		{
			var logsDESCVersion = wlAndwt.Item1.OrderByDescending(x => x.WfTimestamp.WfVersion.WfDisplayName.DisplayName);

			var timestampDESCVersion = wlAndwt.Item2.OrderByDescending(x => x.WfVersion.WfDisplayName.DisplayName);

			return new Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>>(logsDESCVersion, timestampDESCVersion);
		}

		private Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>> SortASCTimestamp(Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>> wlAndwt)
		{
			var logsASCTimestamp = wlAndwt.Item1.OrderBy(x => x.WfTimestamp.Timestamp);

			var timestampASCTimestamp = wlAndwt.Item2.OrderBy(x => x.Timestamp);

			return new Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>>(logsASCTimestamp, timestampASCTimestamp);
		}

		private Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>> SortDESCTimestamp(Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>> wlAndwt)
		{
			var logsDESCTimestamp = wlAndwt.Item1.OrderByDescending(x => x.WfTimestamp.Timestamp);

			var timestampDESCTimestamp = wlAndwt.Item2.OrderByDescending(x => x.Timestamp);

			return new Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>>(logsDESCTimestamp, timestampDESCTimestamp);
		}

		#endregion Sort Orders
	}
}
