/*
 * Receives a CloudEvent at POST Event/receive, reads its Data as JSON with token, keyword, guid
 * and comments, and relays it to a platform service in two steps. The token is posted to
 * api/agent/ValidateEventToken, whose reply body must parse as a JSON boolean. Only when that
 * reply is true are keyword, guid and comments posted to api/agent/ResumePendingWorkflowBookmark.
 * The reply is 200 after that post, 401 when validation says false, and 400 when Data parses to
 * null or any step throws.
 */
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;

using Newtonsoft.Json;
using Serilog;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using CloudNative.CloudEvents;
using CloudNative.CloudEvents.NewtonsoftJson;
using Newtonsoft.Json.Linq;
using System;
namespace RALVIDOR.Flowster.Event.Controllers
{
    [ApiController]
    [Route("[controller]")]
    public class EventController : Controller
    {
        static readonly CloudEventFormatter formatter = new JsonEventFormatter();
        private readonly  IConfiguration _configuration;
        readonly ILogger<EventController> _logger;


        public EventController(IConfiguration iconfiguration, ILogger<EventController> logger)
        {
            _configuration = iconfiguration;
            _logger = logger;
        }

        [HttpPost("receive")]
        public async Task<IActionResult> ReceiveCloudEvent([FromBody] CloudEvent cloudEvent)
        {
            try
            {
                var flowServicesURIAPI = new Uri(string.Format(_configuration.GetValue<string>("BaseAddresses:PlatformHealth"), Array.Empty<object>()));
                HttpClient httpClient = Communication.GetClient();

                // Data is turned into text and parsed again. A JSON null yields null and leads to
                // the 400 branch, while a missing Data throws and also ends in 400.
                CloudEventData? cloudEventObjectResult = Newtonsoft.Json.JsonConvert.DeserializeObject<CloudEventData>(cloudEvent.Data.ToString());
                Log.Information("Getting Cloud Event Data");
                if (cloudEventObjectResult != null)
                {
                    var TokenData = cloudEventObjectResult.token;
                    // Serializing a bare string gives a quoted JSON string, so the token abc is
                    // sent as "abc".
                    var WorkflowdataJson = Newtonsoft.Json.JsonConvert.SerializeObject(TokenData, Formatting.Indented, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });
                    StringContent WorkflowData = new StringContent(WorkflowdataJson, Encoding.UTF8, "application/json");
                    var ValidateToken = await httpClient.PostAsync(flowServicesURIAPI?.ToString() + "api/agent/ValidateEventToken", WorkflowData);
                    // A body of true or false picks the branch; any other body throws and is
                    // answered with 400.
                    var ValidateTokenResult = JsonConvert.DeserializeObject<bool>(await ValidateToken.Content.ReadAsStringAsync());


                    Log.Information("Getting Cloud Event Data");
                    if (ValidateTokenResult)
                    {
                        // Newtonsoft writes the tuple as an object with Item1, Item2 and Item3,
                        // holding keyword, guid and comments in that order.
                        var Tuple = new Tuple<string, string, string>(cloudEventObjectResult.keyword, cloudEventObjectResult.guid, cloudEventObjectResult.comments);
                        var dataJson = Newtonsoft.Json.JsonConvert.SerializeObject(Tuple, Formatting.Indented, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });
                        StringContent workflowEventData = new StringContent(dataJson, Encoding.UTF8, "application/json");
                        var solrLoadingURI = flowServicesURIAPI?.ToString() + "api/agent/ResumePendingWorkflowBookmark";
                        // The resume response is not read; 200 is returned once this post
                        // completes without throwing.
                        var response = await httpClient.PostAsync(solrLoadingURI, workflowEventData);
                        _logger.LogInformation("Sucess:" + DateTime.Now.ToString());
                        Log.Information("Sucess Event Controller");
                        return StatusCode(200);
                    }
                    else
                    {
                        _logger.LogInformation("Unauthorized access:" + DateTime.Now.ToString());
                        Log.Information("Unauthorized access");
                        return StatusCode(401);
                    }
                }
                else
                {
                    _logger.LogError("Invalid Data" + DateTime.Now.ToString());
                    Log.Information("Invalid Data");
                    return StatusCode(400);
                }



            }


            catch (Exception ex)
            {
                _logger.LogError(ex, ex.Message);
                Log.Error("Error Event Controller", ex);
                return StatusCode(400);

            }
        }
    }

    public class CloudEventData
    {
        public string token { get; set; }
        public string keyword { get; set; }
        public string guid { get; set; }
        public string comments { get; set; }
    }
}
