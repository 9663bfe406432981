/*
 * Serves the administrator pages for events: partial views for the eventing list, the create and
 * edit modals and the logs, plus JSON endpoints that save, toggle and delete events and build
 * sample requests and responses for a chosen workflow. Most workflow-dependent methods first
 * resolve a workflow display name to its default timestamp through getActiveTimestampID. They then
 * ask IInboxService for that timestamp's input or output parameters. SaveComponents packs an
 * event's settings into objert, serializes it to JSON and AES-encrypts it as TypeConfig;
 * GetEventingWebhookEditConfigurationModal reverses those steps with the same key to refill the
 * edit form. GetDisplayNamesJsTree builds a category and workflow tree and keeps category lists in
 * session between calls when the tenant setting allows it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Event;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Dashboard;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Flowster.Web.Helper;
using RALVIDOR.Flowster.Web.Services.Extensions;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Models.Integrations;
using RALVIDOR.Flowster.Web.Models.WorkflowTreeModels;
using Microsoft.Extensions.Configuration;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Microsoft.AspNetCore.Mvc.Rendering;
using RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Event;
using ralvidor = RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.Web.Controllers.Administrator
{
    public class IntegrationsController : Controller
    {

        private IEventingService _eventingService;
        private readonly ITasksService _tasksService;
        private readonly IConfiguration _configuration;
        private readonly IInboxService _inboxService;
        /// <summary>
        /// Holds the pending authentication lookup started by the modal actions; each action reads
        /// .Result right after assigning it, so the call completes synchronously within the
        /// request.
        /// </summary>
        public Task<List<EventAuthenticationDto>> eventAuthenticationsDtos;

        /// <summary>
        /// Holds the pending list of group children that the modal actions turn into
        /// "Domain\Identifier" strings for the username drop-down.
        /// </summary>
        public Task<List<GroupChildDto>> evenusernameDtos;

        private readonly IReportingService _reportingService;

        public IntegrationsController(IEventingService eventingService
           , IReportingService reportingService
           , ITasksService tasksService
           , IConfiguration configuration, IInboxService inboxService)
        {

            _eventingService = eventingService;
            _tasksService = tasksService;
            _configuration = configuration;
            _inboxService = inboxService;
            _reportingService = reportingService;
        }
        public IActionResult Index()
        {
            return View();
        }
        /// <summary>
        /// Loads every eventing type from the service and passes the list as the model of the
        /// Eventing partial view.
        /// </summary>
        public async Task<IActionResult> Eventing()
        {
            List<EventListenerType> events = await _eventingService.GetAllEventingTypes();
            return PartialView("Eventing", events);
        }

        public async Task<IActionResult> GeneralSettings()
        {

            return PartialView("GeneralSettings");
        }

        /// <summary>
        /// Passes id and type together as a value tuple, so the Chart view must take (int, string)
        /// as its model, in that order.
        /// </summary>
        public async Task<IActionResult> Chart(string type, int id)
        {
            return PartialView("Chart", (id, type));
        }

        /// <summary>
        /// Prepares the create modal. TypeEvent becomes ViewData EventType, and ViewData guid gets
        /// a new identifier prefixed with the session tenant. The authentication and username
        /// drop-downs are filled from the eventing service.
        /// </summary>
        public ActionResult GetEventingWebhookCreateConfigurationModal(int TypEvent)
        {
            // Copies the RestApiOptions:BaseAddress setting into Helper.Communication.URL, which
            // the view then receives as ViewData BaseAddress.
            Helper.Communication.URL = _configuration.GetSection("RestApiOptions").GetSection("BaseAddress").Value;
            int ideventing = TypEvent;
            Guid guid = Generate();
            // GetValueOrDefault turns a missing TenantId in session into 0, so cenas then starts
            // with "0_".
            int temp = HttpContext.Session.GetInt32("TenantId").GetValueOrDefault();
            // Example: tenant 7 and a new Guid give "7_" followed by the Guid in its hyphenated
            // 36-character form.
            string cenas = temp.ToString() + "_" + guid.ToString();
            eventAuthenticationsDtos = _eventingService.GetAuthentications(false);
            // Reading .Result waits until the authentication list arrives; the list binds Id as
            // value and Name as text, with the entry of value "1" preselected.
            ViewBag.Authentication = new SelectList(eventAuthenticationsDtos.Result, "Id", "Name", "1");
            evenusernameDtos = _eventingService.GetUsernames();

            List<String> usernames = new List<String>();
            foreach (GroupChildDto con in evenusernameDtos.Result)
            {
                usernames.Add(con.Domain + "\\" + con.Identifier);
            }
            ViewBag.username = new SelectList(usernames);
            ViewData["EventType"] = ideventing;

            ViewData["BaseAddress"] = Helper.Communication.URL;

            ViewData["guid"] = cenas;
            return PartialView("EventingWebhookCreate");
        }

        /// <summary>
        /// Returns a fresh random Guid on each call; the create modal builds the event guid from
        /// it.
        /// </summary>
        public Guid Generate()
        {
            Guid primary = Guid.NewGuid();
           
            return primary;
        }
        /// <summary>
        /// Returns the output parameters of the workflow's default timestamp. It waits on
        /// getActiveTimestampID with .Result, and when no timestamp is default, the id -1 is what
        /// reaches GetOutParametersFromDB.
        /// </summary>
        public async Task<List<WorkflowParameterDto>> GetOutWorkflowParameters(int wfID)
        {
            int WFtimestampID_ = getActiveTimestampID(wfID).Result;
            var paramsList = await _inboxService.GetOutParametersFromDB(WFtimestampID_);
            return paramsList;
        }
        /// <summary>
        /// Rebuilds the edit form from a saved event. It finds the event by id among all events and
        /// decrypts its TypeConfig back into objert. It then copies those settings, plus the event
        /// record's id, type, guid and status, into an EventForm.
        /// </summary>
        public async Task<ActionResult> GetEventingWebhookEditConfigurationModal(int ideventing)
        {
            List<EventingDto> allEvents = await _eventingService.GetAllEvents(false);
            // ideventing must match an existing event; otherwise FirstOrDefault yields null and
            // reading TypeConfig on the next line throws NullReferenceException.
            EventingDto eventEdit = allEvents.FirstOrDefault((x) => x.Id == ideventing);
            Helper.Communication.URL = _configuration.GetSection("RestApiOptions").GetSection("BaseAddress").Value;

            string aux = eventEdit.TypeConfig;
            // Decrypts with the same key SaveComponents uses to encrypt, so the result is the JSON
            // of the objert saved there.
            string decrypt = ralvidor.Decrypt.WithAES(aux, Globals.GetString(Globals.lsb));
            // Fields bind by name; for configs saved with IdAuthentication 2, Token was written as
            // null and stays null here.
            objert eventOBJ = JsonConvert.DeserializeObject<objert>(decrypt);
            eventAuthenticationsDtos = _eventingService.GetAuthentications(false);
            // Unlike the create modal, no value is preselected here; the form's AuthenticationId
            // carries the saved choice.
            ViewBag.Authentication = new SelectList(eventAuthenticationsDtos.Result, "Id", "Name");
            evenusernameDtos = _eventingService.GetUsernames();
            List<String> usernames = new List<String>();
            foreach (GroupChildDto con in evenusernameDtos.Result)
            {
                usernames.Add(con.Domain + "\\" + con.Identifier);
            }
            ViewBag.username = new SelectList(usernames);
            ViewData["BaseAddress"] = Helper.Communication.URL;
            // Name, authentication, credentials, method, content type, response behaviour and
            // workflow come from the decrypted config, while id, type, guid and status come from
            // the event record itself.
            return PartialView("WebhookEditConfiguration",
                new EventForm()
                {
                    Name = eventOBJ.Name,
                    AuthenticationId = eventOBJ.IdAuthentication,
                    Username = eventOBJ.Username,
                    Token = eventOBJ.Token,
                    HttpMethod = eventOBJ.IdHTTPMethod,
                    ContentType = eventOBJ.ContentType,
                    ResponseBehaviour = eventOBJ.IdResponseBehaviour,
                    WorkflowId = eventOBJ.IdWF,
                    EventId = eventEdit.Id,
                    EventType = eventEdit.IdType,
                    EventGuid = eventEdit.guid,
                    State = eventEdit.Status
                });
        }
        /// <summary>
        /// Maps each input parameter of the workflow's default timestamp to its type name with
        /// every "System." removed; for example, a parameter amount of type System.Int32 becomes
        /// amount: "Int32". Dictionary.Add throws ArgumentException if two parameters share a name.
        /// </summary>
        public async Task<Dictionary<string, object>> GetWorkflowParameters(int wfID)
        {
            int WFtimestampID = await getActiveTimestampID(wfID);
            var paramsList = await _inboxService.GetParametersFromDB(WFtimestampID, false, -1, false);
            Dictionary<string, object> parametersDict = new Dictionary<string, object>();
            foreach (WorkflowParameterDto param in paramsList)
            {
                parametersDict.Add(param.Name, param.Type.ToString().Replace("System.", ""));
            }
            return parametersDict;
        }

        /// <summary>
        /// Uses the same timestamp lookup as GetWorkflowParameters but returns the parameter DTOs
        /// unchanged.
        /// </summary>
        public async Task<List<WorkflowParameterDto>> GetWorkflowParametersDto(int wfID)
        {
            int WFtimestampID = await getActiveTimestampID(wfID);
            var paramsList = await _inboxService.GetParametersFromDB(WFtimestampID, false, -1, false);
            return paramsList;
        }

        /// <summary>
        /// Builds a sample query string from the workflow's input parameters, using each type name
        /// as the placeholder value.
        /// </summary>
        public async Task<string> generateGetURL(int? wfId)
        {
            if (!wfId.HasValue)
            {
                // With no workflow chosen, the result is just "?".
                return ("?");
            }
            var wfParameters = await GetWorkflowParameters(wfId.Value);
            string url = "?";
            foreach (KeyValuePair<string, object> entry in wfParameters)
            {
                // Example: parameters amount (Int32) and name (String) build
                // "?amount=Int32&name=String&" before the trailing ampersand is cut off below.
                url += entry.Key + "=" + entry.Value.ToString() + "&";
            }
            // A workflow without parameters appends nothing, so the result stays "?" and this
            // branch is skipped.
            if (url.EndsWith("&"))
            {
                string urlParsed = url.Remove(url.Length - 1, 1);
                return urlParsed;
            }
            return url;
        }

        /// <summary>
        /// Builds a sample HTTP response text for the webhook: a status line and a JSON
        /// content-type header, followed by a JSON body whose shape depends on responseType.
        /// </summary>
        public async Task<string> generateResponseBody(int? wfId, string responseType)
        {
            if (!wfId.HasValue)
            {
                // With no workflow, the result is just "{}" and no header is added.
                return ("{}");
            }

            // The header lines are separated by a newline plus spaces, and an empty line separates
            // them from the body.
            string headertext = "HTTP/1.1 200 OK \n Content-Type: application/json \n\n ";

            // Any value other than exactly "Immediately" (case-sensitive, null included) selects
            // the template that reports completion and lists the workflow's output parameters.
            if (responseType != "Immediately")
            {
                List<WorkflowParameterDto> outputParameters = GetOutWorkflowParameters(wfId.Value).Result;
                // The angle-bracket values stay in the text as literal placeholders; nothing here
                // replaces them. Json.NET's parser accepts the single-quoted names and strings.
                dynamic jsonObj = JObject.Parse(@"{
                    
                            'item1': 200,
                            'item2': {
                                'webhookGuid': '<WebhookGuid>',
                                'workflowGuid': '<WorkflowGuid>',
                                'workflowOutputData': {},
                                'workflowStatus': 'Completed'
                            }
                
                        }");
                // With no output parameters, the template is returned with workflowOutputData left
                // as an empty object.
                if (outputParameters == null || !outputParameters.Any())
                {
                    return headertext + jsonObj.ToString();
                }
                Dictionary<string, string> outparams = new Dictionary<string, string>();

                foreach (WorkflowParameterDto param in outputParameters)
                {
                    // Here Type is already a string; as above, each "System." is removed, and a
                    // duplicate name makes Add throw.
                    outparams.Add(param.Name, param.Type.Replace("System.", ""));
                }

                // Round-trips the dictionary through JSON so it becomes a JSON object that can be
                // assigned into the dynamic template.
                string json = JsonConvert.SerializeObject(outparams, Formatting.Indented);
                dynamic objjson = JsonConvert.DeserializeObject(json);
                // The dynamic assignment replaces the empty workflowOutputData object inside
                // item2.
                jsonObj.item2.workflowOutputData = objjson;
                string concat = JsonConvert.SerializeObject(jsonObj, Formatting.Indented);
                // Serializing and reparsing gives uniformly indented text; for example,
                // workflowOutputData becomes { "result": "String" } under item2.
                string concatFormatted = JToken.Parse(concat).ToString(Formatting.Indented);
                return (headertext + concatFormatted);
            }
            else
            {
                // For immediate responses, the body only confirms the trigger and the workflow
                // start, without any parameter data.
                dynamic jsonObj = JObject.Parse(@"{
                    
                            'item1': 200,
                            'item2': {
                                    'webhookGuid': '<webhookGuid> Triggered Sucessfully',
                                        'workflowData': {
                                                'item1': 200,
                                                'item2': {
                                                        'message': 'Workflow started successfully',
                                                        'workflowGuid': '<WorkflowGuid>'
                                                }
                                        }
                                }
                
                        }");
                return (headertext + jsonObj.ToString());
            }
        }

        /// <summary>
        /// Returns a sample request body { "Parameters": { name: type, ... } } built from the
        /// workflow's input parameters, as parsed JSON. With no workflow, it returns the string
        /// "{}" instead.
        /// </summary>
        public async Task<object> generateReqBodyHeaderAuth(int? wfID, string name, string token)
        {
            if (!wfID.HasValue)
            {
                return ("{}");
            }
            var wfParameters = await GetWorkflowParameters(wfID.Value);
            string wfParamStr = JsonConvert.SerializeObject(wfParameters, Formatting.Indented);
            dynamic wfParamObj = JsonConvert.DeserializeObject(wfParamStr);
            // The template starts with an empty Parameters object, which the next line replaces
            // with the parameter map.
            dynamic jsonObj = JObject.Parse(@"{Parameters:{}}");
            jsonObj.Parameters = wfParamObj;
            string aux = JsonConvert.SerializeObject(jsonObj, Formatting.Indented);
            // Serializes, reparses and deserializes again so the caller receives a JSON token
            // rather than a string; for example, { "Parameters": { "amount": "Int32" } }.
            string jsonFormatted = JToken.Parse(aux).ToString(Formatting.Indented);
            return JsonConvert.DeserializeObject(jsonFormatted);
        }

        /// <summary>
        /// Builds the same Parameters body as generateReqBodyHeaderAuth for the same workflow,
        /// returning the string "{}" when no workflow is given.
        /// </summary>
        public async Task<object> generateReqBodyBasicAuth(int? wfID, string name, string username)
        {
            if (!wfID.HasValue)
            {
                return ("{}");
            }
            var wfParameters = await GetWorkflowParameters(wfID.Value);
            string wfParamStr = JsonConvert.SerializeObject(wfParameters, Formatting.Indented);
            dynamic wfParamObj = JsonConvert.DeserializeObject(wfParamStr);
            dynamic jsonObj = JObject.Parse(@"{Parameters:{}}");
            jsonObj.Parameters = wfParamObj;
            string aux = JsonConvert.SerializeObject(jsonObj, Formatting.Indented);
            string jsonFormatted = JToken.Parse(aux).ToString(Formatting.Indented);
            return JsonConvert.DeserializeObject(jsonFormatted);
        }

        /// <summary>
        /// Passes the webhook id to the eventing service and returns the token string it produces.
        /// </summary>
        public async Task<string> generateToken(string webhookID)
        {
            string res = await _eventingService.generateToken(webhookID);
            return res.ToString();
        }

        public async Task<string> GenerateServiceToken()
        {
            string res = await _eventingService.GenerateServiceToken();
            return res.ToString();
        }

        /// <summary>
        /// Passes the token to the service and returns the service's boolean as JSON.
        /// </summary>
        public async Task<JsonResult> SaveServiceToken(string serviceToken)
        {
            bool res = await _eventingService.SaveServiceToken(serviceToken);
            return new JsonResult(res);
        }

        public async Task<JsonResult> GetExistingServiceToken()
        {
            string res = await _eventingService.GetExistingServiceToken();
            return new JsonResult(res);
        }

        /// <summary>
        /// Creates or updates an event. It looks up the workflow's default timestamp and input
        /// parameter map, packs them with the form values into objert, serializes that to JSON and
        /// AES-encrypts it as TypeConfig. It then calls EditEvent when Id is given and AddEvent
        /// otherwise.
        /// </summary>
        [HttpPost]
        public async Task<bool> SaveComponents
            (int IdAuthentication,
           string IdHTTPMethod, string ContentType,
        string IdResponseBehaviour, string Name, int IdWF,
        int EventType,string guid, bool State, string Token = "", string Username = "",
           int? Id = null)
        {
            // Both lookups go through GetVersionsForDisplayName and read element 0, so IdWF must
            // name a workflow with at least one version, or the index throws.
            int wfTimestampID = await getActiveTimestampID(IdWF);
            var result = await GetWorkflowParameters(IdWF);
            Dictionary<string, object> wfParameters = result;


            // When IdAuthentication is 2, the config stores Username and leaves Token null; for
            // any other value, it stores Token and leaves Username null. Both values are still
            // passed separately to the service calls.
            if (IdAuthentication == 2)
            {
                objert obj =
                       new objert()
                       {
                           Name = Name,
                           IdAuthentication = IdAuthentication,
                           Username = Username,
                           IdHTTPMethod = IdHTTPMethod,
                           IdResponseBehaviour = IdResponseBehaviour,
                           IdWF = IdWF,
                           ContentType = ContentType,
                           EventType = EventType,
                           guid = guid,
                           wfParameters = wfParameters,
                           timestampId = wfTimestampID,
                           State = State,                         
                       };
                // The public fields of objert become the JSON property names; for example,
                // {"Name":"...","IdAuthentication":2,...,"wfParameters":{"amount":"Int32"},"timestampId":5,"State":true}.
                string TypeConfigJson = JsonConvert.SerializeObject(obj);
                // The key must match the one used for decryption in
                // GetEventingWebhookEditConfigurationModal, or the saved config cannot be read
                // back there.
                string TypeConfig = ralvidor.Encrypt.WithAES(TypeConfigJson, Globals.GetString(Globals.lsb));
                if (Id.HasValue)
                {
                    // Editing passes State to the service; the AddEvent call below does not, so a
                    // new event's State reaches the service only inside TypeConfig.
                    return await _eventingService.EditEvent(Id.Value, IdAuthentication, Username, IdHTTPMethod,
                            ContentType, IdResponseBehaviour, Name, IdWF, EventType, TypeConfig,guid,State);
                }
                else
                {
                    bool saveItem = await _eventingService.AddEvent(IdAuthentication, Username, IdHTTPMethod, ContentType,
                    IdResponseBehaviour, Name, IdWF, EventType, TypeConfig,guid);
                    return saveItem;
                }
            }
            else
            {
                // Same as the branch above, except that Token takes the place of Username in the
                // stored config.
                objert obj =
                     new objert()
                     {
                         Name = Name,
                         IdAuthentication = IdAuthentication,
                         Token = Token,
                         IdHTTPMethod = IdHTTPMethod,
                         IdResponseBehaviour = IdResponseBehaviour,
                         IdWF = IdWF,
                         ContentType = ContentType,
                         EventType = EventType,
                         guid = guid,
                         wfParameters = result,
                         timestampId = wfTimestampID,
                         State = State
                     };
                string TypeConfigJson = JsonConvert.SerializeObject(obj);
                string TypeConfig = ralvidor.Encrypt.WithAES(TypeConfigJson, Globals.GetString(Globals.lsb));

                if (Id.HasValue)
                {
                    return await _eventingService.EditEvent(Id.Value, IdAuthentication, Username, IdHTTPMethod,
                            ContentType, IdResponseBehaviour, Name, IdWF, EventType, TypeConfig, guid, State);
                }
                else
                {
                    bool saveItem = await _eventingService.AddEvent(IdAuthentication, Username, IdHTTPMethod, ContentType,
                    IdResponseBehaviour, Name, IdWF, EventType, TypeConfig,guid);
                    return saveItem;
                }
            }

        }

        /// <summary>
        /// The shape of the encrypted event config. Its field names are the JSON property names, so
        /// renaming a field means configs saved earlier no longer fill that field when the edit
        /// modal deserializes them.
        /// </summary>
        public class objert
        {

            public string Name;
            public int IdAuthentication;
            public string IdHTTPMethod;
            public string Username;
            public string ContentType;
            public string IdResponseBehaviour;
            public int IdWF;
            public int EventType;
            public string guid;
            public string Token;
            /// <summary>
            /// Holds the name-to-type dictionary from GetWorkflowParameters; after deserialization,
            /// Json.NET gives back a JSON object rather than a dictionary, because the field is
            /// typed object.
            /// </summary>
            public object wfParameters;
            /// <summary>
            /// The default timestamp id at save time, or -1 when the workflow had none.
            /// </summary>
            public int timestampId;
            public bool State;

        }

        /// <summary>
        /// Returns tree nodes as JSON. With id -1, it returns the root categories for the session
        /// user; otherwise, it returns the subcategories of category id, each with its workflow
        /// display names, followed by the workflows directly in that category. forPermissionsPage
        /// returns subcategories only, skipSnippets drops snippet categories at the root, and
        /// selected marks or opens the node of that workflow.
        /// </summary>
        public async Task<JsonResult> GetDisplayNamesJsTree(int id = -1,
      bool forPermissionsPage = false,
      bool skipSnippets = false, int? selected = null)
        {
            // The CacheTasksInSession client setting turns on reuse of the session lists; only the
            // value "yes", in any letter case, counts as on.
            String currentTenant = await _tasksService.GetCurrentTenantClientSettingValueByHash("CacheTasksInSession");
            string cache = currentTenant;

            var portalSessionId = HttpContext.Session.GetInt32("PortalSessionId");
            var clientId = HttpContext.Session.GetInt32("clientID") ?? -1;
            // A missing userID in session falls back to -1 before it is passed to the service
            // calls.
            var userId = HttpContext.Session.GetInt32("userID") ?? -1;

            var shortUsername = HttpContext.Session.GetString("shortUsername");
            var domain = HttpContext.Session.GetString("domain");

            if (id == -1)
            {
                List<WorkflowCategoryDto> categories = new List<WorkflowCategoryDto>();
                List<int> parentCatIds = new List<int>();
                List<WorkflowCategoryDto> result = new List<WorkflowCategoryDto>();
                // If caching is on and the session is empty, the lists are built and stored once.
                // If caching is on and the lists are already stored, both branches are skipped and
                // the session copies are reused below.
                if (cache != null && cache.ToLower() == "yes" && HttpContext.Session.GetObjectFromJson<List<WorkflowCategoryDto>>("categoriesForUser") == null)
                {
                    List<WorkflowCategoryDto> categoriesForUser = new List<WorkflowCategoryDto>();


                    // A list from GetCacheForUser is used as returned; only when it is null are
                    // categories fetched fresh, without snippet categories and ordered by
                    // OrderIndex.
                    List<WorkflowCategoryDto> cachee = await _tasksService.GetCacheForUser(userId);
                    categoriesForUser = cachee;
                    if (categoriesForUser == null)
                    {
                        categoriesForUser = await _tasksService.GetCategoriesForUser(userId, shortUsername, domain,
                        HttpContext.Session.GetObjectFromJson<bool>("isAdmin"));
                        categoriesForUser = categoriesForUser.Where(x => !x.IsSnippetCategory).OrderBy(x => x.OrderIndex).ToList();
                    }

                    HttpContext.Session.SetObjectAsJson("categoriesForUser", categoriesForUser);
                    // Only categories with an OrderIndex above 0 take part, in ascending order.
                    categories = categoriesForUser.Where(x => x.OrderIndex > 0).OrderBy(x => x.OrderIndex).ToList();

                    foreach (var item in categories)
                    {
                        // Subcategories contribute their parent category id; in this branch, root
                        // categories (ParentId -1) do not add their own id.
                        if (item.ParentId != -1)
                        {
                            parentCatIds.Add(await _tasksService.GetParentCatId(item.IdCategory));

                        }
                    }
                    // Distinct drops repeats; for example, three subcategories of parent 4 leave a
                    // single 4.
                    parentCatIds = parentCatIds.Distinct().ToList();
                    HttpContext.Session.SetObjectAsJson("parentCatIds", parentCatIds);

                    // primaryCats holds the list from GetWorkflows(false), and the root nodes are
                    // picked from it below.
                    result = await _tasksService.GetWorkflows(false);
                  HttpContext.Session.SetObjectAsJson("primaryCats",result);
                    categoriesForUser = null;
                    categories = null;
                }
                else
                {
                    // If caching is off, the lists are rebuilt on every call and overwrite the
                    // session copies.
                    if(cache == null || cache.ToLower() != "yes")
                    {
                        List<WorkflowCategoryDto> categoriesForUser = new List<WorkflowCategoryDto>();

                        List<WorkflowCategoryDto> cachee = await _tasksService.GetCacheForUser(userId);
                            categoriesForUser = cachee;
                        // Here an empty list from GetCacheForUser also triggers a fresh fetch, not
                        // only null.
                        if (categoriesForUser == null || !categoriesForUser.Any())
                        {
                            categoriesForUser = await _tasksService.GetCategoriesForUser(userId, shortUsername, domain,
                            HttpContext.Session.GetObjectFromJson<bool>("isAdmin"));
                            categoriesForUser = categoriesForUser.Where(x => !x.IsSnippetCategory).OrderBy(x => x.OrderIndex).ToList();
                        }

                        HttpContext.Session.SetObjectAsJson("categoriesForUser", categoriesForUser);
                        categories = categoriesForUser.Where(x => x.OrderIndex > 0).OrderBy(x => x.OrderIndex).ToList();

                        foreach (var item in categories)
                        {
                            if (item.ParentId != -1)
                            {
                                parentCatIds.Add(await _tasksService.GetParentCatId(item.IdCategory));

                            }
                            else
                            {
                                // Unlike the cached branch, root categories add their own id, so
                                // they show at the root even without subcategories.
                                if (!parentCatIds.Any(x => x == item.IdCategory))
                                    parentCatIds.Add(item.IdCategory);
                            }
                        }
                        parentCatIds = parentCatIds.Distinct().ToList();
                        HttpContext.Session.SetObjectAsJson("parentCatIds", parentCatIds);

                        result = await _tasksService.GetWorkflows(false);
                        HttpContext.Session.SetObjectAsJson("primaryCats", result);


                        categoriesForUser = null;
                        categories = null;

                    }

                }
                // Both branches end by reading from session, so the three entries must have been
                // stored by this call or, with caching on, by an earlier one.
                categories = HttpContext.Session.GetObjectFromJson<List<WorkflowCategoryDto>>("categoriesForUser")
                .Where(x => x.OrderIndex > 0).OrderBy(x => x.OrderIndex).ToList();

                parentCatIds = HttpContext.Session.GetObjectFromJson<List<int>>("parentCatIds");
                result = HttpContext.Session.GetObjectFromJson<List<WorkflowCategoryDto>>("primaryCats");

                // Root nodes are the primaryCats entries whose IdCategory is in parentCatIds; for
                // example, parentCatIds [4, 9] keeps only categories 4 and 9.
                var currentCategories = result.Where(item => parentCatIds.Contains(item.IdCategory)).ToList();

                if (skipSnippets)
                {
                    currentCategories = currentCategories.Where(a => !a.IsSnippetCategory).ToList();
                }

                // Each node is marked Loaded false and gets no children here; the id branch of
                // this method returns children for a category id. DistinctBy keeps the first node
                // of each name.
                var children = currentCategories.Select(a =>
                {
                    // The icon URL appends the current time (format yyyyMMddhhmmss, where hh is
                    // the 12-hour clock) and a random number from 1 to 799, so each response
                    // carries a different URL for the same image.
                    return new WorkflowCategoryTreeItem()
                    {
                        ParentId = a.ParentId,
                        Text = a.Name,
                        Name = a.Name,
                        Id = a.IdCategory.ToString() ?? "",
                        Description = a.Description,
                        OrderIndex = a.OrderIndex,
                        IsSnippet = a.IsSnippetCategory,
                        Icon = $"/AdminHome/GetTreeImage?categoryId={a.IdCategory}&version={DateTime.Now.ToString("yyyyMMddhhmmss")}{new Random().Next(1, 800)}",
                        State = new JSAttribute()
                        {
                            Loaded = false
                        }
                    };

                })
            .DistinctBy(a => a.Name).ToList();

                // When a workflow is selected, its category's node is looked up by the id "c_"
                // plus category.Id, given an empty child list and opened.
                if (selected != null)
                {
                    var category = await _tasksService.GetWorkflowCategoryByWfId(selected.Value);

                    if (category != null)
                    {
                        try
                        {
                            // If no node has that id, Find returns null, the next line throws
                            // NullReferenceException, and the empty catch leaves the tree
                            // unchanged.
                            var cat = children.Find(x => x.Id == $"c_{category.Id}");
                            cat.Children = new List<WorkflowBaseTreeItem>();
                            cat.State.Opened = true;
                        }
                        catch (Exception ex)
                        {

                        }
                    }

                }

                return new JsonResult(children);
            }
            else
            {
                // A null result from GetCategoryById leaves treeChildren empty, so an empty JSON
                // array is returned.
                List<WorkflowBaseTreeItem> treeChildren = new List<WorkflowBaseTreeItem>();

                var encryptedCategory = await _tasksService.GetCategoryById(id, -2);


                if (encryptedCategory != null)
                {
                    // Select is lazy, so the tree items are created only when AddRange or the
                    // foreach below enumerates them.
                    var categories = encryptedCategory.WorkflowSubCategories.OrderBy(a => a.OrderIndex).Select(a =>
                       {
                           return new WorkflowCategoryTreeItem()
                           {
                               Text = a.Name,
                               Name = a.Name,
                               Description = a.Description,
                               ParentId = a.ParentId,
                               Icon = $"/AdminHome/GetTreeImage?categoryId={a.IdCategory}",
                               State = new JSAttribute()
                               {
                                   Loaded = false
                               },
                               Id = a.IdCategory.ToString() ?? "",
                               IsSnippet = a.IsSnippetCategory,
                               OrderIndex = a.OrderIndex,
                           };
                       });



                    // The permissions page gets only the subcategories, without their workflows or
                    // the category's own workflows.
                    if (forPermissionsPage)
                    {
                        treeChildren.AddRange(categories);
                    }
                    else
                    {
                        // A subcategory whose name repeats an earlier one is skipped, so the first
                        // in OrderIndex order wins.
                        foreach (var item in categories.DistinctBy(a => a.Name))
                        {
                            // The numeric category id is the text after the last underscore of the
                            // node id; for example, "c_12" and "12" both give 12, and int.Parse
                            // throws if that text is not a number.
                            var workflows_displayNames =
                                await _tasksService.GetDisplayNamesForCategory(int.Parse(item.Id?.Split("_").LastOrDefault()));

                            var workflows = workflows_displayNames.Select(a =>
                            {
                                return new WorkflowDisplayNameTreeItem()
                                {
                                    Name = a.DisplayName,
                                    Id = a.IdWorkflowDisplayName.ToString() ?? "",
                                    Text = a.DisplayName,
                                    ParentId = a.Parent.ParentId,
                                    State = new JSAttribute()
                                    {
                                        Loaded = true
                                    },
                                    OrderIndex = a.OrderIndex,
                                };

                            });

                            item.Children = new List<WorkflowBaseTreeItem>();
                            // Display names are sorted by OrderIndex and de-duplicated by name,
                            // keeping the first.
                            item.Children.AddRange(workflows.OrderBy(a => a.OrderIndex).DistinctBy(a => a.Name));


                            treeChildren.Add(item);
                        }

                        // workflows

                        var workflows_timestamps = await _tasksService.GetTimestampsForCateg(id, userId, shortUsername, domain, true);

                        // Each timestamp maps to the display name two Parent levels up and to the
                        // category, with its OrderIndex, three levels up. Selected is true when
                        // that display name id equals selected.
                        var wf = workflows_timestamps.Select(a =>
                        {
                            return new WorkflowDisplayNameTreeItem()
                            {
                                Name = a.Parent.Parent.DisplayName,
                                Id = a.Parent.Parent.IdWorkflowDisplayName.ToString() ?? "",
                                Text = a.Parent.Parent.DisplayName,
                                ParentId = a.Parent.Parent.Parent.IdCategory,
                                State = new JSAttribute()
                                {
                                    Loaded = true,
                                    Selected = (selected != null) && (a.Parent.Parent.IdWorkflowDisplayName == selected.Value)
                                },
                                OrderIndex = a.Parent.Parent.Parent.OrderIndex
                            };

                        });

                        // Workflows follow the subcategories, sorted by their category's
                        // OrderIndex and de-duplicated by name, so two timestamps of one display
                        // name yield a single node.
                        treeChildren.AddRange(wf.OrderBy(a => a.OrderIndex).DistinctBy(a => a.Name));
                    }
                }



                return new JsonResult(treeChildren);

            }
        }



        /// <summary>
        /// Returns every event as table rows with their counts; recordsTotal and recordsFiltered
        /// both equal the full event count, and each row starts with Selected false.
        /// </summary>
        [HttpPost]
        public async Task<ActionResult> GetAllEvents(ReportingFilterOptionsEventings reportingFilterOptions)
        {
            List<EventingDto> eventings = new List<EventingDto>();
            try
            {
                eventings = await _eventingService.GetAllEvents(false);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return new OkObjectResult(new
            {
                recordsTotal = eventings.Count(),
                recordsFiltered = eventings.Count(),
                data = eventings.Select(x => new
                {
                    Id = x.Id,
                    Selected = false,
                    Name = x.Name,
                    Type = x.TypeName,
                    Workflow = x.WFDisplayName,
                    IDWorkflow = x.IdWF,
                    Active = x.Status,
                    Category = x.WFCategory
                })
            });
        }
        /// <summary>
        /// Forwards the event id and the deactivate flag to the eventing service and returns its
        /// boolean as JSON.
        /// </summary>
        public async Task<JsonResult> DeactivateEventing(int ideventing, bool deactivate)
        {

            bool result = await _eventingService.DeactivateEventing(ideventing, deactivate);

            return new JsonResult(result);

        }
        /// <summary>
        /// Resolves a display name to the id of the default timestamp of its first version. The
        /// first timestamp with IsDefault wins, and -1 means none is default. An empty version list
        /// makes wfVersion[0] throw ArgumentOutOfRangeException.
        /// </summary>
        public async Task<int> getActiveTimestampID(int displayNameID)
        {
            List<WorkflowVersionDto> wfVersion = await _tasksService.GetVersionsForDisplayName(displayNameID);
            int versionId = wfVersion[0].IdWorkflowVersion;
            Task<List<WorkflowTimestampDto>> workflowTimestampsTask = _tasksService.GetWorkflowTimestampsByVersionId(versionId, false, false, true, true);
            var workflowTimestamps = await workflowTimestampsTask;
            foreach (WorkflowTimestampDto tStamp in workflowTimestamps)
            {
                if (tStamp.IsDefault)
                {
                    return tStamp.Id;
                }
            }

            return -1;
        }
        /// <summary>
        /// Runs the same search as getActiveTimestampID but returns the timestamp itself, or null
        /// when none is default.
        /// </summary>
        public async Task<WorkflowTimestampDto> getActiveTimestamp(int displayNameID)
        {
            List<WorkflowVersionDto> wfVersion = await _tasksService.GetVersionsForDisplayName(displayNameID);
            int versionId = wfVersion[0].IdWorkflowVersion;
            Task<List<WorkflowTimestampDto>> workflowTimestampsTask = _tasksService.GetWorkflowTimestampsByVersionId(versionId, false, false, true, true);
            var workflowTimestamps = await workflowTimestampsTask;
            foreach (WorkflowTimestampDto tStamp in workflowTimestamps)
            {
                if (tStamp.IsDefault)
                {
                    return tStamp;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns true when at least one timestamp of the first version is default. For example,
        /// three timestamps with none default give cont_False 3 and cont 3, hence false; an empty
        /// list gives 0 and 0, also false.
        /// </summary>
        public async Task<bool> TimestampIsActive(int displayNameId)
        {
            int cont_False = 0;
            int cont = 0;
            List<WorkflowVersionDto> valor = await _tasksService.GetVersionsForDisplayName(displayNameId);
            int versionId = valor[0].IdWorkflowVersion;
            using (Task<List<WorkflowTimestampDto>> workflowTimestampsTask = _tasksService.GetWorkflowTimestampsByVersionId(versionId, false, false, true, true))
            {
                var workflowTimestamps = await workflowTimestampsTask;

                foreach (WorkflowTimestampDto tStamp in workflowTimestamps)
                {
                    if (!tStamp.IsDefault)
                    {
                        cont_False++;
                    }
                    cont++;
                }
            }

            if (cont_False >= cont)
            {
                return false;
            }



            return true;
        }

        /// <summary>
        /// Deletes one event through the service and returns the service's boolean as JSON.
        /// </summary>
        public async Task<JsonResult> DeleteEvent(int eventId)
        {
            bool res = await _eventingService.DeleteEvent(eventId);
            return new JsonResult(res);
        }
        /// <summary>
        /// Sends the whole id array to the service in one call and returns its single boolean.
        /// </summary>
        public async Task<JsonResult> DeleteSelectedEvents(int[] eventIds)
        {
            bool res = await _eventingService.DeleteSelectedEvents(eventIds);
            return new JsonResult(res);
        }

        /// <summary>
        /// Converts each log row into an EventLogForm; ID_Event.Value throws
        /// InvalidOperationException for a log row without an event id.
        /// </summary>
        public async Task<ActionResult> GetEventingWebhookLogModal(int idEventing)
        {
            List<EventLogDto> eventLogDtos = await _eventingService.GetLogsFromEvent(idEventing);
            List<EventLogForm> logs = eventLogDtos.Select((e) => new EventLogForm()
            {
                LogId = e.Id,
                Timestamp = e.Timestamp,
                Status = e.Status,
                RequestInformation = e.RequestInformation,
                Response = e.Response,
                EventId = e.ID_Event.Value,
                WfId = e.wfId
            }).ToList();
            // Refreshes Helper.Communication.URL from configuration, as the modals do, before
            // exposing it as ViewData BaseAddress.
            Helper.Communication.URL = _configuration.GetSection("RestApiOptions").GetSection("BaseAddress").Value;

            ViewData["BaseAddress"] = Helper.Communication.URL;
            return PartialView("EventingWebhookLog", logs);
        }

        /// <summary>
        /// Fills the usage query with id as UserId and a window that ends now: "W" reaches 7 days
        /// back, "M" 30 and "Y" 365, and any other type, null included, reaches 1 day back.
        /// </summary>
        public async Task<IActionResult> EventLogsByID(int id, string type)
        {
            DashboardWfExecutionUsageInfoDto model = new DashboardWfExecutionUsageInfoDto();

            switch (type)
            {
                case "W":
                    {
                        model.UserId = id;
                        model.StartDate = DateTime.Now.AddDays(-7);
                        model.EndDate = DateTime.Now;
                        DashboardWfExecutionUsageVM resultW = await _eventingService.EventExecutionUsageInfoById(model);
                        // The view model is a tuple of the usage result and the type letter, so
                        // ChartPartialView must take both in that order.
                        return PartialView("ChartPartialView", (resultW, type));
                    }
                case "M":
                    {
                        model.UserId = id;
                        model.StartDate = DateTime.Now.AddDays(-30);
                        model.EndDate = DateTime.Now;
                        DashboardWfExecutionUsageVM resultM = await _eventingService.EventExecutionUsageInfoById(model);
                        return PartialView("ChartPartialView", (resultM, type));
                    }
                case "Y":
                    {
                        model.UserId = id;
                        model.StartDate = DateTime.Now.AddDays(-365);
                        model.EndDate = DateTime.Now;
                        DashboardWfExecutionUsageVM resultY = await _eventingService.EventExecutionUsageInfoById(model);
                        return PartialView("ChartPartialView", (resultY, type));
                    }
                default:
                    {
                        model.UserId = id;
                        model.StartDate = DateTime.Now.AddDays(-1);
                        model.EndDate = DateTime.Now;
                        DashboardWfExecutionUsageVM result = await _eventingService.EventExecutionUsageInfoById(model);
                        return PartialView("ChartPartialView", (result, type));
                    }
            }
        }
    }
}
