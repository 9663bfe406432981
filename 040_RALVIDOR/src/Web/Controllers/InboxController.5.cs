/*
 * Handles inbox actions for workflow approvals in an MVC controller. ApproveTaskWithValues reads
 * the posted form and builds parameter values from the form fields and uploaded files. Files are
 * streamed in chunks to a network share, and their paths become the values. It serializes these
 * values and records an approving vote, either for the session user or, when there is no session
 * user or the call is external, for the user resolved from a session approval token.
 * GeApprovalInfoData and GeApprovalValuesInfoData build per-user vote rows for an approval from
 * its logs and return them as JSON. ClearPersistFlag forwards a clear request with the session
 * user name.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Convert = System.Convert;
using Helper = RALVIDOR.Flowster.Web.Helper;
using Resources = RALVIDOR.Flowster.Web.Resources;

namespace Web.Controllers
{
    public partial class InboxController : Controller
    {
        /// <summary>
        /// Size limits are disabled because uploaded files can be large. They are streamed in 20 MB
        /// chunks rather than held in one buffer. The external flag changes both which user votes
        /// and the response: Ok() for external callers, a redirect to Index otherwise.
        /// </summary>
        [HttpPost]
        [DisableRequestSizeLimit]
        public async Task<ActionResult> ApproveTaskWithValues(bool external = false)
        {
            var form = HttpContext.Request.Form;
            string guid = form["workflowGUID"].ToString();
            // Convert.ToInt32 throws if workflowID or approvalDetailsId is missing or not numeric.
            // The request fails before anything is recorded.
            int workflowId = Convert.ToInt32(form["workflowID"].ToString());
            int approvalId = Convert.ToInt32(form["approvalDetailsId"].ToString());
            var parameters = new Dictionary<string, object>();
            var dbParams = await _inboxService.GetParametersFromDBWithGlobalVar(workflowId);

            // When no approval is found for the GUID, the whole block is skipped. No vote or log
            // is written, but the normal response is still returned.
            var wfApproval = await _inboxService.GetTimestampsApprovalWithValuesByGuid(guid);

            if (wfApproval != null)
            {
                var pars = new List<KeyValuePair<string, bool?>>();
                if (wfApproval.Parameters != null && wfApproval.Parameters.SelectedParameters != null)
                    pars = wfApproval.Parameters.SelectedParameters.Select(x =>
                    {
                        var xSplit = x.Split("(");
                        var isSensitive = xSplit.Last().Replace("(", "").Replace(")", "") == "T";
                        return new KeyValuePair<string, bool?>(xSplit.First(), isSensitive);
                    }).ToList();

                var allParameters = new Dictionary<string, string>();
                var virtualParams = new List<ParameterLogVM>();
                var networkShare = await _tasksService.GetClientSettingValueByHash("NetworkShare");
                // Fills parameters, virtualParams and allParameters from the form fields, using
                // dbParams to interpret them. Uploaded files are added to parameters afterwards.
                Helper.Parameters.SetParametersFromRequestForm(form, dbParams, HttpContext, ref parameters, ref virtualParams,
                    ref allParameters);



                var fileCount = Request.Form.Files.Count;
                var paramActionLog = new List<ParameterLogVM>();
                var clientId = HttpContext.Session.GetInt32("clientID") ?? -1;
                for (int i = 0; i < fileCount; i++)
                {
                    var file = Request.Form.Files[i];
                    if (file != null && file.Length > 0)
                    {
                        // Path.GetFileName keeps only the final name segment of the
                        // client-supplied file name. The file is then placed directly under the
                        // network share folder.
                        var fileName = Path.GetFileName(file.FileName);
                        long chunkSize = 20971520; // 20 MB
                        var fileData = new byte[chunkSize];
                        var fileContent = file.Length;
                        // Chunk count is the length divided by 20971520, rounded up. Example:
                        // 50,000,000 bytes gives 2 full chunks plus a remainder of 8,056,960, so
                        // chunkNo = 3. A file of exactly 41,943,040 bytes gives 2 chunks and no
                        // remainder.
                        var chunkNo = fileContent / chunkSize;
                        chunkNo += fileContent % chunkSize > 0 ? 1 : 0;
                        string path = Path.Combine(networkShare, fileName);
                        // The file entry is created at the target path before any chunk is sent.
                        // Each chunk is then passed to UploadFile with the same path, in order.
                        bool resultEntry = await _tasksService.CreateFileEntry(path);

                        using (var binaryReader = new BinaryReader(file.OpenReadStream()))
                        {
                            for (int j = 0; j < chunkNo; j++)
                            {
                                // Only the last chunk can be shorter. When it has a remainder, the
                                // buffer is replaced with one of exactly that size, so UploadFile
                                // receives no stale bytes past the end. In the 50,000,000 byte
                                // example, the third read uses an 8,056,960 byte buffer.
                                if (chunkNo - 1 == j)
                                {
                                    long bytesRem = fileContent % chunkSize;
                                    if (bytesRem > 0)
                                    {
                                        fileData = new byte[bytesRem];
                                        chunkSize = bytesRem;
                                    }
                                }
                                int nr = binaryReader.Read(fileData, 0, (int)chunkSize);
                                bool result = await _tasksService.UploadFile(fileData, path);
                            }
                        }

                        // The file's form field name must match a database parameter name. First
                        // throws if none matches. The stored path is then converted to that
                        // parameter's declared .NET type.
                        var _parameterValueType =
                            System.Type.GetType(dbParams
                                .Where(x => x.Name.Equals(Request.Form.Files[i].Name)).First().Type);
                        parameters.Add(Request.Form.Files[i].Name,
                            Convert.ChangeType(path, _parameterValueType));

                        // Uploaded files are logged with the share path as both value and display
                        // value.
                        paramActionLog.Add(new ParameterLogVM()
                        {
                            Name = Request.Form.Files[i].Name,
                            Value = path,
                            DisplayValue = path
                        });
                    }
                }

                Dictionary<string, object> finalParams = new Dictionary<string, object>();
                byte[] nameValueBinary = await _tasksService.GetRunParametersBinary(wfApproval.Guid);
                var startedParams = RALVIDOR.Helpers.Serialization.DeserializeObject<System.Collections.Generic.Dictionary<string, object>>(nameValueBinary);
                // finalParams holds the form and file values built above. Its serialized form is
                // what the vote stores with the approval.
                foreach (var item in parameters)
                {
                    finalParams.Add(item.Key, item.Value);
                }
                byte[] serialized = RALVIDOR.Helpers.Serialization.SerializeObject(finalParams);
                var user = HttpContext.Session.GetInt32("userID") ?? -1;
                // The token path is used when there is no logged-in session user or the request is
                // external. The vote is cast for the user identified by the approval token instead
                // of the session.
                if (user == -1 | external)
                {
                    string encodedToken = HttpContext.Session.GetString("Token");
                    if (encodedToken != null)
                    {
                        // An empty identifier means the token did not resolve to a user. No vote
                        // is recorded in that case.
                        string identifier = await _approvalService.GetUserIdentifierAsync(encodedToken);
                        if (identifier != string.Empty)
                        {
                            // The identifier is split on a backslash. The part after the last
                            // backslash is passed first and the part before the first one second.
                            // Example: "CORP\jdoe" gives "jdoe" and "CORP". Without a backslash,
                            // both arguments are the whole identifier.
                            user = await _userService.GetGroupChildIdAsync(identifier.Split(@"\").Last(),
                                identifier.Split(@"\").First());

                            bool voteResult =
                                await _inboxService.VoteApprovalWithValuesForIdleWorkflow(approvalId, user, true, "",
                                    serialized);
                            // The token is consumed only after the vote succeeds. A failed vote
                            // leaves the token usable for another attempt.
                            if (voteResult) await _approvalService.UseApprovalTokenAsync(encodedToken);
                        }
                    }
                }
                else
                {
                    var res = await _inboxService.VoteApprovalWithValuesForIdleWorkflow(approvalId, user, true, "",
                        serialized);
                }

                // parameters and dbParams are passed to GetActionParameters together with the log
                // list by reference. The combined log is then written for the workflow run.
                GetActionParameters(parameters, dbParams, ref paramActionLog);
                await _tasksService.LogActionParameters(workflowId, guid, paramActionLog);
                if (virtualParams?.Count > 0)
                {
                    await _tasksService.LogVirtualParameters(guid, virtualParams);
                }
            }

            if (external)
                return Ok();
            else
                return RedirectToAction("Index");
        }


        /// <summary>
        /// Looks up the approval among those returned for the session user. An unknown apId, or one
        /// not visible to that user, yields an empty data array.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> GeApprovalInfoData(int apId)
        {
            var approvals = new List<ApprovalInfoVM>();
            int userID = HttpContext.Session.GetInt32("userID") ?? -1;
            var approvalwf = await _inboxService.GetTimestampsApproval(userID);

            var appDetailsFound = approvalwf.FirstOrDefault(a => a.Id == apId);

            var users = new List<GroupChildDto>();
            if (appDetailsFound != null)
            {
                var approvalLogsByAppId = await _inboxService.GetApprovalLogsByApId(apId);

                // The submitter's most recent log supplies default IsSequential and NumberOfDays
                // values. Voters who have no log entry yet show these defaults.
                var approval = approvalLogsByAppId.Where(x => x.GroupChildId == appDetailsFound.SubmittedByIdChild).OrderByDescending(a => a.Timestamp).FirstOrDefault();
                var isSequential = "";
                var nbOfDays = "";

                if (approval != null)
                {
                    isSequential = approval.IsSequential
                        ? Resources.Inbox.Yes
                        : Resources.Inbox.No;
                    nbOfDays = approval.NumberOfDays?.ToString() ?? "";
                }
                // Roles are deduplicated by name, keeping the first of each. Users under a
                // repeated role name are therefore listed once, from that first role.
                var rolesRemaining = appDetailsFound.RolesRemaining.GroupBy(x => x.Name).Select(x => x.First());
                foreach (var role in rolesRemaining)
                {
                    foreach (var user in role.UsersApproval)
                    {
                        // Each voter's latest log entry by timestamp decides the status. With no
                        // entry, the voter is shown as "pending" with an empty timestamp and
                        // comment.
                        var userApproval = approvalLogsByAppId.Where(x => x.GroupChildId == user.Id).OrderByDescending(a => a.Timestamp)
                            .FirstOrDefault();
                        var status = userApproval != null ? userApproval.Status : "pending";
                        var apInfo = new ApprovalInfoVM();
                        apInfo.ApprovalType = "classic";
                        apInfo.DenyComment = userApproval != null ? userApproval.DenyComment : "";
                        apInfo.IsSequential =
                            userApproval != null
                                ? userApproval.IsSequential
                                    ? Resources.Inbox.Yes
                                    : Resources.Inbox.No
                                : isSequential;
                        apInfo.NumberOfDays = userApproval != null ? userApproval.NumberOfDays?.ToString() ?? "" : nbOfDays;


                        apInfo.User = user.DisplayName;
                        // Only "approved" and "denied" map to Yes and No. Any other status leaves
                        // VotedYes empty.
                        apInfo.VotedYes = status == "approved"
                            ? Resources.Inbox.Yes
                            : status == "denied"
                                ? Resources.Inbox.No
                                : "";
                        apInfo.Status = userApproval != null ? userApproval.Status : "pending";
                        apInfo.Timestamp = status == "pending" ? "" : userApproval != null ? userApproval.Timestamp.ToString() : "";
                        try { apInfo.RoleName = role.Name; } catch { }
                        approvals.Add(apInfo);
                    }
                }
            }

            return new JsonResult(new
            {
                data = approvals
            });
        }


        /// <summary>
        /// Works like GeApprovalInfoData for approvals with values. Voters come from the approval's
        /// activity users rather than its remaining roles, and the row also reports the deny
        /// action.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> GeApprovalValuesInfoData(int apId)
        {
            var approvals = new List<ApprovalInfoVM>();
            int user = HttpContext.Session.GetInt32("userID") ?? -1;

            var appWithValuesWfs = await _inboxService.GetTimestampsApprovalWithValues(user);
            if (appWithValuesWfs != null)
            {
                // Both lists of the result, keyed false and true, are searched together for the
                // requested approval id.
                var appDetailsFound = appWithValuesWfs[false].Union(appWithValuesWfs[true]).FirstOrDefault(a => a.Item1.Id == apId);
                if (appDetailsFound != null)
                {
                    var (activityUsers, isParallel) = await _inboxService.GetUsersForApprovalWithValues(apId);
                    var approvalLogsByAppId = await _inboxService.GetApprovalLogsByApId(apId);

                    var approval = approvalLogsByAppId.Where(x => x.GroupChildId == appDetailsFound.Item1.IdGroupChildSubmittedBy)
                        .OrderByDescending(a => a.Timestamp).FirstOrDefault();
                    var denyAction = "";
                    var isSequential = "";
                    var nbOfDays = "";
                    if (approval != null)
                    {
                        // A DenyAction of true means continue execution. Both false and null mean
                        // stop execution.
                        denyAction = approval.DenyAction != null && approval.DenyAction.Value
                            ? Resources.Inbox.ContinueExecution
                            : Resources.Inbox.StopExecution;
                        isSequential = approval.IsSequential
                            ? Resources.Inbox.Yes
                            : Resources.Inbox.No;
                        nbOfDays = approval.NumberOfDays?.ToString() ?? "";
                    }

                    foreach (var userActivity in activityUsers)
                    {
                        // Each activity user is mapped to a group child id, created if needed.
                        // That id is used both to find the user's logs and to read the identifier
                        // shown in the row.
                        int gcId = await _inboxService.CreateOrGetUser(userActivity);
                        var usNameChild = await _inboxService.GetUserById(gcId);

                        var userApproval = approvalLogsByAppId.Where(x => x.GroupChildId == gcId).OrderByDescending(a => a.Timestamp)
                            .FirstOrDefault();
                        var status = userApproval != null ? userApproval.Status : "pending";
                        var apInfo = new ApprovalInfoVM();
                        apInfo.ApprovalType = "Approve with Values";
                        apInfo.DenyAction =
                            userApproval != null
                                ? userApproval.DenyAction != null && userApproval.DenyAction.Value
                                    ? Resources.Inbox.ContinueExecution
                                    : Resources.Inbox.StopExecution
                                : denyAction;
                        apInfo.DenyComment = userApproval != null ? userApproval.DenyComment : "";
                        apInfo.IsSequential =
                            userApproval != null
                                ? userApproval.IsSequential
                                    ? Resources.Inbox.Yes
                                    : Resources.Inbox.No
                                : isSequential;
                        apInfo.NumberOfDays = userApproval != null ? userApproval.NumberOfDays?.ToString() ?? "" : nbOfDays;
                        apInfo.VotedYes = status == "approved"
                            ? Resources.Inbox.Yes
                            : status == "denied"
                                ? Resources.Inbox.No
                                : "";
                        apInfo.Status = status;
                        apInfo.User = usNameChild.Identifier;
                        apInfo.Timestamp = status == "pending" ? "" : userApproval != null ? userApproval.Timestamp.ToString() : "";
                        approvals.Add(apInfo);
                    }
                }
            }

            return new JsonResult(new
            {
                data = approvals
            });
        }

        /// <summary>
        /// Passes the workflow GUID, true and the session user name to the inbox service, and
        /// returns the service's result unchanged.
        /// </summary>
        public async Task<bool> ClearPersistFlag(string wfguid)
        {
            var res = await _inboxService.ClearPersistFlag(wfguid, true, HttpContext.Session.GetString("Username"));

            return res;
        }
    }
}
