/*
 * Wraps a set of "api/Tasks" endpoints, plus three "api/Settings" mail endpoints, as async methods
 * on the partial TasksService. Each method builds a relative route and passes its arguments to the
 * inherited PostAsync or GetAsync helper, either as they are or packed into a view model, Tuple or
 * KeyValuePair. Most methods create a default result before the call, write any exception message
 * to the console, and return that default. A failed call therefore looks like an empty list, empty
 * string, false, 0 or -1 to the caller. Only ExecuteADDTSDisplay calls another method here, and
 * only GetPendingNotifications reads shared state, from the current HTTP session.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ExecutionController;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.VMWare;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Services.Extensions;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;

namespace RALVIDOR.Flowster.Web.Services.Services
{
    public partial class TasksService : HttpClientService, ITasksService
    {
        /// <summary>
        /// Posts the caller's data source object unchanged and returns the server's string. On any
        /// exception it returns an empty string, so an empty result cannot be told apart from a
        /// failed call.
        /// </summary>
        public async Task<string> ExecuteSSHDTSCertificate(object datasource)
        {
            var route = $"api/Tasks/ExecuteSSHDTSCertificate";

            string response = string.Empty;

            try
            {
                // Only an exception leaves the empty default in place; whatever PostAsync returns
                // replaces it.
                response = await PostAsync<string>(route, datasource, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }
        /// <summary>
        /// Packs the filter, object type and LDAP path into an ADSearchVM and posts it. An empty
        /// dictionary comes back both when the server returns no entries and when the call throws.
        /// </summary>
        public async Task<Dictionary<string, string>> SearchActiveDirectory(string filter, string objType, string ldap)
        {
            var route = $"api/Tasks/SearchActiveDirectory";

            Dictionary<string, string> response = new Dictionary<string, string>();

            try
            {
                response = await PostAsync<Dictionary<string, string>>(route, new ADSearchVM 
                {
                    Filter = filter,
                    ObjectType = objType,
                    LDAP = ldap
                }, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }
        /// <summary>
        /// Sends the three arguments as an unnamed Tuple, so their order (taskID, clientId,
        /// filename) is all that tells them apart; swapping constructor arguments changes the
        /// request. On failure the result is a new, empty WorkflowInformationVM, never null from
        /// this method's own code.
        /// </summary>
        public async Task<WorkflowInformationVM> GetWorkflowInfoWithDTSLoaded(int taskID, int clientId, string filename)
        {
            var route = $"api/Tasks/GetWorkflowInfoWithDTSLoaded";

            var response = new WorkflowInformationVM();
            
            try
            {
                response = await PostAsync<WorkflowInformationVM>(route, new Tuple<int, int, string>(taskID, clientId, filename), false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
               
            }

            return response;
        }
        /// <summary>
        /// Uses a ValueTuple, where the neighbouring methods use Tuple, to carry the account name
        /// and then the full user name in that order. Returns an empty dictionary on failure.
        /// </summary>
        public async Task<Dictionary<string, int>> GetWindowsRuntimeGroupsForUser(string samAccount, string fullUsername)
        {
            var route = $"api/Tasks/GetWindowsRuntimeGroupsForUser";

            Dictionary<string, int> response = new Dictionary<string, int>();

            try
            {
                response = await PostAsync<Dictionary<string, int>>(route,
                    new ValueTuple<string, string>(samAccount, fullUsername), false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        /// <summary>
        /// A GET with no extra arguments. An empty dictionary can mean either that the server
        /// listed no groups or that the call failed.
        /// </summary>
        public async Task<Dictionary<string, int>> GetLinuxRuntimeGroups()
        {
            var route = $"api/Tasks/GetLinuxRuntimeGroups";

            Dictionary<string, int> response = new Dictionary<string, int>();

            try
            {
                response = await GetAsync<Dictionary<string, int>>(route, null, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        /// <summary>
        /// Fetches the runtime groups as RuntimeGroupDto objects with a GET; the pre-created empty
        /// list is returned if the call throws.
        /// </summary>
        public async Task<List<RuntimeGroupDto>> GetRuntimeGroups()
        {
            var route = $"api/Tasks/GetRuntimeGroups";

            List<RuntimeGroupDto> response = new List<RuntimeGroupDto>();

            try
            {
                response = await GetAsync<List<RuntimeGroupDto>>(route, null, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        /// <summary>
        /// Maps the five arguments onto an ADValuesVM: ldp to LDP, sAttrib to Attribute, and the
        /// two property names to DisplayProperty and SentProperty. ExecuteADDTSDisplay also ends
        /// here, so request failures from either entry point come back as an empty list.
        /// </summary>
        public async Task<List<Tuple<string, string>>> PreviewADValuesWithDisplay(string ldp, string filter, string sAttrib, string displayProperty, string sentProperty)
        {
            var route = $"api/Tasks/PreviewADValuesWithDisplay";

            List<Tuple<string, string>> response = new List<Tuple<string, string>>();

            try
            {
                response = await PostAsync<List<Tuple<string, string>>>(route, new ADValuesVM 
                {
                    LDP = ldp,
                    Filter = filter,
                    Attribute = sAttrib,
                    DisplayProperty = displayProperty,
                    SentProperty = sentProperty
                }, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);

            }

            return response;
        }


        /// <summary>
        /// Posts the data source object unchanged and expects a list of strings. Unlike
        /// ExecuteJavaScript, nothing here checks the object's runtime type before sending it.
        /// </summary>
        public async Task<List<string>> ExecuteSQLDTS(object datasource)
        {
            var route = $"api/Tasks/ExecuteSQLDTS";

            List<string> response = new List<string>();

            try
            {
                response = await PostAsync<List<string>>(route, datasource, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }
        /// <summary>
        /// Bundles the data source, the column names and the separator into one GridDatasourceVM
        /// body. Columns and separator are forwarded as given, without checks for null or empty
        /// values.
        /// </summary>
        public async Task<List<string>> ExecutePSDTSGrid(object datasource, List<string> Columns, string separator)
        {
            var route = $"api/Tasks/ExecutePSDTSGrid";

            List<string> response = new List<string>();

            try
            {
                response = await PostAsync<List<string>>(route,new GridDatasourceVM 
                {
                    Datasource = datasource,
                    Columns = Columns,
                    Separator = separator
                }, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }
        /// <summary>
        /// Posts the data source as is; on failure the empty list is returned, just as for the SQL,
        /// WMI, PowerShell and AD executors.
        /// </summary>
        public async Task<List<string>> ExecutePythonWidget(object datasource)
        {
            var route = $"api/Tasks/ExecutePythonWidget";

            List<string> response = new List<string>();

            try
            {
                response = await PostAsync<List<string>>(route, datasource, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }
        /// <summary>
        /// Same shape as ExecuteSQLDTS, sent to the ExecuteWMIDTS route.
        /// </summary>
        public async Task<List<string>> ExecuteWMIDTS(object datasource)
        {
            var route = $"api/Tasks/ExecuteWMIDTS";

            List<string> response = new List<string>();

            try
            {
                response = await PostAsync<List<string>>(route, datasource, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }
        /// <summary>
        /// Same payload as ExecuteWMIDTS but a separate route; the two are kept apart only by the
        /// endpoint name.
        /// </summary>
        public async Task<List<string>> ExecuteWMIDTSMultipleFields(object datasource)
        {
            var route = $"api/Tasks/ExecuteWMIDTSMultipleFields";

            List<string> response = new List<string>();

            try
            {
                response = await PostAsync<List<string>>(route, datasource, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }
        /// <summary>
        /// The endpoint returns a single string, which is wrapped in a list so this method has the
        /// same List&lt;string&gt; return type as the other executors. On success the list holds
        /// exactly one element, even if that string is empty or null. On failure it stays empty, so
        /// Count distinguishes the two cases.
        /// </summary>
        public async Task<List<string>> ExecuteSSHDTS(object datasource)
        {
            var route = $"api/Tasks/ExecuteSSHDTS";

            // Holds the raw string only between the call and the Add below.
            string response = "";
            List<string> listResponse = new List<string>();

            try
            {
                response = await PostAsync<string>(route, datasource, false);
                // Reached only when PostAsync did not throw, which is what keeps the failure case
                // at zero elements.
                listResponse.Add(response);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return listResponse;
        }
        /// <summary>
        /// Reports problems in its result instead of hiding them. The key is -1, with a message as
        /// the value, when there is no data source or the call throws. A payload that is neither a
        /// WfParameterJavaScriptDataSourceDto nor a JObject throws to the caller. Example: null
        /// gives (-1, "No Data Source Available"), while a plain string throws.
        /// </summary>
        public async Task<KeyValuePair<int, string>> ExecuteJavaScript(object javaScriptDto)
        {
            if (javaScriptDto == null)
                return new KeyValuePair<int, string>(-1, "No Data Source Available");

            // Accepts a JObject as well as the typed DTO, so a data source still in parsed JSON
            // form can be sent without converting it. This check sits outside the try, so its
            // exception is not turned into a -1 result.
            if (!(javaScriptDto is WfParameterJavaScriptDataSourceDto) && !(javaScriptDto is JObject))
                throw new Exception("Cannot convert to JavaScript Data Source");

            var route = $"api/Tasks/ExecuteJavaScript";

            // No default is given; the try assigns it, and the catch returns directly, so response
            // is always set before the final return.
            KeyValuePair<int, string> response;

            try
            {
                response = await PostAsync<KeyValuePair<int, string>>(route, javaScriptDto, false);
            }
            catch (Exception ex)
            {
                // The exception's own message becomes the value, paired with -1, so the caller can
                // show it.
                return new KeyValuePair<int, string>(-1, ex.Message);
            }

            return response;
        }
        /// <summary>
        /// Posts the data source unchanged to the PowerShell route; empty list on failure.
        /// </summary>
        public async Task<List<string>> ExecutePSDTS(object datasource)
        {
            var route = $"api/Tasks/ExecutePSDTS";

            List<string> response = new List<string>();

            try
            {
                response = await PostAsync<List<string>>(route, datasource, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }
        /// <summary>
        /// Posts the AD data source unchanged; for display/sent pairs from the same kind of source,
        /// see ExecuteADDTSDisplay.
        /// </summary>
        public async Task<List<string>> ExecuteADDTS(object datasource)
        {
            var route = $"api/Tasks/ExecuteADDTS";


            List<string> response = new List<string>();

            try
            {
                response = await PostAsync<List<string>>(route, datasource, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        /// <summary>
        /// Requires dataSource to be a WfParameterADDatasourceDto. Any other type throws
        /// InvalidCastException, and null passes the cast but throws NullReferenceException when
        /// LDAP is read. Both happen outside any try and reach the caller. Failures of the request
        /// itself come back from PreviewADValuesWithDisplay as an empty list.
        /// </summary>
        public async Task<List<Tuple<string, string>>> ExecuteADDTSDisplay(object dataSource, string displayValue, string sentValue)
        {
            var dts = (WfParameterADDatasourceDto)dataSource;

            // The data source's ADObjectType goes into the sAttrib position, so it ends up as
            // ADValuesVM.Attribute. displayValue and sentValue become DisplayProperty and
            // SentProperty.
            var response = await PreviewADValuesWithDisplay(dts.LDAP, dts.Filter, dts.ADObjectType, displayValue, sentValue);
            return response;
        }
        /// <summary>
        /// Posts (userIP, domain, type) as an unnamed Tuple in that order and returns the server's
        /// string, or an empty string on failure.
        /// </summary>
        public async Task<string> GetUserSystemInfo(string userIP, string domain, int type)
        {
            var route = $"api/Tasks/GetUserSystemInfo";

            string response = string.Empty;

            try
            {
                response = await PostAsync<string>(route, new Tuple<string, string, int>(userIP, domain, type), false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;

        }

        /// <summary>
        /// The category id is appended as a path segment: catID 12 gives
        /// "api/Tasks/GetCatChildrenIdFirstLevel/12". An empty list comes back both when the server
        /// returns no ids and when the call fails.
        /// </summary>
        public async Task<List<int>> GetCatChildrenIdFirstLevel(int catID)
        {
            var route = $"api/Tasks/GetCatChildrenIdFirstLevel/" + catID;

            List<int> response = new List<int>();

            try
            {
                response = await GetAsync<List<int>>(route, null, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;

        }

        /// <summary>
        /// Same route shape as GetCatChildrenIdFirstLevel, e.g. catID 12 gives
        /// "api/Tasks/GetCatChildrenId/12"; only the endpoint name differs.
        /// </summary>
        public async Task<List<int>> GetCatChildrenId(int catID)
        {
            var route = $"api/Tasks/GetCatChildrenId/" + catID;

            List<int> response = new List<int>();

            try
            {
                response = await GetAsync<List<int>>(route, null, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;

        }

        /// <summary>
        /// groupid is appended to the path, e.g. 3 gives "api/Tasks/GetAgentsForGroup/3"; the
        /// result is fetched with a GET, and an empty dictionary is returned on failure.
        /// </summary>
        public async Task<Dictionary<string, int>> GetAgentsForGroup(int groupid)
        {
            var route = $"api/Tasks/GetAgentsForGroup/" + groupid;

            Dictionary<string, int> response = new Dictionary<string, int>();

            try
            {
                response = await GetAsync<Dictionary<string, int>>(route, null, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        /// <summary>
        /// Posts (maxResults, keywords, domain) as an unnamed Tuple. maxResults has no range check
        /// here, so 0 or a negative value is sent as is.
        /// </summary>
        public async Task<List<string>> GetRoomsFromAD(int maxResults, string keywords, string domain)
        {
            var route = $"api/Tasks/GetRoomsFromAD";

            List<string> response = new List<string>();

            try
            {
                response = await PostAsync<List<string>>(route, new Tuple<int, string, string>(maxResults, keywords, domain), false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        /// <summary>
        /// Sends value as the Key and the list as the Value of one KeyValuePair. False means either
        /// that the server answered false or that the call threw.
        /// </summary>
        public async Task<bool> LogVirtualParameters(string value, List<ParameterLogVM> virtualParams)
        {
            var route = $"api/Tasks/LogVirtualParameters";

            bool response = false;

            try
            {
                response = await PostAsync<bool>(route, new KeyValuePair<string, List<ParameterLogVM>>(value, virtualParams), false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        /// <summary>
        /// Packs the connection details and paths into a VMwareItemsInfoVM, mapping pass to
        /// Password and childrenPath to ChildrenPath. Returns the tree nodes, or an empty list on
        /// failure.
        /// </summary>
        public async Task<List<JSTreeVM>> GetVMwareItemsTree(string url, string user, string pass, string datacenter, string childrenPath)
        {
            var route = $"api/Tasks/GetVMwareItemsTree";

            List<JSTreeVM> response = new List<JSTreeVM>();

            try
            {
                response = await PostAsync<List<JSTreeVM>>(route, new VMwareItemsInfoVM 
                {
                    Url = url,
                    User = user,
                    Password = pass,
                    Datacenter = datacenter,
                    ChildrenPath = childrenPath
                }, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        /// <summary>
        /// isInitial defaults to false and is copied into the lower-case isInitial property of
        /// ActionParameterVM. As with LogVirtualParameters, false is also what a failed call
        /// returns.
        /// </summary>
        public async Task<bool> LogActionParameters(int workflowID, string value, List<ParameterLogVM> paramActionLog, bool isInitial = false)
        {
            var route = $"api/Tasks/LogActionParameters";

            bool response = false;

            try
            {
                response = await PostAsync<bool>(route, new ActionParameterVM 
                {
                    WorkflowID = workflowID,
                    Value = value,
                    ParamActionLog = paramActionLog,
                    isInitial = isInitial
                }, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        /// <summary>
        /// language becomes the Key and the start parameters the Value, the reverse of the
        /// parameter order. An empty dictionary is returned on failure.
        /// </summary>
        public async Task<Dictionary<int, string>> RunWorkflowWithLanguage(WorkflowStartParametersDto workflowStart, string language)
        {
            var route = $"api/Tasks/RunWorkflowWithLanguage";

            var response = new Dictionary<int, string>();

            try
            {
                response = await PostAsync<Dictionary<int, string>>(route, new KeyValuePair<string, WorkflowStartParametersDto>(language, workflowStart),
                    false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }
        /// <summary>
        /// Starts from -1 instead of 0, so -1 marks a failed call here, unless the server itself
        /// can also answer -1.
        /// </summary>
        public async Task<int> LogActionParams(WorkflowStartParametersDto workflowStart)
        {
            var route = $"api/Tasks/LogActionParams";

            int response = -1;

            try
            {
                response = await PostAsync<int>(route, workflowStart, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        /// <summary>
        /// sVMID maps to VmId and attrList to AttributesList in the posted
        /// VirtualMachineAttributesVM. An empty dictionary is returned on failure.
        /// </summary>
        public async Task<Dictionary<string, string>> GetVMAttributes(string vmURL, string vmUser, string vmPass, string sVMID, List<string> attrList)
        {
            var route = $"api/Tasks/GetVMAttributes";

            var response = new Dictionary<string, string>();

            try
            {
                response = await PostAsync<Dictionary<string, string>>(route, new VirtualMachineAttributesVM 
                {
                    VmURL = vmURL,
                    VmUser = vmUser,
                    VmPassword = vmPass,
                    VmId = sVMID,
                    AttributesList = attrList
                }, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        /// <summary>
        /// Posts the enum value itself as the body. SetSetting writes the counterpart value, taking
        /// the enum and the new string together as a Tuple.
        /// </summary>
        public async Task<string> GetSetting(SettingEnum setting)
        {
            var route = $"api/Tasks/GetSetting";

            string response = string.Empty;

            try
            {
                response = await PostAsync<string>(route, setting, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        /// <summary>
        /// The (setting, value) Tuple is forwarded as given; false means either rejection or a
        /// failed call.
        /// </summary>
        public async Task<bool> SetSetting(Tuple<SettingEnum, string> data)
        {
            var route = $"api/Tasks/SetSetting";

            bool response = false;

            try
            {
                response = await PostAsync<bool>(route, data, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        /// <summary>
        /// Goes to api/Settings rather than api/Tasks, like SendMailSMTP and SendMailMAPI. The
        /// three strings are posted as an unnamed Tuple, so their order is the contract.
        /// </summary>
        public async Task<string> SendMail(Tuple<string, string, string> data)
        {
            var route = $"api/Settings/SendMail";

            string response = string.Empty;

            try
            {
                response = await PostAsync<string>(route, data, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        /// <summary>
        /// A Tuple with eight type arguments keeps its eighth in Rest. This payload therefore
        /// carries seven strings plus a nested Tuple&lt;string, string&gt;, nine strings in all, in
        /// a fixed order. Returns an empty string on failure.
        /// </summary>
        public async Task<string> SendMailSMTP(Tuple<string, string, string, string, string, string, string, Tuple<string, string>> data)
        {
            var route = $"api/Settings/SendMailSMTP";

            string response = string.Empty;

            try
            {
                response = await PostAsync<string>(route, data, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }
        /// <summary>
        /// Same layout as SendMailSMTP, but the nested Rest holds one string, giving eight strings
        /// in total.
        /// </summary>
        public async Task<string> SendMailMAPI(Tuple<string, string, string, string, string, string, string, Tuple<string>> data)
        {
            var route = $"api/Settings/SendMailMAPI";

            string response = string.Empty;

            try
            {
                response = await PostAsync<string>(route, data, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        /// <summary>
        /// path becomes the Key and fileData the Value, the reverse of the parameter order. The
        /// whole byte array travels in one request body.
        /// </summary>
        public async Task<bool> UploadFile(byte[] fileData, string path)
        {
            var route = $"api/Tasks/UploadFile";

            bool response = false;

            try
            {
                response = await PostAsync<bool>(route, new KeyValuePair<string, byte[]>(path, fileData), false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        /// <summary>
        /// The expression string is posted on its own as the body. An empty string comes back both
        /// on failure and when the server returns one.
        /// </summary>
        public async Task<string> EvaluateExpression(string exprValue)
        {
            var route = $"api/Tasks/EvaluateExpression";

            string response = string.Empty;

            try
            {
                response = await PostAsync<string>(route, exprValue, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        /// <summary>
        /// Combines the timestamp ids with the category, the user's identity and the admin flag
        /// into a TimestampRightsVM. An empty list on failure looks the same as an empty answer.
        /// </summary>
        public async Task<List<int>> HasRightsOnTimestamp(List<int> timestampIds, int categID, int userID, string username, string domain, bool IsAdmin)
        {
            var route = $"api/Tasks/HasRightsOnTimestamp";

            List<int> response = new List<int>();

            try
            {
                response = await PostAsync<List<int>>(route, new TimestampRightsVM 
                {
                    TimestampIds = timestampIds,
                    CategoryID = categID,
                    UserID = userID,
                    Username = username,
                    Domain = domain,
                    IsAdmin = IsAdmin
                }, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        /// <summary>
        /// GetVMList, GetHVVMList and GetXENVMList post the same VirtualMachineDetailsVM layout and
        /// differ only in route, so a change to that model affects all three.
        /// </summary>
        public async Task<List<VMItemDto>> GetVMList(string url, string sUser, string sPass, string sFolderID, string sFullPath, bool bRecursive, bool bTemplates)
        {
            var route = $"api/Tasks/GetVMList";

            List<VMItemDto> response = new List<VMItemDto>();

            try
            {
                response = await PostAsync<List<VMItemDto>>(route, new VirtualMachineDetailsVM 
                {
                    Url = url,
                    UserName = sUser,
                    UserPassword = sPass,
                    FolderId = sFolderID,
                    FullPath = sFullPath,
                    Recursive = bRecursive,
                    Templates = bTemplates
                }, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        /// <summary>
        /// Identical payload to GetVMList, sent to the GetHVVMList route.
        /// </summary>
        public async Task<List<VMItemDto>> GetHVVMList(string url, string sUser, string sPass, string sFolderID, string sFullPath, bool bRecursive, bool bTemplates)
        {
            var route = $"api/Tasks/GetHVVMList";

            List<VMItemDto> response = new List<VMItemDto>();

            try
            {
                response = await PostAsync<List<VMItemDto>>(route, new VirtualMachineDetailsVM 
                {
                    Url = url,
                    UserName = sUser,
                    UserPassword = sPass,
                    FolderId = sFolderID,
                    FullPath = sFullPath,
                    Recursive = bRecursive,
                    Templates = bTemplates
                }, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        /// <summary>
        /// Builds the same VirtualMachineDetailsVM as GetVMList and posts it to the GetXENVMList
        /// route.
        /// </summary>
        public async Task<List<VMItemDto>> GetXENVMList(string url, string sUser, string sPass, int port, string sFolderID, string sFullPath, bool bRecursive, bool bTemplates)
        {
            var route = $"api/Tasks/GetXENVMList";

            List<VMItemDto> response = new List<VMItemDto>();

            try
            {
                response = await PostAsync<List<VMItemDto>>(route, new VirtualMachineDetailsVM 
                {
                    Url = url,
                    UserName = sUser,
                    UserPassword = sPass,
                    FolderId = sFolderID,
                    FullPath = sFullPath,
                    Recursive = bRecursive,
                    Templates = bTemplates
                }, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        /// <summary>
        /// Reuses VirtualMachineDetailsVM but sets only Url, UserName and UserPassword; FolderId,
        /// FullPath, Recursive and Templates keep the model's defaults.
        /// </summary>
        public async Task<List<string>> GetDatacenters(string url, string sUser, string sPass)
        {
            var route = $"api/Tasks/GetDatacenters";

            List<string> response = new List<string>();

            try
            {
                response = await PostAsync<List<string>>(route, new VirtualMachineDetailsVM 
                {
                    Url = url,
                    UserName = sUser,
                    UserPassword = sPass
                }, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        /// <summary>
        /// Combines the caller's userId, isUserSuperAdmin and IsRepetitive with the user name,
        /// domain, admin flag and client id read from the current session, so it needs a request
        /// that has a session. The session reads sit inside the try, so a failure there also yields
        /// 0.
        /// </summary>
        public async Task<int> GetPendingNotifications(int userId, bool isUserSuperAdmin, bool IsRepetitive)
        {
            var route = $"api/Tasks/GetPendingNotifications";

            int response = 0;

            try
            {
                var username = _httpContext.Session.GetString("shortUsername");
                var domain = _httpContext.Session.GetString("domain");
                // isAdmin is stored in the session as JSON and read through the GetObjectFromJson
                // extension, unlike the plain string and int reads around it.
                var isAdmin = _httpContext.Session.GetObjectFromJson<bool>("isAdmin");
                var isRepetitive = IsRepetitive;
                // A missing clientId entry becomes -1 instead of null, so the model always gets an
                // int.
                var clientId = _httpContext.Session.GetInt32("clientId") ?? -1;
                response = await PostAsync<int>(route, new NotificationInfoVM
                {
                    Domain = domain,
                    IsAdmin = isAdmin,
                    IsRepetitive = isRepetitive,
                    IsUserSuperAdmin = isUserSuperAdmin,
                    UserId = userId,
                    Username = username,
                    ClientId = clientId
                }, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        /// <summary>
        /// wfGuid is placed in the query string as given, e.g. "abc" gives
        /// "api/Tasks/GetRunParametersBinary?wfGuid=abc". A zero-length array is returned on
        /// failure.
        /// </summary>
        public async Task<byte[]> GetRunParametersBinary(string wfGuid)
        {
            var route = $"api/Tasks/GetRunParametersBinary?wfGuid={wfGuid}";

            var response = new byte[0];

            try
            {
                response = await GetAsync<byte[]>(route, null, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        /// <summary>
        /// Unlike most methods here, this one returns null on failure instead of an empty object,
        /// so callers must check for null before using the category.
        /// </summary>
        public async Task<Category> GetWorkflowCategoryByWfId(int wfId)
        {
            var route = $"api/Tasks/GetWorkflowCategoryByWfId/{wfId}";

            try
            {
                var category = await GetAsync<Category>(route, null, false);
                return category;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// groupsByUser is optional and sent as null when omitted. This method sets IsAdmin and
        /// GroupsByUser on the CategoryUserVM, while GetAllTimestampsForCateg sets SkipSource and
        /// SkipScreenshot instead. Both pass identifier as Username.
        /// </summary>
        public async Task<List<WorkflowTimestampDto>> GetTimestampsForCateg(int idCategory, int userId, string identifier, string domain, bool isAdmin, 
            List<string> groupsByUser = null)
        {
            var route = $"api/Tasks/GetTimestampsForCateg";

            var response = new List<WorkflowTimestampDto>();

            try
            {
                response = await PostAsync<List<WorkflowTimestampDto>>(route, new CategoryUserVM
                {
                    Domain = domain,
                    CategoryId = idCategory,
                    UserId = userId,
                    Username = identifier,
                    IsAdmin = isAdmin,
                    GroupsByUser = groupsByUser
                }, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        /// <summary>
        /// skipSource and skipScreenshot default to false. IsAdmin and GroupsByUser are not set and
        /// keep the model's defaults.
        /// </summary>
        public async Task<List<WorkflowTimestampDto>> GetAllTimestampsForCateg(int idCategory, int userId, string identifier, string domain, bool skipSource = false, bool skipScreenshot = false)
        {
            var route = $"api/Tasks/GetAllTimestampsForCateg";

            var response = new List<WorkflowTimestampDto>();

            try
            {
                response = await PostAsync<List<WorkflowTimestampDto>>(route, new CategoryUserVM
                {
                    Domain = domain,
                    CategoryId = idCategory,
                    UserId = userId,
                    Username = identifier,
                    SkipSource = skipSource,
                    SkipScreenshot = skipScreenshot
                }, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }
       
        /// <summary>
        /// The folder name is posted as the raw body; an empty list on failure matches a folder
        /// with no variables returned.
        /// </summary>
        public async Task<List<CVariableDto>> GetVariablesForFolder(string folderName)
        {
            var route = $"api/Tasks/GetVariablesForFolder";

            var response = new List<CVariableDto>();

            try
            {
                response = await PostAsync<List<CVariableDto>>(route, folderName, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }
        /// <summary>
        /// wfGuid is placed in the path, e.g. "abc" gives "api/Tasks/GetDurableInstances/abc"; an
        /// empty list is returned on failure.
        /// </summary>
        public async Task<List<SystemInstancesTable>> GetDurableInstances(string wfGuid)
        {
            var route = $"api/Tasks/GetDurableInstances/{wfGuid}";

            var response = new List<SystemInstancesTable>();

            try
            {
                response = await GetAsync<List<SystemInstancesTable>>(route, null, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }
    }
}
