/*
 * Serves the approval part of the REST API under api/Approval. Role, mapping and detail endpoints
 * pass their arguments to injected services and rethrow any failure as FlowsterException. The
 * email-token endpoints take an AES-encrypted JSON string in the body and decrypt it with the key
 * string from Globals. They deserialize the result into a token object, then use it to check
 * validity, voting rights and user identity, to cast yes or no votes and to mark the token used.
 * GetAllParams builds the parameter form for one approval. It loads the workflow timestamp and its
 * parameters, lays the last logged values over them, and runs each parameter's data-source query
 * through ExecuteParameterScripts before answering.
 */
using RALVIDOR.Flowster.RestApi;
namespace RestApi.Controllers
{
    using RALVIDOR;
    using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
    using RALVIDOR.Flowster.ApprovalRolesManagementService.Interfaces;
    using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
    using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
    using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.VMWare;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
    using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
    using RALVIDOR.Flowster.UserManagementService.Interfaces;
    using RALVIDOR.Flowster.WFManagementService.Interfaces;
    using RALVIDOR.Helpers.Cryptography;
    using Microsoft.AspNetCore.Authorization;
    using Microsoft.AspNetCore.Mvc;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    using RALVIDOR.Flowster.RestApi.SwaggerConfig;

    /// <summary>
    /// The [controller] token resolves to "Approval", so every route below starts with
    /// api/Approval. IgnoreApi hides the actions from the API explorer, except approveByApi, which
    /// sets IgnoreApi to false itself. The class-level [Authorize] covers every action, including
    /// the token endpoints that carry no attribute of their own.
    /// </summary>
    [Route("api/[controller]")]
    [Authorize]
    [ApiExplorerSettings(IgnoreApi = true)]
    public class ApprovalController : Controller
    {
        /// <summary>
        /// Assigned only in the constructor. Used by the role-listing and role-mapping endpoints.
        /// </summary>
        private IApprovalRolesManagementService _approvalRolesManagementService;
        /// <summary>
        /// Serves approval details and mappings, and also generates, checks and consumes email
        /// tokens.
        /// </summary>
        private IApprovalManagementService _approvalManagementService;
        /// <summary>
        /// Workflow service: activity approval details, pending bookmarks, voting, voting rights
        /// and workflow timestamps.
        /// </summary>
        private readonly IWFManagementService _wfManagementService;
        /// <summary>
        /// Maps a group-child identifier plus a domain to user records or group-child ids. Also
        /// runs AD previews for parameter data sources.
        /// </summary>
        private readonly IUserManagementService _userManagement;
        private readonly IParametersManagementService _parametersManagement;
        /// <summary>
        /// Used only by ExecuteParameterScripts, to evaluate PS, SQL and WMI data sources.
        /// </summary>
        private readonly IParametersService _parametersCompatService;
        /// <summary>
        /// Used only by ExecuteParameterScripts, to list virtual machines and datacenters for the
        /// VM and VMwareHostPicker data sources.
        /// </summary>
        private readonly IVMService _vmService;

        public ApprovalController(IApprovalRolesManagementService approvalRolesManagementService, IApprovalManagementService approvalManagementService, IWFManagementService managementService, IUserManagementService userManagement, IParametersManagementService parametersManagement, IParametersService parametersCompatService, IVMService vmService)
        {
            // The block holds nothing but field assignments. Any exception would be rethrown as
            // FlowsterException with the same message, the same pattern every try block in this
            // class uses.
            try
            {
                _approvalRolesManagementService = approvalRolesManagementService;
                _approvalManagementService = approvalManagementService;
                _wfManagementService = managementService;
                _userManagement = userManagement;
                _parametersManagement = parametersManagement;
                _parametersCompatService = parametersCompatService;
                _vmService = vmService;
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Returns the role list from the service unchanged, as 200.
        /// </summary>
        [HttpGet]
        [Route("GetApprovalRoles")]
        [Authorize]
        public async Task<IActionResult> GetApprovalRoles()
        {
            try
            {
                var res = (await _approvalRolesManagementService.GetRoles());
                return new OkObjectResult(res);
            }
            catch (Exception e)
            {
                // The original exception becomes the inner exception. The action sets no status
                // code itself, so the response comes from however the host handles
                // FlowsterException.
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet]
        [Route("GetRoleMappingsByTimestampId/{timestampId}")]
        [Authorize]
        public async Task<IActionResult> GetRoleMappingsByTimestampId(int timestampId)
        {
            try
            {
                // Passes the route value straight through and returns whatever the service
                // produces.
                var result = await _approvalRolesManagementService.GetRoleMappingsByTimestampId(timestampId);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet]
        [Route("GetTimestampsMappingsByRoleId/{roleId}")]
        [Authorize]
        public async Task<IActionResult> GetTimestampsMappingsByRoleId(int roleId)
        {
            try
            {
                // Reverse of the previous lookup: the role id selects the timestamp mappings.
                var result = await _approvalRolesManagementService.GetTimestampsMappingsByRoleId(roleId);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet]
        [Route("GetApprovalDetailById/{id}")]
        [Authorize]
        public async Task<IActionResult> GetApprovalDetailById(int id)
        {
            try
            {
                // The id comes from the route segment and is not checked here.
                var approvalDetail = await _approvalManagementService.GetApprovalDetailById(id);
                return new OkObjectResult(approvalDetail);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// The body binds to a Tuple. Item1 is the timestamp id and Item2 the role id list.
        /// </summary>
        [HttpPost]
        [Route("UpdateRoleMappingsForTimestampId")]
        [Authorize]
        public async Task<IActionResult> UpdateRoleMappingsForTimestampId([FromBody] Tuple<int, List<int>> timestampIdAndRoleIds)
        {
            try
            {
                // A missing body leaves timestampIdAndRoleIds null. Reading Item1 then throws, and
                // the catch below rethrows that as FlowsterException.
                var result = await _approvalRolesManagementService.UpdateRoleMappingsForTimestampId(timestampIdAndRoleIds.Item1, timestampIdAndRoleIds.Item2);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("AddNewRole")]
        [Authorize]
        public async Task<IActionResult> AddNewRole([FromBody] ApprovalRoleDto approvalRole)
        {
            try
            {
                // The DTO is passed as bound. The result is returned whatever it contains.
                var res = await _approvalRolesManagementService.AddNewRole(approvalRole);
                return new OkObjectResult(res);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Each list element is a value tuple of two ints and a RoleAssignmentEnum. It is
        /// serialized as Item1, Item2 and Item3 and passed through with the route id.
        /// </summary>
        [HttpPost]
        [Route("UpdateOrderIndexForRoleAssignments/{id}")]
        [Authorize]
        public async Task<IActionResult> UpdateOrderIndexForRoleAssignments(int id, [FromBody] List<(int, int, RoleAssignmentEnum)> assignments)
        {
            try
            {
                // The method adds no ordering or validation of its own; all of it is left to the
                // service.
                var res = await _approvalRolesManagementService.UpdateOrderIndexForRoleAssignments(id, assignments);
                return new OkObjectResult(res);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpDelete]
        [Route("DeleteRole/{id}")]
        [Authorize]
        public async Task<IActionResult> DeleteRole(int id)
        {
            try
            {
                // Reached only through HTTP DELETE with the role id in the route.
                var res = await _approvalRolesManagementService.DeleteRole(id);
                return new OkObjectResult(res);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("EditRole")]
        [Authorize]
        public async Task<IActionResult> EditRole([FromBody] ApprovalRoleDto approvalRole)
        {
            try
            {
                // Same shape as AddNewRole, posted to a different route and sent to EditRole.
                var res = await _approvalRolesManagementService.EditRole(approvalRole);
                return new OkObjectResult(res);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet]
        [Route("IsTimestampUsedInApprovalProcess/{timestampId}")]
        [Authorize]
        public async Task<IActionResult> IsTimestampUsedInApprovalProcess(int timestampId)
        {
            try
            {
                // Returns the service answer for the timestamp, wrapped as 200.
                var res = await _approvalManagementService.IsTimestampUsedInApprovalProcess(timestampId);
                return new OkObjectResult(res);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("SetApprovalMapping")]
        [Authorize]
        public async Task<IActionResult> SetApprovalMapping([FromBody] ApprovalMappingDto approvalMapping)
        {
            try
            {
                // The mapping DTO from the body goes to the service as is.
                var res = await _approvalManagementService.SetApprovalMapping(approvalMapping);
                return new OkObjectResult(res);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet]
        [Route("GetApprovalMapping/{id}")]
        [Authorize]
        public async Task<IActionResult> GetApprovalMapping(int id)
        {
            try
            {
                // Reads a mapping by id. Pairs with SetApprovalMapping.
                var res = await _approvalManagementService.GetApprovalMapping(id);
                return new OkObjectResult(res);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Decrypts the token and returns only its TenantId. This and the other token endpoints
        /// have no try/catch, so decryption or JSON failures surface as the original exception
        /// type.
        /// </summary>
        [HttpPost("token/tenant")]
        public IActionResult GetTokenTenant([FromBody]string encrypted)
        {
            // Decrypted string
            string decrypted = Decrypt.WithAES(encrypted, Globals.GetString(Globals.lsb));

            // Deserialize the string to the token
            EmailTokenVM emailToken = JsonConvert.DeserializeObject<EmailTokenVM>(decrypted);

            // A decrypted payload of JSON null would leave emailToken null before this read.
            return new OkObjectResult(emailToken.TenantId);
        }

        /// <summary>
        /// Same decrypt-and-deserialize sequence as token/tenant. Only ApprovalType is returned.
        /// </summary>
        [HttpPost("token/type")]
        public IActionResult GetTokenType([FromBody]string encrypted)
        {
            // Decrypted string
            string decrypted = Decrypt.WithAES(encrypted, Globals.GetString(Globals.lsb));

            // Deserialize the string to the token
            EmailTokenVM emailToken = JsonConvert.DeserializeObject<EmailTokenVM>(decrypted);

            return new OkObjectResult(emailToken.ApprovalType);
        }

        /// <summary>
        /// Returns the ApprovalId carried inside the encrypted token.
        /// </summary>
        [HttpPost("token/approvalId")]
        public IActionResult GetApprovalId([FromBody]string encrypted)
        {
            // Decrypted string
            string decrypted = Decrypt.WithAES(encrypted, Globals.GetString(Globals.lsb));

            // Deserialize the string to the token
            EmailTokenVM emailToken = JsonConvert.DeserializeObject<EmailTokenVM>(decrypted);

            return new OkObjectResult(emailToken.ApprovalId);
        }

        /// <summary>
        /// Returns the login name of the token's user.
        /// </summary>
        [HttpPost("token/userId")]
        public async Task<IActionResult> GetUserIdentifier([FromBody]string encrypted)
        {
            // Decrypted string
            string decrypted = Decrypt.WithAES(encrypted, Globals.GetString(Globals.lsb));

            // Deserialize the string to the token
            EmailTokenVM emailToken = JsonConvert.DeserializeObject<EmailTokenVM>(decrypted);
            // Looks the user up by the token's identifier and domain.
            var user = await _userManagement.GetUserForSamAccountAsync(emailToken.GroupChildIdentifier, emailToken.Domain);
            // A null IsExternalUser counts as false, so such users get the domain-qualified form.
            if (user.IsExternalUser.GetValueOrDefault())
            {
                return new OkObjectResult(user.Identifier);
            }
            // Internal users are returned as Domain\Identifier. For example, Domain "CORP" and
            // Identifier "jdoe" give "CORP\jdoe".
            return new OkObjectResult(user.Domain + "\\" + user.Identifier);
        }

        /// <summary>
        /// Answers whether the workflow behind the token's approval is waiting at a bookmark whose
        /// name contains "_RequestUserAuth".
        /// </summary>
        [HttpPost("hasRequestUserAuth")]
        public async Task<IActionResult> HasRequestUserAuth([FromBody]string encrypted)
        {
            // Decrypted string
            string decrypted = Decrypt.WithAES(encrypted, Globals.GetString(Globals.lsb));

            // Deserialize the string to the token
            EmailTokenVM emailToken = JsonConvert.DeserializeObject<EmailTokenVM>(decrypted);

            // Resolves the approval id to activity details so that their workflow guid can be
            // read.
            var activityApprovalDetails = await _wfManagementService.GetActivityApprovalDetails(emailToken.ApprovalId);
            // When no details are found, the null-conditional passes a null guid to the bookmark
            // lookup.
            string bookmark = await _wfManagementService.GetPendingWorkflowBookmark(activityApprovalDetails?.WfGuid);

            // A null bookmark yields false instead of an error.
            return new OkObjectResult(bookmark?.Contains("_RequestUserAuth") ?? false);
        }

        /// <summary>
        /// Same lookup as token/userId, but it returns the numeric Id instead of the login string.
        /// </summary>
        [HttpPost("token/getuserId")]
        public async Task<IActionResult> GetUserId([FromBody]string encrypted)
        {
            // Decrypted string
            string decrypted = Decrypt.WithAES(encrypted, Globals.GetString(Globals.lsb));

            // Deserialize the string to the token
            EmailTokenVM emailToken = JsonConvert.DeserializeObject<EmailTokenVM>(decrypted);
            var user = await _userManagement.GetUserForSamAccountAsync(emailToken.GroupChildIdentifier, emailToken.Domain);

            return new OkObjectResult(user.Id);
        }

        [HttpPost("token/use")]
        public async Task<IActionResult> UseApprovalTokenAsync([FromBody]string encrypted)
        {
            // Decrypted string
            string decrypted = Decrypt.WithAES(encrypted, Globals.GetString(Globals.lsb));

            // Deserialize the string to the token
            EmailTokenVM emailToken = JsonConvert.DeserializeObject<EmailTokenVM>(decrypted);

            // Consumes the token without casting any vote. Returns the service's success flag.
            bool useToken = await _approvalManagementService.UseEmailTokenAsync(emailToken.Token);
            return new OkObjectResult(useToken);
        }

        /// <summary>
        /// Verifies the token and, where possible, the user's right to vote. Returns the approval
        /// type on success and 400 otherwise.
        /// </summary>
        [HttpPost("verify")]
        public async Task<IActionResult> VerifyTokenAsync([FromBody]string encrypted)
        {
            // Decrypted string
            string decrypted = Decrypt.WithAES(encrypted, Globals.GetString(Globals.lsb));

            // Deserialize the string to the token
            EmailTokenVM emailToken = JsonConvert.DeserializeObject<EmailTokenVM>(decrypted);
            // ModelState covers only the binding of the encrypted string, not the decrypted token
            // fields.
            if (!ModelState.IsValid)
            {
                return BadRequest();
            }

            // Three outcomes follow. An invalid token gives 400. A valid token with no activity
            // details returns ApprovalType without a rights check. A valid token with details
            // returns ApprovalType only if the user may vote.
            bool checkToken = await _approvalManagementService.IsEmailTokenValidAsync(emailToken.Token);
            if (checkToken)
            {
                var activityApprovalDetails = await _wfManagementService.GetActivityApprovalDetails(emailToken.ApprovalId);
                if (activityApprovalDetails != null)
                {
                    // Converts identifier plus domain into the group-child id that the
                    // voting-rights check expects.
                    var groupChildId = await _userManagement.GetGroupChildIdForUser(emailToken.GroupChildIdentifier, emailToken.Domain);
                    var hasRightsToVote = await _wfManagementService.CanVoteForApprovalActivity(groupChildId, emailToken.ApprovalId);
                    if (hasRightsToVote)
                    {
                        return new OkObjectResult(emailToken.ApprovalType);
                    }
                    return BadRequest();
                }
                // Without activity details, no voting-rights check is made.
                return new OkObjectResult(emailToken.ApprovalType);
            }
            return BadRequest();
        }

        /// <summary>
        /// Unlike verify, a bad token still gets 200, with false as the body instead of a 400.
        /// </summary>
        [HttpPost("validate")]
        public async Task<IActionResult> ValidateTokenAsync([FromBody]string encrypted)
        {
            // Decrypted string
            string decrypted = Decrypt.WithAES(encrypted, Globals.GetString(Globals.lsb));

            // Deserialize the string to the token
            EmailTokenVM emailToken = JsonConvert.DeserializeObject<EmailTokenVM>(decrypted);
            // Only token validity is checked here; the approval and the user are not looked at.
            bool checkToken = await _approvalManagementService.IsEmailTokenValidAsync(emailToken.Token);
            if (checkToken)
            {
                return new OkObjectResult(true);
            }
            return new OkObjectResult(false);
        }

        [HttpPost("isWithValues")]
        public async Task<IActionResult> IsApprovalWithValuesAsync([FromBody]string encrypted)
        {
            // Decrypted string
            string decrypted = Decrypt.WithAES(encrypted, Globals.GetString(Globals.lsb));

            // Deserialize the string to the token
            EmailTokenVM emailToken = JsonConvert.DeserializeObject<EmailTokenVM>(decrypted);
            // This check runs after decryption and sees only the bound encrypted string.
            if (!ModelState.IsValid)
            {
                return BadRequest();
            }
            // Returns true when the activity approval has an IdActivityApprovalRole value.
            // Otherwise it returns 400.
            var activityApprovalDetails = await _wfManagementService.GetActivityApprovalDetails(emailToken.ApprovalId);
            if(activityApprovalDetails.IdActivityApprovalRole.HasValue)
            {
                return new OkObjectResult(true);
            }
            return BadRequest();
        }

        /// <summary>
        /// The body carries the encrypted token plus the Parameters submitted with the approval.
        /// The token is deserialized into EmailToken here, not EmailTokenVM.
        /// </summary>
        [HttpPost("approve")]
        public async Task<IActionResult> ApproveAsync([FromBody]ApprovalVM approval)
        {
            // Decrypted string
            string decrypted = Decrypt.WithAES(approval.Encrypted, Globals.GetString(Globals.lsb));

            // Deserialize the string to the token
            EmailToken emailToken = JsonConvert.DeserializeObject<EmailToken>(decrypted);

            if (!ModelState.IsValid)
            {
                return BadRequest();
            }

            // Stays false if the approval type matches neither case below.
            bool successfullyApproved = false;
            // The rest of the approval runs only for a valid token.
            bool checkToken = await _approvalManagementService.IsEmailTokenValidAsync(emailToken.Token);
            if (checkToken)
            {
                // Group-child id of the voter, built from the token's identifier and domain.
                var user = await _userManagement.GetGroupChildIdForUser(emailToken.GroupChildIdentifier, emailToken.Domain);
                // ApprovalType selects how the yes vote is recorded. Any value other than 0 or 1
                // records no vote, but the token is still consumed below.
                switch (emailToken.ApprovalType)
                {
                    // Type 0 inserts a plain vote row for the approval detail, with an empty
                    // comment.
                    case 0:
                        var userVoteDetails = new UserVoteDetailsVM()
                        {
                            IdDetails = emailToken.ApprovalId,
                            comment = String.Empty,
                            IdGroupChild = user,
                            Vote = VoteTypeEnum.yes
                        };
                        successfullyApproved = await _wfManagementService.InsertVote(userVoteDetails);
                        break;
                    // Type 1 votes on a workflow approval activity and forwards the parameters the
                    // approver submitted.
                    case 1:
                        successfullyApproved = await _wfManagementService.VoteUserForApprovalFromActivity(user, emailToken.ApprovalId, VoteTypeEnum.yes, String.Empty, approval.Parameters);
                        break;
                }
                // The token is consumed even if the vote failed. The response is true only when
                // both the vote and the consumption succeeded.
                bool useToken = await _approvalManagementService.UseEmailTokenAsync(emailToken.Token);
                return new OkObjectResult(successfullyApproved && useToken);
            }
            // A token that fails IsEmailTokenValidAsync gets 400 with this message, and nothing is
            // consumed.
            return BadRequest("Invalid token!");
        }


        /// <summary>
        /// Approve Workflow Approval activity
        /// </summary>
        /// <param name="voteDetails"></param>
        /// <returns></returns>
        [HttpPost("approveByApi")]
        [ProducesResponseType(typeof(bool), 200)]
        [DefaultFlowsterHeaders(false, false, false)]
        [ApiExplorerSettings(IgnoreApi = false)]
        public async Task<IActionResult> VoteUserForApprovalFromActivity([FromBody]UserVoteDetailsVMByGuid voteDetails)
        {
            try
            {
                if (!ModelState.IsValid)
                {
                    return (BadRequest());

                }
                // Stays -1 when IdGroupChild is neither numeric nor contains a backslash or "@".
                int userId = -1;

                // A numeric string is taken directly as the group-child id. For example, "42"
                // gives 42.
                if (Int32.TryParse(voteDetails.IdGroupChild, out int parsedId))
                {
                    userId = Convert.ToInt32(voteDetails.IdGroupChild);
                }
                else
                {
                    if (voteDetails.IdGroupChild.Contains("\\"))
                        userId = await _userManagement.GetGroupChildIdForUser(voteDetails.IdGroupChild.Split("\\")[1], voteDetails.IdGroupChild.Split("\\")[0]);

                    if (voteDetails.IdGroupChild.Contains("@"))
                        userId = await _userManagement.GetGroupChildIdForUser(voteDetails.IdGroupChild.Split("@")[0], voteDetails.IdGroupChild.Split("@")[1]);
                }

                // Approval id 0 and null parameters are passed, so the workflow guid is the only
                // link to the activity being voted on.
                bool result = await _wfManagementService.VoteUserForApprovalFromActivity((int)userId, 0, voteDetails.Vote, voteDetails.comment, null, voteDetails.WFGuid);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Mirrors ApproveAsync, recording a "no" vote instead.
        /// </summary>
        [HttpPost("deny")]
        public async Task<IActionResult> DenyAsync([FromBody]ApprovalVM approval)
        {
            // Decrypted string
            string decrypted = Decrypt.WithAES(approval.Encrypted, Globals.GetString(Globals.lsb));

            // Deserialize the string to the token
            EmailToken emailToken = JsonConvert.DeserializeObject<EmailToken>(decrypted);

            if (!ModelState.IsValid)
            {
                return BadRequest();
            }

            // Stays false for approval types other than 0 and 1.
            bool successfullyDenied = false;
            bool checkToken = await _approvalManagementService.IsEmailTokenValidAsync(emailToken.Token);
            if (checkToken)
            {
                var user = await _userManagement.GetGroupChildIdForUser(emailToken.GroupChildIdentifier, emailToken.Domain);
                // Type 0 records an empty comment and ignores approval.Comment. Type 1 passes the
                // comment and no parameters.
                switch (emailToken.ApprovalType)
                {
                    case 0:
                        var userVoteDetails = new UserVoteDetailsVM()
                        {
                            IdDetails = emailToken.ApprovalId,
                            comment = String.Empty,
                            IdGroupChild = user,
                            Vote = VoteTypeEnum.no
                        };
                        successfullyDenied = await _wfManagementService.InsertVote(userVoteDetails);
                        break;
                    case 1:
                        successfullyDenied = await _wfManagementService.VoteUserForApprovalFromActivity(user, emailToken.ApprovalId, VoteTypeEnum.no, approval.Comment, null);
                        break;
                }
                // As in approve, a valid token is consumed whatever the vote result was.
                bool useToken = await _approvalManagementService.UseEmailTokenAsync(emailToken.Token);
                return new OkObjectResult(successfullyDenied && useToken);
            }
            return BadRequest("Invalid token!");
        }

        /// <summary>
        /// Produces the encrypted token string that the other token endpoints decrypt.
        /// </summary>
        [HttpPost("token")]
        public async Task<IActionResult> GenerateEmailTokenAsync([FromBody] EmailTokenVM emailToken)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest();
            }

            // Token creation and encryption happen in the service. A null or blank result is
            // treated as failure and answered with 400.
            string encrypted = await _approvalManagementService.GenerateEmailTokenAsync(emailToken);
            if (!String.IsNullOrWhiteSpace(encrypted))
            {
                return new OkObjectResult(encrypted);
            }
            return BadRequest();
        }

        /// <summary>
        /// Builds the data the approval form needs: the parameters with their current values,
        /// details of the selected parameter group, and workflow flags.
        /// </summary>
        [HttpPost("parameters/{id}")]
        public async Task<IActionResult> GetAllParams(int id)
        {
            // Id - IdActivityApproval OR IdApproval
            var wfTimestampId = 0;
            // Set to id only once a workflow is found. Otherwise the method returns null before
            // this value is used.
            var approvalId = 0;
            var selectedParameterGroup = String.Empty;
            byte[] selectedParameterGroupIcon = null;
            var selectedParameterGroupDescription = String.Empty;
            var triggerOnEmpty = false;
            // Each trace line writes a timestamped step name to the console, so slow steps show up
            // in the output.
            Console.WriteLine(DateTime.Now.ToString() + " #Trace# GetActivityApprovalDetailGuidAsync id: " + id.ToString());
            // The id is turned into a guid, and the timestamp lookup below uses that guid.
            var guid = await _approvalManagementService.GetActivityApprovalDetailGuidAsync(id);

            Console.WriteLine(DateTime.Now.ToString() + " #Trace# GetTimestampsApprovalWithValuesByGuid guid: " + guid);
            // A null result ends the request with a null body.
            var wf = await _wfManagementService.GetTimestampsApprovalWithValuesByGuid(guid);
            if (wf != null)
            {
                wfTimestampId = wf.IdWfTimestamp;
                approvalId = id;
                //Get all parameters
                var parameters = new List<WorkflowParameterDto>();
                // When Parameters is null, the list stays empty, but the workflow flags and the
                // (then empty) script run still happen.
                if(wf.Parameters != null)
                {
                    // With no explicit selection, parameters come from the selected parameter
                    // group. Otherwise only the named parameters are kept, each with its own
                    // visibility.
                    if (wf.Parameters.SelectedParameters == null || !wf.Parameters.SelectedParameters.Any())
                    {
                        Console.WriteLine(DateTime.Now.ToString() + " #Trace# GetWFParameterGroupWithName");
                        // The group is looked up by name. When none matches, paramGrpId stays null
                        // and is still passed to the group query below.
                        var paramGrp = await _parametersManagement.GetWFParameterGroupWithName(wf.IdWfTimestamp, wf?.Parameters?.SelectedParameterGroup);
                        int? paramGrpId = null;
                        string paramGrpDescription = null;
                        byte[] grpIcon = null;
                        if (paramGrp != null)
                        {
                            paramGrpId = paramGrp.Id;
                            paramGrpDescription = paramGrp.Description;
                            grpIcon = paramGrp.Icon;
                        }

                        Console.WriteLine(DateTime.Now.ToString() + " #Trace# GetWorkflowParametersWithGlobalVarByGroup");
                        // Loads the group's parameters, including global variables, for this
                        // timestamp.
                        parameters = await _parametersManagement.GetWorkflowParametersWithGlobalVarByGroup(wf.IdWfTimestamp, paramGrpId);
                        selectedParameterGroup = wf.Parameters.SelectedParameterGroup;
                        selectedParameterGroupIcon = grpIcon;
                        selectedParameterGroupDescription = paramGrpDescription;
                    }
                    else
                    {
                        // Each selection entry looks like "Name(T)" or "Name(F)". Splitting on '('
                        // gives the key from the first piece and the flag from the last one. This
                        // is a deferred query, re-run each time pars is enumerated below.
                        var pars = wf.Parameters.SelectedParameters.Select(x =>
                        {
                            var first = x.Split('(');
                            // "Size(T)" splits into "Size" and "T)". Removing ")" leaves "T", so
                            // the value is visible. An entry without '(' has a single piece, so it
                            // is visible only if its whole text is "T".
                            var visible = first.Last().Replace("(", "").Replace(")", "") == "T";
                            return new KeyValuePair<string, bool>(first.First(), visible);
                        });
                        Console.WriteLine(DateTime.Now.ToString() + " #Trace# GetWorkflowParametersWithGlobalVar");
                        // Keeps the workflow parameters whose Name matches a selection key, in
                        // workflow order, not selection order. For a repeated key, the first
                        // entry's visibility wins.
                        parameters = (await _parametersManagement.GetWorkflowParametersWithGlobalVar(wf.IdWfTimestamp))
                        .Where(x => pars.Any(p => p.Key == x.Name)).Select(x =>
                        {
                            //Paso temporal para asignarle un valor de visible si lo obtengo del timestampId y no del group
                            var visible = pars.First(p => p.Key == x.Name).Value;
                            // ConfigureParameter completes synchronously, as it contains no await,
                            // so the mutated parameter is available here at once.
                            return ConfigureParameter(x, visible).Result;
                        }).ToList();
                    }
                    Console.WriteLine(DateTime.Now.ToString() + " #Trace# GetDisplayValues");
                    // Logged values for this workflow instance, matched to parameters by name in
                    // the loop below.
                    var parameterLogs = await _parametersManagement.GetDisplayValues(wf.Guid, false);
                    Console.WriteLine(DateTime.Now.ToString() + " #Trace# GetDisplayValues Posttask");
                    // Every parameter gets the IgnorePreselection flag, whichever branch produced
                    // it.
                    foreach (var item in parameters)
                    {
                        //Sent to VMWAREPICKER control to avoid validation of the VALUE datasource
                        item.Config.Add(new WfParameterConfigDto()
                        {
                            IdWfParameter = item.Id,
                            Name = "IgnorePreselection",
                            Value = "true"
                        });
                        // The last log entry with a matching name wins. If "Size" was logged as
                        // "10" and then "20", the default becomes "20".
                        var displayValue = parameterLogs.LastOrDefault(x => x.Name == item.Name);
                        if (displayValue != null)
                        {
                            // Password boxes not flagged IsHidden "true" hold an AES-encrypted log
                            // value and are shown decrypted. Hidden password boxes and every other
                            // type copy the logged value as is.
                            if (item.ControlTypeID == CustomControlTypeEnum.PasswordBox && !item.Config.Any(x => x.Name.Equals("IsHidden") && x.Value == "true"))
                            {
                                try
                                {
                                    // The same Globals key string is used here as for the email
                                    // tokens.
                                    item.DefaultValue = Decrypt.WithAES(displayValue.Value, Globals.GetString(Globals.lsb));
                                }
                                catch { /* Ignore case: Already Saved */ }
                            }
                            else
                            {
                                item.DefaultValue = displayValue.Value;
                            }
                        }
                    }
                }
                Console.WriteLine(DateTime.Now.ToString() + " #Trace# GetWorkflowTimestamp");
                // Loads the workflow timestamp only to read its TriggerDependencyOnEmpty flag.
                var workflow = await _wfManagementService.GetWorkflowTimestamp(wf.IdWfTimestamp, true);
                var wfTriggerDependencyOnEmpty = workflow.TriggerDependencyOnEmpty || workflow.TriggerDependencyOnEmpty;
                triggerOnEmpty = wfTriggerDependencyOnEmpty;
                Console.WriteLine(DateTime.Now.ToString() + " #Trace# ExecuteParameterScripts Start");
                // Runs after the logged defaults are applied and fills each parameter's Value in
                // place on the same list.
                await ExecuteParameterScripts(parameters);
                Console.WriteLine(DateTime.Now.ToString() + " #Trace# ExecuteParameterScripts Stop");
                // The anonymous object is serialized as the response. showParameterGroups is
                // always true, and NotificationText comes from the timestamp record.
                return new OkObjectResult(new { wfTimestampId, approvalId, guid, parameters, selectedParameterGroup, selectedParameterGroupIcon, selectedParameterGroupDescription, showParameterGroups = true, triggerOnEmpty, wf.NotificationText });
            }
            // Reached only when no timestamp was found for the guid.
            return new OkObjectResult(null);
        }

        /// <summary>
        /// Fills param.Value for each parameter that has at least one data source and no DependsOn
        /// entries. Parameters with dependencies are left to the client. DataSourceType picks the
        /// evaluator.
        /// </summary>
        private async Task ExecuteParameterScripts(List<WorkflowParameterDto> parameters)
        {
            // Any exception in the loop stops the remaining parameters from being evaluated and is
            // not rethrown. Parameters already done keep their values, and the caller still
            // answers normally.
            try
            {
                // Shared across the loop. The VM case rebuilds it each time before use.
                string VMP_sUrl = "";
                // Every task is awaited right after it is added, so the sources are evaluated one
                // after another. The final WhenAll only awaits tasks that have already finished.
                List<Task> executionList = new List<Task>();
                foreach (var param in parameters)
                {
                    // Script is one
                    var dataSource = param.DataSource.FirstOrDefault();
                    // Avoid execution if data source is null OR has dependencies (they are send to the client)
                    if (dataSource != null && param.DependsOn.Count == 0)
                    {
                        // Assing values from script
                        switch (param.DataSourceType)
                        {
                            // The first data source object goes to the PS evaluator, and its
                            // result becomes the parameter value.
                            case DataSourceTypeEnum.PS:
                                var pss = _parametersCompatService.ExecutePSS(dataSource);
                                executionList.Add(pss);
                                param.Value = await pss;
                                break;
                            case DataSourceTypeEnum.SQL:
                                // The SQL source supplies a connection string and a command, which
                                // are evaluated together.
                                var ds = dataSource as WfParameterSQLDataSourceDto;
                                var sql = _parametersCompatService.EvaluateSQLParameter(ds.ConnectionString, ds.Command);
                                executionList.Add(sql);
                                param.Value = await sql;
                                break;
                            // Which call is used depends on the parameter config. The data source
                            // object is read as a JObject in one path and cast to the typed AD DTO
                            // in the other.
                            case DataSourceTypeEnum.AD:
                                var dispValue = param.Config.Where(x => x.Name == "DisplayValueType").FirstOrDefault();
                                var sentValue = param.Config.Where(x => x.Name == "SentValueType").FirstOrDefault();
                                // If either DisplayValueType or SentValueType is missing, the
                                // plain preview runs. LDAP, Filter and ADObjectType are read by
                                // key, with "" for missing keys.
                                if (dispValue == null || sentValue == null)
                                {
                                    var dts = (JObject)dataSource;
                                    var LDAPPreview = _userManagement.PreviewADValues(dts["LDAP"]?.ToString() ?? "", dts["Filter"]?.ToString() ?? "", dts["ADObjectType"]?.ToString() ?? "");
                                    executionList.Add(LDAPPreview);
                                    param.Value = await LDAPPreview;
                                }
                                else
                                {
                                    // With both config values present, the preview also receives
                                    // the display and sent value types.
                                    var dts = (WfParameterADDatasourceDto)dataSource;
                                    var LDAPPreview = _userManagement.PreviewADValuesWithDisplay(dts.LDAP, dts.Filter, dts.ADObjectType, dispValue.Value, sentValue.Value);
                                    executionList.Add(LDAPPreview);
                                    param.Value = await LDAPPreview;
                                }
                                break;
                            // The WMI query is evaluated into a list that becomes the parameter
                            // value.
                            case DataSourceTypeEnum.WMI:
                                var wmi = _parametersCompatService.EvaluateWMIQueryToList(dataSource);
                                executionList.Add(wmi);
                                param.Value = await wmi;
                                break;
                            case DataSourceTypeEnum.VM:
                                // Searches all of the parameter's data sources, not just the
                                // first, for ID_DataSourceType 3, 5 and 6, casting each source to
                                // the VM picker DTO. Each one found overwrites param.Value in this
                                // order, so the last one present wins.
                                var vmDTS = (WfParameterVMPickerDataSourceDto)param.DataSource.Where(source => ((WfParameterVMPickerDataSourceDto)source).ID_DataSourceType == 3).FirstOrDefault();
                                var vmHV = (WfParameterVMPickerDataSourceDto)param.DataSource.Where(source => ((WfParameterVMPickerDataSourceDto)source).ID_DataSourceType == 5).FirstOrDefault();
                                var vmXEN = (WfParameterVMPickerDataSourceDto)param.DataSource.Where(source => ((WfParameterVMPickerDataSourceDto)source).ID_DataSourceType == 6).FirstOrDefault();

                                try
                                {
                                    if (vmDTS != null)
                                    {
                                        // A Secure value of true gives https. False or null gives
                                        // http.
                                        var sProtocol = vmDTS.Secure == true ? "https" : "http";
                                        VMP_sUrl = sProtocol + "://" + vmDTS.Server + "/sdk";
                                        if (!string.IsNullOrEmpty(vmDTS.Port.ToString()))
                                            VMP_sUrl += ":" + vmDTS.Port;

                                        // Null Recursive or Templates count as false.
                                        var vmDetails = new VirtualMachineDetailsVM
                                        {
                                            Url = VMP_sUrl,
                                            UserName = vmDTS.User,
                                            UserPassword = vmDTS.Pass,
                                            FolderId = vmDTS.FolderID,
                                            FullPath = vmDTS.FullPath,
                                            Recursive = vmDTS.Recursive == true ? true : false,
                                            Templates = vmDTS.Templates == true ? true : false
                                        };

                                        // The VM list for this source becomes the parameter value.
                                        var vmList = _vmService.GetVMList(vmDetails);
                                        executionList.Add(vmList);
                                        param.Value = await vmList;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    throw ex;
                                }

                                try
                                {
                                    if (vmHV != null)
                                    {
                                        // The URL is a namespace path: Server "hv01" gives
                                        // \\hv01\root\virtualization\v2. No folder id is sent for
                                        // this source.
                                        var sHostName = "\\\\" + vmHV.Server + "\\root\\virtualization\\v2";
                                        var vmDetails = new VirtualMachineDetailsVM
                                        {
                                            Url = sHostName,
                                            UserName = vmHV.User,
                                            UserPassword = vmHV.Pass,
                                            FolderId = "",
                                            FullPath = vmHV.FullPath,
                                            Recursive = vmHV.Recursive == true ? true : false,
                                            Templates = vmHV.Templates == true ? true : false
                                        };

                                        var hVList = _vmService.GetVMHVList(vmDetails);
                                        executionList.Add(hVList);
                                        param.Value = await hVList;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    throw ex;
                                }

                                try
                                {
                                    if (vmXEN != null)
                                    {
                                        // The server is used as the URL without changes. A null
                                        // Port becomes 0, a null FullPath becomes empty, and null
                                        // flags become false.
                                        var vmDetails = new VirtualMachineDetailsVM
                                        {
                                            Url = vmXEN.Server,
                                            UserName = vmXEN.User,
                                            UserPassword = vmXEN.Pass,
                                            Port = vmXEN.Port.GetValueOrDefault(),
                                            FolderId = vmXEN.FolderID,
                                            FullPath = vmXEN.FullPath ?? string.Empty,
                                            Recursive = vmXEN.Recursive ?? false,
                                            Templates = vmXEN.Templates ?? false
                                        };

                                        var xENList = _vmService.GetVMXENList(vmDetails);
                                        executionList.Add(xENList);
                                        param.Value = await xENList;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    throw ex;
                                }

                                break;
                            // Only a source with IdDataSourceType 9 is used. Its URL is built the
                            // same way as in the VM case.
                            case DataSourceTypeEnum.VMwareHostPicker:
                                var vmwareHostDTS = (WfParameterVMwareHostPickerDataSourceDto)param.DataSource.Where(source => ((WfParameterVMwareHostPickerDataSourceDto)source).IdDataSourceType == 9).FirstOrDefault();
                                if (vmwareHostDTS != null)
                                {
                                    var sProtocol = vmwareHostDTS.Secure == true ? "https" : "http";
                                    var VMwareHP_sUrl = sProtocol + "://" + vmwareHostDTS.Server + "/sdk";
                                    if (!string.IsNullOrEmpty(vmwareHostDTS.Port.ToString()))
                                        VMwareHP_sUrl += ":" + vmwareHostDTS.Port;

                                    // The datacenter list is fetched only when no datacenter is
                                    // set. Otherwise Value is left as it was.
                                    if (string.IsNullOrWhiteSpace(vmwareHostDTS.Datacenter))
                                    {
                                        var vmDetails = new VirtualMachineDetailsVM
                                        {
                                            Url = VMwareHP_sUrl,
                                            UserName = vmwareHostDTS.User,
                                            UserPassword = vmwareHostDTS.Pass
                                        };
                                        var vmwareHostList = _vmService.GetDatacenters(vmDetails);
                                        executionList.Add(vmwareHostList);
                                        param.Value = await vmwareHostList;
                                    }
                                }
                                break;
                        }
                    }
                }
                // All run in paralell
                await Task.WhenAll(executionList);
            }
            catch (Exception ex)
            {
                var e = ex;
            }
        }

        /// <summary>
        /// Works the visibility flag into the parameter's config entries and returns the same
        /// instance after changing it.
        /// </summary>
        private async Task<WorkflowParameterDto> ConfigureParameter(WorkflowParameterDto parameter, bool isVisible)
        {
            // A hidden parameter gets the expression "1=2", which never holds. A visible one gets
            // an empty expression.
            string visibleExpression = isVisible ? "" : "1=2";

            // The entry is updated if present and added otherwise, so exactly one
            // VisibilityExpression is written by this method.
            if (parameter.Config.Any(c => c.Name == "VisibilityExpression"))
            {
                parameter.Config.First(c => c.Name == "VisibilityExpression").Value = visibleExpression;
            }
            else
            {
                parameter.Config.Add(new WfParameterConfigDto
                {
                    Name = "VisibilityExpression",
                    Value = visibleExpression
                });
            }

            // Hidden is updated only when it already exists. Boolean ToString gives "True" or
            // "False", which is lowered to "true" or "false".
            if (parameter.Config.Any(c => c.Name == "Hidden"))
            {
                parameter.Config.First(c => c.Name == "Hidden").Value = (!isVisible).ToString().ToLower();
            }

            // The old IsHidden value is read before being overwritten. That order decides whether
            // the default value gets encrypted.
            if (parameter.Config.Any(c => c.Name == "IsHidden"))
            {
                // The default is encrypted only when the parameter was already IsHidden "true" and
                // is now hidden.
                if(parameter.Config.Any(c => c.Name.Equals("IsHidden") && c.Value == "true") && !isVisible)
                {
                    if(parameter.DefaultValue != null)
                    {
                        string enc = Encrypt.WithAES(parameter.DefaultValue.ToString(), Globals.GetString(Globals.lsb));
                        parameter.DefaultValue = enc;
                    }
                }
                // After this line, IsHidden matches the selection, so the password-decrypt check
                // in GetAllParams sees the new value.
                parameter.Config.First(c => c.Name == "IsHidden").Value = (!isVisible).ToString().ToLower();
            }

            // RenderingHidden is updated only if it exists. A visible parameter with no rendering
            // state then gets RenderingEnabled "true".
            if (parameter.Config.Any(c => c.Name == "RenderingHidden"))
            {
                parameter.Config.First(c => c.Name == "RenderingHidden").Value = (!isVisible).ToString().ToLower();

                if (isVisible)
                {
                    // Never added when RenderingEnabled or RenderingDisabled is already there, so
                    // those entries are not duplicated.
                    if (!parameter.Config.Any(c => c.Name == "RenderingEnabled") && !parameter.Config.Any(c => c.Name == "RenderingDisabled"))
                    {
                        parameter.Config.Add(new WfParameterConfigDto()
                        {
                            Name = "RenderingEnabled",
                            Value = "true"
                        });
                    }
                }
            }
            // The same object is returned, now mutated. The caller stores it in the filtered list.
            return parameter;
        }
    }
}
