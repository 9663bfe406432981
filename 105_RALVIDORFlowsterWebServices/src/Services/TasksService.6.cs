/*
 * Wraps HTTP endpoints under api/Tasks, api/Parameters, api/User and api/GlobalVariables as async
 * client calls for workflow flags, snippets, parameters, profiles, categories, session options and
 * script runs. Each method builds a route, sends it through the shared GetAsync, PostAsync or
 * DeleteAsync helper typed to the result it expects, and returns that result. Nearly every method
 * turns a failed call into a fallback value instead of an exception: false, -1, an empty string,
 * an empty list or dictionary, a new DTO, or null. Some methods also write the exception message
 * to the console. The methods keep no state of their own, so they can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Newtonsoft.Json.Linq;

namespace RALVIDOR.Flowster.Web.Services.Services
{
    public partial class TasksService : HttpClientService, ITasksService
    {
        /// <summary>
        /// Returns an empty list when the call throws, so callers can enumerate the result without
        /// a null check on that path; the exception is discarded without logging.
        /// </summary>
        public async Task<List<WorkflowTimestampDto>> GetWorkflowsForSnippet(int id)
        {
            var route = ($"api/Tasks/GetWorkflowsForSnippet/{id}");

            try
            {
                var response = await GetAsync<List<WorkflowTimestampDto>>(route);
                return response;
            }
            catch
            {

            }
            return new List<WorkflowTimestampDto>();
        }

        /// <summary>
        /// All three values go into the path, and each bool is written through its ToString. For
        /// example, displayId 5, timestampId 12 and true give
        /// "api/Tasks/ChangeAutostartWorkflow/5/12/True". A false result means either that the
        /// server answered false or that the call threw; the caller cannot tell which.
        /// </summary>
        public async Task<bool> ChangeAutostartWorkflow(int displayId, int timestampId, bool isAutostart)
        {
            var route = ($"api/Tasks/ChangeAutostartWorkflow/{displayId}/{timestampId}/{isAutostart}");

            try
            {
                var response = await GetAsync<bool>(route);
                return response;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// The new flag travels in the path of a GET request, and the server's bool answer is
        /// passed through unchanged. Any exception becomes false.
        /// </summary>
        public async Task<bool> ToggleExclusiveMode(int timestampId, bool isExclusive)
        {
            var route = ($"api/Tasks/ToggleExclusiveMode/{timestampId}/{isExclusive}");

            try
            {
                var response = await GetAsync<bool>(route);
                return response;
            }
            catch
            {
            }

            return false;
        }
        /// <summary>
        /// Same shape as ToggleExclusiveMode: the id and flag go in the path, and false is returned
        /// both for a false answer and for a failed call.
        /// </summary>
        public async Task<bool> ToggleIsPersistable(int timestampId, bool isPersistable)
        {
            var route = ($"api/Tasks/ToggleIsPersistable/{timestampId}/{isPersistable}");

            try
            {
                var response = await GetAsync<bool>(route);
                return response;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// The integer type comes last in the path. For example, 7, false and 2 give
        /// "api/Tasks/ToggleIsScheduledDisabled/7/False/2".
        /// </summary>
        public async Task<bool> ToggleIsScheduledDisabled(int timestampId, bool isScheduled, int type)
        {
            var route = ($"api/Tasks/ToggleIsScheduledDisabled/{timestampId}/{isScheduled}/{type}");

            try
            {
                var response = await GetAsync<bool>(route);
                return response;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Unlike the path-based toggles, this one POSTs. The id, the source text and the flag are
        /// packed into one Tuple body in that order, so the endpoint receives all three as a single
        /// object.
        /// </summary>
        public async Task<bool> ToggleIsTestMode(int timestampId, string source, bool isTestMode)
        {
            var route = ($"api/Tasks/SetTestMode");

            try
            {
                // The order of the tuple items is the only thing that tells them apart in the
                // body, because the tuple carries no field names of its own.
                Tuple<int, string, bool> tuple = new Tuple<int, string, bool>(timestampId, source, isTestMode);
                var response = await PostAsync<bool>(route, tuple);
                return response;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Posts the whole view model as the body. Any exception yields false, the same value as a
        /// rejected change.
        /// </summary>
        public async Task<bool> ChangeTrackingData(WorkflowTrackingDataVM model)
        {
            var route = ($"api/Tasks/ChangeTrackingData");

            try
            {
                var response = await PostAsync<bool>(route, model);
                return response;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Same pattern as ChangeTrackingData, but with a visibility model and a different
        /// endpoint.
        /// </summary>
        public async Task<bool> ChangeParameterVisibility(WorkflowParameterVisibilityVM model)
        {
            var route = ($"api/Tasks/ChangeParameterVisibility");

            try
            {
                var response = await PostAsync<bool>(route, model);
                return response;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Calls the api/User controller rather than api/Tasks. Because a failed call also returns
        /// false, an error reads the same as "not a master tenant".
        /// </summary>
        public async Task<bool> IsUserMasterTenant(string samAccount, string domain)
        {
            var route = ($"api/User/IsUserMasterTenant/{samAccount}/{domain}");

            try
            {

                var response = await GetAsync<bool>(route);
                return response;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// The raw source string is the POST body. On failure the result is an empty string, so an
        /// empty result can mean either an empty cleaned source or a failed call.
        /// </summary>
        public async Task<string> GetCleanedSource(string source)
        {
            var route = ($"api/Parameters/GetCleanedSource");

            try
            {

                var response = await PostAsync<string>(route, source);
                return response;
            }
            catch
            {
            }

            return "";
        }

        /// <summary>
        /// Unlike the list-returning methods, this one returns null when the call throws, after
        /// printing the message. Callers must check for null before using the DTO.
        /// </summary>
        public async Task<WorkflowDisplayNameDto> GetWorkflowDisplayName(int id)
        {
            var route = ($"api/Tasks/GetWorkflowDisplayName/{id}");

            try
            {

                var response = await GetAsync<WorkflowDisplayNameDto>(route);
                return response;
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return null;
        }
        

        /// <summary>
        /// Any exception is printed and reported as false, which matches "test mode off".
        /// </summary>
        public async Task<bool> GetTestMode(int timestampId)
        {
            var route = ($"api/Tasks/GetTestMode/{timestampId}");

            try
            {
                var response = await GetAsync<bool>(route);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Only the id is sent, so the server alone decides which state the modes end in. The
        /// returned bool is passed through as received.
        /// </summary>
        public async Task<bool> ToggleTestModes(int timestampId)
        {
            var route = ($"api/Tasks/ToggleTestModes/{timestampId}");

            try
            {
                var response = await GetAsync<bool>(route);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return false;
        }
        /// <summary>
        /// The exception is discarded silently, and false is returned.
        /// </summary>
        public async Task<bool> CheckActiveChange(int id)
        {
            var route = ($"api/Tasks/CheckActiveChange/{id}");

            try
            {
                var response = await GetAsync<bool>(route);
                return response;
            }
            catch
            {
            }

            return false;
        }


        /// <summary>
        /// A failed check returns false, which reads the same as "no broken links".
        /// </summary>
        public async Task<bool> HasBrokenLinksToSnippets(int timestampId)
        {
            var route = ($"api/Tasks/HasBrokenLinksToSnippets/{timestampId}");

            try
            {
                var response = await GetAsync<bool>(route);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return false;
        }

        /// <summary>
        /// No arguments are sent. A failure prints the message and returns an empty list.
        /// </summary>
        public async Task<List<WfSnippetDto>> GetWorkflowSnippets()
        {
            var route = ($"api/Tasks/GetWorkflowSnippets");

            try
            {
                var response = await GetAsync<List<WfSnippetDto>>(route);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return new List<WfSnippetDto>();
        }

        /// <summary>
        /// The route is built by plain concatenation; id 40 gives
        /// "api/Tasks/GetMissingWorkflowSnippets/40". Each entry is an unnamed four-string value
        /// tuple, so meaning rests on position alone.
        /// </summary>
        public async Task<List<(string, string, string, string)>> GetMissingWorkflowSnippets(int timestampId)
        {
            var route = ("api/Tasks/GetMissingWorkflowSnippets/" + timestampId);

            try
            {
                var response = await GetAsync<List<(string, string, string, string)>>(route);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return new List<(string, string, string, string)>();
        }

        /// <summary>
        /// Posts the dependency model and returns the server's bool. Exceptions are printed and
        /// turned into false.
        /// </summary>
        public async Task<bool> SaveWorkflowParameterDependencies(ParameterDependencyVM dependency)
        {
            var route = ($"api/Tasks/SaveWorkflowParameterDependencies");

            try
            {
                var response = await PostAsync<bool>(route, dependency);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return false;
        }

        /// <summary>
        /// When the caller omits guiWidth, 80 is sent. The three arguments are copied into a
        /// ParametersCustomGuiVM, and that one object forms the request body.
        /// </summary>
        public async Task<bool> SaveParametersCustomGUI(int timestampId, string data, int guiWidth = 80)
        {
            var route = ($"api/Parameters/SaveParametersCustomGUI");

            try
            {
                ParametersCustomGuiVM guiDetails = new ParametersCustomGuiVM();
                guiDetails.Data = data;
                guiDetails.TimestampId = timestampId;
                guiDetails.GuiWidth = guiWidth;

                var response = await PostAsync<bool>(route, guiDetails);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return false;
        }

        /// <summary>
        /// The profile DTO is posted as is. A failure prints the message and yields false.
        /// </summary>
        public async Task<bool> ApplyProfile(WorkflowProfileDto profile)
        {
            var route = ($"api/Parameters/ApplyProfile");

            try
            {
                var response = await PostAsync<bool>(route, profile);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return false;
        }

        /// <summary>
        /// On failure an empty dictionary is returned, so callers see "no parameters" rather than
        /// an exception.
        /// </summary>
        public async Task<Dictionary<string, object>> DeserializeOldParameters(DeserializeOldTypeVM oldTypeVM)
        {
            var route = ($"api/Parameters/DeserializeOldParameters");

            try
            {
                var response = await PostAsync<Dictionary<string, object>>(route, oldTypeVM);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return new Dictionary<string, object>();
        }

        /// <summary>
        /// Both values go in the path and the POST body is null. For example, 9 and true give
        /// "api/Parameters/SetDependencyTriggerBehaviour/9/True".
        /// </summary>
        public async Task<bool> SetDependencyTriggerBehaviour(int id, bool triggerOnEmpty)
        {
            var route = ($"api/Parameters/SetDependencyTriggerBehaviour/{id}/{triggerOnEmpty}");

            try
            {
                var response = await PostAsync<bool>(route, null);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return false;
        }

        /// <summary>
        /// A failed call returns false, so an error reads as "do not trigger on empty".
        /// </summary>
        public async Task<bool> GetDependencyTriggerOnEmpty(int id)
        {
            var route = ($"api/Parameters/GetDependencyTriggerOnEmpty/{id}");

            try
            {
                var response = await GetAsync<bool>(route);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Name and version are posted as a two-item Tuple, name first. On failure a new, empty
        /// WorkflowProfileDto is returned rather than null, so a non-null result does not by itself
        /// prove that a profile exists.
        /// </summary>
        public async Task<WorkflowProfileDto> GetLastProfileForWorkflow(string workflowName, string workflowVersion)
        {
            var route = ($"api/Tasks/GetLastProfileForWorkflow");

            try
            {
                Tuple<string, string> tuple = new Tuple<string, string>(workflowName, workflowVersion);
                var response = await PostAsync<WorkflowProfileDto>(route, tuple);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return new WorkflowProfileDto();
        }

        /// <summary>
        /// The ids are posted as one list, and their sequence in that list is the only ordering
        /// information sent.
        /// </summary>
        public async Task<bool> UpdateParameterGroupsOrderIndex(List<int> groupIds)
        {
            var route = ($"api/Parameters/UpdateParameterGroupsOrderIndex");

            try
            {
                var response = await PostAsync<bool>(route, groupIds);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return false;
        }

        /// <summary>
        /// On failure the result is a one-element array holding a zero byte, not null or an empty
        /// array. A length of 1 therefore does not prove that a real icon came back.
        /// </summary>
        public async Task<byte[]> GetParameterGroupIconById(int id)
        {
            var route = ($"api/Parameters/GetParameterGroupIconById/{id}");

            try
            {
                var response = await GetAsync<byte[]>(route);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return new Byte[1];
        }

        /// <summary>
        /// Returns the server's integer on success and -1 on any exception, so -1 serves as the
        /// failure marker.
        /// </summary>
        public async Task<int> CreateWorkflowVersion(WorkflowVersionDto workflowVersion)
        {
            var route = ($"api/Tasks/CreateWorkflowVersion");

            try
            {
                var response = await PostAsync<int>(route, workflowVersion);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return -1;
        }
        /// <summary>
        /// The DTO and the username are sent together as a two-item Tuple, DTO first. As with
        /// CreateWorkflowVersion, -1 marks a failure.
        /// </summary>
        public async Task<int> CreateWorkflowDisplayName(WorkflowDisplayNameDto workflowDisplayName, string username)
        {
            var route = ($"api/Tasks/CreateWorkflowDisplayName");

            try
            {
                Tuple<WorkflowDisplayNameDto, string> tuple = new Tuple<WorkflowDisplayNameDto, string>(workflowDisplayName, username);
                var response = await PostAsync<int>(route, tuple);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return -1;
        }

        /// <summary>
        /// The response starts as an empty list, so a thrown exception leaves that empty list as
        /// the result. The sAttrib argument is carried in the Attribute property of ADValuesVM.
        /// </summary>
        public async Task<List<Tuple<string, string, string>>> PreviewADValuesWithDisplayType(string ldp, string filter, string sAttrib, string displayProperty, string sentProperty)
        {
            var route = ($"api/Tasks/PreviewADValuesWithDisplayType");
            var response = new List<Tuple<string, string, string>>();
            try
            {
                response = await PostAsync<List<Tuple<string, string, string>>>(route, new ADValuesVM() { LDP = ldp, Filter = filter, Attribute = sAttrib, DisplayProperty = displayProperty, SentProperty = sentProperty });
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return response;
        }

        /// <summary>
        /// Sends the same ADValuesVM body as PreviewADValuesWithDisplayType, but to a different
        /// endpoint. It uses the same empty-list fallback.
        /// </summary>
        public async Task<List<Tuple<string, string, string>>> PreviewADValuesBrowser(string ldp, string filter, string sAttrib, string displayProperty, string sentProperty)
        {
            var route = ($"api/Tasks/PreviewADValuesBrowser");
            var response = new List<Tuple<string, string, string>>();
            try
            {
                response = await PostAsync<List<Tuple<string, string, string>>>(route, new ADValuesVM() { LDP = ldp, Filter = filter, Attribute = sAttrib, DisplayProperty = displayProperty, SentProperty = sentProperty });
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return response;
        }

        /// <summary>
        /// The guid is appended by concatenation (the $ prefix has no placeholders), so "abc" gives
        /// "api/Tasks/persistencedetails/abc". A failure leaves the pre-built empty list as the
        /// result.
        /// </summary>
        public async Task<List<PersistanceLogDto>> GetPersistanceLogsAsync(string wfGuid)
        {
            var route = ($"api/Tasks/persistencedetails/" + wfGuid);
            var response = new List<PersistanceLogDto>();
            try
            {
                response = await GetAsync<List<PersistanceLogDto>>(route);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return response;
        }

        /// <summary>
        /// The values go into a query string. A null categoryId interpolates as nothing, so
        /// "Reports", null and 2 give "...?categoryName=Reports&amp;categoryId=&amp;languageId=2".
        /// The result defaults to true, so a failed call reports that the name exists.
        /// </summary>
        public async Task<bool> CheckCategoryNameExists(string categoryName, int? categoryId, int languageId)
        {
            var route = ($"api/Tasks/CheckCategoryNameExists?categoryName={categoryName}&categoryId={categoryId}&languageId={languageId}");
            var response = true;
            try
            {
                response = await GetAsync<bool>(route);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return response;
        }
        /// <summary>
        /// Sends the name and parentId as a KeyValuePair, with parentId set to -1 when omitted. The
        /// result starts at -1, so a failure and a -1 answer from the server look the same.
        /// </summary>
        public async Task<int> CategoryExists(string categoryName, int parentId=-1)
        {
            var route = ($"api/Tasks/CategoryExists");
            var response = -1;
            try
            {
                response = await PostAsync<int>(route, new KeyValuePair<string, int>(categoryName, parentId));
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return response;
        }

        /// <summary>
        /// The method name says ChangeViewAllUsers, but the route used is ToggleViewAllUsers. Any
        /// exception returns false silently.
        /// </summary>
        public async Task<bool> ChangeViewAllUsers(int timestampId, bool isViewAllUsers)
        {
            var route = ($"api/Tasks/ToggleViewAllUsers/{timestampId}/{isViewAllUsers}");

            try
            {
                var response = await GetAsync<bool>(route);
                return response;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Same as ChangeViewAllUsers, but for the default-value flag, sent to the
        /// ToggleDefaultViewAllUsers route.
        /// </summary>
        public async Task<bool> ChangeDefaultViewAllUsers(int timestampId, bool defaultViewAllUsers)
        {
            var route = ($"api/Tasks/ToggleDefaultViewAllUsers/{timestampId}/{defaultViewAllUsers}");

            try
            {
                var response = await GetAsync<bool>(route);
                return response;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// The route is spelled ToggleIsFallback, unlike the method name. The flag goes in the
        /// path, and false is returned on failure.
        /// </summary>
        public async Task<bool> ToggleIsFalbackAsync(int timestampId, bool isFallback)
        {
            var route = ($"api/Tasks/ToggleIsFallback/{timestampId}/{isFallback}");

            try
            {
                var response = await GetAsync<bool>(route);
                return response;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// The id and flag go in the path of a GET request. A failure is silently reported as
        /// false.
        /// </summary>
        public async Task<bool> ToggleIsCommentVisible(int timestampId, bool isCommentVisible)
        {
            var route = ($"api/Tasks/ToggleIsCommentVisible/{timestampId}/{isCommentVisible}");

            try
            {
                var response = await GetAsync<bool>(route);
                return response;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Targets the ToggleDefaultFallback route with the flag in the path. Any exception returns
        /// false.
        /// </summary>
        public async Task<bool> ToggleDefaultFalbackAsync(int timestampId, bool defaultFallback)
        {
            var route = ($"api/Tasks/ToggleDefaultFallback/{timestampId}/{defaultFallback}");

            try
            {
                var response = await GetAsync<bool>(route);
                return response;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// The generic value parameter is the new flag for ViewSummary, written as True or False in
        /// the path.
        /// </summary>
        public async Task<bool> ToggleViewSummary(int timestampId, bool value)
        {
            var route = ($"api/Tasks/ToggleViewSummary/{timestampId}/{value}");

            try
            {
                var response = await GetAsync<bool>(route);
                return response;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Starts from a new HideSessionOptionVM, so a failed call returns default options rather
        /// than null.
        /// </summary>
        public async Task<HideSessionOptionVM> GetSessionConfiguration(int clientId)
        {
            var route = ($"api/Tasks/GetSessionConfiguration/{clientId}");
            var response = new HideSessionOptionVM();
            try
            {
                response = await GetAsync<HideSessionOptionVM>(route);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        /// <summary>
        /// The model is the body and clientId goes in the path. False is the result both for a
        /// rejection and for a failed call.
        /// </summary>
        public async Task<bool> SetSessionConfiguration(HideSessionOptionVM model, int clientId)
        {
            var route = ($"api/Tasks/SetSessionConfiguration/{clientId}");
            var response = false;
            try
            {
                response = await PostAsync<bool>(route, model);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        /// <summary>
        /// Posts the user model. The result defaults to true, so a failed call answers true rather
        /// than false.
        /// </summary>
        public async Task<bool> GetUserSessionConfiguration(UserVM user, int clientId)
        {
            var route = ($"api/Tasks/GetUserSessionConfiguration/{clientId}");
            bool response = true;
            try
            {
                response = await PostAsync<bool>(route, user);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        /// <summary>
        /// The guid string is the POST body. Any exception is swallowed without logging, and an
        /// empty list is returned.
        /// </summary>
        public async Task<List<WorkflowState>> GetActivityStates(string guid)
        {
            var route = "api/Tasks/GetActivityStates";

            try
            {
                return await PostAsync<List<WorkflowState>>(route, guid);
            }
            catch (Exception)
            {
                return new List<WorkflowState>();
            }
        }

        /// <summary>
        /// Posts the script data and returns the string result. A failure prints the message and
        /// leaves the result as an empty string.
        /// </summary>
        public async Task<string> ExecuteParameterDefaultValueScript(ParameterDefaultValueScriptVM scriptData)
        {
            var route = ($"api/Tasks/ExecuteParameterDefaultValueScript");
            var response = "";
            try
            {
                response = await PostAsync<string>(route, scriptData);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return response;
        }

        /// <summary>
        /// The result pairs an integer code with a message. This method returns -1 on its own
        /// failure paths and otherwise passes through whatever pair the server sends. The order of
        /// the checks matters: null is handled first, then the type is checked, and only then is
        /// the request made.
        /// </summary>
        public async Task<KeyValuePair<int, string>> ExecutePythonScript(object pythonScriptDto)
        {
            // A null input returns -1 with a fixed message, without sending any request.
            if (pythonScriptDto == null)
            {
                return new KeyValuePair<int, string>(-1, "No Data Source Available");
            }

            // The then-branch is empty on purpose for flow: only these two types continue to the
            // request, and every other type falls into the else branch.
            if (pythonScriptDto is WfParameterPythonDataSourceDto || pythonScriptDto is JObject)
            {
            } else
            {
                // This throw sits outside the try block, so it reaches the caller as an exception
                // instead of being turned into a (-1, message) pair.
                throw new Exception("Cannot convert to Python Data Source");
            }

            var route = ($"api/Tasks/ExecutePythonScript");
            KeyValuePair<int, string> response;
            try
            {
                response = await PostAsync<KeyValuePair<int, string>>(route, pythonScriptDto);
            }
            catch (Exception ex)
            {
                // Request failures are returned as -1 paired with the exception message, so the
                // caller receives the error text as data.
                return new KeyValuePair<int, string>(-1, ex.Message);
            }

            return response;
        }

        /// <summary>
        /// On failure returns a new, empty DTO rather than null. The exception is discarded without
        /// logging.
        /// </summary>
        public async Task<WfParameterPythonDataSourceDto> GetPythonDataSource(int paramId)
        {
            var route = ($"api/Parameters/GetPythonDataSource/{paramId}");

            try
            {
                var response = await GetAsync<WfParameterPythonDataSourceDto>(route);
                return response;
            }
            catch
            {
            }

            return new WfParameterPythonDataSourceDto();
        }

        /// <summary>
        /// The result is typed only as object, so callers must inspect its runtime type. Null is
        /// returned when the call throws.
        /// </summary>
        public async Task<object> GetPreselectedValues(WorkflowParameterDto param)
        {
            var route = ($"api/Parameters/GetPreselectedValues");

            try
            {
                var response = await PostAsync<object>(route, param);
                return response;
            }
            catch
            {

            }

            return null;
        }

        /// <summary>
        /// The only method here that uses DeleteAsync. The id goes in the path, and false is
        /// returned on failure.
        /// </summary>
        public async Task<bool> DeletePendingWorkflow(int pendingWfId)
        {
            var route = ($"api/Tasks/DeletePendingWorkflow/{pendingWfId}");

            try
            {
                var response = await DeleteAsync<bool>(route);
                return response;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Sends the old name, new name, variable id and attributeId as a four-item Tuple in that
        /// order. attributeId is -1 when the caller omits it.
        /// </summary>
        public async Task<bool> UpdateGlobalVariableNameForParameters(string oldName, string newName, int globalVariableId, int attributeId = -1)
        {
            var route = ($"api/Parameters/UpdateGlobalVariableNameForParameters");

            try
            {
                var tupleGV = new Tuple<string, string, int, int>(oldName, newName, globalVariableId, attributeId);
                var response = await PostAsync<bool>(route, tupleGV);
                return response;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Goes to the GlobalVariables controller with a three-item Tuple (old name, new name, id).
        /// Unlike UpdateGlobalVariableNameForParameters, it carries no attribute id.
        /// </summary>
        public async Task<bool> UpdateGVNameInWorkflowSource(string oldName, string newName, int globalVariableId)
        {
            var route = ($"api/GlobalVariables/UpdateGVNameInWorkflowSource");

            try
            {
                var tupleGV = new Tuple<string, string, int>(oldName, newName, globalVariableId);
                var response = await PostAsync<bool>(route, tupleGV);
                return response;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Wraps the name, the notes and the timestamp list in one WorkflowProfileTimestampsVM, and
        /// that object forms the body of a single POST.
        /// </summary>
        public async Task<bool> CreateTimestampsProfiles(List<WorkflowTimestampInfoVM> timestampsInfo, string profileName, string profileNotes)
        {
            var route = ($"api/Tasks/CreateTimestampsProfiles");

            try
            {
                var profile = new WorkflowProfileTimestampsVM();

                profile.ProfileName = profileName;
                profile.ProfileNotes = profileNotes;
                profile.WorkflowTimestamps = timestampsInfo;
                var response = await PostAsync<bool>(route, profile);
                return response;
            }
            catch
            {
            }

            return false;
        }

        public async Task<List<string>> ExecuteGridWMIDataSource(object datasource, string[] columns)
        {
            // columns.Length is read only after datasource is known to be non-null, so columns
            // must be non-null whenever datasource is. An empty columns array skips the request
            // entirely.
            if (datasource != null && columns.Length > 0)
            {
                // The columns array is copied into a List for the view model, so later changes to
                // the caller's array do not affect the request.
                GridDatasourceVM gridDataSourceVM = new GridDatasourceVM()
                {
                    Datasource = datasource,
                    Columns = columns.ToList()
                };

                var route = ($"api/Tasks/ExecuteGridWMIDataSource");
                var response = new List<string>();
                try
                {
                    response = await PostAsync<List<string>>(route, gridDataSourceVM);
                    return response;
                }
                catch
                {

                }
            }
            // Reached when datasource is null, when columns is empty, or when the request throws.
            // All three cases give the same empty list.
            return new List<string>();
        }
    }
}
