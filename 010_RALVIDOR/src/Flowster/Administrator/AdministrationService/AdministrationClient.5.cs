/*
 * Exposes administration operations as methods of a ClientBase<IAdministration> proxy: traffic and
 * workflow reporting, persistence logs, workflow parameters and parameter groups, test values,
 * active votes, profiles, credential and LDAP checks, directory lookups, and group and user
 * creation. Every method passes its arguments unchanged to the IAdministration operation of the
 * same name on base.Channel and returns that call's result, so all validation, logic and storage
 * sit behind the service contract. Each operation comes as a blocking method and a Task-returning
 * Async method with the same parameters; only CreateUserGroupMapping has no Async form. Most calls
 * carry a tenantId and an opaque token that the proxy never reads; SerializeObject and the
 * credential and LDAP tests take neither. No state is kept here beyond the channel ClientBase
 * manages, so a call only works while the client is not closed, aborted or faulted.
 */
namespace RALVIDOR.Flowster.Administrator.AdministrationService {
    using System;
    public partial class AdministrationClient : System.ServiceModel.ClientBase<IAdministration>, IAdministration {
        
        /// <summary>
        /// Blocks until the service replies and returns its dictionary of DateTime keys to int
        /// values as deserialized. The two dates and the tenant go over the wire as given, so
        /// whether startDate may follow endDate is decided by the service. A transport error,
        /// timeout or service fault surfaces here as a WCF exception, not as an empty dictionary.
        /// </summary>
        public System.Collections.Generic.Dictionary<System.DateTime, int> GetTrafficLog(System.DateTime startDate, System.DateTime endDate, int tenantId, string token) {
            return base.Channel.GetTrafficLog(startDate, endDate, tenantId, token);
        }
        
        /// <summary>
        /// Returns the channel's Task directly without awaiting it. The caller therefore observes
        /// any fault or communication error when it awaits the Task, not when this method returns.
        /// Because the signature must match IAdministration, changing it here without changing the
        /// contract breaks compilation.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<System.DateTime, int>> GetTrafficLogAsync(System.DateTime startDate, System.DateTime endDate, int tenantId, string token) {
            return base.Channel.GetTrafficLogAsync(startDate, endDate, tenantId, token);
        }
        
        /// <summary>
        /// Forwards seventeen arguments by position. Several neighbouring parameters share a type,
        /// such as the three bools and the run of strings from userFilter to paramValue, so a
        /// reordering mistake would still compile and send values into the wrong slots. The
        /// nullable start and end filters pass null through unchanged. Page size and page number
        /// are not range-checked here, so whether page numbering starts at 0 or 1 is set by the
        /// service.
        /// </summary>
        public System.Collections.Generic.List<WorkflowReporting> WorkflowReportingSummary(int iPageSize, int iPageNumber, ReportingSortColumn sortCol, bool bShowApproval, bool bShowApprovalActivity, bool refreshRequired, System.Nullable<System.DateTime> workflowStartFilter, System.Nullable<System.DateTime> workflowEndFilter, string userFilter, string domain, string workflowNameFilter, string status, string trackingValue, int idGroupChild, string paramValue, int tenantID, string token) {
            return base.Channel.WorkflowReportingSummary(iPageSize, iPageNumber, sortCol, bShowApproval, bShowApprovalActivity, refreshRequired, workflowStartFilter, workflowEndFilter, userFilter, domain, workflowNameFilter, status, trackingValue, idGroupChild, paramValue, tenantID, token);
        }
        
        /// <summary>
        /// Task form of WorkflowReportingSummary with the identical seventeen-parameter list. The
        /// same positional ordering rule applies.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowReporting>> WorkflowReportingSummaryAsync(int iPageSize, int iPageNumber, ReportingSortColumn sortCol, bool bShowApproval, bool bShowApprovalActivity, bool refreshRequired, System.Nullable<System.DateTime> workflowStartFilter, System.Nullable<System.DateTime> workflowEndFilter, string userFilter, string domain, string workflowNameFilter, string status, string trackingValue, int idGroupChild, string paramValue, int tenantID, string token) {
            return base.Channel.WorkflowReportingSummaryAsync(iPageSize, iPageNumber, sortCol, bShowApproval, bShowApprovalActivity, refreshRequired, workflowStartFilter, workflowEndFilter, userFilter, domain, workflowNameFilter, status, trackingValue, idGroupChild, paramValue, tenantID, token);
        }
        
        /// <summary>
        /// Takes exactly the same seventeen parameters in the same order as
        /// WorkflowReportingSummary but calls a separate contract operation. The proxy adds nothing
        /// to tell the two apart, so the caller picks the operation. For example, identical
        /// arguments to both methods may produce different lists, depending on what each service
        /// operation reads.
        /// </summary>
        public System.Collections.Generic.List<WorkflowReporting> WorkflowReportingSummaryPersistance(int iPageSize, int iPageNumber, ReportingSortColumn sortCol, bool bShowApproval, bool bShowApprovalActivity, bool refreshRequired, System.Nullable<System.DateTime> workflowStartFilter, System.Nullable<System.DateTime> workflowEndFilter, string userFilter, string domain, string workflowNameFilter, string status, string trackingValue, int idGroupChild, string paramValue, int tenantID, string token) {
            return base.Channel.WorkflowReportingSummaryPersistance(iPageSize, iPageNumber, sortCol, bShowApproval, bShowApprovalActivity, refreshRequired, workflowStartFilter, workflowEndFilter, userFilter, domain, workflowNameFilter, status, trackingValue, idGroupChild, paramValue, tenantID, token);
        }
        
        /// <summary>
        /// Task form of the Persistance summary. Its arguments must line up with the blocking
        /// version one for one.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowReporting>> WorkflowReportingSummaryPersistanceAsync(int iPageSize, int iPageNumber, ReportingSortColumn sortCol, bool bShowApproval, bool bShowApprovalActivity, bool refreshRequired, System.Nullable<System.DateTime> workflowStartFilter, System.Nullable<System.DateTime> workflowEndFilter, string userFilter, string domain, string workflowNameFilter, string status, string trackingValue, int idGroupChild, string paramValue, int tenantID, string token) {
            return base.Channel.WorkflowReportingSummaryPersistanceAsync(iPageSize, iPageNumber, sortCol, bShowApproval, bShowApprovalActivity, refreshRequired, workflowStartFilter, workflowEndFilter, userFilter, domain, workflowNameFilter, status, trackingValue, idGroupChild, paramValue, tenantID, token);
        }
        
        /// <summary>
        /// Returns the byte array exactly as deserialized from the reply, without interpreting it.
        /// If the service returns no content the caller may receive null rather than an empty
        /// array, so callers should check before reading Length.
        /// </summary>
        public byte[] GetWFOutputs(string wfGuid, int tenantId, string token) {
            return base.Channel.GetWFOutputs(wfGuid, tenantId, token);
        }
        
        /// <summary>
        /// Task form of GetWFOutputs. The byte array is produced only once the whole reply has been
        /// received and deserialized.
        /// </summary>
        public System.Threading.Tasks.Task<byte[]> GetWFOutputsAsync(string wfGuid, int tenantId, string token) {
            return base.Channel.GetWFOutputsAsync(wfGuid, tenantId, token);
        }
        
        /// <summary>
        /// The workflow identifier travels as a plain string, so its format is checked, if at all,
        /// by the service. The returned status string is passed back verbatim.
        /// </summary>
        public string GetWorkflowStatus(string wfGuid, int tenantId, string token) {
            return base.Channel.GetWorkflowStatus(wfGuid, tenantId, token);
        }
        
        /// <summary>
        /// Task form of GetWorkflowStatus; the status is available when the Task completes.
        /// </summary>
        public System.Threading.Tasks.Task<string> GetWorkflowStatusAsync(string wfGuid, int tenantId, string token) {
            return base.Channel.GetWorkflowStatusAsync(wfGuid, tenantId, token);
        }
        
        /// <summary>
        /// Takes a reduced set of the summary filters, nine arguments in all. It has no paging, no
        /// user, domain, tracking, group or parameter filters, and no bShowApprovalActivity flag.
        /// It still forwards the arguments in the contract's order, with the nullable date filters
        /// passed through as given.
        /// </summary>
        public System.Collections.Generic.List<WorkflowReporting> WorkflowReportingSummaryForAnyUser(ReportingSortColumn sortCol, bool bShowApproval, bool refreshRequired, System.Nullable<System.DateTime> workflowStartFilter, System.Nullable<System.DateTime> workflowEndFilter, string workflowNameFilter, string status, int tenantId, string token) {
            return base.Channel.WorkflowReportingSummaryForAnyUser(sortCol, bShowApproval, refreshRequired, workflowStartFilter, workflowEndFilter, workflowNameFilter, status, tenantId, token);
        }
        
        /// <summary>
        /// Task form of the any-user summary with the same nine parameters.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowReporting>> WorkflowReportingSummaryForAnyUserAsync(ReportingSortColumn sortCol, bool bShowApproval, bool refreshRequired, System.Nullable<System.DateTime> workflowStartFilter, System.Nullable<System.DateTime> workflowEndFilter, string workflowNameFilter, string status, int tenantId, string token) {
            return base.Channel.WorkflowReportingSummaryForAnyUserAsync(sortCol, bShowApproval, refreshRequired, workflowStartFilter, workflowEndFilter, workflowNameFilter, status, tenantId, token);
        }
        
        /// <summary>
        /// Sends an int named WfTimestamp, not a DateTime, together with the tenant and token. The
        /// result is a list of the same WorkflowReporting type that the summary calls return.
        /// </summary>
        public System.Collections.Generic.List<WorkflowReporting> ExclusiveChecks(int WfTimestamp, int tenantId, string token) {
            return base.Channel.ExclusiveChecks(WfTimestamp, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowReporting>> ExclusiveChecksAsync(int WfTimestamp, int tenantId, string token) {
            return base.Channel.ExclusiveChecksAsync(WfTimestamp, tenantId, token);
        }
        
        /// <summary>
        /// Takes only a tenant id and no token, unlike most operations in this proxy. Any
        /// authorization for this call is therefore not driven by a token argument passed from
        /// here.
        /// </summary>
        public int GetReportingCount(int tenantId) {
            return base.Channel.GetReportingCount(tenantId);
        }
        
        /// <summary>
        /// Task form of GetReportingCount, also without a token.
        /// </summary>
        public System.Threading.Tasks.Task<int> GetReportingCountAsync(int tenantId) {
            return base.Channel.GetReportingCountAsync(tenantId);
        }
        
        /// <summary>
        /// Returns a single TopStat object for the tenant. It is a fresh instance deserialized from
        /// the reply.
        /// </summary>
        public TopStat TopStatistics(int tenantId, string token) {
            return base.Channel.TopStatistics(tenantId, token);
        }
        
        public System.Threading.Tasks.Task<TopStat> TopStatisticsAsync(int tenantId, string token) {
            return base.Channel.TopStatisticsAsync(tenantId, token);
        }
        
        /// <summary>
        /// The start and end times are nullable and sent as given, so a caller can pass null for
        /// either one. The bool result is whatever the service reports. A false value comes back as
        /// a normal return, while a transport or service failure throws instead.
        /// </summary>
        public bool UpdatePersistanceLogs(string workflowGUID, int userId, System.Nullable<System.DateTime> startTime, System.Nullable<System.DateTime> endTime, string status, int tenantId, string token) {
            return base.Channel.UpdatePersistanceLogs(workflowGUID, userId, startTime, endTime, status, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> UpdatePersistanceLogsAsync(string workflowGUID, int userId, System.Nullable<System.DateTime> startTime, System.Nullable<System.DateTime> endTime, string status, int tenantId, string token) {
            return base.Channel.UpdatePersistanceLogsAsync(workflowGUID, userId, startTime, endTime, status, tenantId, token);
        }
        
        /// <summary>
        /// The workflow GUID is sent as a string with no parsing here. A badly formed value reaches
        /// the service as is and comes back as a fault or an empty list, depending on the service.
        /// </summary>
        public System.Collections.Generic.List<PersistanceLog> GetPersistanceLogsByWFGuid(string wfGUID, int tenantId, string token) {
            return base.Channel.GetPersistanceLogsByWFGuid(wfGUID, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<PersistanceLog>> GetPersistanceLogsByWFGuidAsync(string wfGUID, int tenantId, string token) {
            return base.Channel.GetPersistanceLogsByWFGuidAsync(wfGUID, tenantId, token);
        }
        
        /// <summary>
        /// Returns the same DateTime-to-int dictionary shape as GetTrafficLog, but here both bounds
        /// are nullable. Passing null for start or end leaves that bound open to the service's
        /// interpretation.
        /// </summary>
        public System.Collections.Generic.Dictionary<System.DateTime, int> GetExecutedWfChart(System.Nullable<System.DateTime> start, System.Nullable<System.DateTime> end, int tenantId, string token) {
            return base.Channel.GetExecutedWfChart(start, end, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<System.DateTime, int>> GetExecutedWfChartAsync(System.Nullable<System.DateTime> start, System.Nullable<System.DateTime> end, int tenantId, string token) {
            return base.Channel.GetExecutedWfChartAsync(start, end, tenantId, token);
        }
        
        /// <summary>
        /// Sends both a numeric user id and a username. The proxy does not check that they refer to
        /// the same account, so a mismatched pair is forwarded unchanged.
        /// </summary>
        public TopStat TopStatisticsForUser(int userID, string username, int tenantId, string token) {
            return base.Channel.TopStatisticsForUser(userID, username, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<TopStat> TopStatisticsForUserAsync(int userID, string username, int tenantId, string token) {
            return base.Channel.TopStatisticsForUserAsync(userID, username, tenantId, token);
        }
        
        /// <summary>
        /// Per-user version of GetExecutedWfChart. It takes nullable bounds plus the same userID
        /// and username pair as TopStatisticsForUser, and the six arguments are forwarded in order.
        /// </summary>
        public System.Collections.Generic.Dictionary<System.DateTime, int> GetExecutedWfChartForUser(System.Nullable<System.DateTime> start, System.Nullable<System.DateTime> end, int userID, string username, int tenantId, string token) {
            return base.Channel.GetExecutedWfChartForUser(start, end, userID, username, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<System.DateTime, int>> GetExecutedWfChartForUserAsync(System.Nullable<System.DateTime> start, System.Nullable<System.DateTime> end, int userID, string username, int tenantId, string token) {
            return base.Channel.GetExecutedWfChartForUserAsync(start, end, userID, username, tenantId, token);
        }
        
        /// <summary>
        /// Moves a parameter group by id and reports the outcome as a bool. The proxy does not know
        /// the group's position, so a move past the last slot is handled, or refused, by the
        /// service.
        /// </summary>
        public bool MoveParameterGroupDown(int parameterGrpId, int tenantId, string token) {
            return base.Channel.MoveParameterGroupDown(parameterGrpId, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> MoveParameterGroupDownAsync(int parameterGrpId, int tenantId, string token) {
            return base.Channel.MoveParameterGroupDownAsync(parameterGrpId, tenantId, token);
        }
        
        /// <summary>
        /// Counterpart of MoveParameterGroupDown with the same parameters. The method name is
        /// spelled to match the IAdministration member it implements, so renaming it here alone
        /// breaks the interface implementation.
        /// </summary>
        public bool MoveParameterGroupUP(int parameterGrpId, int tenantId, string token) {
            return base.Channel.MoveParameterGroupUP(parameterGrpId, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> MoveParameterGroupUPAsync(int parameterGrpId, int tenantId, string token) {
            return base.Channel.MoveParameterGroupUPAsync(parameterGrpId, tenantId, token);
        }
        
        /// <summary>
        /// Sets one parameter's order value. It carries a tenant id but no token. Calling it once
        /// per parameter sends one message per call, while SetNewParameterOrderIndexes sends all
        /// changes together.
        /// </summary>
        public bool SetParameterOrderIndex(int iID, int iOrder, int tenantId) {
            return base.Channel.SetParameterOrderIndex(iID, iOrder, tenantId);
        }
        
        public System.Threading.Tasks.Task<bool> SetParameterOrderIndexAsync(int iID, int iOrder, int tenantId) {
            return base.Channel.SetParameterOrderIndexAsync(iID, iOrder, tenantId);
        }
        
        /// <summary>
        /// The whole dictionary of int-to-int pairs is serialized into a single request. For
        /// example, three reorderings cost one round trip here instead of three
        /// SetParameterOrderIndex calls. Because the dictionary is serialized at call time,
        /// changing it after the call does not affect what was sent.
        /// </summary>
        public bool SetNewParameterOrderIndexes(System.Collections.Generic.Dictionary<int, int> reorderedWfParams, int tenantId, string token) {
            return base.Channel.SetNewParameterOrderIndexes(reorderedWfParams, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> SetNewParameterOrderIndexesAsync(System.Collections.Generic.Dictionary<int, int> reorderedWfParams, int tenantId, string token) {
            return base.Channel.SetNewParameterOrderIndexesAsync(reorderedWfParams, tenantId, token);
        }
        
        /// <summary>
        /// Sends an XElement to the service and receives a list of parameter DTOs built from it.
        /// The XML is serialized into the message, so large elements increase the request size.
        /// This call takes no token.
        /// </summary>
        public System.Collections.Generic.List<WorkflowParameter_DTO> GetWorkflowParameters(System.Xml.Linq.XElement source, int tenantId) {
            return base.Channel.GetWorkflowParameters(source, tenantId);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowParameter_DTO>> GetWorkflowParametersAsync(System.Xml.Linq.XElement source, int tenantId) {
            return base.Channel.GetWorkflowParametersAsync(source, tenantId);
        }
        
        /// <summary>
        /// Sends a WorkflowTimestamp object and returns the service's bool outcome. The object is
        /// serialized when the call is made, so edits to it afterwards are not sent.
        /// </summary>
        public bool InsertParamters(WorkflowTimestamp timestamp, int tenantId, string token) {
            return base.Channel.InsertParamters(timestamp, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> InsertParamtersAsync(WorkflowTimestamp timestamp, int tenantId, string token) {
            return base.Channel.InsertParamtersAsync(timestamp, tenantId, token);
        }
        
        /// <summary>
        /// Looks parameters up by a numeric timestamp id rather than by XML, unlike
        /// GetWorkflowParameters. The returned list is a new deserialized collection.
        /// </summary>
        public System.Collections.Generic.List<WorkflowParameter_DTO> GetWorkflowParametersFromDB(int wftimestampID, int tenantId, string token) {
            return base.Channel.GetWorkflowParametersFromDB(wftimestampID, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowParameter_DTO>> GetWorkflowParametersFromDBAsync(int wftimestampID, int tenantId, string token) {
            return base.Channel.GetWorkflowParametersFromDBAsync(wftimestampID, tenantId, token);
        }
        
        /// <summary>
        /// Sends a whole list of parameter DTOs in one message. The service receives a serialized
        /// copy, so any ids or values it assigns are not written back into the caller's list
        /// objects.
        /// </summary>
        public bool CopyParameters(System.Collections.Generic.List<WorkflowParameter_DTO> paramList, int tenantId, string token) {
            return base.Channel.CopyParameters(paramList, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> CopyParametersAsync(System.Collections.Generic.List<WorkflowParameter_DTO> paramList, int tenantId, string token) {
            return base.Channel.CopyParametersAsync(paramList, tenantId, token);
        }
        
        /// <summary>
        /// The parameter is passed as a single string, not a DTO. Its expected content and format
        /// are defined by the service.
        /// </summary>
        public bool SaveParameter(string parameter, int tenantId, string token) {
            return base.Channel.SaveParameter(parameter, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> SaveParameterAsync(string parameter, int tenantId, string token) {
            return base.Channel.SaveParameterAsync(parameter, tenantId, token);
        }
        
        /// <summary>
        /// Sends the XML text to the service and gets back parameter DTOs, so the parsing happens
        /// on the service side. Malformed XML therefore comes back as a fault or an empty result
        /// rather than as a local XmlException. This call takes a token but no tenant id.
        /// </summary>
        public System.Collections.Generic.List<WorkflowParameter_DTO> DeserializeProfiles(string serializedXML, string token) {
            return base.Channel.DeserializeProfiles(serializedXML, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowParameter_DTO>> DeserializeProfilesAsync(string serializedXML, string token) {
            return base.Channel.DeserializeProfilesAsync(serializedXML, token);
        }
        
        /// <summary>
        /// Sends a list of strings and receives a string. No tenant id or token is sent, so the
        /// call is not tied to a tenant by this proxy.
        /// </summary>
        public string SerializeObject(System.Collections.Generic.List<string> dnsRecords) {
            return base.Channel.SerializeObject(dnsRecords);
        }
        
        public System.Threading.Tasks.Task<string> SerializeObjectAsync(System.Collections.Generic.List<string> dnsRecords) {
            return base.Channel.SerializeObjectAsync(dnsRecords);
        }
        
        /// <summary>
        /// Adds a virtual parameter described by the DTO and returns the service's bool outcome.
        /// Any identifier the service assigns is not copied back into the passed DTO.
        /// </summary>
        public bool InsertVirtualParameter(WorkflowParameter_DTO parameter, int tenantId, string token) {
            return base.Channel.InsertVirtualParameter(parameter, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> InsertVirtualParameterAsync(WorkflowParameter_DTO parameter, int tenantId, string token) {
            return base.Channel.InsertVirtualParameterAsync(parameter, tenantId, token);
        }
        
        /// <summary>
        /// Reads a list of ParameterLog entries for a workflow GUID given as a string. An unknown
        /// GUID is handled by the service, typically as an empty or null list.
        /// </summary>
        public System.Collections.Generic.List<ParameterLog> GetLogVirtualParameters(string wf_guid, int tenantId, string token) {
            return base.Channel.GetLogVirtualParameters(wf_guid, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<ParameterLog>> GetLogVirtualParametersAsync(string wf_guid, int tenantId, string token) {
            return base.Channel.GetLogVirtualParametersAsync(wf_guid, tenantId, token);
        }
        
        /// <summary>
        /// Same parameter list and result type as GetLogVirtualParameters but calls a different
        /// operation. Keep the two distinct when changing callers, because they are not
        /// interchangeable through this proxy.
        /// </summary>
        public System.Collections.Generic.List<ParameterLog> GetDisplayValues(string wf_guid, int tenantId, string token) {
            return base.Channel.GetDisplayValues(wf_guid, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<ParameterLog>> GetDisplayValuesAsync(string wf_guid, int tenantId, string token) {
            return base.Channel.GetDisplayValuesAsync(wf_guid, tenantId, token);
        }
        
        /// <summary>
        /// Sends the workflow GUID and the list of virtual parameter logs together in one request.
        /// The whole list is serialized at call time.
        /// </summary>
        public bool LogVirtualParameters(string wf_guid, System.Collections.Generic.List<ParameterLog> virtualParams, int tenantId, string token) {
            return base.Channel.LogVirtualParameters(wf_guid, virtualParams, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> LogVirtualParametersAsync(string wf_guid, System.Collections.Generic.List<ParameterLog> virtualParams, int tenantId, string token) {
            return base.Channel.LogVirtualParametersAsync(wf_guid, virtualParams, tenantId, token);
        }
        
        /// <summary>
        /// Like LogVirtualParameters but also sends an int timestamp ahead of the GUID. Argument
        /// order matters, so wf_timestamp comes first here.
        /// </summary>
        public bool LogActionParameters(int wf_timestamp, string wf_guid, System.Collections.Generic.List<ParameterLog> actionParams, int tenantId, string token) {
            return base.Channel.LogActionParameters(wf_timestamp, wf_guid, actionParams, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> LogActionParametersAsync(int wf_timestamp, string wf_guid, System.Collections.Generic.List<ParameterLog> actionParams, int tenantId, string token) {
            return base.Channel.LogActionParametersAsync(wf_timestamp, wf_guid, actionParams, tenantId, token);
        }
        
        /// <summary>
        /// Identifies the parameter to remove by passing the whole DTO rather than an id. Which DTO
        /// fields the service uses to match the stored row is decided on the service side.
        /// </summary>
        public bool DeleteVirtualParameter(WorkflowParameter_DTO paramToDelete, int tenantId, string token) {
            return base.Channel.DeleteVirtualParameter(paramToDelete, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteVirtualParameterAsync(WorkflowParameter_DTO paramToDelete, int tenantId, string token) {
            return base.Channel.DeleteVirtualParameterAsync(paramToDelete, tenantId, token);
        }
        
        /// <summary>
        /// Sends the edited DTO as a full object, so fields left at default values are sent too.
        /// The service decides whether those defaults overwrite stored data.
        /// </summary>
        public bool EditVirtualParameter(WorkflowParameter_DTO paramToEdit, int tenantId, string token) {
            return base.Channel.EditVirtualParameter(paramToEdit, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> EditVirtualParameterAsync(WorkflowParameter_DTO paramToEdit, int tenantId, string token) {
            return base.Channel.EditVirtualParameterAsync(paramToEdit, tenantId, token);
        }
        
        /// <summary>
        /// Insert, delete and update of test values all take the same ParameterTestValue shape.
        /// Each returns only a bool, so the caller learns success or failure but no new id.
        /// </summary>
        public bool InsertTestValue(ParameterTestValue paramTestValue, int tenantId, string token) {
            return base.Channel.InsertTestValue(paramTestValue, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> InsertTestValueAsync(ParameterTestValue paramTestValue, int tenantId, string token) {
            return base.Channel.InsertTestValueAsync(paramTestValue, tenantId, token);
        }
        
        /// <summary>
        /// Deletes by sending the full test value object. As with the other test value calls, a
        /// false result is returned normally rather than thrown.
        /// </summary>
        public bool DeleteTestValue(ParameterTestValue paramTestValue, int tenantId, string token) {
            return base.Channel.DeleteTestValue(paramTestValue, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteTestValueAsync(ParameterTestValue paramTestValue, int tenantId, string token) {
            return base.Channel.DeleteTestValueAsync(paramTestValue, tenantId, token);
        }
        
        /// <summary>
        /// Sends the full ParameterTestValue for an update. It is serialized at call time, so
        /// changes made to the object after the call are not sent.
        /// </summary>
        public bool UpdateTestValue(ParameterTestValue paramTestValue, int tenantId, string token) {
            return base.Channel.UpdateTestValue(paramTestValue, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> UpdateTestValueAsync(ParameterTestValue paramTestValue, int tenantId, string token) {
            return base.Channel.UpdateTestValueAsync(paramTestValue, tenantId, token);
        }
        
        /// <summary>
        /// Looks up a single test value by dependency id. The reply may be null when the service
        /// finds nothing, so callers should check before reading its fields.
        /// </summary>
        public ParameterTestValue GetTestValue(int dependencyID, int tenantId, string token) {
            return base.Channel.GetTestValue(dependencyID, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<ParameterTestValue> GetTestValueAsync(int dependencyID, int tenantId, string token) {
            return base.Channel.GetTestValueAsync(dependencyID, tenantId, token);
        }
        
        /// <summary>
        /// Returns every parameter group for a numeric timestamp id. The list is a fresh
        /// deserialized copy, so changing it locally does not change the service until
        /// UpdateParameterGroup is called.
        /// </summary>
        public System.Collections.Generic.List<WorkflowParameterGroup> GetWFParameterGroups(int timestampId, int tenantId, string token) {
            return base.Channel.GetWFParameterGroups(timestampId, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowParameterGroup>> GetWFParameterGroupsAsync(int timestampId, int tenantId, string token) {
            return base.Channel.GetWFParameterGroupsAsync(timestampId, tenantId, token);
        }
        
        /// <summary>
        /// Sends the whole group object for the update and returns the service's bool outcome.
        /// </summary>
        public bool UpdateParameterGroup(WorkflowParameterGroup grp, int tenantId, string token) {
            return base.Channel.UpdateParameterGroup(grp, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> UpdateParameterGroupAsync(WorkflowParameterGroup grp, int tenantId, string token) {
            return base.Channel.UpdateParameterGroupAsync(grp, tenantId, token);
        }
        
        /// <summary>
        /// Removes one group by its id. DeleteParameterGroupsByTimestampId removes groups in bulk
        /// by their timestamp instead.
        /// </summary>
        public bool DeleteParameterGroup(int grpId, int tenantId, string token) {
            return base.Channel.DeleteParameterGroup(grpId, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteParameterGroupAsync(int grpId, int tenantId, string token) {
            return base.Channel.DeleteParameterGroupAsync(grpId, tenantId, token);
        }
        
        /// <summary>
        /// Bulk removal keyed by timestamp id. A timestamp with no groups is handled by the
        /// service, and the proxy simply returns its bool.
        /// </summary>
        public bool DeleteParameterGroupsByTimestampId(int timestampId, int tenantId, string token) {
            return base.Channel.DeleteParameterGroupsByTimestampId(timestampId, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteParameterGroupsByTimestampIdAsync(int timestampId, int tenantId, string token) {
            return base.Channel.DeleteParameterGroupsByTimestampIdAsync(timestampId, tenantId, token);
        }
        
        /// <summary>
        /// Creation returns only a bool. Unlike CreateGroup, no new id comes back, so a caller that
        /// needs the id must read the groups again, for example with GetWFParameterGroups.
        /// </summary>
        public bool CreateParameterGroup(WorkflowParameterGroup grp, int tenantId, string token) {
            return base.Channel.CreateParameterGroup(grp, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> CreateParameterGroupAsync(WorkflowParameterGroup grp, int tenantId, string token) {
            return base.Channel.CreateParameterGroupAsync(grp, tenantId, token);
        }
        
        /// <summary>
        /// Records a vote for a timestamp id and account name, and sends the DateTime separately.
        /// The proxy does not check duplicates, so repeating the same vote relies on the service to
        /// reject or accept it.
        /// </summary>
        public bool InsertActiveVote(int idTimestamp, string samaccount, System.DateTime timestamp, int tenantId, string token) {
            return base.Channel.InsertActiveVote(idTimestamp, samaccount, timestamp, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> InsertActiveVoteAsync(int idTimestamp, string samaccount, System.DateTime timestamp, int tenantId, string token) {
            return base.Channel.InsertActiveVoteAsync(idTimestamp, samaccount, timestamp, tenantId, token);
        }
        
        /// <summary>
        /// Clears all votes for one timestamp id. A later GetActiveVotesCount for that id reflects
        /// whatever the service kept after clearing.
        /// </summary>
        public bool ClearActiveVotes(int idTimestamp, int tenantId, string token) {
            return base.Channel.ClearActiveVotes(idTimestamp, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> ClearActiveVotesAsync(int idTimestamp, int tenantId, string token) {
            return base.Channel.ClearActiveVotesAsync(idTimestamp, tenantId, token);
        }
        
        /// <summary>
        /// Returns the vote count as an int computed by the service. Pairing it with
        /// ClearActiveVotes and InsertActiveVote is up to the caller, since no state is cached
        /// here.
        /// </summary>
        public int GetActiveVotesCount(int idTimestamp, int tenantId, string token) {
            return base.Channel.GetActiveVotesCount(idTimestamp, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<int> GetActiveVotesCountAsync(int idTimestamp, int tenantId, string token) {
            return base.Channel.GetActiveVotesCountAsync(idTimestamp, tenantId, token);
        }
        
        /// <summary>
        /// Returns a bool for whether the given account has a vote recorded for the timestamp. Each
        /// call is a new request, and no result is cached here.
        /// </summary>
        public bool UserHasVote(int idTimestamp, string samaccount, int tenantId, string token) {
            return base.Channel.UserHasVote(idTimestamp, samaccount, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> UserHasVoteAsync(int idTimestamp, string samaccount, int tenantId, string token) {
            return base.Channel.UserHasVoteAsync(idTimestamp, samaccount, tenantId, token);
        }
        
        /// <summary>
        /// Returns vote DTOs for the timestamp id. It is a separate request from
        /// GetActiveVotesCount, so the list length and a count fetched earlier can differ if votes
        /// change between the calls.
        /// </summary>
        public System.Collections.Generic.List<WF_Timestamp_Active_Votes_DTO> GetVotersForTimestamp(int idTimestamp, int tenantId, string token) {
            return base.Channel.GetVotersForTimestamp(idTimestamp, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<WF_Timestamp_Active_Votes_DTO>> GetVotersForTimestampAsync(int idTimestamp, int tenantId, string token) {
            return base.Channel.GetVotersForTimestampAsync(idTimestamp, tenantId, token);
        }
        
        /// <summary>
        /// Sends a full WorkflowProfile and returns the service's bool outcome. Any id the service
        /// assigns is not copied back into the passed profile.
        /// </summary>
        public bool SaveProfile(WorkflowProfile profileToSave, int tenantId, string token) {
            return base.Channel.SaveProfile(profileToSave, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> SaveProfileAsync(WorkflowProfile profileToSave, int tenantId, string token) {
            return base.Channel.SaveProfileAsync(profileToSave, tenantId, token);
        }
        
        /// <summary>
        /// Filters profiles by workflow name and version, both given as strings. Matching rules
        /// such as case sensitivity belong to the service.
        /// </summary>
        public System.Collections.Generic.List<WorkflowProfile> GetProfilesForWorkflow(string wfName, string wfVersion, int tenantId, string token) {
            return base.Channel.GetProfilesForWorkflow(wfName, wfVersion, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowProfile>> GetProfilesForWorkflowAsync(string wfName, string wfVersion, int tenantId, string token) {
            return base.Channel.GetProfilesForWorkflowAsync(wfName, wfVersion, tenantId, token);
        }
        
        /// <summary>
        /// Fetches a single profile by id. The reply may be null when no profile matches, so
        /// callers should check it before use.
        /// </summary>
        public WorkflowProfile GetProfileById(int profileId, int tenantId, string token) {
            return base.Channel.GetProfileById(profileId, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<WorkflowProfile> GetProfileByIdAsync(int profileId, int tenantId, string token) {
            return base.Channel.GetProfileByIdAsync(profileId, tenantId, token);
        }
        
        /// <summary>
        /// Identifies the profile to delete by passing the whole object rather than an id.
        /// </summary>
        public bool DeleteProfile(WorkflowProfile profileToDelete, int tenantId, string token) {
            return base.Channel.DeleteProfile(profileToDelete, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteProfileAsync(WorkflowProfile profileToDelete, int tenantId, string token) {
            return base.Channel.DeleteProfileAsync(profileToDelete, tenantId, token);
        }
        
        /// <summary>
        /// Sends the full updated profile, and the service decides which fields it applies.
        /// </summary>
        public bool UpdateProfile(WorkflowProfile profileToUpdate, int tenantId, string token) {
            return base.Channel.UpdateProfile(profileToUpdate, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> UpdateProfileAsync(WorkflowProfile profileToUpdate, int tenantId, string token) {
            return base.Channel.UpdateProfileAsync(profileToUpdate, tenantId, token);
        }
        
        /// <summary>
        /// Returns all profiles for the tenant in one reply, with no paging. Message size therefore
        /// grows with the number of profiles.
        /// </summary>
        public System.Collections.Generic.List<WorkflowProfile> GetAllProfiles(int tenantId, string token) {
            return base.Channel.GetAllProfiles(tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowProfile>> GetAllProfilesAsync(int tenantId, string token) {
            return base.Channel.GetAllProfilesAsync(tenantId, token);
        }
        
        /// <summary>
        /// The account name and password are sent as ordinary message arguments, so how they are
        /// protected in transit depends on the binding configuration. The isMachineDomain flag and
        /// the ADDomain object are forwarded unchanged. No tenant id or token is sent.
        /// </summary>
        public bool ValidateCredentials(ADDomain selectedDomain, bool isMachineDomain, string samAccount, string password) {
            return base.Channel.ValidateCredentials(selectedDomain, isMachineDomain, samAccount, password);
        }
        
        public System.Threading.Tasks.Task<bool> ValidateCredentialsAsync(ADDomain selectedDomain, bool isMachineDomain, string samAccount, string password) {
            return base.Channel.ValidateCredentialsAsync(selectedDomain, isMachineDomain, samAccount, password);
        }
        
        /// <summary>
        /// Takes only a username and password, with no domain, tenant or token. It returns the
        /// service's bool verdict.
        /// </summary>
        public bool ValidateSimpleCredentials(string username, string password) {
            return base.Channel.ValidateSimpleCredentials(username, password);
        }
        
        public System.Threading.Tasks.Task<bool> ValidateSimpleCredentialsAsync(string username, string password) {
            return base.Channel.ValidateSimpleCredentialsAsync(username, password);
        }
        
        /// <summary>
        /// Returns a string for the tenant's LDAP endpoint as reported by the service. It is not
        /// parsed or checked as an address here.
        /// </summary>
        public string GetLDAPIP(int tenantId, string token) {
            return base.Channel.GetLDAPIP(tenantId, token);
        }
        
        public System.Threading.Tasks.Task<string> GetLDAPIPAsync(int tenantId, string token) {
            return base.Channel.GetLDAPIPAsync(tenantId, token);
        }
        
        /// <summary>
        /// Sends the LDAP host, port, SSL flag, account name and password for a connection test. No
        /// tenant or token is sent, and the port value is not range-checked here.
        /// </summary>
        public bool TestLDAPConnection(string username, string password, string fqdn, string host, int port, bool useSSL) {
            return base.Channel.TestLDAPConnection(username, password, fqdn, host, port, useSSL);
        }
        
        public System.Threading.Tasks.Task<bool> TestLDAPConnectionAsync(string username, string password, string fqdn, string host, int port, bool useSSL) {
            return base.Channel.TestLDAPConnectionAsync(username, password, fqdn, host, port, useSSL);
        }
        
        /// <summary>
        /// Returns a CustomDirectoryEntry deserialized from the reply. It is a different object
        /// from the one passed in, so properties loaded by the service appear only on the returned
        /// instance.
        /// </summary>
        public CustomDirectoryEntry LoadDirectoryEntryProperties(CustomDirectoryEntry customEntry, int tenantId, string token) {
            return base.Channel.LoadDirectoryEntryProperties(customEntry, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<CustomDirectoryEntry> LoadDirectoryEntryPropertiesAsync(CustomDirectoryEntry customEntry, int tenantId, string token) {
            return base.Channel.LoadDirectoryEntryPropertiesAsync(customEntry, tenantId, token);
        }
        
        /// <summary>
        /// Lists the children of the given entry. The entry is serialized into the request, so the
        /// service works on a copy.
        /// </summary>
        public System.Collections.Generic.List<CustomDirectoryEntry> GetDirectoryEntryChildren(CustomDirectoryEntry customEntry, int tenantId, string token) {
            return base.Channel.GetDirectoryEntryChildren(customEntry, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<CustomDirectoryEntry>> GetDirectoryEntryChildrenAsync(CustomDirectoryEntry customEntry, int tenantId, string token) {
            return base.Channel.GetDirectoryEntryChildrenAsync(customEntry, tenantId, token);
        }
        
        /// <summary>
        /// Starts a directory query from a path string with explicit credentials and a filter. It
        /// also sends the tenant and token, unlike TestLDAPConnection.
        /// </summary>
        public System.Collections.Generic.List<CustomDirectoryEntry> GetDirectoryEntries(string path, string username, string password, string filter, bool usessl, int tenantId, string token) {
            return base.Channel.GetDirectoryEntries(path, username, password, filter, usessl, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<CustomDirectoryEntry>> GetDirectoryEntriesAsync(string path, string username, string password, string filter, bool usessl, int tenantId, string token) {
            return base.Channel.GetDirectoryEntriesAsync(path, username, password, filter, usessl, tenantId, token);
        }
        
        /// <summary>
        /// The SearchScope value, which is Base, OneLevel or Subtree in System.DirectoryServices,
        /// is forwarded as is. It controls how deep under directoryEntry the service searches.
        /// </summary>
        public System.Collections.Generic.List<CustomDirectoryEntry> GetDirectoryEntriesByEntry(CustomDirectoryEntry directoryEntry, string filter, System.DirectoryServices.SearchScope sc, int tenantId, string token) {
            return base.Channel.GetDirectoryEntriesByEntry(directoryEntry, filter, sc, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<CustomDirectoryEntry>> GetDirectoryEntriesByEntryAsync(CustomDirectoryEntry directoryEntry, string filter, System.DirectoryServices.SearchScope sc, int tenantId, string token) {
            return base.Channel.GetDirectoryEntriesByEntryAsync(directoryEntry, filter, sc, tenantId, token);
        }
        
        /// <summary>
        /// Returns an int count for the filter under the entry. It is computed by the service, not
        /// from a list fetched earlier.
        /// </summary>
        public int GetEntriesCount(CustomDirectoryEntry directoryEntry, string filter, int tenantId, string token) {
            return base.Channel.GetEntriesCount(directoryEntry, filter, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<int> GetEntriesCountAsync(CustomDirectoryEntry directoryEntry, string filter, int tenantId, string token) {
            return base.Channel.GetEntriesCountAsync(directoryEntry, filter, tenantId, token);
        }
        
        /// <summary>
        /// Returns a bool for whether any entry matches. It uses the same entry and filter
        /// arguments as GetEntriesCount.
        /// </summary>
        public bool HasAnyEntries(CustomDirectoryEntry directoryEntry, string filter, int tenantId, string token) {
            return base.Channel.HasAnyEntries(directoryEntry, filter, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> HasAnyEntriesAsync(CustomDirectoryEntry directoryEntry, string filter, int tenantId, string token) {
            return base.Channel.HasAnyEntriesAsync(directoryEntry, filter, tenantId, token);
        }
        
        /// <summary>
        /// Sends the root GroupContainer and returns an int produced by the service. Unlike the
        /// parameter-group calls, this result is an int rather than a bool.
        /// </summary>
        public int CreateGroup(GroupContainer root, int tenantId, string token) {
            return base.Channel.CreateGroup(root, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<int> CreateGroupAsync(GroupContainer root, int tenantId, string token) {
            return base.Channel.CreateGroupAsync(root, tenantId, token);
        }
        
        /// <summary>
        /// Creates a single user from a GroupChild and returns the service's int result.
        /// CreateUsersToGroup sends several users in one call.
        /// </summary>
        public int CreateUser(GroupChild user, int tenantId, string token) {
            return base.Channel.CreateUser(user, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<int> CreateUserAsync(GroupChild user, int tenantId, string token) {
            return base.Channel.CreateUserAsync(user, tenantId, token);
        }
        
        /// <summary>
        /// Sends a group id with a whole list of users in one request and returns only a bool. The
        /// caller receives no per-user ids or results.
        /// </summary>
        public bool CreateUsersToGroup(int group_id, System.Collections.Generic.List<GroupChild> users, int tenantId, string token) {
            return base.Channel.CreateUsersToGroup(group_id, users, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> CreateUsersToGroupAsync(int group_id, System.Collections.Generic.List<GroupChild> users, int tenantId, string token) {
            return base.Channel.CreateUsersToGroupAsync(group_id, users, tenantId, token);
        }
        
        /// <summary>
        /// Returns nothing, so a failure reaches the caller only as an exception from the channel.
        /// There is no Async form of this method in the proxy.
        /// </summary>
        public void CreateUserGroupMapping(int id_user, int id_group, int tenantId, string token) {
            base.Channel.CreateUserGroupMapping(id_user, id_group, tenantId, token);
        }
    }
}
