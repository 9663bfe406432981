/*
 * Serves the REST endpoints for managing events, their logs and a service token, plus two webhook
 * entry points that start workflows. The management actions hand their input to the eventing
 * service and rethrow any exception wrapped in the application's exception type. EventHandlerGet
 * takes parameters from the query string and EventHandlerPost from a JSON body. Each scans all
 * stored events for the route GUID, decrypts that event's configuration, checks method, enabled
 * flag and one of three authentication schemes, then starts the configured workflow. The handler
 * either answers once the run starts, or waits through waitExecutionData and then parseOutputs,
 * and logs every outcome through EventLogs with the code it returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Security.Claims;
using System.Text;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Authorization;
using RALVIDOR.Flowster.AuthenticationService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.EventingManagementService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Authentication;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Dashboard;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Event;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.RestApi.SwaggerConfig;
using RALVIDOR.Flowster.SwaggerService.Interfaces;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using RALVIDOR.Helpers.Cryptography;
using Microsoft.AspNetCore.Http.Extensions;
using System.Web;
using System.Net.Http;
using System.Net;
using Microsoft.AspNetCore.Builder;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.ObjectModel;
using System.IdentityModel.Tokens.Jwt;
using RALVIDOR.Flowster.UserManagementService.Interfaces;

namespace RALVIDOR.Flowster.RestApi.Controllers
{
    /// <summary>
    /// To create Eventing related operations
    /// </summary>
    [Route("api/[controller]")]
    public class EventingController : Controller
    {
        /// <summary>
        /// Used by every action in this controller. It backs event create, edit, delete and list,
        /// and supplies the event list the webhook handlers scan. It also writes the EventLogs
        /// entry for each webhook outcome, maps a webhook GUID to an event id for logging, and
        /// provides the workflow status and log reads behind waitExecutionData and parseOutputs.
        /// </summary>
        private readonly IEventingManagementService _eventingManagementService;
        /// <summary>
        /// Used only in the Basic-credential webhook branches, and only after the custom account
        /// lookup returns null. It finds the configured user in the directory and then checks the
        /// caller's password against that directory account.
        /// </summary>
        private readonly ILdapUserService _ldapUserService;
        /// <summary>
        /// Starts the workflow run for a matched webhook through StartTaskAsync. In the Immediately
        /// mode its result goes back to the caller as it is. In the waiting mode the second item of
        /// that result is searched for the run's WorkflowGuid, which then drives polling and output
        /// parsing.
        /// </summary>
        private readonly IWFManagementService _wFManagementService;
        private readonly IParametersManagementService _parametersManagementService;
        /// <summary>
        /// Looks up the configured custom account for Basic-credential webhooks. A non-null result
        /// means the custom name and password comparison is used and the directory is not consulted
        /// at all for that request.
        /// </summary>
        private readonly IUserService _userService;
        private readonly IUserManagementService _userManagementService;

        /// <summary>
        /// This is the constructor for the class EventingController: 
        /// - initializes the services objects that are needed for the main features 
        /// </summary>
        /// <param name="eventingManagementService">This is an instance of the Eventing Management Service</param>
        /// <param name="parametersManagementService">This is an instance of the Parameters Management Service</param>
        /// <param name="userService">This is an instance f the user service</param>
        /// <param name="ldapUserService">This is an instance of the LDAP user service</param>
        /// <param name="userManagementService">This is an instance of the User Management Service</param>
        /// <param name="wFManagementService">This is an instance of the Workflow Management Service</param>
        public EventingController(IEventingManagementService eventingManagementService,
                                  IParametersManagementService parametersManagementService,
                                  IWFManagementService wFManagementService,
                                  IUserService userService,
                                  ILdapUserService ldapUserService,
                                  IUserManagementService userManagementService)
        {
            // Each injected service is stored once. The controller has no other fields, so a
            // request works only with these shared service references and its own locals, and
            // nothing carries over from one request to the next.
            _eventingManagementService = eventingManagementService;
            _userManagementService = userManagementService;
            _wFManagementService = wFManagementService;
            _parametersManagementService = parametersManagementService;
            _userService = userService;
            _ldapUserService = ldapUserService;
        }

        /// <summary>
        /// This api get list of event types (POST, GET, PUT, DELETE)
        /// </summary>
        /// <returns>Returns list of event types</returns>
        [HttpGet]
        [Route("GetAllEventingTypes")]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        [AllowAnonymous]
        public Task<List<EventListenerType>> GetAllEventingTypes()
        {
            try
            {
                // The service task is returned without being awaited, so this catch only sees
                // exceptions thrown while the call is being started. A task that faults later
                // reaches the caller unwrapped. The AllowAnonymous attribute lets this list be
                // read without an authenticated user.
                return _eventingManagementService.GetAllEventingTypes();
            }
            catch (Exception e)
            {
                // The original message is kept and the caught exception becomes the inner
                // exception, so the service-side stack stays reachable from the wrapped error that
                // the request pipeline receives.
                throw (new FlowsterException(e.Message, e));
            }
        }

        /// <summary>
        /// This api get list of event authentications
        /// </summary>
        /// <param name="ignoreTranslations">Bool value, ignore or not translations</param>
        /// <returns><IActionResult>returns list of event authentication</returns>
        [HttpGet]
        [Route("GetAuthentications/{ignoreTranslations}")]
        [ProducesResponseType(typeof(List<EventAuthentication>), 200)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> GetAuthentications(bool ignoreTranslations = false)
        {
            try
            {
                // The service result is sent unchanged as the 200 body. Any failure in the service
                // becomes the wrapped exception in the catch below rather than an error status
                // chosen here.
                var authenticationTypes = await _eventingManagementService.GetAuthentications();
                return new OkObjectResult(authenticationTypes);
            }
            catch (Exception e)
            {
                throw (new FlowsterException(e.Message, e));
            }
        }

        /// <summary>
        /// This api get list of usernames
        /// </summary>
        /// <returns>Returns list of usernames </returns>
        [HttpGet]
        [Route("GetUsernames")]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> GetUsernames()
        {
            try
            {
                // The names come from the eventing service, not from the user services injected
                // above. An empty list is still a normal 200 answer with an empty array.
                var usernames = await _eventingManagementService.GetUsernames();
                return new OkObjectResult(usernames);
            }
            catch (Exception e)
            {
                throw (new FlowsterException(e.Message, e));
            }
        }

        /// <summary>
        /// This api post action of create new event and event information
        /// </summary>
        /// <param name="eventVM">This is information of new event</param>
        /// <returns>Returns a boolean value : true - created a new event, false- new event was not created</returns>
        [HttpPost]
        [Route("AddEvent")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IActionResult> AddEvent([FromBody] EventVM eventVM)
        {
            try
            {
                // Success is signalled only by the 200 with a null body that follows. A failure
                // inside the service surfaces as the wrapped exception in the catch, not as a
                // false value in the response.
                var res = await _eventingManagementService.AddEvent(eventVM);
                return new OkObjectResult(null);
            }
            catch (Exception e)
            {
                throw (new FlowsterException(e.Message, e));
            }
        }

        /// <summary>
        /// This api post action to edit an existing event (event information)
        /// </summary>
        /// <param name="eventVM">This is information of the existing event</param>
        /// <returns>Return a boolean value : true - there was changes in the database, false - there wasn't any changes</returns>
        [HttpPost]
        [Route("EditEvent")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 404)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IActionResult> EditEvent([FromBody] EventVM eventVM)
        {
            try
            {
                var res = await _eventingManagementService.EditEvent(eventVM);
                // A false result is read as a missing event, so it is answered 404 with an
                // explanatory text. A true result gives 200 with a null body, matching AddEvent's
                // success answer.
                if (res)
                {
                    return new OkObjectResult(null);
                }
                else
                {
                    return NotFound("Event not found. (Can't edit non existing event)");
                }
            }
            catch (Exception e)
            {
                throw (new FlowsterException(e.Message, e));
            }
        }

        /// <summary>
        /// This api post action  to get all events
        /// </summary>
        /// <param name="ignoreTranslations">Bool value, ignore or not translations</param>
        /// <returns>Returns lsit of events</returns>
        [HttpPost]
        [Route("GetAllEvents/{ignoreTranslations}")]
        [ProducesResponseType(typeof(List<EventingDto>), 200)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> GetAllEvents(bool ignoreTranslations = false)
        {
            try
            {
                var eventings = await _eventingManagementService.GetAllEvents();
                // Reverse yields the service's list back to front, so events [A, B, C] are sent as
                // [C, B, A]. The reversal is lazy and is enumerated while the result is
                // serialized, after this method has already returned.
                var eventingsRev = eventings.AsEnumerable().Reverse();
                return new OkObjectResult(eventingsRev);
            }
            catch (Exception e)
            {
                throw (new FlowsterException(e.Message, e));
            }
        }

        /// <summary>
        /// This api post action to active or deactive an event
        /// </summary>
        /// <param name="eventingData">Key value pair (eventId, isActive bool value)</param>
        /// <returns>Returns boolean value : true - active, false - deactivated</returns>
        [HttpPost]
        [Route("DeactivateEventing")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IActionResult> DeactivateEventing([FromBody]KeyValuePair<int, bool> eventingData)
        {
            // Only a negative id is rejected, so zero is passed through to the service. The body's
            // Key is the event id and its Value the active flag to set, for example Key 7 with
            // Value false.
            if (eventingData.Key < 0)
            {
                return BadRequest();
            }
            // The acting user comes from the UserName and Domain request headers rather than from
            // the authenticated principal. A header that is absent reads as an empty value, so
            // with neither header the actor string is just a backslash.
            var user = Request.Headers["UserName"];
            var domain = Request.Headers["Domain"];

            var res = await _eventingManagementService.DeactivateEventing(eventingData.Key, eventingData.Value, $"{domain}\\{user}");
            return new OkObjectResult(res);
        }

        /// <summary>
        /// Turns any object into a string-keyed dictionary by serializing it to JSON and reading it
        /// back. Nested objects and arrays come back as JSON tokens rather than their original
        /// types. A null input serializes to null and is returned as null. An input that does not
        /// serialize to a JSON object, such as a plain string, makes the deserialization throw.
        /// </summary>
        internal static Dictionary<string, object> ToDictionary1(object obj)
        {
            var json = JsonConvert.SerializeObject(obj);
            var dictionary = JsonConvert.DeserializeObject<Dictionary<string, object>>(json);
            return dictionary;
        }

        /// <summary>
        /// This is the function that will repeatedly check the workflow status until Execution ends
        /// </summary>
        /// <param name="workflowGuid">The GUID of the workflow that was triggered by the web-hook</param>
        /// <returns>The final status of the workflow execution</returns> 
        internal async Task<string> waitExecutionData(string workflowGuid)
        {
            // Polls the run's status until it leaves its in-progress states. There is no attempt
            // limit, so the webhook caller's wait lasts as long as the workflow runs.
            while(true)
            {
                string status = await _eventingManagementService.getWfStatus(workflowGuid);
                // An empty status counts as still in progress, and so does any status text
                // containing executing, running or started. These are case-sensitive substring
                // tests. For example, "running step 2" keeps the loop going, while "Completed" or
                // "Failed" ends it on that poll.
                if ((status == "") || status.Contains("executing") || status.Contains("running") || status.Contains("started"))
                {
                    // The current thread pauses five seconds between polls. A run that ends just
                    // after a poll is therefore seen up to five seconds later.
                    Thread.Sleep(5000);
                }
                else
                {
                    // The final status text is returned unchanged, and the waiting webhook
                    // branches report it to the caller as completionStatus.
                    return status;
                }
            }
        }

        /// <summary>
        /// This is the function that will Parse the Outputs from the database
        /// </summary>
        /// <param name="guid">The GUID for the Workflow Execution</param>
        /// <returns>The parsed output arguments</returns> 
        internal async Task<object> parseOutputs(string guid)
        {
            // Reads the run's stored outputs, which are Json.NET text whose objects carry $type
            // markers and whose collections carry $values arrays. It rebuilds them as plain values
            // keyed by output name. Any failure along the way is rethrown as the wrapped exception
            // in the catch, including a GUID string that does not parse.
            try
            {
                // The log is read synchronously through Result. new Guid(guid) throws on text that
                // is not a GUID, and that failure lands in the catch below.
                WfLog log = _eventingManagementService.GetWfLogs(new Guid(guid)).Result;
                var outputs = log.WfOutputs;
                // The outputs are raw bytes decoded as UTF-8, and the text must form a single JSON
                // object, otherwise JObject.Parse throws.
                String RawValue = Encoding.UTF8.GetString(outputs);
                var jsonObj = JObject.Parse(RawValue);
                List<JToken> argList = new List<JToken>();

                // Property names in a JObject are unique, so this loop finds at most one $values
                // entry, the top-level array of output pairs.
                foreach (var child in jsonObj)
                {
                    if (child.Key == "$values")
                    {
                        argList.Add(child.Value);
                    }
                }
                // A SortedDictionary returns the outputs ordered by key. Adding the same key twice
                // throws, and that fails the whole parse through the catch.
                var OutArgs = new SortedDictionary<Object, Object>();
                // argList[0] needs the $values array to have been found; when it is absent the
                // index throws and the catch reports the parse failure. Each item is expected to
                // carry Key and Value members.
                foreach (var item in argList[0])
                {
                    // A Value with no child tokens is stored as its text, for example a string, a
                    // number or an empty object. Value 42 becomes the string 42, and {} becomes
                    // the text {}.
                    if (item["Value"].Count() == 0)
                    {
                        OutArgs.Add(item["Key"].ToString().Replace("\r\n", ""), item["Value"].ToString().Replace("\r\n", ""));
                    }
                    else if (item["Value"]["$type"].ToString().Contains("System.String[]") || item["Value"]["$type"].ToString().Contains("System.Collections.ObjectModel.Collection"))
                    {
                        // String arrays and Collection values hold their elements in $values.
                        // These are read as a list of strings, so a Value of $type plus $values
                        // [a, b] is stored as the list [a, b].
                        string key = item["Key"].ToString().Replace("\r\n", "");
                        string dictvalues = item["Value"]["$values"].ToString().Replace("\r\n", "");
                        var value = JsonConvert.DeserializeObject<List<string>>(dictvalues);

                        OutArgs.Add(key, value);
                    }
                    else if (item["Value"]["$type"].ToString().Contains("System.Collections.Generic.Dictionary"))
                    {
                        // For a Dictionary the entries sit directly on the Value object next to
                        // its $type marker. The whole object is therefore deserialized, and the
                        // marker is removed afterwards.
                        string dictkey = item["Key"].ToString().Replace("\r\n", "");
                        string dictvalue = item["Value"].ToString().Replace("\r\n", "");
                        var value = JsonConvert.DeserializeObject<Dictionary<string, object>>(dictvalue);
                        value.Remove("$type"); //remove the $type key from the dictionary
                        // The dictionary's values stay as JSON tokens or simple values, because
                        // its value type is object.
                        OutArgs.Add(dictkey, value);
                    }
                    else if (item["Value"]["$type"].ToString().Contains("System.Collections.Generic.KeyValuePair"))
                    {
                        string key = item["Key"].ToString().Replace("\r\n", "");
                        // KeyValuePair collections arrive as a $values list of objects, and each
                        // object is read as a string-to-string map. A pair part that is itself a
                        // JSON object or array would make this deserialization throw.
                        var value = JsonConvert.DeserializeObject<List<Dictionary<string, string>>>(item["Value"]["$values"].ToString().Replace("\r\n", ""));
                        List<string> valueList = new List<string>();
                        List<Dictionary<string, string>> dictAux = new List<Dictionary<string, string>>();

                        // Flattens every member value of every pair object into one list and drops
                        // the member names. Pairs written as Key then Value therefore produce a
                        // list that alternates key and value.
                        foreach (var a in value)//add to aux var all the items
                        {
                            foreach (var kv in a)
                            {
                                valueList.Add(kv.Value);
                            }
                        }

                        // Walks the flat list two at a time. [a, 1, b, 2] gives i = 1 -> {a: 1}
                        // and i = 3 -> {b: 2}. With an odd count the last element has no partner
                        // and is not included.
                        for (int i = 1; i < valueList.Count; i += 2)
                        { //combine the items by two (key, value) to jsondictionary
                            var kv = new Tuple<string, string>(valueList[i - 1], valueList[i]);
                            var res = new Dictionary<string, string>() { { kv.Item1, kv.Item2 } };
                            dictAux.Add(res);
                        }
                        // The output name maps to a list of one-entry dictionaries, one per pair,
                        // so repeated pair keys are kept side by side instead of colliding.
                        OutArgs.Add(key, dictAux);
                    }
                    else { }
                }
                return OutArgs;
            }
            catch (Exception e)
            {
                // Every failure becomes this single message, with the original exception kept as
                // the inner one. Causes range from a malformed GUID to a missing $values array to
                // an unexpected token shape.
                throw new FlowsterException($"EventingController -- parseOutputs() -- Unable to Parse Outputs Correctly!", e);
            }
        }

        /// <summary>
        /// This API call represents a GET request from the Webhook
        /// </summary>
        /// <param name="webhookGuid">The GUID that uniquely identifies a webhook</param>
        /// <returns>A tuple with the status code and the response object</returns> 
        [HttpGet]
        [Route("{webhookGuid}")]
        [Authorize]
        [AllowAnonymous]
        public async Task<Tuple<int, object>> EventHandlerGet(string webhookGuid)
        {
            // The start time is taken once and passed to every EventLogs call, so all entries for
            // this request share it. The returned tuple is serialized as the response body. The
            // numeric code the caller sees is therefore the tuple's first item, not the HTTP
            // status.
            DateTime timestamp = DateTime.Now;

            /*If the Authorization is Custom or LDAP*/
            /*Split the Authentication string because we only want to log the Authentication Type*/
            string Authorization = Request.Headers["Authorization"].ToString();
            // For logging, only the first word of the Authorization header is kept: "Bearer
            // abc.def" becomes Bearer, and an absent header gives an empty string. The object
            // gains parameters, token, user and domain as the request proceeds, and is
            // re-serialized at each stage so each log entry shows what was known at that point.
            var _incommingRequest = new IncommingRequest
            {
                /*Concatenate the request information toghether (Request Type, Path and HTTP Protocol)*/
                Method = Request.Method + " " + HttpContext.Request.Path + " " + HttpContext.Request.Protocol,
                Host = Request.Host.ToString(),
                Authorization = Request.Headers["Authorization"].ToString().Split(' ')[0]
            };

            /*Initialize the Event ID*/
            int eventID = 0;

            /*Serialize incomming request to log incomming requests without the parameters*/
            var inRequestWithoutParameters = JsonConvert.SerializeObject(_incommingRequest);

            /*Make sure that the Data sent in the header was not empty*/
            if (webhookGuid != null)
            {
                // Query values become the run's parameters as strings: ?a=1&a=2&b=x gives a =
                // "1,2" and b = "x", since repeated keys are joined with commas. Exceptions
                // escaping this try end in the catch at the bottom, including ones already logged
                // and rethrown by a branch. That catch logs again and answers 400 "Bad Request -
                // Invalid Webhook" instead of throwing.
                try
                {
                    /*Get the Full URL that was used to reach the API*/
                    string url = HttpContext.Request.GetEncodedUrl();

                    /*Create a HTTP URL with the given URL*/
                    Uri uri = new Uri(url);

                    /*Parse the parameters of the request*/
                    var query = HttpUtility.ParseQueryString(uri.Query);

                    /*Build a dictionary from the parameters*/
                    var parameters = query.AllKeys.ToDictionary(k => k, k => (object)query[k]);

                    /*Insert parameters into the incomming request*/
                    _incommingRequest.Body = parameters;

                    /*Serialize incomming request to log incomming requests with all the information */
                    var incommingRequestOut = JsonConvert.SerializeObject(_incommingRequest);

                    /*Get all webhooks*/
                    List<EventingDto> datalist = _eventingManagementService.GetAllEvents().Result;

                    /*Iterate over the list of webhooks to find a non disabled webhook with the correct method and ID*/
                    foreach (var evt in datalist)
                    {
                        /*Decrypt the webhook Configuration JSON*/

                        string typeconfigJson = Decrypt.WithAES(evt.TypeConfig, Globals.GetString(Globals.lsb));

                        // Each event's configuration is decrypted and parsed before its GUID is
                        // compared. One event whose configuration cannot be decrypted or parsed
                        // therefore sends the whole request into the outer catch, even when it is
                        // not the event being addressed.
                        JObject typeconfigJsonobj = JObject.Parse(typeconfigJson);

                        // The configured method is lowercased and trimmed, so GET, get and " Get "
                        // all count as this handler's method. A configuration without IdHTTPMethod
                        // throws here.
                        string method = typeconfigJsonobj["IdHTTPMethod"].ToString().ToLower().Trim();
                        // Events match by exact, case-sensitive GUID text. Once an event matches,
                        // every path below returns, except one. An enabled GET event whose
                        // IdAuthentication is none of 1, 2 or 3 falls through to the next event
                        // and, failing another match, to the 404.
                        if (evt.guid.Equals(webhookGuid))
                        {
                            // A matching event configured for another method is answered 400 "Bad
                            // Request - Invalid Method" rather than 404, and the scan stops there.
                            if (method == "get")
                            {
                                // Only a stored false disables the event. A disabled event is
                                // answered 403 and logged with the request including its query
                                // parameters.
                                if (evt.Status != false)
                                {
                                    /*Get the response behaviour from the webhook*/
                                    string responseBehaviour = (string)typeconfigJsonobj["IdResponseBehaviour"];
                                    // IdWF and timestampId are read with explicit int casts, so a
                                    // missing or non-numeric value throws into the outer catch. A
                                    // missing IdResponseBehaviour reads as null and throws later
                                    // at its Trim call.
                                    int idWF = (int)typeconfigJsonobj["IdWF"];

                                    int timestampId = (int)typeconfigJsonobj["timestampId"];

                                    // Authentication id 3 is a bearer token: the caller's token
                                    // must equal the one stored in the configuration, and that
                                    // stored token must name this webhook's GUID.
                                    if (evt.IdAuthentication.Equals(3))
                                    {
                                        /*Parse the JSON inside the Webhook from the database*/

                                        string dbTokenStr = (string)typeconfigJsonobj["Token"];

                                        // Removes the text "Bearer " to leave the raw token. A
                                        // header without that prefix is compared as it stands, so
                                        // it can still match only if it equals the stored token
                                        // exactly.
                                        string headerTokenStr = Request.Headers["Authorization"].ToString().Replace("Bearer ", "");

                                        /*Create a JSON Object*/
                                        JwtSecurityToken dbJsonToken = new JwtSecurityToken(dbTokenStr.Trim(' '));

                                        /*Add token to the incomming request*/
                                        _incommingRequest.Token = headerTokenStr;

                                        // Serialized again so that entries logged from this branch
                                        // include the supplied token. The test that follows needs
                                        // two things: the header token must equal the stored one
                                        // exactly, and the stored token's second claim, in payload
                                        // order, must match the route GUID ignoring case and outer
                                        // spaces.
                                        var incommingRequest = JsonConvert.SerializeObject(_incommingRequest);

                                        /*Check if the webhookGuid passed on the header and the token match*/
                                        if (dbTokenStr == headerTokenStr && webhookGuid.Trim().ToLower() == dbJsonToken.Claims.ElementAt(1).Value.ToString().Trim().ToLower())
                                        {
                                            string url_none = Request.GetDisplayUrl().Split("/").Last().Split("_").First();
                                            int.TryParse(url_none, out int tenantID);
                                            /*Check the response behaviour for the webhook and act according to it*/
                                            if (responseBehaviour.Trim() == "Immediately")
                                            {
                                                // Token-authenticated and unauthenticated runs start
                                                // as the fixed account webhook\webhook. Splitting on
                                                // the backslash gives the user webhook from the last
                                                // part and the domain webhook from the first part.
                                                WorkflowDataVM wfData = new WorkflowDataVM { WorkflowId = idWF, StartedBy = $"webhook\\webhook", Parameters = parameters, TimestampId = timestampId };

                                                try
                                                {
                                                    // Immediately mode answers as soon as StartTaskAsync
                                                    // completes and hands its result back inside the
                                                    // response. This mode does not poll the run's
                                                    // status. isFromWebhook is true for this token
                                                    // branch.
                                                    var response = await _wFManagementService.StartTaskAsync(wfData, wfData.StartedBy.Split("\\").LastOrDefault(), wfData.StartedBy.Split("\\").FirstOrDefault(), GlobalData.IsFromPortal(HttpContext.Request.Headers), isFromWebhook: true);
                                                    // The 200 is logged with exactly the payload the
                                                    // caller receives, then returned.
                                                    await _eventingManagementService.EventLogs(200, JsonConvert.SerializeObject(new { message = $"{webhookGuid} Triggered Sucessfully", response }), timestamp, evt.Id, incommingRequest);
                                                    return new Tuple<int, object>(200, new { message = $"{webhookGuid} Triggered Sucessfully", response });
                                                }
                                                catch (Exception e)
                                                {
                                                    // A start failure is logged as 400 with message and
                                                    // stack, then rethrown. In this GET handler the
                                                    // outer catch turns it into a second 400 log entry
                                                    // and the "Invalid Webhook" answer.
                                                    await _eventingManagementService.EventLogs(400, JsonConvert.SerializeObject(new { message = e.Message, stack = e.StackTrace }), timestamp, evt.Id, incommingRequest);
                                                    throw new FlowsterException(e.Message, e);
                                                }
                                            }
                                            else
                                            {
                                                // Any response behaviour other than exactly
                                                // Immediately after trimming starts the run and
                                                // waits for it to end before answering. Case and
                                                // inner spacing matter here, so "immediately" also
                                                // takes this path.
                                                WorkflowDataVM wfData = new WorkflowDataVM { WorkflowId = idWF, StartedBy = $"webhook\\webhook", Parameters = parameters, TimestampId = timestampId };

                                                try
                                                {
                                                    var WfExecution = await _wFManagementService.StartTaskAsync(wfData, wfData.StartedBy.Split("\\").LastOrDefault(), wfData.StartedBy.Split("\\").FirstOrDefault(), GlobalData.IsFromPortal(HttpContext.Request.Headers), isFromWebhook: true);

                                                    var WfExecutionDict = ToDictionary1(WfExecution);
                                                    // The second item of the start result must serialize
                                                    // to a JSON object. If it is a plain string, for
                                                    // instance, FromObject throws, and the catch below
                                                    // logs a 400 and rethrows.
                                                    object status = WfExecution.Item2;
                                                    JObject jsonProp = new JObject();
                                                    jsonProp = JObject.FromObject(status);

                                                    var value = "";
                                                    try
                                                    {
                                                        // If WorkflowGuid is absent, GetValue returns null
                                                        // and ToString throws. That case is answered 400
                                                        // with the start result itself as the message.
                                                        value = jsonProp.GetValue("WorkflowGuid").ToString();
                                                    }
                                                    catch (Exception)
                                                    {
                                                        await _eventingManagementService.EventLogs(400, JsonConvert.SerializeObject(new { message = status }), timestamp, evt.Id, incommingRequest);
                                                        return new Tuple<int, object>(400, new { message = status});
                                                    }

                                                    // The wait must finish before parseOutputs runs, so
                                                    // the outputs read belong to a run that has left its
                                                    // in-progress states.
                                                    String completionStatus = waitExecutionData(value).Result;

                                                    var wfOutputs = await parseOutputs(value);

                                                    // The entry and the answer carry the webhook GUID,
                                                    // the first item of the start result, the run's
                                                    // GUID, the parsed outputs and the final status. A
                                                    // run that ends in a failed state still gets 200
                                                    // here, with that state in completionStatus.
                                                    await _eventingManagementService.EventLogs(200, JsonConvert.SerializeObject(new { message = webhookGuid, WfExecution.Item1, value, wfOutputs, completionStatus }), timestamp, evt.Id, incommingRequest);
                                                    return new Tuple<int, object>(200, new { message = webhookGuid, WfExecution.Item1, value, wfOutputs, completionStatus });


                                                }
                                                catch (Exception e)
                                                {
                                                    // Failures while waiting or parsing, such as outputs
                                                    // without a $values array, are also logged here as
                                                    // 400 and rethrown to the outer catch.
                                                    await _eventingManagementService.EventLogs(400, JsonConvert.SerializeObject(new { message = e.Message, stack = e.StackTrace }), timestamp, evt.Id, incommingRequest);
                                                    throw new FlowsterException(e.Message, e);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // A token that differs from the stored one, or a
                                            // stored token naming another GUID, gets 401 "Invalid
                                            // Credentials", logged with the token that was
                                            // supplied.
                                            await _eventingManagementService.EventLogs(401, JsonConvert.SerializeObject(new { message = "Invalid Credentials" }), timestamp, evt.Id, incommingRequest);
                                            return new Tuple<int, object>(401, new { message = "Invalid Credentials" });
                                        }
                                    }

                                    // Authentication id 2 reads Basic credentials. It checks them
                                    // against a custom account when one exists under the
                                    // configured name, and otherwise against the directory.
                                    if (evt.IdAuthentication.Equals(2))
                                    {

                                        // The configured user name decides which account may call.
                                        // usename removes the text custom\ for the custom lookup,
                                        // so custom\svc becomes svc. The directory path further
                                        // down uses the full configured name instead.
                                        string config_usrname = (string)typeconfigJsonobj["Username"];

                                        string usename = config_usrname.Replace("custom\\", "");

                                        /*Get the encoded Credentials in the Authorization header*/
                                        string encodedCredentials = Request.Headers["Authorization"].ToString().Replace("Basic ", "");

                                        /*Make sure that the credentials are not empty*/
                                        if (encodedCredentials == null || encodedCredentials == "")
                                        {
                                            // No Authorization header, or one holding only "Basic
                                            // ", leaves nothing to decode and is refused before
                                            // Base64 decoding. The log carries the request as
                                            // serialized at this point.
                                            await _eventingManagementService.EventLogs(401, JsonConvert.SerializeObject(new { message = "Invalid Credentials" }), timestamp, evt.Id, JsonConvert.SerializeObject(_incommingRequest));
                                            return new Tuple<int, object>(401, new { message = "Invalid Credentials" });
                                        }

                                        /*Decode the credentials from the Base64 they were in*/
                                        var data = Convert.FromBase64String(encodedCredentials);

                                        /*Join the credentials (User: item1, Password: item2)*/
                                        Tuple<string, string> credetialsHeaders = new Tuple<string, string>(Encoding.UTF8.GetString(data).Split(':')[0], Encoding.UTF8.GetString(data).Split(':')[1]);

                                        // The decoded text is split at colons, first part the user
                                        // and second the password; user:pw gives user and pw.
                                        // Invalid Base64, or text with no colon, throws into the
                                        // outer catch. The custom account is looked up by the
                                        // configured name, not by the name the caller sent.
                                        var user = await _userService.FindCustomUser(usename);
                                        /* if it's not LDAP it's custom */
                                        if (user != null)
                                        {

                                            /*Add username and domain to the incoming request*/
                                            _incommingRequest.UserName = credetialsHeaders.Item1;
                                            // The log records the name the caller sent and the
                                            // domain custom, whatever the account's own domain is.
                                            _incommingRequest.Domain = "custom";

                                            var incommingRequest = JsonConvert.SerializeObject(_incommingRequest);

                                            // The sent name must equal the account's Identifier
                                            // ignoring case, and the password must equal the
                                            // stored Password exactly. The caller must therefore
                                            // present the configured account itself, not any other
                                            // custom account.
                                            if (user.Item1.Identifier.Equals(credetialsHeaders.Item1, StringComparison.OrdinalIgnoreCase) && user.Item2.Password == credetialsHeaders.Item2)
                                            {
                                                /*Check the response behaviour for the webhook and act according to it*/
                                                if (responseBehaviour.Trim() == "Immediately")
                                                {

                                                    // The run is recorded as started by the account's
                                                    // domain plus the name as the caller typed it;
                                                    // domain local and caller Svc give local\Svc.
                                                    // isFromWebhook is false in this branch, unlike the
                                                    // token and unauthenticated ones.
                                                    WorkflowDataVM wfData = new WorkflowDataVM { WorkflowId = idWF, StartedBy = $"{user.Item1.Domain}\\{credetialsHeaders.Item1}", Parameters = parameters, TimestampId = timestampId };

                                                    try
                                                    {
                                                        // The account's Domain is passed directly as the
                                                        // domain argument, while the user argument is the
                                                        // last backslash-separated part of StartedBy.
                                                        var response = await _wFManagementService.StartTaskAsync(wfData, wfData.StartedBy.Split("\\").LastOrDefault(), user.Item1.Domain, GlobalData.IsFromPortal(HttpContext.Request.Headers), isFromWebhook: false);
                                                        await _eventingManagementService.EventLogs(200, JsonConvert.SerializeObject(new { message = $"{webhookGuid} Triggered Sucessfully", response }), timestamp, evt.Id, incommingRequest);
                                                        return new Tuple<int, object>(200, new { message = $"{webhookGuid} Triggered Sucessfully", response });
                                                    }
                                                    catch (Exception e)
                                                    {
                                                        await _eventingManagementService.EventLogs(400, JsonConvert.SerializeObject(new { message = e.Message, stack = e.StackTrace }), timestamp, evt.Id, incommingRequest);
                                                        throw new FlowsterException(e.Message, e);
                                                    }
                                                }
                                                else
                                                {
                                                    WorkflowDataVM wfData = new WorkflowDataVM { WorkflowId = idWF, StartedBy = $"{user.Item1.Domain}\\{credetialsHeaders.Item1}", Parameters = parameters, TimestampId = timestampId };

                                                    try
                                                    {
                                                        // Same waiting flow as the token branch: start, take
                                                        // WorkflowGuid from the second item, poll until
                                                        // done, parse outputs, then log and answer 200 with
                                                        // the final status.
                                                        var WfExecution = await _wFManagementService.StartTaskAsync(wfData, wfData.StartedBy.Split("\\").LastOrDefault(), user.Item1.Domain, GlobalData.IsFromPortal(HttpContext.Request.Headers), isFromWebhook: false);

                                                        var WfExecutionDict = ToDictionary1(WfExecution);
                                                        object status = WfExecution.Item2;
                                                        JObject jsonProp = new JObject();
                                                        jsonProp = JObject.FromObject(status);

                                                        var value = "";
                                                        try
                                                        {
                                                            value = jsonProp.GetValue("WorkflowGuid").ToString();
                                                        }
                                                        catch (Exception)
                                                        {
                                                            await _eventingManagementService.EventLogs(400, JsonConvert.SerializeObject(new { message = status }), timestamp, evt.Id, incommingRequest);
                                                            return new Tuple<int, object>(400, new { message = status });
                                                        }

                                                        String completionStatus = waitExecutionData(value).Result;

                                                        var wfOutputs = await parseOutputs(value);

                                                        await _eventingManagementService.EventLogs(200, JsonConvert.SerializeObject(new { message = webhookGuid, WfExecution.Item1, value, wfOutputs, completionStatus }), timestamp, evt.Id, incommingRequest);
                                                        return new Tuple<int, object>(200, new { message = webhookGuid, WfExecution.Item1, value, wfOutputs, completionStatus });

                                                    }
                                                    catch (Exception e)
                                                    {
                                                        await _eventingManagementService.EventLogs(400, JsonConvert.SerializeObject(new { message = e.Message, stack = e.StackTrace }), timestamp, evt.Id, incommingRequest);
                                                        throw new FlowsterException(e.Message, e);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // A wrong name or password for the custom account
                                                // ends here with 401. The log shows the name that
                                                // was tried and the domain custom.
                                                await _eventingManagementService.EventLogs(401, JsonConvert.SerializeObject(new { message = "Invalid Credentials" }), timestamp, evt.Id, incommingRequest);
                                                return new Tuple<int, object>(401, new { message = "Invalid Credentials" });
                                            }
                                        }
                                        else
                                        {
                                            // Reached only when no custom account of the
                                            // configured name exists. The directory is searched
                                            // with the full configured name, and the logged domain
                                            // comes from that lookup, or null when nothing is
                                            // found.
                                            var ldapUserInfo = await _ldapUserService.FindUserByUsername(config_usrname);
                                            /*Add username and domain to the incoming request*/
                                            _incommingRequest.UserName = credetialsHeaders.Item1;
                                            _incommingRequest.Domain = ldapUserInfo?.Domain;

                                            var incommingRequestLdap = JsonConvert.SerializeObject(_incommingRequest);

                                            // The caller's name must equal the configured name
                                            // ignoring case. A configured name that includes a
                                            // domain prefix therefore requires the caller to send
                                            // that prefix too.
                                            if ((ldapUserInfo != null) && config_usrname.Equals(credetialsHeaders.Item1, StringComparison.OrdinalIgnoreCase))
                                            {
                                                var dom = ldapUserInfo.Domain;
                                                // The password is checked against
                                                // domain\SAMAccountName taken from the lookup, not
                                                // against the name string the caller sent.
                                                var ldapAuthOk = await _ldapUserService.CheckPassword(dom + "\\" + ldapUserInfo.SAMAccountName, credetialsHeaders.Item2);

                                                if (ldapAuthOk)
                                                {
                                                    /*Check the response behaviour for the webhook and act according to it*/
                                                    if (responseBehaviour.Trim() == "Immediately")
                                                    {
                                                        /*Create a WorkflowDataVM with the information in the webhook and the parameters*/
                                                        WorkflowDataVM wfData = new WorkflowDataVM { WorkflowId = idWF, StartedBy = $"{ldapUserInfo.Domain}\\{ldapUserInfo.SAMAccountName}", Parameters = parameters, TimestampId = timestampId };

                                                        // The run is recorded as started by
                                                        // domain\SAMAccountName, so directory runs carry the
                                                        // account's directory identity rather than the name
                                                        // the caller typed.
                                                        try
                                                        {
                                                            var response = await _wFManagementService.StartTaskAsync(wfData, wfData.StartedBy.Split("\\").LastOrDefault(), dom, GlobalData.IsFromPortal(HttpContext.Request.Headers), isFromWebhook: false);
                                                            await _eventingManagementService.EventLogs(200, JsonConvert.SerializeObject(new { message = $"{webhookGuid} Triggered Sucessfully", response }), timestamp, evt.Id, incommingRequestLdap);
                                                            return new Tuple<int, object>(200, new { message = $"{webhookGuid} Triggered Sucessfully", response });
                                                        }
                                                        catch (Exception e)
                                                        {
                                                            await _eventingManagementService.EventLogs(400, JsonConvert.SerializeObject(new { message = e.Message, stack = e.StackTrace }), timestamp, evt.Id, incommingRequestLdap);
                                                            throw new FlowsterException(e.Message, e);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        WorkflowDataVM wfData = new WorkflowDataVM { WorkflowId = idWF, StartedBy = $"{ldapUserInfo.Domain}\\{ldapUserInfo.SAMAccountName}", Parameters = parameters, TimestampId = timestampId };
                                                        try
                                                        {
                                                            // Waiting path for directory users, same sequence as
                                                            // the other branches, with the directory domain
                                                            // passed to StartTaskAsync.
                                                            var WfExecution = await _wFManagementService.StartTaskAsync(wfData, wfData.StartedBy.Split("\\").LastOrDefault(), dom, GlobalData.IsFromPortal(HttpContext.Request.Headers), isFromWebhook: false);

                                                            var WfExecutionDict = ToDictionary1(WfExecution);
                                                            object status = WfExecution.Item2;
                                                            JObject jsonProp = new JObject();
                                                            jsonProp = JObject.FromObject(status);

                                                            var value = "";
                                                            try
                                                            {
                                                                value = jsonProp.GetValue("WorkflowGuid").ToString();
                                                            }
                                                            catch (Exception)
                                                            {
                                                                await _eventingManagementService.EventLogs(400, JsonConvert.SerializeObject(new { message = status }), timestamp, evt.Id, incommingRequestLdap);
                                                                return new Tuple<int, object>(400, new { message = status });
                                                            }

                                                            String completionStatus = waitExecutionData(value).Result;

                                                            var wfOutputs = await parseOutputs(value);

                                                            await _eventingManagementService.EventLogs(200, JsonConvert.SerializeObject(new { message = webhookGuid, WfExecution.Item1, value, wfOutputs, completionStatus }), timestamp, evt.Id, incommingRequestLdap);
                                                            return new Tuple<int, object>(200, new { message = webhookGuid, WfExecution.Item1, value, wfOutputs, completionStatus });

                                                        }
                                                        catch (Exception e)
                                                        {
                                                            await _eventingManagementService.EventLogs(400, JsonConvert.SerializeObject(new { message = e.Message, stack = e.StackTrace }), timestamp, evt.Id, incommingRequestLdap);
                                                            throw new FlowsterException(e.Message, e);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // The directory rejected the password. The answer is
                                                    // 401, logged with the caller's name and the
                                                    // account's domain.
                                                    await _eventingManagementService.EventLogs(401, JsonConvert.SerializeObject(new { message = "Invalid Credentials" }), timestamp, evt.Id, incommingRequestLdap);
                                                    return new Tuple<int, object>(401, new { message = "Invalid Credentials" });
                                                }
                                            }

                                            else
                                            {
                                                // Either the configured user is not in the directory
                                                // or the caller sent a different name. Both cases
                                                // are answered like a wrong password.
                                                await _eventingManagementService.EventLogs(401, JsonConvert.SerializeObject(new { message = "Invalid Credentials" }), timestamp, evt.Id, incommingRequestLdap);
                                                return new Tuple<int, object>(401, new { message = "Invalid Credentials" });
                                            }
                                        }
                                    }

                                    // Authentication id 1 performs no credential check. The logged
                                    // Authorization is replaced with None even when the caller
                                    // sent a header.
                                    if (evt.IdAuthentication.Equals(1))
                                    {
                                        _incommingRequest.Authorization = "None";

                                        /*Serialize incomming request to log incomming requests with all the information */
                                        var incommingRequest = JsonConvert.SerializeObject(_incommingRequest);

                                        string url_none = Request.GetDisplayUrl().Split("/").Last().Split("_").First();
                                        int.TryParse(url_none, out int tenantID);

                                        /*Check the response behaviour for the webhook and act according to it*/
                                        if (responseBehaviour.Trim() == "Immediately")
                                        {
                                            /*Create a WorkflowDataVM with the information in the webhook and the parameters*/
                                            WorkflowDataVM wfData = new WorkflowDataVM { WorkflowId = idWF, StartedBy = $"webhook\\webhook", Parameters = parameters, TimestampId = timestampId };

                                            // The run starts as webhook\webhook with isFromWebhook
                                            // true, as in the token branch, and its start result
                                            // is returned at once.
                                            try
                                            {
                                                /*Asynchronously trigger the workflow through the webhook*/
                                                var response = await _wFManagementService.StartTaskAsync(wfData, wfData.StartedBy.Split("\\").LastOrDefault(), wfData.StartedBy.Split("\\").FirstOrDefault(), GlobalData.IsFromPortal(HttpContext.Request.Headers), isFromWebhook: true);
                                                await _eventingManagementService.EventLogs(200, JsonConvert.SerializeObject(new { message = $"{webhookGuid} Triggered Sucessfully", response }), timestamp, evt.Id, incommingRequest);
                                                return new Tuple<int, object>(200, new { message = $"{webhookGuid} Triggered Sucessfully", response });
                                            }
                                            catch (Exception e)
                                            {
                                                await _eventingManagementService.EventLogs(400, JsonConvert.SerializeObject(new { message = e.Message, stack = e.StackTrace }), timestamp, evt.Id, incommingRequest);
                                                throw new FlowsterException(e.Message, e);
                                            }
                                        }
                                        else
                                        {
                                            // Waiting path without credentials: start, read
                                            // WorkflowGuid, poll, parse outputs, then log and
                                            // answer 200 with the outputs and final status.
                                            WorkflowDataVM wfData = new WorkflowDataVM { WorkflowId = idWF, StartedBy = $"webhook\\webhook", Parameters = parameters, TimestampId = timestampId };
                                            try
                                            {
                                                var WfExecution = await _wFManagementService.StartTaskAsync(wfData, wfData.StartedBy.Split("\\").LastOrDefault(), wfData.StartedBy.Split("\\").FirstOrDefault(), GlobalData.IsFromPortal(HttpContext.Request.Headers), isFromWebhook: true);

                                                var WfExecutionDict = ToDictionary1(WfExecution);
                                                object status = WfExecution.Item2;
                                                JObject jsonProp = new JObject();
                                                jsonProp = JObject.FromObject(status);

                                                var value = "";
                                                try
                                                {
                                                    value = jsonProp.GetValue("WorkflowGuid").ToString();
                                                }
                                                catch (Exception)
                                                {
                                                    await _eventingManagementService.EventLogs(400, JsonConvert.SerializeObject(new { message = status }), timestamp, evt.Id, incommingRequest);
                                                    return new Tuple<int, object>(400, new { message = status });
                                                }

                                                String completionStatus = waitExecutionData(value).Result;

                                                var wfOutputs = await parseOutputs(value);

                                                await _eventingManagementService.EventLogs(200, JsonConvert.SerializeObject(new { message = webhookGuid, WfExecution.Item1, value, wfOutputs, completionStatus }), timestamp, evt.Id, incommingRequest);
                                                return new Tuple<int, object>(200, new { message = webhookGuid, WfExecution.Item1, value, wfOutputs, completionStatus });

                                            }
                                            catch (Exception e)
                                            {
                                                await _eventingManagementService.EventLogs(400, JsonConvert.SerializeObject(new { message = e.Message, stack = e.StackTrace }), timestamp, evt.Id, incommingRequest);
                                                throw new FlowsterException(e.Message, e);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    await _eventingManagementService.EventLogs(403, JsonConvert.SerializeObject(new { message = $"Webhook with GUID {webhookGuid} is Disabled" }), timestamp, evt.Id, incommingRequestOut);
                                    return new Tuple<int, object>(403, new { message = $"Webhook with GUID {webhookGuid} is Disabled" });
                                }
                            }
                            else
                            {
                                // A GUID reached with the wrong method returns here, so later
                                // events in the list are not examined.
                                await _eventingManagementService.EventLogs(400, JsonConvert.SerializeObject(new { message = "Bad Request - Invalid Method" }), timestamp, evt.Id, incommingRequestOut);
                                return new Tuple<int, object>(400, new { message = "Bad Request - Invalid Method" });
                            }
                        }


                        else
                        {
                            continue;
                        }

                    }

                    // Reached when no event carries this GUID, or when a matching event fell
                    // through every authentication branch. The log entry's event id comes from the
                    // service's GUID lookup.
                    eventID = _eventingManagementService.GetEventIdFromEventGuid(webhookGuid).Result;
                    await _eventingManagementService.EventLogs(404, JsonConvert.SerializeObject(new { message = "Webhook not Found" }), timestamp, eventID, incommingRequestOut);
                    return new Tuple<int, object>(404, new { message = "Webhook not Found" });

                }
                catch (Exception e)
                {
                    // No event is in hand at this point, so the id is looked up again from the
                    // GUID. This lookup runs outside any try, so an exception from it leaves the
                    // handler.
                    eventID = _eventingManagementService.GetEventIdFromEventGuid(webhookGuid).Result;
                    var incommingRequest = JsonConvert.SerializeObject(_incommingRequest);
                    await _eventingManagementService.EventLogs(400, JsonConvert.SerializeObject(new { message = e.Message, stack = e.StackTrace }), timestamp, eventID, incommingRequest);
                    // The caller sees only a fixed text, while the exception message and stack go
                    // into the log entry.
                    return new Tuple<int, object>(400, new { message = "Bad Request - Invalid Webhook" });
                }
            }
            else
            {
                // Reached when the route value is null. The log uses the request as serialized
                // before any parameters were added.
                eventID = _eventingManagementService.GetEventIdFromEventGuid(webhookGuid).Result;
                await _eventingManagementService.EventLogs(400, JsonConvert.SerializeObject(new { message = "No webhook ID provided" }), timestamp, eventID, inRequestWithoutParameters);
                return new Tuple<int, object>(400, new { message = "No webhook ID provided" });
            }
        }

        /// <summary>
        /// This API call represents a POST request from the Webhook
        /// </summary>
        /// <param name="webhookGuid">The GUID that uniquely identifies a webhook</param>
        /// <returns>A tuple with the status code and the response object</returns> 
        [Authorize]
        [AllowAnonymous]
        [HttpPost]
        [Route("{webhookGuid}")]
        public async Task<Tuple<int, object>> EventHandlerPost(string webhookGuid)
        {
            // Same contract as EventHandlerGet, with three differences. Parameters and an optional
            // StartedBy come from a JSON body, and the logged request also records content type
            // and length. Failures reaching the outer catch are rethrown rather than answered with
            // a tuple.
            DateTime timestamp = DateTime.Now;
            // The logged request holds method, path, protocol, host, the Authorization scheme
            // word, content type and declared length. The body is added to it only after it
            // parses.
            var _incommingRequest = new IncommingRequest
            {
                /*Concatenate the request information toghether (Request Type, Path and HTTP Protocol)*/
                Method = Request.Method + " " + Request.Path + " " + Request.Protocol,
                Host = Request.Host.ToString(),
                Authorization = Request.Headers["Authorization"].ToString().Split(' ')[0],
                ContentType = Request.ContentType,
                ContentLength = (int)Request.ContentLength
            };

            /*Initialize the Event ID*/
            int eventID = 0;

            /*Serialize incomming request to log incomming requests without the body*/
            var inRequestWithoutBody = JsonConvert.SerializeObject(_incommingRequest);

            /*Make sure that the Data sent in the header was not empty*/
            if (webhookGuid != null)
            {
                // Inside this try, escaping failures are logged with the GUID's event id and
                // rethrown wrapped. The GET handler instead answers such failures with a 400
                // tuple.
                try
                {
                    string bodyStr = "";
                    var req = HttpContext.Request;

                    // Allows using several time the stream in ASP.Net Core
                    req.EnableBuffering();

                    // Arguments: Stream, Encoding, detect encoding, buffer size 
                    // AND, the most important: keep stream opened
                    using (StreamReader reader = new StreamReader(req.Body, System.Text.Encoding.UTF8, true, 1024, true))
                    {
                        // Reads the whole body as UTF-8, or as the encoding named by a byte order
                        // mark, since detection is enabled in the reader.
                        bodyStr = reader.ReadToEnd();
                    }

                    /*Parse the JSON inside the body*/
                    bodyStr = bodyStr.Replace("\r\n", "").Trim();
                    // CR-LF pairs are stripped and the text trimmed, and the body must then be a
                    // single JSON object. An empty body, an array or invalid JSON is answered 400
                    // with the parser's message.
                    var bodyStrObj = new JObject();
                    try
                    {
                        bodyStrObj = JObject.Parse(bodyStr);
                    }
                    catch (Exception e)
                    {
                        // No event has been matched yet, so the id comes from the GUID lookup, and
                        // the log uses the request without its body.
                        eventID = _eventingManagementService.GetEventIdFromEventGuid(webhookGuid).Result;
                        await _eventingManagementService.EventLogs(400, JsonConvert.SerializeObject(new { message = e.Message, stack = e.StackTrace }), timestamp, eventID, inRequestWithoutBody);
                        return new Tuple<int, object>(400, new { message = e.Message });
                    }

                    /*Reset the Position of the Stream*/
                    req.Body.Position = 0;

                    /*Insert parameters into the incomming request*/
                    _incommingRequest.Body = bodyStrObj;

                    /*Serialize incomming request to log incomming requests with all the information */
                    var incommingRequestOut = JsonConvert.SerializeObject(_incommingRequest);

                    /*Get all webhooks*/
                    List<EventingDto> datalist = _eventingManagementService.GetAllEvents().Result;

                    /*Iterate over the list of webhooks to find a non disabled webhook with the correct method and ID*/
                    foreach (var evt in datalist)
                    {
                        /*Decrypt the webhook Configuration JSON*/

                        string typeconfigJson = Decrypt.WithAES(evt.TypeConfig, Globals.GetString(Globals.lsb));

                        // As in the GET handler, every event's configuration is decrypted and
                        // parsed before its GUID is compared. Any unreadable configuration
                        // therefore fails the whole request.
                        JObject typeconfigJsonobj = JObject.Parse(typeconfigJson);

                        // Lowercased and trimmed, so an event configured as POST in any case and
                        // spacing takes this handler's branch.
                        string method = typeconfigJsonobj["IdHTTPMethod"].ToString().ToLower().Trim();
                        // Exact GUID text match, as in GET. A matching event answers through one
                        // of the returns below unless its IdAuthentication is not 1, 2 or 3, in
                        // which case the scan goes on.
                        if (evt.guid.Equals(webhookGuid))
                        {
                            if (method == "post")
                            {
                                // Only a stored false disables the event. A disabled event is
                                // answered 403 before the body's parameters are read.
                                if (evt.Status != false)
                                {
                                    /*Get the response behaviour from the webhook*/
                                    string responseBehaviour = (string)typeconfigJsonobj["IdResponseBehaviour"];

                                    /*Get the parameters from the body*/
                                    var parametersobj = (JObject)bodyStrObj["Parameters"];

                                    // Parameters must be a JSON object or be absent. An array or
                                    // string fails the cast and goes to the outer catch. Absence
                                    // gives null, which ToDictionary1 passes on, so the run
                                    // receives null parameters.
                                    var parameters = ToDictionary1(parametersobj);

                                    // Same int casts as in GET: a missing or non-numeric IdWF or
                                    // timestampId throws into the outer catch.
                                    int idWF = (int)typeconfigJsonobj["IdWF"];

                                    int timestampId = (int)typeconfigJsonobj["timestampId"];

                                    /*Get the startedBy from the body*/
                                    var startedByObj = (JValue)bodyStrObj["StartedBy"];

                                    // Each branch sets startedBy and domain. A StartedBy in the
                                    // body, when present, replaces that branch's default identity.
                                    // It must be a plain JSON value, because an object or array
                                    // fails the JValue cast above.
                                    string startedBy = "";
                                    string domain = "";

                                    // Bearer-token check as in GET: an exact token match, plus the
                                    // stored token's second claim equal to the route GUID ignoring
                                    // case and outer spaces.
                                    if (evt.IdAuthentication.Equals(3))
                                    {
                                        /*Parse the JSON inside the Webhook from the database*/

                                        string dbTokenStr = (string)typeconfigJsonobj["Token"];

                                        string headerTokenStr = Request.Headers["Authorization"].ToString().Replace("Bearer ", "");

                                        /*Create a JSON Object*/
                                        JwtSecurityToken dbJsonToken = new JwtSecurityToken(dbTokenStr.Trim(' '));

                                        /*Add token to the incomming request*/
                                        _incommingRequest.Token = headerTokenStr;

                                        // Serialized after the token is added, so this branch's
                                        // log entries show it.
                                        var incommingRequest = JsonConvert.SerializeObject(_incommingRequest);

                                        /*Check if the webhookGuid passed on the header and the token match*/
                                        if (dbTokenStr == headerTokenStr && webhookGuid.Trim().ToLower() == dbJsonToken.Claims.ElementAt(1).Value.ToString().Trim().ToLower())
                                        {

                                            string url_none = Request.GetDisplayUrl().Split("/").Last().Split("_").First();
                                            int.TryParse(url_none, out int tenantID);
                                            startedBy = "webhook";
                                            domain = "webhook";
                                            /*Check if there was a parameter called startedBy in the Body else use default values*/
                                            if (startedByObj != null)
                                            {
                                                // A body StartedBy of corp\ann gives StartedBy
                                                // corp\ann, user ann and domain corp. One without a
                                                // backslash, say ann, gives ann as both user and
                                                // domain, because the first and last parts of a
                                                // one-part split are the same.
                                                startedBy = startedByObj.ToString();
                                                domain = startedBy.Split("\\").FirstOrDefault();
                                            }
                                            else
                                            {
                                                // Without a body StartedBy, the token caller runs as
                                                // webhook\webhook in domain webhook.
                                                startedBy = "webhook\\webhook";
                                                domain = "webhook";
                                            }

                                            /*Check the response behaviour for the webhook and act according to it*/
                                            if (responseBehaviour.Trim().ToLower() == "immediately")
                                            {
                                                /*Create a WorkflowDataVM with the information in the webhook and the parameters*/
                                                WorkflowDataVM wfData = new WorkflowDataVM { WorkflowId = idWF, StartedBy = startedBy, Parameters = parameters, TimestampId = timestampId };

                                                // This branch alone compares the response behaviour
                                                // ignoring case, so immediately and IMMEDIATELY also
                                                // take this path here. The other branches need the
                                                // exact text Immediately.
                                                try
                                                {
                                                    /*Asynchronously trigger the workflow through the webhook*/
                                                    var response = await _wFManagementService.StartTaskAsync(wfData, wfData.StartedBy.Split("\\").LastOrDefault(), domain, GlobalData.IsFromPortal(HttpContext.Request.Headers), isFromWebhook: true);
                                                    await _eventingManagementService.EventLogs(200, JsonConvert.SerializeObject(new { message = $"{webhookGuid} Triggered Sucessfully", response }), timestamp, evt.Id, incommingRequest);
                                                    return new Tuple<int, object>(200, new { message = $"{webhookGuid} Triggered Sucessfully", response });
                                                }
                                                catch (Exception e)
                                                {
                                                    // The rethrow reaches an outer catch that logs once
                                                    // more and rethrows, so the request ends with the
                                                    // exception rather than a tuple.
                                                    await _eventingManagementService.EventLogs(400, JsonConvert.SerializeObject(new { message = e.Message, stack = e.StackTrace }), timestamp, evt.Id, incommingRequest);
                                                    throw new FlowsterException(e.Message, e);
                                                }
                                            }
                                            else
                                            {
                                                WorkflowDataVM wfData = new WorkflowDataVM { WorkflowId = idWF, StartedBy = startedBy, Parameters = parameters, TimestampId = timestampId };

                                                try
                                                {
                                                    // domain comes from the body's StartedBy or the
                                                    // default set above, and the user is the last
                                                    // backslash-separated part of StartedBy.
                                                    var WfExecution = await _wFManagementService.StartTaskAsync(wfData, wfData.StartedBy.Split("\\").LastOrDefault(), domain, GlobalData.IsFromPortal(HttpContext.Request.Headers), isFromWebhook: true);

                                                    var WfExecutionDict = ToDictionary1(WfExecution);
                                                    object status = WfExecution.Item2;
                                                    JObject jsonProp = new JObject();
                                                    jsonProp = JObject.FromObject(status);

                                                    var value = "";
                                                    try
                                                    {
                                                        value = jsonProp.GetValue("WorkflowGuid").ToString();
                                                    }
                                                    catch (Exception)
                                                    {
                                                        await _eventingManagementService.EventLogs(400, JsonConvert.SerializeObject(new { message = status }), timestamp, evt.Id, incommingRequest);
                                                        return new Tuple<int, object>(400, new { message = status});
                                                    }

                                                    String completionStatus = waitExecutionData(value).Result;

                                                    var wfOutputs = await parseOutputs(value);

                                                    await _eventingManagementService.EventLogs(200, JsonConvert.SerializeObject(new { message = webhookGuid, WfExecution.Item1, value, wfOutputs, completionStatus }), timestamp, evt.Id, incommingRequest);
                                                    return new Tuple<int, object>(200, new { message = webhookGuid, WfExecution.Item1, value, wfOutputs, completionStatus });

                                                }
                                                catch (Exception e)
                                                {
                                                    await _eventingManagementService.EventLogs(400, JsonConvert.SerializeObject(new { message = e.Message, stack = e.StackTrace }), timestamp, evt.Id, incommingRequest);
                                                    throw new FlowsterException(e.Message, e);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // 401 for a token mismatch, logged with the token that
                                            // was supplied.
                                            await _eventingManagementService.EventLogs(401, JsonConvert.SerializeObject(new { message = "Invalid Credentials" }), timestamp, evt.Id, incommingRequest);
                                            return new Tuple<int, object>(401, new { message = "Invalid Credentials" });
                                        }
                                    }
                                    // Basic credentials as in GET: the custom account is tried
                                    // first and the directory second, and both are bound to the
                                    // configured user name.
                                    if (evt.IdAuthentication.Equals(2))
                                    {
                                        string config_usrname = (string)typeconfigJsonobj["Username"];

                                        // custom\ is removed for the custom lookup only; the
                                        // directory path uses the full configured name.
                                        string usename = config_usrname.Replace("custom\\", "");

                                        /*Get the encoded Credentials in the Authorization header*/
                                        string encodedCredentials = Request.Headers["Authorization"].ToString().Replace("Basic ", "");

                                        /*Make sure that the credentials are not empty*/
                                        if (encodedCredentials == null || encodedCredentials == "")
                                        {
                                            // Empty credentials are refused before any decoding.
                                            // The logged request includes the parsed body at this
                                            // point.
                                            await _eventingManagementService.EventLogs(401, JsonConvert.SerializeObject(new { message = "Invalid Credentials" }), timestamp, evt.Id, JsonConvert.SerializeObject(_incommingRequest));
                                            return new Tuple<int, object>(401, new { message = "Invalid Credentials" });
                                        }

                                        /*Decode the credentials from the Base64 they were in*/
                                        var data = Convert.FromBase64String(encodedCredentials);

                                        /*Join the credentials (User: item1, Password: item2)*/
                                        Tuple<string, string> credetialsHeaders = new Tuple<string, string>(Encoding.UTF8.GetString(data).Split(':')[0], Encoding.UTF8.GetString(data).Split(':')[1]);

                                        // Malformed Base64, or decoded text without a colon,
                                        // throws before this lookup and ends in the outer catch,
                                        // which logs and rethrows.
                                        var user = await _userService.FindCustomUser(usename);

                                        if (user != null)
                                        {

                                            /*Add username and domain to the incoming request*/
                                            _incommingRequest.UserName = credetialsHeaders.Item1;
                                            _incommingRequest.Domain = "custom";

                                            var incommingRequest = JsonConvert.SerializeObject(_incommingRequest);

                                            // The name is compared ignoring case and the password
                                            // exactly, so only the configured custom account is
                                            // accepted.
                                            if (user.Item1.Identifier.Equals(credetialsHeaders.Item1, StringComparison.OrdinalIgnoreCase) && user.Item2.Password == credetialsHeaders.Item2)
                                            {
                                                /*Check if there was a parameter called startedBy in the Body else use default values*/
                                                if (startedByObj != null)
                                                {
                                                    // Even after authentication, a body StartedBy
                                                    // overrides the identity the run is recorded under,
                                                    // and its first backslash-separated part becomes the
                                                    // domain.
                                                    startedBy = startedByObj.ToString();
                                                    domain = startedBy.Split("\\").FirstOrDefault();
                                                }
                                                else
                                                {
                                                    // The default identity is the account's domain plus
                                                    // the name as the caller typed it.
                                                    startedBy = $"{user.Item1.Domain}\\{credetialsHeaders.Item1}";
                                                    domain = user.Item1.Domain;
                                                }

                                                /*Check the response behaviour for the webhook and act according to it*/
                                                if (responseBehaviour.Trim() == "Immediately")
                                                {
                                                    WorkflowDataVM wfData = new WorkflowDataVM { WorkflowId = idWF, StartedBy = startedBy, Parameters = parameters, TimestampId = timestampId };

                                                    try
                                                    {
                                                        // isFromWebhook is false for credentialed runs,
                                                        // whereas the token and unauthenticated branches
                                                        // pass true.
                                                        var response = await _wFManagementService.StartTaskAsync(wfData, wfData.StartedBy.Split("\\").LastOrDefault(), domain, GlobalData.IsFromPortal(HttpContext.Request.Headers), isFromWebhook: false);
                                                        await _eventingManagementService.EventLogs(200, JsonConvert.SerializeObject(new { message = $"{webhookGuid} Triggered Sucessfully", response }), timestamp, evt.Id, incommingRequest);
                                                        return new Tuple<int, object>(200, new { message = $"{webhookGuid} Triggered Sucessfully", response });
                                                    }
                                                    catch (Exception e)
                                                    {
                                                        await _eventingManagementService.EventLogs(400, JsonConvert.SerializeObject(new { message = e.Message, stack = e.StackTrace }), timestamp, evt.Id, incommingRequest);
                                                        throw new FlowsterException(e.Message, e);
                                                    }
                                                }
                                                else
                                                {
                                                    WorkflowDataVM wfData = new WorkflowDataVM { WorkflowId = idWF, StartedBy = startedBy, Parameters = parameters, TimestampId = timestampId };

                                                    try
                                                    {
                                                        // Waiting path for custom users: start, read
                                                        // WorkflowGuid, poll, parse outputs, then log and
                                                        // answer 200.
                                                        var WfExecution = await _wFManagementService.StartTaskAsync(wfData, wfData.StartedBy.Split("\\").LastOrDefault(), domain, GlobalData.IsFromPortal(HttpContext.Request.Headers), isFromWebhook: false);

                                                        var WfExecutionDict = ToDictionary1(WfExecution);
                                                        object status = WfExecution.Item2;
                                                        JObject jsonProp = new JObject();
                                                        jsonProp = JObject.FromObject(status);

                                                        var value = "";
                                                        try
                                                        {
                                                            value = jsonProp.GetValue("WorkflowGuid").ToString();
                                                        }
                                                        catch (Exception)
                                                        {
                                                            await _eventingManagementService.EventLogs(400, JsonConvert.SerializeObject(new { message = status }), timestamp, evt.Id, incommingRequest);
                                                            return new Tuple<int, object>(400, new { message = status });
                                                        }

                                                        String completionStatus = waitExecutionData(value).Result;

                                                        var wfOutputs = await parseOutputs(value);

                                                        await _eventingManagementService.EventLogs(200, JsonConvert.SerializeObject(new { message = webhookGuid, WfExecution.Item1, value, wfOutputs, completionStatus }), timestamp, evt.Id, incommingRequest);
                                                        return new Tuple<int, object>(200, new { message = webhookGuid, WfExecution.Item1, value, wfOutputs, completionStatus });

                                                    }
                                                    catch (Exception e)
                                                    {
                                                        await _eventingManagementService.EventLogs(400, JsonConvert.SerializeObject(new { message = e.Message, stack = e.StackTrace }), timestamp, evt.Id, incommingRequest);
                                                        throw new FlowsterException(e.Message, e);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // A wrong name or password is answered 401, logged
                                                // with the name tried and the domain custom.
                                                await _eventingManagementService.EventLogs(401, JsonConvert.SerializeObject(new { message = "Invalid Credentials" }), timestamp, evt.Id, incommingRequest);
                                                return new Tuple<int, object>(401, new { message = "Invalid Credentials" });
                                            }
                                        }
                                        else
                                        {
                                            // No custom account exists, so the configured name is
                                            // looked up in the directory. A failed lookup leaves
                                            // the logged domain null.
                                            var ldapUserInfo = await _ldapUserService.FindUserByUsername(config_usrname);
                                            /*Add username and domain to the incoming request*/
                                            _incommingRequest.UserName = credetialsHeaders.Item1;
                                            _incommingRequest.Domain = ldapUserInfo?.Domain;

                                            var incommingRequestLdap = JsonConvert.SerializeObject(_incommingRequest);

                                            // The caller must send the configured name itself,
                                            // ignoring case. Only then is the password checked
                                            // against the directory.
                                            if ((ldapUserInfo != null) && config_usrname.Equals(credetialsHeaders.Item1, StringComparison.OrdinalIgnoreCase))
                                            {
                                                var dom = ldapUserInfo.Domain;
                                                // The password is checked as domain\SAMAccountName
                                                // taken from the lookup.
                                                var ldapAuthOk = await _ldapUserService.CheckPassword(dom + "\\" + ldapUserInfo.SAMAccountName, credetialsHeaders.Item2);

                                                if (ldapAuthOk)
                                                {
                                                    /*Check if there was a parameter called startedBy in the Body else use default values*/
                                                    if (startedByObj != null)
                                                    {
                                                        startedBy = startedByObj.ToString();
                                                        domain = startedBy.Split("\\").FirstOrDefault();
                                                    }
                                                    else
                                                    {
                                                        // The default identity here is the directory
                                                        // account, domain\SAMAccountName, with that domain.
                                                        startedBy = $"{ldapUserInfo.Domain}\\{ldapUserInfo.SAMAccountName}";
                                                        domain = dom;
                                                    }

                                                    /*Check the response behaviour for the webhook and act according to it*/
                                                    if (responseBehaviour.Trim() == "Immediately")
                                                    {
                                                        WorkflowDataVM wfData = new WorkflowDataVM { WorkflowId = idWF, StartedBy = startedBy, Parameters = parameters, TimestampId = timestampId };

                                                        try
                                                        {
                                                            var response = await _wFManagementService.StartTaskAsync(wfData, wfData.StartedBy.Split("\\").LastOrDefault(), domain, GlobalData.IsFromPortal(HttpContext.Request.Headers), isFromWebhook: false);
                                                            await _eventingManagementService.EventLogs(200, JsonConvert.SerializeObject(new { message = $"{webhookGuid} Triggered Sucessfully", response }), timestamp, evt.Id, incommingRequestLdap);
                                                            return new Tuple<int, object>(200, new { message = $"{webhookGuid} Triggered Sucessfully", response });
                                                        }
                                                        catch (Exception e)
                                                        {
                                                            await _eventingManagementService.EventLogs(400, JsonConvert.SerializeObject(new { message = e.Message, stack = e.StackTrace }), timestamp, evt.Id, incommingRequestLdap);
                                                            throw new FlowsterException(e.Message, e);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        WorkflowDataVM wfData = new WorkflowDataVM { WorkflowId = idWF, StartedBy = startedBy, Parameters = parameters, TimestampId = timestampId };

                                                        try
                                                        {
                                                            // Waiting path for directory users, with the same
                                                            // sequence and the same 400 handling as the other
                                                            // branches.
                                                            var WfExecution = await _wFManagementService.StartTaskAsync(wfData, wfData.StartedBy.Split("\\").LastOrDefault(), domain, GlobalData.IsFromPortal(HttpContext.Request.Headers), isFromWebhook: false);

                                                            var WfExecutionDict = ToDictionary1(WfExecution);
                                                            object status = WfExecution.Item2;
                                                            JObject jsonProp = new JObject();
                                                            jsonProp = JObject.FromObject(status);

                                                            var value = "";
                                                            try
                                                            {
                                                                value = jsonProp.GetValue("WorkflowGuid").ToString();
                                                            }
                                                            catch (Exception)
                                                            {
                                                                await _eventingManagementService.EventLogs(400, JsonConvert.SerializeObject(new { message = status }), timestamp, evt.Id, incommingRequestLdap);
                                                                return new Tuple<int, object>(400, new { message = status });
                                                            }


                                                            String completionStatus = waitExecutionData(value).Result;

                                                            var wfOutputs = await parseOutputs(value);

                                                            await _eventingManagementService.EventLogs(200, JsonConvert.SerializeObject(new { message = webhookGuid, WfExecution.Item1, value, wfOutputs, completionStatus }), timestamp, evt.Id, incommingRequestLdap);
                                                            return new Tuple<int, object>(200, new { message = webhookGuid, WfExecution.Item1, value, wfOutputs, completionStatus });


                                                        }
                                                        catch (Exception e)
                                                        {
                                                            await _eventingManagementService.EventLogs(400, JsonConvert.SerializeObject(new { message = e.Message, stack = e.StackTrace }), timestamp, evt.Id, incommingRequestLdap);
                                                            throw new FlowsterException(e.Message, e);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // The directory refused the password: 401.
                                                    await _eventingManagementService.EventLogs(401, JsonConvert.SerializeObject(new { message = "Invalid Credentials" }), timestamp, evt.Id, incommingRequestLdap);
                                                    return new Tuple<int, object>(401, new { message = "Invalid Credentials" });
                                                }
                                            }

                                            else
                                            {
                                                // The directory user is unknown, or the caller sent
                                                // a different name: 401, as for a wrong password.
                                                await _eventingManagementService.EventLogs(401, JsonConvert.SerializeObject(new { message = "Invalid Credentials" }), timestamp, evt.Id, incommingRequestLdap);
                                                return new Tuple<int, object>(401, new { message = "Invalid Credentials" });
                                            }
                                        }
                                    }

                                    // No credential check is made, and Authorization is logged as
                                    // None whatever the caller sent.
                                    if (evt.IdAuthentication.Equals(1))
                                    {

                                        _incommingRequest.Authorization = "None";

                                        /*Serialize incomming request to log incomming requests with all the information */
                                        var incommingRequest = JsonConvert.SerializeObject(_incommingRequest);
                                        string url = Request.GetDisplayUrl().Split("/").Last().Split("_").First();
                                        int.TryParse(url, out int tenantID);
                                        startedBy = "webhook";
                                        domain = "webhook";
                                        /*Check if there was a parameter called startedBy in the Body else use default values*/
                                        if (startedByObj != null)
                                        {
                                            // Same StartedBy override as the token branch:
                                            // corp\ann runs as user ann in domain corp.
                                            startedBy = startedByObj.ToString();
                                            domain = startedBy.Split("\\").FirstOrDefault();
                                        }
                                        else
                                        {
                                            // Default anonymous identity: webhook\webhook in
                                            // domain webhook.
                                            startedBy = "webhook\\webhook";
                                            domain = "webhook";
                                        }

                                        /*Check the response behaviour for the webhook and act according to it*/
                                        if (responseBehaviour.Trim() == "Immediately")
                                        {
                                            /*Create a WorkflowDataVM with the information in the webhook and the parameters*/
                                            WorkflowDataVM wfData = new WorkflowDataVM { WorkflowId = idWF, StartedBy = startedBy, Parameters = parameters, TimestampId = timestampId };

                                            // Here Immediately is compared exactly after trimming;
                                            // only the token branch ignores case.
                                            try
                                            {
                                                /*Asynchronously trigger the workflow through the webhook*/
                                                var response = await _wFManagementService.StartTaskAsync(wfData, wfData.StartedBy.Split("\\").LastOrDefault(), domain, GlobalData.IsFromPortal(HttpContext.Request.Headers), isFromWebhook: true);
                                                await _eventingManagementService.EventLogs(200, JsonConvert.SerializeObject(new { message = $"{webhookGuid} Triggered Sucessfully", response }), timestamp, evt.Id, incommingRequest);
                                                return new Tuple<int, object>(200, new { message = $"{webhookGuid} Triggered Sucessfully", response });
                                            }
                                            catch (Exception e)
                                            {
                                                await _eventingManagementService.EventLogs(400, JsonConvert.SerializeObject(new { message = e.Message, stack = e.StackTrace }), timestamp, evt.Id, incommingRequest);
                                                throw new FlowsterException(e.Message, e);
                                            }
                                        }
                                        else
                                        {
                                            WorkflowDataVM wfData = new WorkflowDataVM { WorkflowId = idWF, StartedBy = startedBy, Parameters = parameters, TimestampId = timestampId };

                                            try
                                            {
                                                // Waiting path without credentials: start, take
                                                // WorkflowGuid, poll, parse, and answer 200 with the
                                                // outputs and final status.
                                                var WfExecution = await _wFManagementService.StartTaskAsync(wfData, wfData.StartedBy.Split("\\").LastOrDefault(), domain, GlobalData.IsFromPortal(HttpContext.Request.Headers), isFromWebhook: true);

                                                var WfExecutionDict = ToDictionary1(WfExecution);
                                                object status = WfExecution.Item2;
                                                JObject jsonProp = new JObject();
                                                jsonProp = JObject.FromObject(status);

                                                var value = "";
                                                try
                                                {
                                                    value = jsonProp.GetValue("WorkflowGuid").ToString();
                                                }
                                                catch (Exception)
                                                {
                                                    await _eventingManagementService.EventLogs(400, JsonConvert.SerializeObject(new { message = status }), timestamp, evt.Id, incommingRequest);
                                                    return new Tuple<int, object>(400, new { message = status });
                                                }


                                                String completionStatus = waitExecutionData(value).Result;

                                                var wfOutputs = await parseOutputs(value);

                                                await _eventingManagementService.EventLogs(200, JsonConvert.SerializeObject(new { message = webhookGuid, WfExecution.Item1, value, wfOutputs, completionStatus }), timestamp, evt.Id, incommingRequest);
                                                return new Tuple<int, object>(200, new { message = webhookGuid, WfExecution.Item1, value, wfOutputs, completionStatus });

                                            }
                                            catch (Exception e)
                                            {
                                                await _eventingManagementService.EventLogs(400, JsonConvert.SerializeObject(new { message = e.Message, stack = e.StackTrace }), timestamp, evt.Id, incommingRequest);
                                                throw new FlowsterException(e.Message, e);
                                            }
                                        }

                                    }
                                }
                                else
                                {
                                    // Disabled event: 403, logged with the parsed body.
                                    await _eventingManagementService.EventLogs(403, JsonConvert.SerializeObject(new { message = $"Webhook with GUID {webhookGuid} is Disabled" }), timestamp, evt.Id, incommingRequestOut);
                                    return new Tuple<int, object>(403, new { message = $"Webhook with GUID {webhookGuid} is Disabled" });
                                }
                            }

                            else
                            {
                                // Wrong method for this GUID: 400, and the scan stops here.
                                await _eventingManagementService.EventLogs(400, JsonConvert.SerializeObject(new { message = "Bad Request - Invalid Method" }), timestamp, evt.Id, incommingRequestOut);
                                return new Tuple<int, object>(400, new { message = "Bad Request - Invalid Method" });
                            }
                        }

                        else
                        {
                            continue;
                        }

                    }

                    // No event carries this GUID, or a matching event had none of the three
                    // authentication ids: 404, with the event id taken from the GUID lookup.
                    eventID = _eventingManagementService.GetEventIdFromEventGuid(webhookGuid).Result;
                    await _eventingManagementService.EventLogs(404, JsonConvert.SerializeObject(new { message = "Webhook not Found" }), timestamp, eventID, incommingRequestOut);
                    return new Tuple<int, object>(404, new { message = "Webhook not Found" });
                }
                catch (Exception e)
                {
                    // Serialized afresh because a branch may have added token, user or domain to
                    // the object, and this catch can follow any of them.
                    var incommingRequestOut = JsonConvert.SerializeObject(_incommingRequest);
                    eventID = _eventingManagementService.GetEventIdFromEventGuid(webhookGuid).Result;
                    await _eventingManagementService.EventLogs(400, JsonConvert.SerializeObject(new { message = e.Message, stack = e.StackTrace }), timestamp, eventID, incommingRequestOut);
                    // The error is rethrown wrapped after logging. A failure inside a branch
                    // therefore produces two 400 entries, one from the branch and one here.
                    throw new FlowsterException(e.Message, e);
                }
            }
            else
            {
                // Null route value: 400, logged with the request as it was before the body was
                // read.
                eventID = _eventingManagementService.GetEventIdFromEventGuid(webhookGuid).Result;
                await _eventingManagementService.EventLogs(400, JsonConvert.SerializeObject(new { message = "No webhook ID provided" }), timestamp, eventID, inRequestWithoutBody);
                return new Tuple<int, object>(400, new { message = "No webhook ID provided" });
            }
        }

        /// <summary>
        /// This api post action to delete an existing event
        /// </summary>
        /// <param name="eventId">This is the event id</param>
        /// <returns>returns true if we were able to delete or false if not</returns>
        [HttpPost]
        [Route("DeleteEvent/{eventId}")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> DeleteEvent(int eventId)
        {
            try
            {
                // Whatever the service reports, false included, is sent as the 200 body. No 404 is
                // produced here, unlike EditEvent.
                var res = await _eventingManagementService.DeleteEvent(eventId);
                return new OkObjectResult(res);
            }
            catch (Exception e)
            {
                throw (new FlowsterException(e.Message, e));
            }
        }

        /// <summary>
        /// This api post action to delete multiple event
        /// </summary>
        /// <param name="eventIds">This is all the eventId information that we want to delete</param>
        /// <returns>returns true if we were able to delete or false if not</returns>
        [HttpPost]
        [Route("DeleteSelectedEvents")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        public async Task<IActionResult> DeleteSelectedEvents([FromBody] int[] eventIds)
        {
            try
            {
                // The id array is passed to the service as bound from the body, so the service
                // decides what an empty array means.
                var res = await _eventingManagementService.DeleteSelectedEvents(eventIds);
                return new OkObjectResult(res);
            }
            catch (Exception e)
            {
                throw (new FlowsterException(e.Message, e));
            }
        }

        /// <summary>
        /// Returns the service's execution usage data for the posted model as the 200 body, and
        /// wraps any failure like the other management actions.
        /// </summary>
        [HttpPost]
        [Route("EventExecutionUsageInfoById")]
        [Authorize]
        [ProducesResponseType(typeof(DashboardWfExecutionUsageVM), 200)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> EventExecutionUsageInfoById([FromBody] DashboardWfExecutionUsageInfoDto model)
        {
            try
            {
                var eventLogs = await _eventingManagementService.EventExecutionUsageInfoById(model);
                return new OkObjectResult(eventLogs);
            }
            catch (Exception e)
            {
                throw (new FlowsterException(e.Message, e));
            }
        }

        /// <summary>
        /// This api Get the action of get logs from an event
        /// </summary>
        /// <param name="eventId">This is the event id</param>
        /// <returns>Returns a list of events</returns>
        [HttpPost]
        [Route("GetLogsFromEvent/{eventId}")]
        [ProducesResponseType(typeof(List<EventingDto>), 200)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> GetLogsFromEvent(int eventId)
        {
            try
            {
                // Logs for the given id come straight from the service. An unknown id yields
                // whatever the service returns rather than a 404.
                var eventLogs = await _eventingManagementService.GetLogsFromEvent(eventId);
                return new OkObjectResult(eventLogs);
            }
            catch (Exception e)
            {
                throw (new FlowsterException(e.Message, e));
            }
        }

        /// <summary>
        /// This API end-point saves the service token in the databse, by checking if
        /// the service token exists it updates it for the oldest available row and if
        /// it is new then it inserts it into the table.
        /// </summary>
        /// <returns>True - if there were no errors</returns>
        [HttpPost]
        [Route("SaveServiceToken")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IActionResult> SaveServiceToken([FromBody] string serviceToken)
        {
            try
            {
                // The token arrives as a JSON string body and is handed over unchanged. Whether it
                // updates an existing row or inserts a new one is decided by the service.
                var res = await _eventingManagementService.SaveServiceToken(serviceToken);
                return new OkObjectResult(res);
            }
            catch (Exception e)
            {
                throw (new FlowsterException(e.Message, e));
            }
        }

        /// <summary>
        /// This API get the existing service token that will be used in the Eventing
        /// </summary>
        [HttpGet]
        [Route("GetExistingServiceToken")]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        [ProducesResponseType(typeof(string), 200)]
        [ApiExplorerSettings(IgnoreApi = true)]
        [Authorize]
        public async Task<IActionResult> GetExistingServiceToken()
        {
            try
            {
                // The stored token is sent as the 200 body exactly as the service returns it. The
                // Authorize attribute limits this endpoint to authenticated callers.
                var res = await _eventingManagementService.GetExistingServiceToken();
                return new OkObjectResult(res);
            }
            catch (Exception e)
            {
                throw (new FlowsterException(e.Message, e));
            }
        }
    }
}
