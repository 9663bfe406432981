using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Dashboard;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
using RALVIDOR.Helpers;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using Newtonsoft.Json;

namespace RALVIDOR.Flowster.ReportingManagementService
{
    public partial class ReportingManagementService : IReportingManagementService, IDisposable
    {
        public async Task<string> GetDataTableConfiguration(int groupChildId, DataTableSection section,
                    DataTableType type)
        {

            try
            {
                // Read-only lookup with no change tracking, keyed on group child, section and type
                // together. If several rows match, only the first is used.
                // The enum values go to the query as ints (the provider can't write the enums).
                int sectionId = (int)section, typeId = (int)type;
                var existingConfig = await _flowsterContext.UserDataTableConfiguration.AsNoTracking().FirstOrDefaultAsync(a => a.GroupChildId == groupChildId && a.Section == sectionId && a.Type == typeId);
                if (existingConfig != null)
                {
                    return existingConfig.Value;
                }

                // When no layout is saved, the caller gets an empty string rather than null.
                return string.Empty;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("Reporting  error: GetDataTableConfiguration: ", ex);
                throw ex;
            }
        }

#if LEFT_OUT // not joined: it awaits a 15-argument GetAllWorkflowReportingSummary with an out count that exists nowhere in the project, and fills WorkflowReportingVM and WorkflowReportingSummaryFiltersVM members (WorkflowReportingList, DisableStopStatuses, SummaryFilters, TotalPageCount, ...) and helpers (GetDisableStopStatus, GetParameters) that exist nowhere; left out of IReportingManagementService with it
        /// <summary>Workflow reporting summary.</summary>
        public async Task<WorkflowReportingVM> WorkflowReportingSummary(int pageSize, int pageNumber, ReportingSortColumnEnum sortColumn, bool showApproval, bool showApprovalActivity, DateTime? workflowStartFilter,
            DateTime? workflowEndFilter, string userFilter, string domain, string workflowNameFilter, WorkflowStateEnum? status,
            string trackingValue, string approvedByUser, string parameterValue)
        {
            try
            {
                // Always false here, so summaries are never limited to running workflows.
                bool IsForRunningWFs = false;
                int count = 0;
                List<WorkflowReportingDto> workflowReportingDto;
                // On the first page the status argument is not applied; every WorkflowStateEnum
                // value is passed instead. Later pages filter by the given status.
                if (pageNumber == 1)
                {
                    var allStatuses =
                        Enum.GetValues(typeof(WorkflowStateEnum)).OfType<WorkflowStateEnum?>().ToList();

                    workflowReportingDto = await GetAllWorkflowReportingSummary(pageSize,
                        pageNumber,
                        sortColumn,
                        showApproval,
                        showApprovalActivity,
                        workflowStartFilter,
                        workflowEndFilter,
                        domain + "\\" + userFilter,
                        workflowNameFilter,
                        allStatuses,
                        trackingValue,
                        approvedByUser,
                        parameterValue,
                        out count,
                        IsForRunningWFs);
                }
                else
                {
                    workflowReportingDto = await GetAllWorkflowReportingSummary(pageSize,
                        pageNumber,
                        sortColumn,
                        showApproval,
                        showApprovalActivity,
                        workflowStartFilter,
                        workflowEndFilter,
                        domain + "\\" + userFilter,
                        workflowNameFilter,
                        status,
                        trackingValue,
                        approvedByUser,
                        parameterValue,
                        out count,
                        IsForRunningWFs);
                }

                // The overload returns all matches, and paging happens here in memory. For
                // example, page size 20 and page number 3 skip 40 rows and take the next 20.
                var vm = new WorkflowReportingVM()
                {
                    WorkflowReportingList = workflowReportingDto.Skip(pageSize * (pageNumber - 1))
                                                           .Take(pageSize).ToList(),
                    DisableStopStatuses = GetDisableStopStatus(),
                    SelectedItem = new WorkflowReportingDto(),
                    AvailableParameters = GetParameters(),
                    SummaryFilters = new WorkflowReportingSummaryFiltersVM()
                };
                vm.SummaryFilters.WorkflowName = workflowNameFilter;
                // These defaults only fill the filter view model. The query above received the
                // original nullable values.
                vm.SummaryFilters.NewestFilterTime = workflowEndFilter ?? DateTime.Now;
                // The default oldest time is one month before now, matching the newest default's
                // reference point.
                vm.SummaryFilters.OldestFilterTime = workflowStartFilter ?? DateTime.Now.AddMonths(-1);
                vm.SummaryFilters.LastExecStatus = status;
                vm.SummaryFilters.TrackingValue = trackingValue;
                vm.SummaryFilters.ApprovedByName = approvedByUser;
                // Built the same way as the query filter, so the echoed value matches what was
                // searched.
                vm.SummaryFilters.UserFilter = domain + "\\" + userFilter;
                vm.SummaryFilters.ParameterValue = parameterValue;

                // Ceiling division of the match count by page size, e.g. 45 matches at page size
                // 20 give 3 pages. No matches gives 0 pages. A page size of 0 with any matches
                // throws DivideByZeroException.
                vm.TotalPageCount = count == 0
                    ? 0
                    : count % pageSize == 0 ? count / pageSize : count / pageSize + 1;
                return vm;
            }


            catch (Exception ex)
            {
                await _loggingService.LogException("Reporting  error: WorkflowReportingSummary: ", ex);
                throw ex;
            }
        }
#endif

#if LEFT_OUT // not joined: it awaits a 15-argument GetAllWorkflowReportingSummary with an out count that exists nowhere in the project; left out of IReportingManagementService with it
        /// <summary>Gets all workflow reporting summary.</summary>
        public async Task<List<WorkflowReportingDto>> GetAllWorkflowReportingSummary(ReportingSortColumnEnum sortCol, bool showApproval, bool showApprovalActivity, DateTime? workflowStartFilter, DateTime? workflowEndFilter,
            string workflowNameFilter, WorkflowStateEnum? status, string trackingValue, string approvedByUser, string parameterValue, bool IsForRunningWfs = false, string userFilter = " ",
            DateTime? runningWorkflowStartInterval = null, DateTime? runningWorkflowEndInterval = null)
        {
            try
            {
                bool isForRunningWfs = false;
                int recordCount = 0;
                List<WorkflowReportingDto> reportingList;
                var allStatuses =
                    Enum.GetValues(typeof(WorkflowStateEnum)).OfType<WorkflowStateEnum?>().ToList();
                var statuses = allStatuses.Where(x => x != WorkflowStateEnum.Terminated && x != WorkflowStateEnum.Stopping && x != WorkflowStateEnum.PersistedUntil).ToList();
                // Passes 0 for page size and number with every status. The record count from the
                // overload is not returned to the caller.
                reportingList = await  GetAllWorkflowReportingSummary(0,
                    0,
                    sortCol,
                    showApproval,
                    showApprovalActivity,
                    workflowStartFilter,
                    workflowEndFilter,
                    userFilter,
                    workflowNameFilter,
                    allStatuses,
                    trackingValue,
                    approvedByUser,
                    parameterValue,
                    out recordCount, isForRunningWfs);

                return reportingList;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("Reporting  error: GetAllWorkflowReportingSummary: ", ex);
                throw ex;
            }
        }
#endif

        /// <summary>
        /// Releases the database context. The service cannot run queries after this.
        /// </summary>
        public void Dispose()
        {
            _flowsterContext.Dispose();
        }
    }
}
