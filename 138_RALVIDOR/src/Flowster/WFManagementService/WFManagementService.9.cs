using RALVIDOR.Helpers;
using RALVIDOR.Exceptions;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Timers;
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.ClientsManagementService.Interfaces;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.EmailManagementService.Interfaces;
using RALVIDOR.Flowster.EventingManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ApprovalRolesManagementService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.PermissionsManagementService.Interfaces;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
using RALVIDOR.Flowster.SchedulerManagementService.Interfaces;
using RALVIDOR.Flowster.TenantsManagementService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.WebserviceManagementService.Interfaces;
using System.Xml.Serialization;
using System.Text.RegularExpressions;

using RestApiInfrastructure = RALVIDOR.Flowster.RestApi.Infrastructure;
namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {
        /// <summary>
        /// Decodes a run's stored parameter bytes into name/value strings for the log view. Binary
        /// data is read directly and XML data goes through the legacy path. Any other failure is
        /// logged and rethrown.
        /// </summary>
        public async Task<Dictionary<string, string>> GetDeserializedParametersForLog(WfLog log, byte[] binaryParameters)
        {
            Dictionary<string, string> output = new Dictionary<string, string>();

            try
            {
                // Asking for an exception on XML content sends older XML-serialized parameters to
                // the catch below instead of returning a result.
                Dictionary<string, object> paramsFromRun = Serialization.DeserializeObject<Dictionary<string, object>>(binaryParameters, false, true, throwExceptionIfXMLDeserialization: true);
                output = await GetOutputParametersLog(paramsFromRun, log);
            }
            catch (XMLSerializationDeprecatedException ex)
            {
                // Older parameters are stored as XML text. The bytes are read as UTF-8, passed to
                // the legacy deserializer, then formatted the same way as the binary path.
                Dictionary<string, object> paramsFromRun = (Dictionary<string, object>)await _parametersManagementService.DeserializeOldParameters(new DeserializeOldTypeVM() { ToType = typeof(Dictionary<string, object>), XML = System.Text.Encoding.UTF8.GetString(binaryParameters) });
                output = await GetOutputParametersLog(paramsFromRun, log);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetDeserializedParametersForLog()", ex);
                throw ex;
            }

            return output;
        }

        /// <summary>
        /// Returns the matrix splitter from workflow arguments
        /// </summary>
        /// <param name="workflowId"></param>
        /// <param name="argName"></param>
        /// <returns></returns>
        private string GetMatrixSeparator(int workflowId, string argName)
        {
            try
            {
                // The workflow id is matched against IdWfTimestamp, and the first parameter with
                // this name is used.
                var parameter = _flowsterContext.WfParameter.Include(wp => wp.WfParameterConfig).FirstOrDefault(a => a.IdWfTimestamp == workflowId && a.Name == argName);
                if (parameter != null)
                {
                    var config = parameter.WfParameterConfig.FirstOrDefault(a => a.Name.Equals("MatrixSeparator"));
                    if (config != null)
                    {
                        return config.Value;
                    }
                }
                // Comma is the fallback when the parameter or its MatrixSeparator config is
                // missing. The config name match is case-sensitive.
                return ",";
            }
            catch (Exception ex)
            {
                _loggingService.LogException("GetMatrixSeparator()", ex);
                throw ex;
            }
        }

        #region Reporting

        /// <summary>
        /// Return tracking data for a workflow by guid
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public async Task<List<KeyValuePair<string, DateTime>>> GetWorkflowTracking(string guid, int? skip, int? take)
        {
            try
            {
                Dictionary<string, string> output = new Dictionary<string, string>();
                //get the tracking fro the workflow
                var tracking = await _flowsterContext.WfTrackingItem.FirstOrDefaultAsync(wt => wt.WfGuid == guid);
                //being there the tracking, prepare only the part to the list display.
                if (tracking != null)
                {
                    var temp = _flowsterContext.WfTrackingItemValue
                        .Where(x => x.IdWfTrackingItem == tracking.Id)
                        .OrderBy(x => x.Timestamp);

                    // Held as IQueryable because Skip and Take return IQueryable, which cannot be
                    // assigned back to the ordered type of temp. Ordering before paging keeps
                    // pages stable between calls.
                    IQueryable<WfTrackingItemValue> paged = temp;
                    // A null skip or take leaves that bound off, so both null returns every value.
                    if (skip.HasValue)
                    {
                        paged = paged.Skip(skip.Value);
                    }
                    if (take.HasValue)
                    {
                        paged = paged.Take(take.Value);
                    }

                    return await paged.Select(s => new KeyValuePair<string, DateTime>(s.Value, s.Timestamp)).ToListAsync();
                }

                // An unknown guid yields an empty list rather than null.
                return new List<KeyValuePair<string, DateTime>>();
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetWorkflowTracking()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Get the log details of the selected log, for the open reporting tile
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public async Task<ReportingDataDto> GetReportingDataPaged(string guid, int pageIndex, int pageSize)
        {
            Dictionary<string, string> output = new Dictionary<string, string>();
            WfLog log = await _flowsterContext.WfLog.FirstOrDefaultAsync(wl => wl.WfGuid == guid);
            WfTrackingItem tracking = await _flowsterContext.WfTrackingItem.FirstOrDefaultAsync(wt => wt.WfGuid == guid);
            // log and user are read outside the try. A guid without a WfLog row, or a log whose
            // user is not found, throws to the caller instead of returning partial data.
            int? approvalDetailsId = log.IdApprovalDetail;
            var timestamp = await GetWorkflowTimestamp(log.IdWfTimestamp, true);
            //get user
            GroupChildDto user = await _userManagementService.GetUserById(log.IdGroupChild);

            //prepare the response
            ReportingDataDto repData = new ReportingDataDto
            {
                Name = timestamp.Parent.Parent.DisplayName,
                TaskTimestamp = timestamp.Timestamp.ToString(Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture),
                StartedBy = user.Domain + "\\" + user.Identifier,
                StartedAt = log.StartTimestamp.ToString(),
                OverallStatus = EnumHelper.GetOverallStatus(log.WorkflowStatusId),
                FinishedAt = log.EndTimestamp.ToString(),
                Comments = log.Comments,
                Description = timestamp.Description,
                WorkflowStatusId = log.WorkflowStatusId,
            };

            //the tracking (if it is null, then return empty list, if not prepare it and return the data
            if (tracking != null)
            {
                // pageIndex is zero-based: pageIndex 2 with pageSize 50 skips 100 rows and returns
                // rows 100 to 149 in timestamp order.
                repData.TrackingDataList = _flowsterContext.WfTrackingItemValue
                    .Where(x => x.IdWfTrackingItem == tracking.Id)
                    .OrderBy(x => x.Timestamp)
                    .Skip(pageIndex * pageSize)
                    .Take(pageSize)
                    .Select(s => s.Timestamp.ToString(Constants.DefaultFullDateFormatMiliseconds, CultureInfo.InvariantCulture) + " " + s.Value).ToList();

                var total = await _flowsterContext.WfTrackingItemValue.Where(x => x.IdWfTrackingItem == tracking.Id).CountAsync();
                // Integer division truncates: 120 rows with pageSize 50 give 2. pageSize must be
                // positive; 0 makes this line throw DivideByZeroException.
                repData.PageCount = total / pageSize;
            }
            else
            {
                repData.TrackingDataList = new List<string> { "No tracking data available." };
                repData.PageCount = 0;
            }

            // Only parameter loading is guarded. A failure is logged and the report is still
            // returned, with output left empty.
            try
            {
                byte[] retValue;
                // A non-negative approval detail id means parameters are looked up by that detail;
                // otherwise they are looked up by the run guid.
                if (approvalDetailsId.HasValue && approvalDetailsId.Value >= 0)
                {
                    var approvalDetails = _flowsterContext.ApprovalDetail.FirstOrDefault(ap => ap.Id == approvalDetailsId.Value);
                    // A missing approval detail throws here. The catch below logs it and the
                    // report comes back without parameters.
                    repData.ApprovalStatus = approvalDetails.Status;
                    ActionParameter actionParameters = _flowsterContext.ActionParameter.FirstOrDefault(ap => ap.IdApprovalDetail == approvalDetailsId.Value);
                    if (actionParameters == null)
                    {
                        // These early returns skip the Parameters list built below, so it keeps
                        // its default value.
                        return repData;
                    }
                    retValue = actionParameters.NameValueBinary.ToArray();
                }
                else
                {
                    var actionParameters = _flowsterContext.ActionParameter.FirstOrDefault(ap => ap.Guid == guid);
                    if (actionParameters == null)
                    {
                        return repData;
                    }
                    retValue = actionParameters.NameValueBinary.ToArray();
                }

                output = await GetDeserializedParametersForLog(log, retValue);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ReportingManagement.GetReportingDataPaged binaryParameters", ex);
                //this is just for reporting, the workflow can still be with no problem, so catch and continue
            }

            repData.Parameters = new List<(string Name, string DisplayName, string ParameterValue, bool IsDirectionOut, CustomControlTypeEnum?)>();
            foreach (var param in output)
            {
                // Every entry is reported as an input parameter with no custom control type.
                repData.Parameters.Add((param.Key, param.Value, param.Value, false, null));
            }

            //return the data
            return repData;
        }

        #endregion Reporting

        #region Log

        /// <summary>
        /// Clear the item from the database that is keeping the tracking information
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public async Task<bool> ClearTracking(string guid)
        {
            try
            {
                //find the tracking item to be removed
                var tracking = await _flowsterContext.WfTrackingItem.FirstOrDefaultAsync(x => x.WfGuid == guid);
                //is it present?
                if (tracking != null)
                {
                    //if it is not coming from the designer, leave it there (maybe the status was changed, and path will be used to run)
                    if (tracking.FromDesigner == true)
                    {
                        // Values are removed together with their tracking item. Only the first
                        // pending workflow and the first log for the guid are removed.
                        _flowsterContext.WfTrackingItemValue.RemoveRange(_flowsterContext.WfTrackingItemValue.Where(x => x.IdWfTrackingItem == tracking.Id));
                        _flowsterContext.WfTrackingItem.Remove(tracking);
                        //also pending workflows
                        var pendingWorkflow = await _flowsterContext.PendingWorkflows.FirstOrDefaultAsync(x => x.WfGuid == guid);
                        if (pendingWorkflow != null)
                        {
                            _flowsterContext.PendingWorkflows.Remove(pendingWorkflow);
                        }

                        //and also log
                        var log = await _flowsterContext.WfLog.FirstOrDefaultAsync(x => x.WfGuid == guid);
                        if (log != null)
                        {
                            _flowsterContext.WfLog.Remove(log);
                        }

                        // All removals are written in one SaveChangesAsync call, so they are
                        // committed together or not at all.
                        await _flowsterContext.SaveChangesAsync();

                        return true;
                    }
                }
                // False both when no tracking exists for the guid and when it did not come from
                // the designer.
                return false;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ClearTracking()", ex);

                throw ex;
            }
        }

        #endregion Log

        #region Exclusive

        #endregion Exclusive

        #region ActivityApproval

        /// <summary>
        /// Receive a workflow by Guid if exists pendind by ActivityApproval
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public async Task<Workflow> GetTimestampsApprovalWithValuesByGuid(string guid)
        {
            try
            {
                var pendingWorkflows = await _approvalManagementService.GetSpecialPersistedWorkflows(null, null,
                   WorkflowTypeEnum.Approval, guid);

                if (pendingWorkflows.Any())
                {
                    return pendingWorkflows.First();
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetTimestampsApprovalWithValuesByGuid()", ex);
            }
            // Null covers both the case with no pending workflow for the guid and any logged
            // error. With several matches, the first is returned.
            return null;
        }

#if LEFT_OUT // ActivityApprovalDetailDto.SequentialApproval/ToActivity and SendPendingApprovalMail exist nowhere; the other copy (WFManagementService.52.cs) is foreign too
        /// <summary>
        /// Gets the user and roles that has to notified and also deletes the invalid pending workflows for the activity approvals (checks the sequential users)
        /// </summary>
        /// <returns></returns>
        public async Task<bool> PrepareActivityApprovalProcess(int tenantId)
        {
            try
            {
                //get a start list of users (that have to approve) for each activity approval bookmarks
                var activityApprovals = await GetTimestampsApprovalWithValues(-1);

                //go through each approval, build a list of users
                foreach (var activityApproval in activityApprovals[true])
                {
                    //used for starting an sequential approval
                    bool startSequentialApproval = false;
                    // Ordering by Id happens in memory after ToList. The row with the lowest Id is
                    // the one kept as the active sequential step.
                    var sequentialPendingWorkflows = _flowsterContext.PendingWorkflows.Where(a => a.WfGuid == activityApproval.Item1.WfGuid).ToList().OrderBy(a => a.Id).ToList();
                    // For sequential approval only the oldest pending row and the oldest approval
                    // detail for the guid survive. The removals are saved at once, before the
                    // block below and before users are read.
                    if (activityApproval.Item1.SequentialApproval && sequentialPendingWorkflows != null && sequentialPendingWorkflows.Count >= 1)
                    {
                        //remove all pending except first
                        for (int i = 1; i < sequentialPendingWorkflows.Count; i++)
                        {
                            _flowsterContext.PendingWorkflows.Remove(sequentialPendingWorkflows[i]);
                        }
                        //remove all activity approvals except first
                        var activityApprovalDetails = _flowsterContext.ActivityApprovalDetail.Where(a => a.WfGuid == activityApproval.Item1.WfGuid).ToList().OrderBy(a => a.Id).ToList();
                        for (int i = 1; i < activityApprovalDetails.Count; i++)
                        {
                            _flowsterContext.ActivityApprovalDetail.Remove(activityApprovalDetails[i]);
                        }
                        await _flowsterContext.SaveChangesAsync();
                        startSequentialApproval = true;
                    }

                    // sequentialPendingWorkflows is not refreshed after the removals above, so its
                    // Count is still the number of rows first read. This block runs only when the
                    // query returned exactly one pending row, and then removes that row and the
                    // first approval detail for the guid.
                    if (sequentialPendingWorkflows.Count == 1 && activityApproval.Item1.ToActivity != null)
                    {
                        // First throws if no approval detail exists for the guid.
                        _flowsterContext.ActivityApprovalDetail.Remove(_flowsterContext.ActivityApprovalDetail.Where(a => a.WfGuid == activityApproval.Item1.WfGuid).First());
                        _flowsterContext.PendingWorkflows.Remove(sequentialPendingWorkflows.First());
                        await _flowsterContext.SaveChangesAsync();
                    }

                    //get user and if needed notify sequential users
                    var users = (await GetUsersApprovalFromActivity(activityApproval.Item1)).ToList();
                    // The first user is the current sequential approver. It is stored as
                    // Domain\Identifier, the same form NotifySequentialUserForApproval compares
                    // against.
                    var user = users.FirstOrDefault();
                    // The notification and mail go out only when the sequential trimming above ran
                    // in this pass.
                    if (user != null && startSequentialApproval)
                    {
                        await UpdateNotifiedSequentialUser(activityApproval.Item1, user.Domain + "\\" + user.Identifier);

                        // The mail uses the oldest pending row, the one kept by the trimming
                        // above.
                        await SendPendingApprovalMail(activityApproval.Item1, sequentialPendingWorkflows.First(), tenantId);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("PrepareActivityApprovalProcess()", ex);
                throw ex;
            }
        }
#endif

        /// <summary>
        /// Updates the notified sequential user for an activity approval
        /// </summary>
        /// <param name="appDetail"></param>
        /// <param name="currentSequentialUser"></param>
        /// <returns></returns>
        private async Task<bool> UpdateNotifiedSequentialUser(ActivityApprovalDetailDto appDetail, string currentSequentialUser)
        {
            try
            {
                var activityApprovalDetail = await _flowsterContext.ActivityApprovalDetail.FirstOrDefaultAsync(x => x.Id == appDetail.Id);
                activityApprovalDetail.NotifiedSequentialUser = currentSequentialUser;
                // EF Core records no change when the same value is set again, so writing the
                // already stored user saves 0 rows and returns false. A missing row throws on the
                // line above and ends as false after logging.
                return await _flowsterContext.SaveChangesAsync() > 0;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("UpdateNotifiedSequentialUser()", ex);
            }
            return false;
        }

        /// <summary>
        /// Checks if there is sequential approval (uses $Entity) and then marks the next user, fo notify again - tbm used in client
        /// </summary>
        /// <param name="appDetail"></param>
        /// <param name="sequentialApproval"></param>
        /// <returns></returns>
        public async Task<bool> NotifySequentialUserForApprovalWithValues(ActivityApprovalDetailDto appDetail, bool? sequentialApproval = false)
        {

            try
            {
                // A null or false sequentialApproval returns false without reading users. The
                // result is true only when the first user differs from the stored one and the
                // update saved a row. Exceptions are swallowed and give false.
                bool notifyNextSequentialUser = false;
                // Check if the activity workflow has sequential approval enabled, because the pending wf has been deleted and there is no way
                //  to check otherwise
                if (sequentialApproval.GetValueOrDefault())
                {
                    // Get the user list
                    var usersList = (await GetUsersForApprovalWithValues(appDetail)).Item1;

                    // Get the current user and compare it with the notified user
                    var currentSequentialUser = usersList?.FirstOrDefault();
                    // An empty list gives null here, and a stored non-null user is then
                    // overwritten with null.
                    if (appDetail.NotifiedSequentialUser != currentSequentialUser)
                    {// If it is different, mark it as notified and save it (for next time providing a not notified one)
                        notifyNextSequentialUser = await UpdateNotifiedSequentialUser(appDetail, currentSequentialUser);
                        return notifyNextSequentialUser;
                    }
                    // Return the notify signal
                    return notifyNextSequentialUser;
                }
                // Return the notify signal
                return notifyNextSequentialUser;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Checks if there is sequential approval (uses $Entity) and then marks the next user, fo notify again
        /// </summary>
        /// <param name="appDetail"></param>
        /// <param name="sequentialApproval"></param>
        /// <returns></returns>
        public async Task<bool> NotifySequentialUserForApproval(ActivityApprovalDetailDto appDetail, bool? sequentialApproval = false)
        {

            try
            {
                // Same contract as the method above, but users are compared as Domain\Identifier
                // strings.
                bool notifyNextSequentialUser = false;
                // Check if the activity workflow has sequential approval enabled, because the pending wf has been deleted and there is no way
                //  to check otherwise
                if (sequentialApproval.GetValueOrDefault())
                {
                    //the client way of getting the users from activity
                    var usersList = await GetUsersApprovalFromActivity(appDetail);

                    // Get the current user and compare it with the notified user
                    var currentSequentialUser = usersList?.FirstOrDefault();
                    // With an empty user list both parts are null and the concatenation yields a
                    // single backslash, so the stored value becomes "\" rather than null.
                    if (appDetail.NotifiedSequentialUser != currentSequentialUser?.Domain + "\\" + currentSequentialUser?.Identifier)
                    {// If it is different, mark it as notified and save it (for next time providing a not notified one)
                        notifyNextSequentialUser = await UpdateNotifiedSequentialUser(appDetail, currentSequentialUser?.Domain + "\\" + currentSequentialUser?.Identifier);
                        return notifyNextSequentialUser;
                    }
                    // Return the notify signal
                    return notifyNextSequentialUser;
                }
                // Return the notify signal
                return notifyNextSequentialUser;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Send a mail appropriate to the type of activity approval given
        /// </summary>
        /// <param name="appDetail"></param>
        /// <param name="wf"></param>
        /// <param name="tenantId"></param>
        /// <returns></returns>
        public async Task<bool> SendApprovalActivityMail(ActivityApprovalDetailDto appDetail, WfLog wf, int tenantId)
        {
            try
            {
                //set by mail status notified
                await ChangeNotifiedByMailStatus(appDetail.Id, true);

                try
                {
                    //prepare the parameters (to rebind the data)
                    var statusParams = await _parametersManagementService.GetRunParameters(wf.WfGuid);
                    await SendApprovalActivityMails(statusParams, appDetail, wf.IdWfTimestamp, wf.Comments, tenantId);
                    return true;
                }
                catch (Exception ex)
                {
                    //reset by mail status
                    await ChangeNotifiedByMailStatus(appDetail.Id, false);
                    throw ex;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

#if LEFT_OUT // called only by the left-out approval builders of WFManagementService.43.cs; its Param type exists nowhere
        /// <summary>
        /// Extract the parameter ids from the provided bookmark, used on: SelectedBookmark
        /// </summary>
        /// <param name="selectedBookmark"></param>
        /// <returns></returns>
        public async Task<ParametersObject> SelectedParams(string selectedBookmark)
        {
            // After the prefix the bookmark has four braced parts: parameter ids, role,
            // digits-only days and a word-character continue flag.
            Regex paramsRegex = new Regex(@"RALVIDORActivityApprovalBookmark_(.*?){(?<IdVal>(.*?)*)}_{(?<RoleVal>(.*?)*)}_{(?<DaysVal>[0-9]*)}_{(?<ContinueVal>[\w]*)}");
            var match = paramsRegex.Match(selectedBookmark);
            char delimiter = '*';

            var serializedParams = new ParametersObject() { Arguments = new List<KeyValuePair<string, string>>() }; ;
            // Match never returns null and Groups always holds group 0, so a bookmark that does
            // not match still enters this block. IdVal is then empty and no arguments are added.
            if (match != null && match.Groups != null && match.Groups.Count > 0)
            {
                //this split is wrong in case the connection is persisted
                var splitParams = match.Groups["IdVal"].Value.Split(delimiter).Where(l => l.Length > 0).ToList();
                foreach(var split in splitParams)
                {
                    //make it inside try catch in case of deserialize problems but use key only (this is for backward compatibility if a persisted value is found and value was needed)
                    try
                    {
                        // A piece that is not valid JSON for Param, or that parses to null so
                        // reading Id throws, falls to the catch and is stored as the raw piece.
                        // Only the id is kept; values are always null.
                        var value = JsonConvert.DeserializeObject<Param>(split);
                        serializedParams.Arguments.Add(new KeyValuePair<string, string>(value.Id, null));
                    }
                    catch
                    {
                        serializedParams.Arguments.Add(new KeyValuePair<string, string>(split, null));
                    }
                }
            }

            return serializedParams;
        }
#endif

        /// <summary>
        /// Extract the serialized roles and days to continue, used on: SelectedBookmark
        /// </summary>
        /// <param name="selectedBookmark"></param>
        /// <returns></returns>
        public async Task<(string Role, string DaysToContinue, bool AutoContinue)> SelectedRole(string selectedBookmark)
        {
            string role = null, daystocontinue = null;
            bool autofinish = false;
            Regex paramsRegex = new Regex(@"RALVIDORActivityApprovalBookmark_(.*?){(?<IdVal>(.*?)*)}_{(?<RoleVal>(.*?)*)}_{(?<DaysVal>[0-9]*)}_{(?<ContinueVal>[\w]*)}");
            // A null bookmark throws here, outside the try, and reaches the caller.
            var matches = paramsRegex.Matches(selectedBookmark);
            try
            {
                // Only the first match is used. With no match, role and days stay null and
                // AutoContinue is false.
                foreach (Match m in matches)
                {
                    role = m.Groups["RoleVal"].Value;
                    daystocontinue = m.Groups["DaysVal"].Value;
                    // bool.Parse accepts only "true" or "false" in any case. Anything else throws,
                    // and the catch returns the role and days already read with AutoContinue
                    // false.
                    autofinish = bool.Parse(m.Groups["ContinueVal"].Value);
                    break;
                }
                return (role, daystocontinue, autofinish);
            }
            catch
            {
                return (role, daystocontinue, autofinish);
            }
        }

        #endregion ActivityApproval
    }
}
