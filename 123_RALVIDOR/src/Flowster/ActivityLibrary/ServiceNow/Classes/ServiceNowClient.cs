/*
 * Wraps one HttpClient set up for a ServiceNow instance and offers blocking reads against its REST
 * table and choice-list endpoints, each returning the raw JSON body as a string. The constructor
 * sets the timeout, and InitializeHttpClient then adds the base address, a JSON Accept header and
 * Basic credentials, so every later request carries them. A non-success status turns into "{}", so
 * callers can deserialize every result the same way.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using RALVIDOR.Flowster.ActivityLibrary.ServiceNow.Settings;
using Newtonsoft.Json;

namespace RALVIDOR.Flowster.ActivityLibrary.ServiceNow.Classes
{
    public class ServiceNowClient
    {
        /// <summary>
        /// Holds a response together with timing, request and error details; the constructor fills
        /// only RawResponse and leaves the other properties to the caller.
        /// </summary>
        public class ResponseData
        {
            public long TimeUsed { get; set; }
            public HttpResponseMessage RawResponse { get; set; }
            public string Uri { get; set; }
            public string InputData { get; set; }
            public string ExceptionCode { get; set; }
            public string ExceptionMessage { get; set; }
            
            public ResponseData(HttpResponseMessage oResponse)
            {
                RawResponse = oResponse;
            }
        }
        
        private readonly HttpClient _oHttpClient;// This client performs HTTP Requests to the API.
        /// <summary>
        /// Kept as text and put directly in front of each relative path, so BaseUri must end with a
        /// slash or "api/now/..." runs into its last path segment.
        /// </summary>
        string _ServiceNowUri;
        
        public ServiceNowClient(NovoPayClientSettings Settings)
        {
            _oHttpClient = new HttpClient() { Timeout = Settings.Timeout };
            InitializeHttpClient(Settings);
        }

        private void InitializeHttpClient(NovoPayClientSettings Settings)
        {
                    
            // ServicePointManager settings apply to the whole process, so building a client forces
            // TLS 1.2 for later connections everywhere in it.
            ServicePointManager.Expect100Continue = true;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            
            _oHttpClient.BaseAddress = new Uri(Settings.BaseUri);
            // The max-age value reuses the request timeout.
            _oHttpClient.DefaultRequestHeaders.CacheControl = new CacheControlHeaderValue { MaxAge = Settings.Timeout };
            _oHttpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            
            // Basic scheme: "user:password" is turned into ASCII bytes and then Base64;
            // Encoding.ASCII replaces any non-ASCII character with '?'.
            _oHttpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic",
                       Convert.ToBase64String(Encoding.ASCII.GetBytes(string.Format("{0}:{1}", Settings.UserName, Settings.Password))));
            
            _ServiceNowUri = Settings.BaseUri;
        }

        public string GetIncidentSchema()
        {
            // sysparm_limit=1 asks for at most one incident record. Result blocks the calling
            // thread, and with no catch here, transport errors reach the caller wrapped in an
            // AggregateException.
            var response = _oHttpClient.GetAsync($"{_ServiceNowUri}api/now/table/incident?sysparm_limit=1").Result;
            return response.IsSuccessStatusCode ? response.Content.ReadAsStringAsync().Result : "{}";
        }

        /// <summary>
        /// Reads up to 50 field-definition rows of the incident table from sys_dictionary, ordered
        /// by element and limited to the listed columns.
        /// </summary>
        public string GetIncidentSchemaAlternative()
        {
            // Try sys_dictionary table which contains field definitions
            var response =
                _oHttpClient.GetAsync(
                    $"{_ServiceNowUri}api/now/table/sys_dictionary?sysparm_query=name=incident^ORDERBYelement&sysparm_limit=50&sysparm_fields=element,internal_type,mandatory,column_label,default_value,max_length").Result;
            return response.IsSuccessStatusCode ? response.Content.ReadAsStringAsync().Result : "{}";
        }
        
        public string GetChoiceValues(string sTableName, string FieldName)
        {
            // Exceptions are logged to the console and fall through, so both failures and
            // non-success codes return "{}".
            try 
            {
                var response = _oHttpClient.GetAsync(
                    $"{_ServiceNowUri}api/now/ui/choicelist/{sTableName}/{FieldName}").Result;
                    
                if (response.IsSuccessStatusCode)
                {
                    var content = response.Content.ReadAsStringAsync().Result;
                    return content;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error getting choices for {FieldName}: {ex.Message}");
            }
            return "{}";
        }
        
        /// <summary>
        /// Reads up to iLimit rows of a table, returning only the value and display columns, sorted
        /// by the display column.
        /// </summary>
        public string GetReferenceData(string sTable, string sDisplayField = "name", string sValueField = "sys_id", 
            bool bActiveOnly = true, int iLimit = 100)
        {
            try
            {
                // With the defaults the query is "active=true^ORDERBYname"; with bActiveOnly false
                // it is "ORDERBYname". Table, fields and limit go into the URL without encoding.
                var sQuery = bActiveOnly ? "active=true^ORDERBY" + sDisplayField : "ORDERBY" + sDisplayField;
                var response = _oHttpClient.GetAsync(
                    $"{_ServiceNowUri}api/now/table/{sTable}?sysparm_query={sQuery}&sysparm_fields={sValueField},{sDisplayField}&sysparm_limit={iLimit}").Result;
                    
                if (response.IsSuccessStatusCode)
                {
                    return response.Content.ReadAsStringAsync().Result;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error getting reference data for {sTable}: {ex.Message}");
            }
            return "{}";
        }
    }
}
