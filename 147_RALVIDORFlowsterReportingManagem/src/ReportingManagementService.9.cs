/*
 * Builds the workflow execution report for any user. It reads workflow log rows together with
 * their timestamp, version, display name, category, translations and executing group child, and
 * narrows them by the approval flags. It then passes the log and timestamp queries as a pair to
 * the sort helper matching the sort column, and maps each resulting row to a WorkflowReportingDto.
 * For running workflows it also reads blocking bookmarks from the instances table to attach a
 * persist-until time and an awaited event keyword. Any failure is logged and rethrown.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.ReportingManagementService.Entities;
using RALVIDOR.Flowster.ReportingManagementService.Exceptions;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Helpers;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
namespace RALVIDOR.Flowster.ReportingManagementService
{
	public partial class ReportingManagementService : IReportingManagementService, IDisposable
	{
		public async Task<List<WorkflowReportingDto>> WorkflowReportingSummaryForAnyUser(DateTime? workflowStartFilter = null, DateTime? workflowEndFilter = null, string workflowNameFilter = null, string userFilter = null, string status = null, ReportingSortColumnEnum sortCol = ReportingSortColumnEnum.WfExecStart, bool IsForRunningWfs = false, DateTime? runningWorkflowStartInterval = null, DateTime? runningWorkflowEndInterval = null, string approvedByUser = null, DateTime? trackingValue = null, string parameterValue = null, bool showApproval = true, bool showApprovalActivity = false)
		{
			try
			{
				IQueryable<WfLog> queryLogs = null;
				IQueryable<WfTimestamp> queryTimestamps = null;
				// Rows are only read here, so no change tracking is requested; the later
				// reassignment of log.WfTimestamp is never written back.
				IQueryable<WfLog> queryLogsWithChild = _flowsterContext.WfLog
					.AsNoTracking()
					.Include(w => w.WfTimestamp)
					.Include(w => w.WfTimestamp)
						.ThenInclude(x => x.WfVersion)
					.Include(w => w.WfTimestamp)
						.ThenInclude(x => x.WfVersion)
							.ThenInclude(x => x.WfDisplayName)
								.ThenInclude(c => c.Category)
					.Include(w => w.WfTimestamp)
						.ThenInclude(x => x.WfVersion)
							.ThenInclude(x => x.WfDisplayName)
								.ThenInclude(o => o.WfDisplayNameTranslations)
					.Include(w => w.GroupChild)
					.Include(w => w.GroupChild)
						.ThenInclude(x => x.GroupChildMapping)
					.Include(w => w.GroupChild);
				int idGroupChild = -1;
				if (!string.IsNullOrEmpty(approvedByUser))
				{
					var userTokens = approvedByUser.Split('\\');
					idGroupChild = await _userManagementService.GetGroupChildIdForUser(userTokens[1], userTokens[0]);
				}

				// This flag is tested before showApproval, so it wins when both are true.
				if (showApprovalActivity)
				{
					// show only approval activities (approved steps)
					queryLogs = queryLogsWithChild.Where(wl => wl.Type == "action" && wl.WfTimestamp.ContainsApprovalActivity != null && wl.WfTimestamp.ContainsApprovalActivity.Value == true);
					// The timestamp query is built from the same "action" filter as the log query
					// so both stay in step for sorting and the running filter.
					queryTimestamps = queryLogsWithChild.Where(wl => wl.Type == "action").Select(wl => wl.WfTimestamp).Where(a => a.ContainsApprovalActivity != null && a.ContainsApprovalActivity.Value == true);
				}
				else if (showApproval)
				{
					// show both activities and approvals
					queryLogs = queryLogsWithChild;
					queryTimestamps = queryLogsWithChild.Select(wl => wl.WfTimestamp);
				}
				else
				{
					// hide approvals
					queryLogs = queryLogsWithChild.Where(wl => wl.Type == "action");
					queryTimestamps = queryLogsWithChild.Where(wl => wl.Type == "action").Select(wl => wl.WfTimestamp);
				}

				// The factory hands back the pair chosen above, so each sort helper receives the
				// log and timestamp queries together.
				var _queries = new Func<Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>>>(() => Tuple.Create(queryLogs, queryTimestamps));

				Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>> _logsList;
				// The parameter's default, WfExecStart, matches no case here, so a call that keeps
				// the default takes the unsorted pair.
				switch (sortCol)
				{
					case ReportingSortColumnEnum.WfCategoryAsc:
						_logsList = SortASCCategory(_queries());
						break;
					case ReportingSortColumnEnum.WfCategoryDesc:
						_logsList = SortDESCCategory(_queries());
						break;
					case ReportingSortColumnEnum.WfNameAsc:
						_logsList = SortASCName(_queries());
						break;
					case ReportingSortColumnEnum.WfNameDesc:
						_logsList = SortDESCName(_queries());
						break;
					case ReportingSortColumnEnum.WfExecByAsc:
						_logsList = SortASCExecBy(_queries());
						break;
					case ReportingSortColumnEnum.WfExecByDesc:
						_logsList = SortDESCExecBy(_queries());
						break;
					case ReportingSortColumnEnum.WfExecStartAsc:
						_logsList = SortASCExecAt(_queries());
						break;
					case ReportingSortColumnEnum.WfExecStartDesc:
						_logsList = SortDESCExecAt(_queries());
						break;
					case ReportingSortColumnEnum.WfExecDurationAsc:
						_logsList = SortASCDuration(_queries());
						break;
					case ReportingSortColumnEnum.WfExecDurationDesc:
						_logsList = SortDESCDuration(_queries());
						break;
					case ReportingSortColumnEnum.WfVersionAsc:
						_logsList = SortASCVersion(_queries());
						break;
					case ReportingSortColumnEnum.WfVersionDesc:
						_logsList = SortDESCVersion(_queries());
						break;
					case ReportingSortColumnEnum.WfTimestampAsc:
						_logsList = SortASCTimestamp(_queries());
						break;
					case ReportingSortColumnEnum.WfTimestampDesc:
						_logsList = SortDESCTimestamp(_queries());
						break;
					case ReportingSortColumnEnum.WfStatusAsc:
						_logsList = SortASCStatus(_queries());
						break;
					case ReportingSortColumnEnum.WfStatusDesc:
						_logsList = SortDESCStatus(_queries());
						break;
					default:
						_logsList = _queries();
						break;
				}

				var persistUntilWfs = new Dictionary<string, DateTime?>();
				var waitingForEvent = new Dictionary<string, string>();
				// Bookmark lookups are filled only for running workflows; otherwise both
				// dictionaries stay empty and every row gets null PersistedUntil and EventKeyword.
				if (IsForRunningWfs)
				{
					(await _flowsterContext.InstancesTable.AsNoTracking()
						.Where(x => x.BlockingBookmarks.StartsWith("RALVIDORPersistUntil"))
						.GroupBy(x => x.Id)
						.Select(x => x.LastOrDefault())
						.ToListAsync())
						.ForEach(x =>
						{
							var _blockingBookmarks = JsonConvert.DeserializeObject<List<WfBlockingBookmark>>(x.BlockingBookmarks);
							// Single throws if the deserialized list holds no bookmark of this
							// type or more than one.
							var _bb = _blockingBookmarks.Single(bb => bb.Type == Constants.StringBlockingBookmarksPersistUntil);
							// The indexer overwrites, so when several instance rows share a WfGuid
							// the one processed last supplies the value.
							persistUntilWfs[x.WfGuid] = ((WfBlockingBookmarkPersistUntil)_bb.Value).Until;
						});

					(await _flowsterContext.InstancesTable.AsNoTracking()
						.Where(x => x.BlockingBookmarks.StartsWith("RALVIDORWaitingForEvent"))
						.GroupBy(x => x.Id)
						.Select(x => x.LastOrDefault())
						.ToListAsync())
						.ForEach(x =>
						{
							var _blockingBookmarks = JsonConvert.DeserializeObject<List<WfBlockingBookmark>>(x.BlockingBookmarks);
							// Same rule as above: exactly one waiting-for-event bookmark must be
							// present in the list.
							var _bb = _blockingBookmarks.Single(bb => bb.Type == Constants.StringBlockingBookmarksWaitingForEvent);
							waitingForEvent[x.WfGuid] = ((WfBlockingBookmarkWaitingForEvent)_bb.Value).Keyword;
						});
				}

				List<WorkflowReportingDto> returnList = new List<WorkflowReportingDto>();
				int? localLanguageId = await _userManagementService.GetUserLanguageId();

				// For running workflows a log is kept only when its IdWfTimestamp appears among
				// the ids of the sorted timestamp query.
				IQueryable<WfLog> logs = (IsForRunningWfs ? _logsList.Item1.Where(x => _logsList.Item2.Any(t => t.Id == x.IdWfTimestamp)) : _logsList.Item1);
				if (logs != null)
				{
					// Enumerating runs the query; each iteration then awaits a translation and
					// issues a separate tracking-data query.
					foreach (var log in logs)
					{
						// Without a user language id, names come back untranslated.
						if (localLanguageId != null)
						{
							// Translates one timestamp per call, replacing the loaded one on this
							// untracked entity.
							log.WfTimestamp = (await _userManagementService.TranslateTimestamps(new List<WfTimestamp> { log.WfTimestamp }, localLanguageId.Value, true, false)).FirstOrDefault();
						}

						// ExecDuration is end minus start, e.g. 10:00 to 10:05 gives five minutes;
						// a log with no end yet gives zero. IsApproval is true only for Type
						// "approval".
						returnList.Add(new WorkflowReportingDto
						{
							Name = log.WfTimestamp.WfVersion.WfDisplayName.DisplayName,
							GUID = log.WfGuid,
							IsApproval = log.Type == "approval" ? true : false,
							HasTrackingData = _flowsterContext.WfTrackingItem.AsNoTracking().Any(x => x.WfGuid.Equals(log.WfGuid)),
							ExecDuration = log.EndTimestamp == null ? new TimeSpan(0) : log.EndTimestamp.Value - log.StartTimestamp,
							ExecStatus = log.Data,
							ExecTime = log.StartTimestamp,
							User = $"{log.GroupChild.Domain}\\{log.GroupChild.Identifier}",
							Version = log.WfTimestamp.WfVersion.Name,
							Timestamp = log.WfTimestamp.Timestamp.ToString(RALVIDOR.Helpers.Constants.DefaultFullDateFormat, System.Globalization.CultureInfo.InvariantCulture),
							ExecEnd = log.EndTimestamp,
							ID_WF_Timestamp = log.IdWfTimestamp,
							PersistedUntil = !persistUntilWfs.ContainsKey(log.WfGuid) ? null : (DateTime?)persistUntilWfs[log.WfGuid],
							ID_WF_DisplayName = log.WfTimestamp.WfVersion.WfDisplayName.Id,
							Category = log.WfTimestamp.WfVersion.WfDisplayName.Category.Name,
							EventKeyword = waitingForEvent.ContainsKey(log.WfGuid) ? waitingForEvent[log.WfGuid] : null,
						});
					}
				}
				// An empty list is returned when no rows match.
				return returnList;
			}
			catch (Exception e)
			{
				// The prefix names this method in the log; the exception is then rethrown so the
				// caller still sees the failure.
				await _loggingService.LogException("Administration error: WorkflowReportingSummaryForAnyUser: ", e);
				throw e;
			}
		}
	}
}
