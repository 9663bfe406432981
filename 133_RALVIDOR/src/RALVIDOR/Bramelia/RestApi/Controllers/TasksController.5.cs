using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.ClientsManagementService.Interfaces;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Permissions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.RestApi.SwaggerConfig;
using RALVIDOR.Flowster.SchedulerManagementService.Interfaces;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace RALVIDOR.Flowster.RestApi.Controllers
{
    public partial class TasksController : Controller
    {
        [HttpGet]
        [Route("GetLogVirtualParameters/{guid}")]
        [Authorize]
        [ProducesResponseType(typeof(List<ParameterLogVM>), 200)]
        [ProducesResponseType(typeof(List<ParameterLogVM>), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> GetLogVirtualParameters(string guid)
        {
            try
            {
                if (guid == null)
                {
                    return BadRequest();
                }

                var result = await _parametersManagementService.GetDisplayValues(guid);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("GetVMwareItemsTree")]
        [Authorize]
        [ProducesResponseType(typeof(List<JSTreeVM>), 200)]
        [ProducesResponseType(typeof(List<JSTreeVM>), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> GetVMwareItemsTree([FromBody] VMwareItemsInfoVM vmwareItemsDetails)
        {
            try
            {
                if (vmwareItemsDetails == null)
                {
                    return BadRequest();
                }

                var result = await _vmService.GetVMwareItemsTree(vmwareItemsDetails);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("MoveCategory")]
        [Authorize]
        [ProducesResponseType(typeof(int), 200)]
        [DefaultFlowsterHeaders]
        public async Task<int> MoveCategory([FromBody] CategoryUpDownVM categoryUpDown)
        {
            try
            {
                var result = await _wfManagementService.MoveCategory(orderIndex: categoryUpDown.OrderIndex, categoryId: categoryUpDown.CategoryId, moveUp: categoryUpDown.MoveUp, parentId: categoryUpDown.ParentId);
                return result;
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("MoveUpDownGenericObject")]
        [Authorize]
        [ProducesResponseType(typeof(int), 200)]
        [DefaultFlowsterHeaders]
        public async Task<int> MoveUpDownGenericObject([FromBody] GenericMoveUpDownObject moveObject)
        {
            try
            {
                var result = await _wfManagementService.MoveUpDownGenericObject(moveObject);
                return result;
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet]
        [Route("GetRunParametersBinary")]
        [Authorize]
        [ProducesResponseType(typeof(byte[]), 200)]
        [ProducesResponseType(typeof(byte[]), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> GetRunParametersBinary(string wfGuid)
        {
            if (wfGuid == null)
            {
                return BadRequest();
            }

            var runParameters = await _parametersManagementService.GetRunParametersBinary(wfGuid);
            return new OkObjectResult(runParameters);
        }

#if LEFT_OUT // 147's GetPersistanceWorkflowReportingSummary is out of its interface (written against another data model); also reads Workflow.WorkflowType APP/APPPARAM/INITPARAM/UNITL/WAITINGEVENT, which the enum doesn't have
        [HttpPost]
        [Route("GetPendingNotifications")]
        [Authorize]
        [ProducesResponseType(typeof(int), 200)]
        [ProducesResponseType(typeof(int), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> GetPendingNotifications([FromBody] NotificationInfoVM notifDetails)
        {
            try
            {
                if (notifDetails == null)
                {
                    return BadRequest();
                }

                int userId = notifDetails.UserId, pendingActions = 0;

                List<WorkflowStartParametersDto> runningWf = await this._wfManagementService.GetTimestampsRunning(userId);

                if (notifDetails.IsRepetitive)
                {
                    List<WorkflowStartParametersDto> scheduledWF = await this._schedulerManagementService.GetTimestampsScheduledOnce(-1);
                    List<WorkflowScheduleDto> scheduledWFRepetitive = await this._schedulerManagementService.GetRepetitiveTimestampsScheduled();

                    List<WorkflowScheduleDto> schedReps = scheduledWFRepetitive.Where(a => a.GroupChild == userId && (a.OnlyUserView.HasValue && a.OnlyUserView.GetValueOrDefault()) || (notifDetails.IsUserSuperAdmin) || (!a.OnlyUserView.HasValue || a.OnlyUserView.HasValue && !a.OnlyUserView.Value)).ToList();
                    List<WorkflowStartParametersDto> schedNonReps = scheduledWF.Where(a => a.IdGroupChild == userId && (a.OnlyUserView.HasValue && a.OnlyUserView.GetValueOrDefault()) || (notifDetails.IsUserSuperAdmin) || (!a.OnlyUserView.HasValue || a.OnlyUserView.HasValue && !a.OnlyUserView.Value)).ToList();

                    if (!notifDetails.IsUserSuperAdmin)
                    {
                        var listCategs = await _usermanagementService.GetCategoriesForUserAsync(notifDetails.Username, notifDetails.Domain, notifDetails.IsAdmin, userId);

                        List<int> allWfTimestamps = new List<int>();
                        List<object> allSchedules = new List<object>();
                        List<int> scheduleIds = schedReps.Select(a => a.IdWF).ToList();
                        List<int> nonRepetitiveScheduleIds = schedNonReps.Select(a => a.TimestampId).ToList();
                        scheduleIds.AddRange(nonRepetitiveScheduleIds);
                        allWfTimestamps = await _wfManagementService.HasRightsOnTimestamp(scheduleIds, -1, userId, notifDetails.Username, notifDetails.Domain, notifDetails.IsAdmin);

                        allSchedules.AddRange(schedReps);
                        allSchedules.AddRange(schedNonReps);

                        for (int i = 0; i < allSchedules.Count; i++)
                        {
                            WorkflowScheduleDto currentRepetitiveSchedule = allSchedules[i] as WorkflowScheduleDto;
                            WorkflowStartParametersDto currentNonRepetitiveSchedule = allSchedules[i] as WorkflowStartParametersDto;

                            if (currentRepetitiveSchedule != null)
                            {
                                if (currentRepetitiveSchedule.GroupChild == userId)
                                {
                                    continue;
                                }

                                bool viewByAllUsers = !currentRepetitiveSchedule.OnlyUserView.GetValueOrDefault();

                                if (viewByAllUsers)
                                {
                                    if (listCategs?.Count > 0)
                                    {
                                        bool hasTimestamp = allWfTimestamps.Any(a => a == currentRepetitiveSchedule.IdWF);

                                        if (!hasTimestamp)
                                        {
                                            schedReps.Remove(currentRepetitiveSchedule);
                                        }
                                    }
                                    else
                                    {
                                        schedReps.Remove(currentRepetitiveSchedule);
                                    }
                                }
                            }

                            if (currentNonRepetitiveSchedule != null)
                            {
                                if (currentNonRepetitiveSchedule.IdGroupChild != userId)
                                {
                                    bool viewByAllUsers = !currentNonRepetitiveSchedule.OnlyUserView.GetValueOrDefault();

                                    if (viewByAllUsers)
                                    {
                                        if (listCategs?.Count > 0)
                                        {
                                            bool hasTimestamp = allWfTimestamps.Any(a => a == currentNonRepetitiveSchedule.TimestampId);

                                            if (!hasTimestamp)
                                            {
                                                schedNonReps.Remove(currentNonRepetitiveSchedule);
                                            }
                                        }
                                        else
                                        {
                                            schedNonReps.Remove(currentNonRepetitiveSchedule);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    return new OkObjectResult(schedNonReps.Count + schedReps.Count);
                }

                pendingActions += (await _approvalManagementService.GetTimestampsApproval(userId)).Count;

                pendingActions += (runningWf).Count();

                try {
                    List<Infrastructure.Models.Workflow.Workflow> allWaitingWFs = await _wfManagementService.GetWaitingForMoreInputParameters(notifDetails.Domain + "\\" + notifDetails.Username, userId);
                    Dictionary<bool, List<ApprovalActivity>> approvalActivityWf = await _wfManagementService.GetTimestampsApprovalFromActivity(userId);
                    Dictionary<bool, List<Tuple<ActivityApprovalDetailDto, Infrastructure.Models.Workflow.Workflow>>> appWithValuesWfs = await _wfManagementService.GetTimestampsApprovalWithValues(userId, null);
                    IEnumerable<ApprovalActivity> allApprovalFromActivityWfs = approvalActivityWf[true].Union(approvalActivityWf[false]);
                    IEnumerable<Tuple<ActivityApprovalDetailDto, Infrastructure.Models.Workflow.Workflow>> allApprovalWithValuesWfs = appWithValuesWfs[true].Union(appWithValuesWfs[false]);
                    string hidePersistStateSetting = await _clientsManagementService.GetClientSettingValue(notifDetails.ClientId, "Hide-PersistState");
                    bool showPersistState = hidePersistStateSetting?.ToLower() != "true";
                    List<WorkflowReportingDto> persistedwfs = new List<WorkflowReportingDto>();

                    if (showPersistState)
                    {
                        persistedwfs = await _reportingManagementService.GetPersistanceWorkflowReportingSummary(25, 0, ReportingSortColumnEnum.Date, false, false, true, null, null, notifDetails.Username, notifDetails.Domain, "", null, "", userId);
                        persistedwfs = persistedwfs.Where(x => x.Persisted && (!(!x.ExecStatus.Split(' ')[1].Contains("aborted") && !x.ExecStatus.Split(' ')[1].Contains("terminated") && !x.ExecStatus.Split(' ')[1].Contains("unhandled")) || x.ExecStatus.Split(' ')[1].Contains("exception"))).ToList();
                    }

                    List<Infrastructure.Models.Workflow.Workflow> persistedApprovalWfs = await _approvalManagementService.GetSpecialPersistedWorkflowsForStartedByUser(userId, Infrastructure.Models.Workflow.Workflow.WorkflowType.APP);
                    List<Infrastructure.Models.Workflow.Workflow> persistedApprovalWithValuesWfs = await _approvalManagementService.GetSpecialPersistedWorkflowsForStartedByUser(userId, Infrastructure.Models.Workflow.Workflow.WorkflowType.APPPARAM);
                    List<Infrastructure.Models.Workflow.Workflow> persistedWaitingForMoreValuesWfs = await _approvalManagementService.GetSpecialPersistedWorkflowsForStartedByUser(userId, Infrastructure.Models.Workflow.Workflow.WorkflowType.INITPARAM);
                    List<Infrastructure.Models.Workflow.Workflow> persistedSpecialWfs = persistedApprovalWfs.
                                                                        Union(persistedApprovalWithValuesWfs).
                                                                        Union(persistedWaitingForMoreValuesWfs).ToList();

                    persistedSpecialWfs = persistedSpecialWfs.Where(x => !runningWf.Any(r => r.Guid == x.Guid) &&
                                                                    !allWaitingWFs.Any(a => a.Guid == x.Guid) &&
                                                                    !allApprovalFromActivityWfs.Any(a => a.WfGuid == x.Guid) &&
                                                                    !allApprovalWithValuesWfs.Any(a => a.Item1.WfGuid == x.Guid)).ToList();

                    List<Infrastructure.Models.Workflow.Workflow> persistedUntilWfs = await _approvalManagementService.GetSpecialPersistedWorkflowsForStartedByUser(userId, Infrastructure.Models.Workflow.Workflow.WorkflowType.UNITL);

                    List<Infrastructure.Models.Workflow.Workflow> waitingForEventWfs = await _approvalManagementService.GetSpecialPersistedWorkflowsForStartedByUser(userId, Infrastructure.Models.Workflow.Workflow.WorkflowType.WAITINGEVENT);

                    pendingActions += (approvalActivityWf[true]).Count() + (appWithValuesWfs[true]).Count() + allWaitingWFs.Count() + persistedSpecialWfs.Count() + persistedwfs.Count() + persistedUntilWfs.Count() + waitingForEventWfs.Count();
                }
                catch { }

                return new OkObjectResult(pendingActions);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
#endif

        [HttpPost]
        [Route("GetTimestampsForCateg")]
        [Authorize]
        [ProducesResponseType(typeof(List<WorkflowTimestampDto>), 200)]
        [ProducesResponseType(typeof(List<WorkflowTimestampDto>), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> GetTimestampsForCateg([FromBody] CategoryUserVM catInfo)
        {
            try
            {
                if (catInfo == null)
                {
                    return BadRequest();
                }

                System.Diagnostics.Process p = System.Diagnostics.Process.GetCurrentProcess();
                System.Diagnostics.PerformanceCounter cpuCounter =
                    new System.Diagnostics.PerformanceCounter("Process", "% Processor Time", p.ProcessName);
                double cpu = cpuCounter.NextValue(); //Do not remove
                CheckCPUUsageAndSleepThread(cpuCounter);

                var timestampData = await _usermanagementService.GetTimestampsForCategAsync2((int)catInfo.CategoryId, (int)catInfo.UserId, catInfo.Username, catInfo.Domain, false, (bool)catInfo.IsAdmin, catInfo.GroupsByUser);
                return new OkObjectResult(timestampData);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet]
        [Route("GetWorkflowCategoryByWfId/{wfId}")]
        [Authorize]
        [ProducesResponseType(typeof(DAL.DtoLibrary.Database.Category), 200)]
        [ProducesResponseType(typeof(DAL.DtoLibrary.Database.Category), 404)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> GetWorkflowCategoryByWfId(int wfId)
        {
            var category = await _wfManagementService.GetWorkflowCategoryByWfId(wfId);

            if (category == null)
            {
                return NotFound();
            }

            return new OkObjectResult(category);
        }
    }
}
