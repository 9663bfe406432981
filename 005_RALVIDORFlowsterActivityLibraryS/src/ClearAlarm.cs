/*
 * Triggers an alarm by posting an alarm definition ID, device name and username as JSON to a REST
 * endpoint, packaged as a workflow activity whose inputs are set in the designer. Execute reads
 * every input argument, gets a bearer token from GetAuthToken, builds an AlarmInfoDto and blocks
 * on ClearAlarmAsync for the response body. One StringBuilder is passed through these steps, and a
 * finally block copies it to LogMessages on success and on failure. Any exception sets Status to
 * Error and Response to its message, then is rethrown so the workflow still sees the fault.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.StillerAlarm.Classes;
using RALVIDOR.Flowster.ActivityLibrary.StillerAlarm.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Newtonsoft.Json;

namespace RALVIDOR.Flowster.ActivityLibrary.StillerAlarm
{
    /// <summary>
    /// This class wraps the activity as it will appear in the ActivityTree.
    /// The System.ComponentModel description attributes are important for 
    /// commenting the Activity properties for the panel.
    /// </summary>

    [ActivityTreeIcon("TalveNix.Common.Resources.Images.stilleralarm.png")]
    [DisplayName("Clear Alarm")]
    [CustomDescriptionAttribute("Clears an alarm in the Stille Alarm system via REST API.")]
    [ActivityTreePath("Flowster Solutions/Security/Stiller Alarm")]
    [ShowInToolbox(true)]
    [Designer(typeof(StillerAlarmDesigner))]

    public sealed class ClearAlarm : RALVIDORActivityBase
    {
        public ClearAlarm()
            : base()
        {
            // Defaults are stored as literal arguments, so a newly placed activity starts with a
            // 30-second timeout, certificate checking on and a base URL filled in, and the
            // designer can overwrite each of them.
            this.TimeoutSeconds = 30;
            this.VerifySsl = true;
            this.ApiBaseUrl = "https://stillealarm.de:53900";
        }

        [Description("Enter the base URL of the Stille Alarm API (e.g., https://stillealarm.de:53900)")]
        [Category("Connection Parameters")]
        [RequiredArgument]
        [DisplayName("API Base URL")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ApiBaseUrl { get; set; }

        /// <summary>
        /// This is a plain string, not an InArgument, so it is fixed at design time; GetAuthToken
        /// decrypts it and uses it only when TokenBinding evaluates to null or empty.
        /// </summary>
        [Description("Enter the authentication token or API key")]
        [Category("Connection Parameters")]
        [RequiredArgument]
        [DisplayName("Auth Token")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string AuthToken { get; set; }

        /// <summary>
        /// A non-empty value here takes precedence over AuthToken and must be encrypted the same
        /// way, because it is decrypted with the same key.
        /// </summary>
        [Description("Bind to a variable containing the encrypted auth token")]
        [Category("Connection Parameters")]
        [DisplayName("Auth Token Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> TokenBinding { get; set; }

        /// <summary>
        /// The value goes through TimeSpan.FromSeconds into HttpClient.Timeout, which throws
        /// ArgumentOutOfRangeException for zero or negative values; Execute then reports that as
        /// Error.
        /// </summary>
        [Description("Request timeout in seconds")]
        [Category("Connection Parameters")]
        [DisplayName("Timeout (seconds)")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> TimeoutSeconds { get; set; }

        [Description("Verify SSL certificates")]
        [Category("Connection Parameters")]
        [DisplayName("Verify SSL")]
        public InArgument<bool> VerifySsl { get; set; }

        /// <summary>
        /// The ID is copied into AlarmInfoDto.AlarmdefinitionId and is also written into the first
        /// log line.
        /// </summary>
        [Description("The alarm definition ID to clear")]
        [Category("Alarm Parameters")]
        [RequiredArgument]
        [DisplayName("Alarm Definition ID")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> AlarmDefinitionId { get; set; }

        /// <summary>
        /// An unbound optional value arrives as null and is passed into the DTO unchanged.
        /// </summary>
        [Description("The device name (optional)")]
        [Category("Alarm Parameters")]
        [DisplayName("Device Name")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DeviceName { get; set; }

        [Description("The username (optional)")]
        [Category("Alarm Parameters")]
        [DisplayName("Username")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// On success this holds the raw response body, and on failure it holds "Error: " followed
        /// by the exception message.
        /// </summary>
        [Description("API response content")]
        [Category("Output")]
        [DisplayName("Response")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Response { get; set; }

        /// <summary>
        /// Execute only ever sets this to one of two literals: Success or Error.
        /// </summary>
        [Description("Operation status (Success/Error)")]
        [Category("Output")]
        [DisplayName("Status")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Status { get; set; }

        [Description("Generated log messages during execution")]
        [Category("Output")]
        [DisplayName("Log Messages")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> LogMessages { get; set; }

        /// <summary>
        /// Main execution method
        /// </summary>
        /// <param name="context"></param>
        protected override void Execute(NativeActivityContext context)
        {
            // The builder is created outside the try so that the catch and finally blocks can
            // still append to it and publish it.
            var logMessages = new StringBuilder();
            
            try
            {
                var apiBaseUrl = this.ApiBaseUrl.Get(context);
                var alarmDefinitionId = this.AlarmDefinitionId.Get(context);
                var deviceName = this.DeviceName.Get(context);
                var username = this.Username.Get(context);
                var timeoutSeconds = this.TimeoutSeconds.Get(context);
                var verifySsl = this.VerifySsl.Get(context);
                
                logMessages.AppendLine($"Clearing alarm with definition ID: {alarmDefinitionId}");

                // Get auth token
                var authToken = this.GetAuthToken(context);
                
                // The DTO copies the three alarm inputs one to one, and its serialized form is the
                // whole request body.
                var alarmInfo = new AlarmInfoDto
                {
                    AlarmdefinitionId = alarmDefinitionId,
                    DeviceName = deviceName,
                    Username = username
                };

                // Call API
                var response = this.ClearAlarmAsync(apiBaseUrl, authToken, alarmInfo, timeoutSeconds, verifySsl, logMessages).Result;
                
                // Set outputs
                this.Response.Set(context, response);
                // Success is reached only after a 2xx response, because ClearAlarmAsync throws for
                // any other status.
                this.Status.Set(context, "Success");
                logMessages.AppendLine("Alarm cleared successfully");
            }
            catch (Exception ex)
            {
                // Response is set here as well, so a failed run still leaves a readable value in
                // it instead of an unset output.
                this.Status.Set(context, "Error");
                this.Response.Set(context, "Error: " + ex.Message);
                logMessages.AppendLine($"Error occurred: {ex.Message}");
                // The rethrow faults the activity for the workflow runtime, and the finally block
                // runs during unwinding so the log is still published.
                throw;
            }
            finally
            {
                // This runs on both paths, so LogMessages contains every line appended up to the
                // point where execution stopped.
                this.LogMessages.Set(context, logMessages.ToString());
            }
        }

        /// <summary>
        /// The token comes from TokenBinding when it evaluates to a non-empty string, otherwise
        /// from AuthToken, and either one is decrypted with TripleDES using the key string returned
        /// by Globals.GetString.
        /// </summary>
        private string GetAuthToken(NativeActivityContext context)
        {
            var tokenBinding = this.TokenBinding.Get(context);
            
            if (!string.IsNullOrEmpty(tokenBinding))
            {
                return Decrypt.TripleDES(tokenBinding, Globals.GetString(Globals.lsb));
            }
            
            return Decrypt.TripleDES(this.AuthToken, Globals.GetString(Globals.lsb));
        }

        private async Task<string> ClearAlarmAsync(string baseUrl, string authToken, AlarmInfoDto alarmInfo, 
            int timeoutSeconds, bool verifySsl, StringBuilder logMessages)
        {
            var handler = new HttpClientHandler();
            // A new client is created for each call and disposed by the using block once the body
            // has been read; by default this also disposes the handler.
            using (var client = new HttpClient(handler))
            {
                client.Timeout = TimeSpan.FromSeconds(timeoutSeconds);
                
                // An empty decrypted token means no Authorization header is sent, rather than an
                // empty Bearer value.
                if (!string.IsNullOrEmpty(authToken))
                {
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", authToken);
                }

                var content = new StringContent(JsonConvert.SerializeObject(alarmInfo), Encoding.UTF8, "application/json");
                
                // TrimEnd prevents a double slash, so a base URL with or without a trailing "/"
                // both become base + "/api/AlarmsCustomerApi/ClearAlarm".
                string endpoint = baseUrl.TrimEnd('/') + "/api/AlarmsCustomerApi/ClearAlarm";
                
                logMessages.AppendLine($"Sending POST request to: {endpoint}");
                
                var response = await client.PostAsync(endpoint, content);
                // The body is read before the status is checked, so the error message can include
                // what the server returned.
                var responseString = await response.Content.ReadAsStringAsync();
                
                logMessages.AppendLine($"Response status: {response.StatusCode}");
                
                // IsSuccessStatusCode covers 200 to 299; anything else, such as 401, becomes an
                // InvalidOperationException carrying the status name and the body text.
                if (!response.IsSuccessStatusCode)
                {
                    throw new InvalidOperationException($"API request failed with status {response.StatusCode}: {responseString}");
                }
                
                return responseString;
            }
        }
    }
}
