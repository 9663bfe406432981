using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.RestApi.SwaggerConfig;
using RALVIDOR.Flowster.SchedulerManagementService.Helper;
using RALVIDOR.Flowster.SchedulerManagementService.Interfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ApiExplorer;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Scheduler;

namespace RALVIDOR.Flowster.RestApi.Controllers
{
    [Route("api/[controller]")]
    [Authorize]
    public class TaskScheduledController : Controller
    {
        #region Services

        private readonly ISchedulerManagementService _schedulerManagementService;

        #endregion

        public TaskScheduledController(ISchedulerManagementService schedulerManagementService)
        {
            _schedulerManagementService = schedulerManagementService;
        }

        /// <summary>
        /// Gets scheduled timestamps by from an FlowsterAdministration
        /// </summary>
        /// <param name="idGroupChild">service task's idGroup</param>
        /// <returns>Returns a IActionResult containing list of timestamps from the TimestampScheduleTable</returns>
        [HttpGet]
        [Route("GetTimestampsScheduled/{idGroupChild}")]
        [Authorize]
        [ProducesResponseType(typeof(List<WorkflowStartParametersDto>), 200)]
        [ProducesResponseType(typeof(List<WorkflowStartParametersDto>), 400)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> GetTimestampsScheduled(int idGroupChild)
        {
            try
            {
                if (idGroupChild < 0)
                {
                    return BadRequest();
                }
                var response = await _schedulerManagementService.GetTimestampsScheduled(idGroupChild);
                return new OkObjectResult(response);
            }
            catch (System.Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Gets scheduled only once timestamps by from an FlowsterAdministration
        /// </summary>
        /// <param name="idGroupChild">service task's idGroup</param>
        /// <returns>Returns a IActionResult containing list of once repetitive timestamps from the TimestampScheduleTable</returns>
        [HttpGet]
        [Route("GetTimestampsScheduledOnce/{idGroupChild}")]
        [Authorize]
        [ProducesResponseType(typeof(List<WorkflowStartParametersDto>), 200)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> GetTimestampsScheduledOnce(int idGroupChild)
        {
            try
            {
                var response = await _schedulerManagementService.GetTimestampsScheduledOnce(idGroupChild);
                return new OkObjectResult(response);
            }
            catch (System.Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
        
        /// <summary>
        /// Gets scheduled repetitive timestamps
        /// </summary>
        /// <returns>Returns an IActionResult containing the list of repetitive timestamps from the WKFScheduleTable</returns>
        [HttpGet]
        [Route("GetRepetitiveTimestampsScheduled")]
        [Authorize]
        [ProducesResponseType(typeof(List<WorkflowScheduleDto>), 200)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> GetRepetitiveTimestampsScheduled()
        {
            try
            {
                var response = await _schedulerManagementService.GetRepetitiveTimestampsScheduled();
                return new OkObjectResult(response);
            }
            catch (System.Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Gets all scheduled repetitive timestamps
        /// </summary>
        /// <returns>Returns an IActionResult containing the list of all repetitive timestamps from the WKFScheduleTable</returns>
        [HttpGet]
        [Route("GetRepetitiveTimestampsScheduledAll")]
        [Authorize]
        [ProducesResponseType(typeof(List<WorkflowScheduleDto>), 200)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> GetRepetitiveTimestampsScheduledAll()
        {
            try
            {
                var response = await _schedulerManagementService.GetRepetitiveTimestampsScheduledAll();
                return new OkObjectResult(response);
            }
            catch (System.Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Gets scheduled repetitive timestamp by its id
        /// </summary>
        /// <returns>Returns an IActionResult containing the repetitive timestamp from the WKFScheduleTable</returns>
        [HttpGet]
        [Route("GetRepetitiveTimestampScheduled/{scheduleId}/{schedulerType}")]
        [Authorize]
        [ProducesResponseType(typeof(WorkflowScheduleDto), 200)]
        [ProducesResponseType(typeof(WorkflowScheduleDto), 400)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> GetRepetitiveTimestampScheduled(int scheduleId, int schedulerType)
        {
            try
            {
                if (scheduleId < 0 || schedulerType < 0 || schedulerType > 5)
                {
                    return BadRequest();
                }
                SchedulerType schedulerTypeValue = (SchedulerType)schedulerType;
                var response = await _schedulerManagementService.GetRepetitiveTimestampScheduled(scheduleId, schedulerTypeValue);
                return new OkObjectResult(response);
            }
            catch (System.Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
        
        /// <summary>
        /// Gets scheduled once timestamps for group child
        /// </summary>
        /// <param name="groupChild">group child id</param>
        /// <param name="scheduleId">schedule id</param>
        /// <returns>Returns an IActionResult containing the list of once timestamps from the WKFScheduleTable</returns>
        [HttpGet]
        [Route("GetTimestampScheduledOnce/{groupChild}/{scheduleId}")]
        [Authorize]
        [ProducesResponseType(typeof(WorkflowStartParametersDto), 200)]
        [ProducesResponseType(typeof(WorkflowStartParametersDto), 400)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> GetTimestampScheduledOnce(int groupChild, int scheduleId)
        {
            try
            {
                if (scheduleId < 0)
                {
                    return BadRequest();
                }
                var response = await _schedulerManagementService.GetTimestampScheduledOnce(groupChild, scheduleId);
                return new OkObjectResult(response);
            }
            catch (System.Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Gets all scheduled timestamps by from an FlowsterAdministration
        /// </summary>
        /// <param name="filterTimestampId">group parent id</param>
        /// <returns>Returns a IActionResult containing list of all timestamps from the TimestampScheduleTable</returns>
        [HttpGet]
        [Route("GetTimestampsScheduledAll/{filterTimestampId?}")]
        [Authorize]
        [ProducesResponseType(typeof(List<WorkflowStartParametersDto>), 200)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> GetTimestampsScheduledAll(int? filterTimestampId)
        {
            try
            {
                var response = await _schedulerManagementService.GetTimestampsScheduledAll(filterTimestampId);
                return new OkObjectResult(response);
            }
            catch (System.Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Gets schedule parameters
        /// </summary>
        /// <param name="scheduledWfId">scheduled id</param>
        /// <returns>Returns IActionResult containing the list of paramaters of a sechedule</returns>
        [HttpGet]
        [Route("GetScheduleParameters/{scheduledWfId}")]
        [Authorize]
        [ProducesResponseType(typeof(List<Tuple<string, string, string>>), 200)]
        [ProducesResponseType(typeof(List<Tuple<string, string, string>>), 400)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> GetScheduleParameters(int scheduledWfId)
        {
            try
            {
                if (scheduledWfId < 0)
                {
                    return BadRequest();
                }
                var response = await _schedulerManagementService.GetScheduleParameters(scheduledWfId);
                return new OkObjectResult(response);
            }
            catch (System.Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Gets virtual schedule parameters
        /// </summary>
        /// <param name="scheduledWfId">scheduled id</param>
        /// <returns>Returns IActionResult containing the list of paramaters of a sechedule</returns>
        [HttpGet]
        [Route("GetVirtualScheduleParameters/{scheduledWfId}")]
        [Authorize]
        [ProducesResponseType(typeof(List<Tuple<string, string, string>>), 200)]
        [ProducesResponseType(typeof(List<Tuple<string, string, string>>), 400)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> GetVirtualScheduleParameters(int scheduledWfId)
        {
            try
            {
                if (scheduledWfId < 0)
                {
                    return BadRequest();
                }
                var response = await _schedulerManagementService.GetVirtualScheduleParameters(scheduledWfId);
                return new OkObjectResult(response);
            }
            catch (System.Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Gets last added schedule for repetitive timestamp
        /// </summary>
        /// <returns>Returns IActionResult containing the id of last added schedule for repetitive timestamp</returns>
        [HttpGet]
        [Route("GetLastRepetitiveScheduled")]
        [Authorize]
        [ProducesResponseType(typeof(int), 200)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> GetLastRepetitiveScheduled()
        {
            try
            {
                var response = await _schedulerManagementService.GetLastRepetitiveScheduled();
                return new OkObjectResult(response);
            }
            catch (System.Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Gets scheduled wf user
        /// </summary>
        /// <param name="tId">scheduled id</param>
        /// <returns>Returns IActionResult containing if scheduled wf has user, false otherwise</returns>
        [HttpGet]
        [Route("GetScheduledWFUser/{tId}")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> GetScheduledWFUser(int tId)
        {
            try
            {
                if (tId < 0)
                {
                    return BadRequest();
                }
                var response = await _schedulerManagementService.GetScheduledWFUser(tId);
                return new OkObjectResult(response);
            }
            catch (System.Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Sets scheduled wf user
        /// </summary>
        /// <param name="scheduleWFUserVM">Scheduled wf user view model</param>
        /// <returns>Returns IActionResult containing if scheduled wf is successfully inserted, false otherwise</returns>
        [HttpPost]
        [Route("SetScheduledWFUser")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> SetScheduledWFUser([FromBody] ScheduledWFUserVM scheduleWFUserVM)
        {
            try
            {
                if (scheduleWFUserVM == null)
                {
                    return BadRequest();
                }
                var response = await _schedulerManagementService.SetScheduledWFUser(scheduleWFUserVM);
                return new OkObjectResult(response);
            }
            catch (System.Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Update schedule once
        /// </summary>
        /// <param name="scheduleOnceVM">Schedule once view model</param>
        /// <returns>Returns IActionResult containing if schedule is successfully updated, false otherwise</returns>
        [HttpPost]
        [Route("UpdateScheduleOnce")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> UpdateScheduleOnce([FromBody] ScheduleOnceVM scheduleOnceVM)
        {
            try
            {
                if (scheduleOnceVM == null)
                {
                    return BadRequest();
                }
                var response = await _schedulerManagementService.UpdateScheduleOnce(scheduleOnceVM);
                return new OkObjectResult(response);
            }
            catch (System.Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
        
        /// <summary>
        /// Sets scheduled fallback
        /// </summary>
        /// <param name="scheduleWFUserVM">Scheduled fallback view model</param>
        /// <returns>Returns IActionResult containing if scheduled wf is successfully inserted, false otherwise</returns>
        [HttpPost]
        [Route("SetScheduledFallback")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> SetScheduledFallback([FromBody] ScheduledFallbackVM scheduleWFUserVM)
        {
            try
            {
                if (scheduleWFUserVM == null)
                {
                    return BadRequest();
                }
                var response = await _schedulerManagementService.SetScheduledFallback(scheduleWFUserVM);
                return new OkObjectResult(response);
            }
            catch (System.Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Updates minutely schedule
        /// </summary>
        /// <param name="scheduleUpdateVM">Schedule update view model for minutely</param>
        /// <returns>Returns IActionResult containing if schedule is successfully inserted, false otherwise</returns>
        [HttpPost]
        [Route("ScheduleMinutelyUpdate")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> ScheduleMinutelyUpdate([FromBody] ScheduleUpdateVM scheduleUpdateVM)
        {
            try
            {
                if (scheduleUpdateVM == null)
                {
                    return BadRequest();
                }
                var response = await _schedulerManagementService.ScheduleMinutelyUpdate(scheduleUpdateVM);
                return new OkObjectResult(response);
            }
            catch (System.Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
        
        /// <summary>
        /// Updates hourly schedule
        /// </summary>
        /// <param name="scheduleUpdateVM">Schedule update view model for hourly</param>
        /// <returns>Returns IActionResult containing if schedule is successfully inserted, false otherwise</returns>
        [HttpPost]
        [Route("ScheduleHourlyUpdate")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> ScheduleHourlyUpdate([FromBody] ScheduleUpdateVM scheduleUpdateVM)
        {
            try
            {
                if (scheduleUpdateVM == null)
                {
                    return BadRequest();
                }
                var response = await _schedulerManagementService.ScheduleHourlyUpdate(scheduleUpdateVM);
                return new OkObjectResult(response);
            }
            catch (System.Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
        
        /// <summary>
        /// Updates daily schedule
        /// </summary>
        /// <param name="scheduleUpdateVM">Schedule update view model for daily</param>
        /// <returns>Returns IActionResult containing if schedule is successfully inserted, false otherwise</returns>
        [HttpPost]
        [Route("ScheduleDailyUpdate")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> ScheduleDailyUpdate([FromBody] ScheduleUpdateVM scheduleUpdateVM)
        {
            try
            {
                if (scheduleUpdateVM == null)
                {
                    return BadRequest();
                }
                var response = await _schedulerManagementService.ScheduleDailyUpdate(scheduleUpdateVM);
                return new OkObjectResult(response);
            }
            catch (System.Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
        
        /// <summary>
        /// Updates weekly schedule
        /// </summary>
        /// <param name="scheduleUpdateWeeklyVM">Schedule update view model for weekly</param>
        /// <returns>Returns IActionResult containing if schedule is successfully inserted, false otherwise</returns>
        [HttpPost]
        [Route("ScheduleWeeklyUpdate")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> ScheduleWeeklyUpdate([FromBody] ScheduleUpdateWeeklyVM scheduleUpdateWeeklyVM)
        {
            try
            {
                if (scheduleUpdateWeeklyVM == null)
                {
                    return BadRequest();
                }
                var response = await _schedulerManagementService.ScheduleWeeklyUpdate(scheduleUpdateWeeklyVM);
                return new OkObjectResult(response);
            }
            catch (System.Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
        
        /// <summary>
        /// Updates monthly schedule
        /// </summary>
        /// <param name="scheduleUpdateVM">Schedule update view model for monthly</param>
        /// <returns>Returns IActionResult containing if schedule is successfully inserted, false otherwise</returns>
        [HttpPost]
        [Route("ScheduleMonthlyUpdate")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> ScheduleMonthlyUpdate([FromBody] ScheduleUpdateVM scheduleUpdateVM)
        {
            try
            {
                if (scheduleUpdateVM == null)
                {
                    return BadRequest();
                }
                var response = await _schedulerManagementService.ScheduleMonthlyUpdate(scheduleUpdateVM);
                return new OkObjectResult(response);
            }
            catch (System.Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
        
        /// <summary>
        /// Updates yearly schedule
        /// </summary>
        /// <param name="scheduleUpdateVM">Schedule update view model for yearly</param>
        /// <returns>Returns IActionResult containing if schedule is successfully inserted, false otherwise</returns>
        [HttpPost]
        [Route("ScheduleYearlyUpdate")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> ScheduleYearlyUpdate([FromBody] ScheduleUpdateVM scheduleUpdateVM)
        {
            try
            {
                if (scheduleUpdateVM == null)
                {
                    return BadRequest();
                }
                var response = await _schedulerManagementService.ScheduleYearlyUpdate(scheduleUpdateVM);
                return new OkObjectResult(response);
            }
            catch (System.Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Edits scheduled wf from administrator
        /// </summary>
        /// <param name="administratorUpdateSchedule">Administrator update schedule view model</param>
        /// <returns>Returns IActionResult containing if schedule is successfully updated, false otherwise</returns>
        [HttpPost]
        [Route("EditScheduledWorkflowFromAdministrator")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> EditScheduledWorkflowFromAdministrator([FromBody] AdministratorUpdateScheduleVM administratorUpdateSchedule)
        {
            try
            {
                if (administratorUpdateSchedule == null)
                {
                    return BadRequest();
                }
                var response = await _schedulerManagementService.EditScheduledWorkflowFromAdministrator(administratorUpdateSchedule);
                return new OkObjectResult(response);
            }
            catch (System.Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Stops scheduled wf 
        /// </summary>
        /// <param name="id">id that needs to be deactivated</param>
        /// <returns>Returns IActionResult containing if schedule is successfully stopped, false otherwise</returns>
        [HttpPost]
        [Route("StopScheduled")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> StopScheduled([FromBody] int id)
        {
            try
            {
                if (id < 0)
                {
                    return BadRequest();
                }
                var response = await _schedulerManagementService.StopScheduled(id);
                return new OkObjectResult(response);
            }
            catch (System.Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Schedule workflow 
        /// </summary>
        /// <param name="scheduleWorkflowVM">Schedule workflow view model</param>
        /// <returns>Returns IActionResult containing if schedule is successfully inserted, false otherwise</returns>
        [HttpPost]
        [Route("ScheduleWorkflow")]
        [Authorize]
        [ProducesResponseType(typeof(int), 200)]
        [ProducesResponseType(typeof(int), 400)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> ScheduleWorkflow([FromBody] ScheduleWorkflowVM scheduleWorkflowVM)
        {
            try
            {
                if (scheduleWorkflowVM == null)
                {
                    return BadRequest();
                }
                var response = await _schedulerManagementService.ScheduleWorkflow(scheduleWorkflowVM);
                return new OkObjectResult(response);
            }
            catch (System.Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Update schedule
        /// </summary>
        /// <param name="scheduleWorkflowVM">Schedule workflow view model</param>
        /// <returns>Returns IActionResult containing if schedule is successfully updated, false otherwise</returns>
        [HttpPost]
        [Route("UpdateScheduleWorkflow")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> UpdateScheduleWorkflow([FromBody] ScheduleWorkflowVM scheduleWorkflowVM)
        {
            try
            {
                if (scheduleWorkflowVM == null)
                {
                    return BadRequest();
                }
                var response = await _schedulerManagementService.UpdateScheduleWorkflow(scheduleWorkflowVM);
                return new OkObjectResult(response);
            }
            catch (System.Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
        
        /// <summary>
        /// Adds schedule parameters
        /// </summary>
        /// <param name="scheduleParametersVM">Schedule parameters view model</param>
        /// <returns>Returns IActionResult containing if parameters are successfully added, false otherwise</returns>
        [HttpPost]
        [Route("AddScheduleParameters")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> AddScheduleParameters([FromBody] ScheduleParametersVM scheduleParametersVM)
        {
            try
            {
                if (scheduleParametersVM == null)
                {
                    return BadRequest();
                }
                var response = await _schedulerManagementService.AddScheduleParameters(scheduleParametersVM);
                return new OkObjectResult(response);
            }
            catch (System.Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Assigns timestamp to schedule
        /// </summary>
        /// <param name="timestampId">id of the timestamp</param>
        /// <param name="scheduleId">id of the schedule</param>
        /// <returns>Returns IActionResult containing if schedule is successfully updated, false otherwise</returns>
        [HttpPost]
        [Route("AssignTimestampToSchedule")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> AssignTimestampToSchedule(int timestampId, int scheduleId)
        {
            try
            {
                if (timestampId < 0 || scheduleId < 0)
                {
                    return BadRequest();
                }
                var response = await _schedulerManagementService.AssignTimestampToSchedule(timestampId, scheduleId);
                return new OkObjectResult(response);
            }
            catch (System.Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Adds virtual schedule parameters
        /// </summary>
        /// <param name="scheduleParametersVM">Schedule parameters view model</param>
        /// <returns>Returns IActionResult containing if parameters are successfully added, false otherwise</returns>
        [HttpPost]
        [Route("AddVirtualScheduleParameters")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> AddVirtualScheduleParameters([FromBody] ScheduleParametersVM scheduleParametersVM)
        {
            try
            {
                if (scheduleParametersVM == null)
                {
                    return BadRequest();
                }
                var response = await _schedulerManagementService.AddVirtualScheduleParameters(scheduleParametersVM);
                return new OkObjectResult(response);
            }
            catch (System.Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Updates schedule parameters
        /// </summary>
        /// <param name="scheduleParametersVM">Schedule parameters view model</param>
        /// <returns>Returns IActionResult containing if parameters are successfully updated, false otherwise</returns>
        [HttpPost]
        [Route("UpdateScheduleParameters")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> UpdateScheduleParameters([FromBody] ScheduleParametersVM scheduleParametersVM)
        {
            try
            {
                if (scheduleParametersVM == null)
                {
                    return BadRequest();
                }
                var response = await _schedulerManagementService.UpdateScheduleParameters(scheduleParametersVM);
                return new OkObjectResult(response);
            }
            catch (System.Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Gets next schedule date and time
        /// </summary>
        /// <returns>Returns IActionResult containing date and time of next schedule</returns>
        [HttpPost]
        [Route("GetNextScheduleDateTime")]
        [Authorize]
        [ProducesResponseType(typeof(DateTime), 200)]
        [ProducesResponseType(typeof(DateTime), 400)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> GetNextScheduleDateTime([FromBody] WorkflowScheduleDto schedule)
        {
            if (schedule == null)
            {
                return BadRequest();
            }
            var response = await _schedulerManagementService.GetNextScheduleDateTime(schedule);
            return new OkObjectResult(response);
        }

        /// <summary>
        /// Gets schedule logs
        /// </summary>
        /// <param name="scheduleId">id of the schedule</param>
        /// <returns>Returns IActionResult containing information for schedule</returns>
        [HttpGet]
        [Route("GetScheduleLogs/{scheduleId}")]
        [Authorize]
        [ProducesResponseType(typeof(List<ScheduleLogDto>), 200)]
        [ProducesResponseType(typeof(List<ScheduleLogDto>), 400)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> GetScheduleLogs(int scheduleId)
        {
            try
            {
                if (scheduleId < 0)
                {
                    return BadRequest();
                }
                var response = await _schedulerManagementService.GetScheduleLogs(scheduleId);
                return new OkObjectResult(response);
            }
            catch (System.Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Gets schedules info for timestamp
        /// </summary>
        /// <param name="timestampId">id of the timestamp</param>
        /// <returns>Returns IActionResult containing information for schedule</returns>
        [HttpGet]
        [Route("GetSchedulesInfoForTimestamp/{timestampId}")]
        [Authorize]
        [ProducesResponseType(typeof(List<ScheduleInfoVM>), 200)]
        [ProducesResponseType(typeof(List<ScheduleInfoVM>), 400)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> GetSchedulesInfoForTimestamp(int timestampId)
        {
            try
            {
                if (timestampId < 0)
                {
                    return BadRequest();
                }
                var response = await _schedulerManagementService.GetSchedulesInfoForTimestamp(timestampId);
                return new OkObjectResult(response);
            }
            catch (System.Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Activates/deactivates scheduled workflow
        /// </summary>
        /// <returns>Returns IActionResult containing true or false for activating scheduled workflow</returns>
        [HttpPost]
        [Route("ActivateDeactivateScheduledWf")]
        public async Task<IActionResult> ActivateDeactivateScheduledWf([FromBody] ScheduledWfActivateVM model)
        {
            try
            {
                var response = await _schedulerManagementService.ActivateDeactivateScheduledWf(model);
                return new OkObjectResult(response);
            }
            catch (System.Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
        
    }

}
