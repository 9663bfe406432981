/*
 * Exposes the HTTP API under api/Agent that workflow execution agents call. Through it they fetch
 * pending and resumable work, store and read durable instances, and write tracking, approval,
 * persistence and workflow logs. They also read settings, global variables and repository files,
 * and send mail. Each action unpacks its request, usually a JSON body shaped as a tuple or
 * key/value pair, into positional arguments for the injected IAgentService and returns what that
 * service gives back, except where a comment below says otherwise. The controller itself imposes
 * no call order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.PlatformHealth.LoggingService.Services.Interfaces;
using RALVIDOR.Flowster.PlatformHealth.LoggingService.ViewModels;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Mail;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using Microsoft.AspNetCore.Mvc;

namespace PlatformHealth.LoggingService.Controllers
{

    /// <summary>
    /// The [controller] token becomes Agent, so each action's route is appended to api/Agent; for
    /// example this class answers POST api/Agent/GetPendingWorkflowTask.
    /// </summary>
    [Route("api/[controller]")]

    public class AgentController : Controller
    {
        /// <summary>
        /// The only dependency, set once by the constructor; every action delegates to it, so the
        /// service implementation decides the behavior of all endpoints here.
        /// </summary>
        private IAgentService _agentService;
        public AgentController(IAgentService agentService)
        {
            _agentService = agentService;
        }
       
        /// <summary>
        /// The body's Key is the agent machine name and its Value the runtime group id, e.g.
        /// {"Key":"HOST1","Value":3} for machine HOST1 in group 3; the service's int and byte array
        /// come back as one tuple.
        /// </summary>
        [HttpPost("GetPendingWorkflowTask")]
        public async Task<Tuple<int, byte[]>> GetPendingWorkflowTask([FromBody] KeyValuePair<string, int> agentRuntime)
        {
            string agentMachine = agentRuntime.Key;
            int runtimeGroupId = agentRuntime.Value;
            return await _agentService.GetPendingWorkflowTask(agentMachine, runtimeGroupId);
        }
        
        /// <summary>
        /// Items one to three of the body are machine name, runtime group id and runtime agent id
        /// in that order; swapping the two ints still binds and simply queries a different group
        /// and agent.
        /// </summary>
        [HttpPost("GetPendingResumeWorkflowTask")]
        public async Task<PendingResumeWorkflowVM> GetPendingResumeWorkflowTask([FromBody] Tuple<string, int, int> agentRuntime)
        {
            string agentMachine = agentRuntime.Item1;
            int runtimeGroupId = agentRuntime.Item2;
            int runtimeAgentId = agentRuntime.Item3;
            return await _agentService.GetPendingResumeWorkflowTask(agentMachine, runtimeGroupId, runtimeAgentId);
        }
        [HttpPost("SetDurableInstance")]
        public async Task<bool> SetDurableInstance([FromBody] SystemInstancesTable instance)
        {
            return await _agentService.setDurableInstance(instance);
        }

        /// <summary>
        /// No route parameter is declared, so id comes from the query string, as in GET
        /// api/Agent/GetSettingValueForUseStaticConnection?id=5; when it is absent id binds to 0.
        /// </summary>
        [HttpGet("GetSettingValueForUseStaticConnection")]
        public async Task<bool> GetSettingValueForUseStaticConnection(int id)
        {
            return await _agentService.GetSettingValueForUseStaticConnection(id);
        }

        /// <summary>
        /// The body is a single JSON string holding the workflow guid, not a JSON object.
        /// </summary>
        [HttpPost("GetDurableInstance")]
        public async Task<SystemInstancesTable> GetDurableInstance([FromBody] string wfGuid)
        {
            return await _agentService.getDurableInstance(wfGuid);
        }

        /// <summary>
        /// Like the action above, the body is a bare JSON string, here the machine name; the
        /// service's dictionary is returned as is.
        /// </summary>
        [HttpPost("GetAgentInfo")]
        public async Task<Dictionary<string, string>> GetAgentInfo([FromBody] string agentMachine)
        {
            return await _agentService.GetAgentInfo(agentMachine);
        }

        /// <summary>
        /// Here id is a path segment, e.g. GET api/Agent/GetUserIdentifierById/12.
        /// </summary>
        [HttpGet("GetUserIdentifierById/{id}")]
        public async Task<string> GetUserIdentifierById(int id)
        {
            return await _agentService.GetUserIdentifierById(id);
        }

        /// <summary>
        /// Route and verb sit in separate attributes, which routes the same as
        /// [HttpPost("GetCentralizedRepositoryFile")]; the body is the file's full name as a JSON
        /// string.
        /// </summary>
        [Route("GetCentralizedRepositoryFile")]
        [HttpPost]
        public async Task<byte[]> GetCentralizedRepositoryFile([FromBody] string fullName)
        {
            return await _agentService.GetCentralizedRepositoryFile( fullName);
        }

        /// <summary>
        /// The element names fullName and DateModified exist only at compile time; the runtime type
        /// is a plain list of two-element value tuples.
        /// </summary>
        [Route("GetCentralizedRepositoryFiles")]
        [HttpGet]
        public async Task<List<(string fullName,DateTime DateModified)>> GetCentralizedRepositoryFiles()
        {
            return await _agentService.GetCentralizedRepositoryFiles();
        }

        [HttpPost("UpdateTrackingItems")]
        public async Task<bool> UpdateTrackingItems([FromBody] WfTrackingInfo trackingInfo)
        {
            // Activity states are written before tracking items and only when the list has at
            // least one entry; a null body or null list makes the ?? fall back to false and skips
            // this step.
            if (trackingInfo?.ActivityStates?.Any() ?? false)
                await _agentService.UpdateActiviyStates(trackingInfo.Guid, trackingInfo.ActivityStates);
            await _agentService.UpdateTrackingItems(trackingInfo.UserId, trackingInfo.Guid, trackingInfo.Tracking, trackingInfo.FromDesigner);
            // Reports true whenever both awaited calls finish; an exception from either propagates
            // instead.
            return true;
        }
        
        [HttpPost("GetActiviyStates")]

        public async Task<List<ValueTuple<string, string, string>>> GetActiviyStates([FromBody] string guid)
        {
            var res = await _agentService.GetActiviyStates(guid);
            return res;
        }

        /// <summary>
        /// Item1 is the workflow guid and Item2 the list of three-string entries, the same shape
        /// GetActiviyStates returns, so a list read there can be posted back here.
        /// </summary>
        [HttpPost("UpdateActiviyStates")]

        public async Task<bool> UpdateActiviyStates([FromBody] ValueTuple<string, List<ValueTuple<string, string, string>>> activityStates)
        {
            var guid = activityStates.Item1;
            var states = activityStates.Item2;
            var res = await _agentService.UpdateActiviyStates(guid,states);
            return res;
        }

        /// <summary>
        /// The body is a bare JSON number with the timestamp id.
        /// </summary>
        [HttpPost("GetAllScriptsForTimestamp")]
        public async Task<List<Tuple<string, string, object>>> GetAllScriptsForTimestamp([FromBody] int timestampID)
        {
            var res = await _agentService.GetAllScriptsForTimestamp(timestampID);
            return res;
        }
        /// <summary>
        /// With [FromBody] the whole JSON array binds to Names; params only lets direct C# callers
        /// pass loose strings and has no effect over HTTP.
        /// </summary>
        [HttpPost("GetGlobalVariableValues")]
        public async Task<List<GvVariable>> GetGlobalVariableValues([FromBody] params string[] Names)
        {
            var res = _agentService.GetGlobalVariableValues(Names);
            return await res;
        }

        [HttpPost("GetGVAttributeValues")]
        public async Task<List<(string, string, string)>> GetGVAttributeValues([FromBody] params string[] names)
        {
            var res = _agentService.GetGVAttributeValues(names);
            return await res;
        }
        [HttpPost("GetEmailForAccount")]
        public async Task<string> GetEmailForAccount([FromBody] KeyValuePair<string, int> samaccountIdChild)
        {
            var res = _agentService.GetEmailForAccount(samaccountIdChild.Key, samaccountIdChild.Value);
            return await res;          
        }

        [HttpPost("GetEmailForAccountByDomain")]
        public async Task<string> GetEmailForAccountByDomain([FromBody] KeyValuePair<string, string> userDomain)
        {
            var res = _agentService.GetEmailForAccountByDomain(userDomain.Key, userDomain.Value);
            return await res;

        }
        /// <summary>
        /// The pair is reversed when forwarded: the body's Value, the start parameters, goes first
        /// and its Key string second.
        /// </summary>
        [HttpPost("SaveWorkflowStartParameters")]
        public async Task<bool> SaveWorkflowStartParameters([FromBody] KeyValuePair<string, WorkflowStartParametersDto> wfStartDetails)
        {
            var res = await _agentService.SaveWorkflowStartParameters(wfStartDetails.Value, wfStartDetails.Key);
            return res;
        }

        [HttpPost("SendMailToAddress")]
        public async Task<bool> SendMailToAddress([FromBody] Tuple<string, string, string> addressSubjectContent)
        {
            var res = _agentService.sendMail(addressSubjectContent.Item1, addressSubjectContent.Item2, addressSubjectContent.Item3);
            return await res;
        }

        [HttpPost("SendMailWithTranslations")]
        public async Task<bool> SendMailWithTranslations([FromBody] SendMailWithTranslationsModel model)
        {
            return await _agentService.SendMailWithTranslations(model);
        }

        /// <summary>
        /// Item1 is the int and Item2 and Item3 are nullable flags forwarded as given, so null can
        /// reach the service for either flag.
        /// </summary>
        [HttpPost("ChangeNotifiedByMailForWf")]
        public async Task<bool> ChangeNotifiedByMailForWf([FromBody] Tuple<int, bool?, bool?> notifyGuidWfExp)
        {
            var res = _agentService.ChangeNotifiedByMailForWf(notifyGuidWfExp.Item1, notifyGuidWfExp.Item2, notifyGuidWfExp.Item3);
            return await res;
        }

        /// <summary>
        /// Posted without a body; the action takes no input.
        /// </summary>
        [HttpPost("GetRoles")]
        public async Task<List<Role>> GetRoles()
        {
            var res = _agentService.GetRoles();
            return await res;
        }

        /// <summary>
        /// Item1 is the guid, Item2 an ApprovalLog whose fields are spread into separate arguments,
        /// and Item3 the flag passed between IsSequential and the day count.
        /// </summary>
        [HttpPost("WriteApprovalLog")]
        public async Task<bool> WriteApprovalLog([FromBody] Tuple<Guid, ApprovalLog, bool> guidLogApproved )
        {
            // NumberOfDays is turned into an int through its text form, e.g. 30 becomes "30" and
            // then 30; int.Parse throws if that text is not a whole number in Int32 range, and the
            // request then fails.
            var res = _agentService.WriteApprovalLog(guidLogApproved.Item1, guidLogApproved.Item2.RoleId,
                guidLogApproved.Item2.GroupChildId, guidLogApproved.Item2.ApprovalDetailId,
                guidLogApproved.Item2.ApprovalType, guidLogApproved.Item2.Status,
                guidLogApproved.Item2.DenyComment, guidLogApproved.Item2.IsSequential, guidLogApproved.Item3,
                int.Parse(guidLogApproved.Item2.NumberOfDays.ToString()), guidLogApproved.Item2.DenyAction);
            return await res;
        }

        [HttpPost("InsertApprovalFromActivity")]
        public async Task<int> InsertApprovalFromActivity([FromBody] KeyValuePair<string, ActivityApprovalDetail> guidDetail)
        {
            var res = await _agentService.InsertApprovalFromActivity(guidDetail.Key, guidDetail.Value);
            return res;
        }

        /// <summary>
        /// The six items go to the service in order: two string lists, two nullable flags, an int
        /// and a flag.
        /// </summary>
        [HttpPost("InsertApprovalActivityRole")]
        public async Task<int> InsertApprovalActivityRole([FromBody] Tuple<List<string>, List<string> , bool?, bool?, int, bool> data)
        {
            var res = _agentService.InsertApprovalActivityRole(data.Item1, data.Item2, data.Item3, data.Item4, data.Item5, data.Item6);
            return await res;
        }

        /// <summary>
        /// View model fields are forwarded positionally; LogWorkflow below reaches the same service
        /// call from a differently shaped body.
        /// </summary>
        [HttpPost("UpdateWorkflowLog")]
        public async Task<bool> UpdateWorkflowLog([FromBody] WorkflowLogVM data)
        {
            var res = _agentService.UpdateWorkflowLog(data.UserId, data.Guid, data.WorkflowData, data.EndDate, data.ErrorMessage, data.WfStateEnum, data.WorkflwoStartParameters);
            return await res;
        }

        /// <summary>
        /// Positional: a string, an int, two optional dates that may be null, and a string.
        /// </summary>
        [HttpPost("UpdatePersistanceLogs")]
        public async Task<bool> UpdatePersistanceLogs([FromBody] Tuple<string,int,DateTime?,DateTime?,string> data)
        {
            var res = _agentService.UpdatePersistanceLogs(data.Item1, data.Item2, data.Item3, data.Item4, data.Item5);
            return await res;
        }

        /// <summary>
        /// The byte array is the pair's Key, so in JSON it travels as the Key property, encoded as
        /// a base64 string.
        /// </summary>
        [HttpPost("SetWorkflowOutputs")]
        public async Task<bool> SetWorkflowOutputs([FromBody] KeyValuePair<byte[],string> data)
        {
            var res = _agentService.SetWorkflowOutputs(data.Key,data.Value);
            return await res;
        }
        
        /// <summary>
        /// all comes from the path and the guid from the body, e.g. POST
        /// api/Agent/DeleteDurableInstance/true with body "guid-text".
        /// </summary>
        [HttpPost("DeleteDurableInstance/{all}")]

        public async Task<bool> DeleteDurableInstance([FromBody] string wfGuid, bool all)
        {
            var res = _agentService.DeleteDurableInstance(wfGuid, all);
            return await res;
        }

        [HttpPost("InsertWorkflowLog")]
        public async Task<bool> InsertWorkflowLog([FromBody] WfLog log)
        {
            var res = _agentService.InsertWorkflowLog(log);
            return await res;
        }

        /// <summary>
        /// Key is the display name id and Value the flag passed as the service's second argument.
        /// </summary>
        [HttpPost("GetWorkflowsTimestampsByDisplayNameID")]
        public async Task<List<WfTimestamp>> GetWorkflowsTimestampsByDisplayNameID([FromBody] KeyValuePair<int, bool> data)

        {
            var res = _agentService.GetWorkflowsTimestampsByDisplayNameID(data.Key, data.Value);
            return await res;
        }

        /// <summary>
        /// The only synchronous action; it takes no input despite being a POST and returns the
        /// service's path string.
        /// </summary>
        [HttpPost("GetStoragePath")]
        public string GetStoragePath()
        {
            var res = _agentService.GetStoragePath();
            return res;
        }

        /// <summary>
        /// Two C# methods share the name UpdatePendingWorkflow; their attribute routes tell them
        /// apart, so this one answers UpdatePendingWorkflow and the overload below answers
        /// UpdatePendingWorkflowBookmark.
        /// </summary>
        [HttpPost("UpdatePendingWorkflow")]
        public async Task<bool> UpdatePendingWorkflow([FromBody] Tuple<string, int, bool, int> data)
        {
            var res = await _agentService.UpdatePendingWorkflow(data.Item1, data.Item2, data.Item3, data.Item4);
            return res;
        }

        [HttpPost("ClearPendingWorkflowData")]
        public async Task<bool> ClearPendingWorkflowData([FromBody]string wfGuid)
        {
            var res = await _agentService.ClearPendingWorkflowData(wfGuid);
            return res;
        }

        [HttpPost("UpdatePendingWorkflowBookmark")]
        public async Task<bool> UpdatePendingWorkflow([FromBody] Tuple<string, string> data)
        {
            var res = await _agentService.UpdatePendingWorkflowBookmark(data.Item1, data.Item2);
            return res;
        }

        /// <summary>
        /// The whole three-string tuple goes to the service unopened, so the meaning of each item
        /// is settled there; the C# method name differs from its route.
        /// </summary>
        [HttpPost("ResumePendingWorkflowBookmark")]
        public async Task<bool> ResumePendingWorkflow([FromBody] Tuple<string, string, string> data)
        {
            var res = await _agentService.ResumePendingWorkflowBookmark(data);
            return res;
        }

        /// <summary>
        /// The token arrives as a bare JSON string and the service's bool is returned unchanged.
        /// </summary>
        [HttpPost("ValidateEventToken")]
        public async Task<bool> ValidateEventToken([FromBody] string token)
        {
            var res = await _agentService.ValidateEventToken(token);
            return res;
        }

        [HttpPost("UpdateWorkflowStateEnum")]
        public async Task<bool> UpdateWorkflowStateEnum([FromBody] Tuple<string, WorkflowStateEnum> data)
        {
            var res = await _agentService.UpdateWorkflowStateEnum(data.Item1, data.Item2);
            return res;
        }

        [HttpPost("DeletePendingWorkflow")]
        public async Task<bool> DeletePendingWorkflow([FromBody] string wfguid)
        {
            var res = await _agentService.DeletePendingWorkflow(wfguid);
            return res;
        }

        /// <summary>
        /// isFromDesigner is declared nullable, yet it is a required segment of the route template,
        /// so a request without that segment does not reach this action.
        /// </summary>
        [HttpPost("GetCleanSource/{isFromDesigner}")]
        public async Task<string> GetCleanSource([FromBody] int timestampId, bool? isFromDesigner)
        {
            var res = await _agentService.GetCleanSource(timestampId, isFromDesigner);
            return res;
        }

        [HttpPost("WriteLastScore")]
        public async Task<bool> WriteLastScore([FromBody] Tuple<int,  float> data)
        {
            var res = await _agentService.WriteLastScore(data.Item1,data.Item2);
            return res;
        }

        /// <summary>
        /// Same Key/Value body as GetPendingWorkflowTask; each result entry pairs a workflow guid
        /// with its stored data.
        /// </summary>
        [HttpPost("GetWorkflowsThatRequiresStop")]
        public async Task<List<(string guid, byte[] workflowData)>> GetWorkflowsThatRequiresStop([FromBody] KeyValuePair<string,int> agentRuntime)
        {
            string agentMachine = agentRuntime.Key;
            int runtimeGroupId = agentRuntime.Value;
            var res = await _agentService.WorkflowsThatRequiresStop(agentMachine, runtimeGroupId);
            return res;
        }

        [HttpGet("GetCentralizedRepositoryPath")]
        public async Task<string> GetCentralizedRepositoryPath()
        {
            var res = await _agentService.GetCentralizedRepositoryPath();
            return res;
        }

        [HttpGet("GetNotificationSettings")]
        public async Task<NotificationSettingsVM> GetNotificationSettingsAsync()
        {
            var res = await _agentService.GetNotificationSettingsAsync();
            return res;
        }

        [HttpPost("GetWorkflowsStartedByAgent")]
        public async Task<List<string>> GetWorkflowsStartedByAgent([FromBody] int runtimeBindingId)
        {
            var res = await _agentService.GetWorkflowsStartedByAgent(runtimeBindingId);
            return res;  
        }

        [HttpPost("TerminateWorkflow")]
        public async Task<bool> TerminateWorkflow([FromBody] string guid)
        {
            var res = await _agentService.TerminateWorkflow(guid);
            return res;
        }

        /// <summary>
        /// The body binds to a named value tuple; Item1 and Item2 are the same elements as
        /// runtimeGroupId and runtimeAgentId.
        /// </summary>
        [HttpPost("GetAgentLoggingInfo")]
        public async Task<Tuple<string, DateTime, string, bool>> GetAgentLoggingInfo([FromBody] (int runtimeGroupId, int runtimeAgentId) data)
        {
            var res = await _agentService.GetAgentLoggingInfo(data.Item1, data.Item2);
            return res;
        }

        [HttpPost("UpdatePendingWorkflowAgent")]
        public async Task<bool> UpdatePendingWorkflowAgent([FromBody] Tuple<string, bool,int> data)
        {
            return await _agentService.UpdatePendingWorkflowAgent(data.Item1, data.Item2, data.Item3);
        }

        /// <summary>
        /// Item2 is the list of parameter view models; the string, int and flag around it are
        /// forwarded in order.
        /// </summary>
        [HttpPost("LogParameters")]
        public async Task<bool> LogParameters([FromBody] Tuple<string, List<ParameterLogVM>, int,bool> data)
        {
            var res = await _agentService.LogParameters(data.Item1, data.Item2, data.Item3, data.Item4);
            return res;
        }

        // The routes below are the execution agent's calls that had no route here; each takes
        // the body the agent sends.

        /// <summary>The agent's (workflow guid, state as int) when an idle workflow is suspended.</summary>
        [HttpPost("UpdateWorkflowStatus")]
        public async Task<bool> UpdateWorkflowStatus([FromBody] Tuple<string, int> data)
        {
            // The int is cast straight to WorkflowStateEnum; C# accepts any int in such a cast,
            // even one with no named member, so the value reaches the service unchecked.
            return await _agentService.UpdateWorkflowStateEnum(data.Item1, (WorkflowStateEnum)data.Item2);
        }

        /// <summary>
        /// The agent's (start parameters, workflow guid, start, end, message, state, reason): the
        /// end of a run written to the workflow log, as UpdateWorkflowLog writes it.
        /// </summary>
        [HttpPost("LogWorkflow")]
        public async Task<bool> LogWorkflow([FromBody] ValueTuple<WorkflowStartParametersDto, string, DateTime?, DateTime, string, WorkflowStateEnum, string> data)
        {
            // Mapped by position: IdGroupChild from the start parameters fills the user id
            // argument, Item2 the guid, Item5 the workflow data argument, Item4 the end date,
            // Item7 the error message argument, Item6 the state, and null the start parameters.
            return await _agentService.UpdateWorkflowLog(data.Item1.IdGroupChild, data.Item2, data.Item5, data.Item4, data.Item7, data.Item6, null);
        }

        /// <summary>The wait-for-input mail to one assigned user; the agent reads a status code.</summary>
        [HttpPost("SendMailNotificationWithTranslations")]
        public async Task<System.Net.HttpStatusCode> SendMailNotificationWithTranslations([FromBody] SendMailWithTranslationsModel model)
        {
            // The enum is the action's return value, so it travels in the response body as a
            // number, 200 or 500, while the HTTP status of the response itself is 200 whenever the
            // call completes.
            return await _agentService.SendMailWithTranslations(model) ? System.Net.HttpStatusCode.OK : System.Net.HttpStatusCode.InternalServerError;
        }
    }
}
