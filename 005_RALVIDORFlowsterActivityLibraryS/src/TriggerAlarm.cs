/*
 * Triggers an alarm through the same REST API, using the same inputs, outputs and flow as the
 * clear activity; only the endpoint and the log wording differ. Execute gathers the bound
 * arguments, resolves and decrypts a token, wraps the alarm fields in an AlarmInfoDto and waits
 * synchronously on TriggerAlarmAsync. Log lines from both methods collect in one shared
 * StringBuilder that is always written to LogMessages at the end. On any exception, Status becomes
 * Error, Response carries the message, and the exception is rethrown.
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
    [DisplayName("Trigger Alarm")]
    [CustomDescriptionAttribute("Triggers an alarm in the Stille Alarm system via REST API.")]
    [ActivityTreePath("Flowster Solutions/Security/Stiller Alarm")]
    [ShowInToolbox(true)]
    [Designer(typeof(StillerAlarmDesigner))]

    public sealed class TriggerAlarm : RALVIDORActivityBase
    {
        public TriggerAlarm()
            : base()
        {
            // These constructor defaults are literal arguments, so the activity starts out usable
            // with a 30-second timeout, certificate checking enabled and a prefilled base URL.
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
        /// This design-time string is the fallback token source and is used only when TokenBinding
        /// yields null or empty; it is stored encrypted and decrypted at run time.
        /// </summary>
        [Description("Enter the authentication token or API key")]
        [Category("Connection Parameters")]
        [RequiredArgument]
        [DisplayName("Auth Token")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string AuthToken { get; set; }

        /// <summary>
        /// When this binding resolves to a non-empty string, it replaces AuthToken as the token
        /// source and is decrypted with the same key.
        /// </summary>
        [Description("Bind to a variable containing the encrypted auth token")]
        [Category("Connection Parameters")]
        [DisplayName("Auth Token Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> TokenBinding { get; set; }

        /// <summary>
        /// Values of zero or less are rejected by the HttpClient.Timeout setter with
        /// ArgumentOutOfRangeException, which ends up in the Error path of Execute.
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
        /// The ID is placed in AlarmInfoDto.AlarmdefinitionId and echoed into the first log line.
        /// </summary>
        [Description("The alarm definition ID to trigger")]
        [Category("Alarm Parameters")]
        [RequiredArgument]
        [DisplayName("Alarm Definition ID")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> AlarmDefinitionId { get; set; }

        /// <summary>
        /// Left unbound, this is null and goes into the DTO as null.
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
        /// This receives the raw response body after a successful call, or "Error: " plus the
        /// exception message after a failure.
        /// </summary>
        [Description("API response content")]
        [Category("Output")]
        [DisplayName("Response")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Response { get; set; }

        /// <summary>
        /// Execute writes only the two literals Success and Error to this output.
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
            // The builder is declared before the try because the catch and finally blocks append
            // to it and publish it too.
            var logMessages = new StringBuilder();
            
            try
            {
                var apiBaseUrl = this.ApiBaseUrl.Get(context);
                var alarmDefinitionId = this.AlarmDefinitionId.Get(context);
                var deviceName = this.DeviceName.Get(context);
                var username = this.Username.Get(context);
                var timeoutSeconds = this.TimeoutSeconds.Get(context);
                var verifySsl = this.VerifySsl.Get(context);
                
                logMessages.AppendLine($"Triggering alarm with definition ID: {alarmDefinitionId}");

                // Get auth token
                var authToken = this.GetAuthToken(context);
                
                // Each DTO field mirrors one input, and the serialized DTO is sent as the entire
                // POST body.
                var alarmInfo = new AlarmInfoDto
                {
                    AlarmdefinitionId = alarmDefinitionId,
                    DeviceName = deviceName,
                    Username = username
                };

                // Call API
                var response = this.TriggerAlarmAsync(apiBaseUrl, authToken, alarmInfo, timeoutSeconds, verifySsl, logMessages).Result;
                
                // Set outputs
                this.Response.Set(context, response);
                // Success is set only after TriggerAlarmAsync returned, which happens only for a
                // 2xx status.
                this.Status.Set(context, "Success");
                logMessages.AppendLine("Alarm triggered successfully");
            }
            catch (Exception ex)
            {
                // Setting both outputs here leaves a failed run with an Error status and a message
                // in Response.
                this.Status.Set(context, "Error");
                this.Response.Set(context, "Error: " + ex.Message);
                logMessages.AppendLine($"Error occurred: {ex.Message}");
                // The rethrow lets the runtime fault the activity, and the finally block still
                // publishes the log while the exception unwinds.
                throw;
            }
            finally
            {
                // Because this runs on both paths, LogMessages holds every line appended before
                // success or failure.
                this.LogMessages.Set(context, logMessages.ToString());
            }
        }

        /// <summary>
        /// The bound TokenBinding is preferred whenever it is non-empty, otherwise AuthToken is
        /// used; both are decrypted with TripleDES using the key string from Globals.GetString.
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

        private async Task<string> TriggerAlarmAsync(string baseUrl, string authToken, AlarmInfoDto alarmInfo, 
            int timeoutSeconds, bool verifySsl, StringBuilder logMessages)
        {
            var handler = new HttpClientHandler();
            // Each call builds and disposes its own client, and the default constructor also
            // disposes the handler along with it.
            using (var client = new HttpClient(handler))
            {
                client.Timeout = TimeSpan.FromSeconds(timeoutSeconds);
                
                // With an empty decrypted token the Authorization header is omitted rather than
                // sent as an empty Bearer value.
                if (!string.IsNullOrEmpty(authToken))
                {
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", authToken);
                }

                var content = new StringContent(JsonConvert.SerializeObject(alarmInfo), Encoding.UTF8, "application/json");
                
                // Trimming trailing slashes means that both "base" and "base/" produce base +
                // "/api/AlarmsCustomerApi/TriggerAlarm".
                string endpoint = baseUrl.TrimEnd('/') + "/api/AlarmsCustomerApi/TriggerAlarm";
                
                logMessages.AppendLine($"Sending POST request to: {endpoint}");
                
                var response = await client.PostAsync(endpoint, content);
                // The response text is read before the status check so that it can be embedded in
                // the failure message.
                var responseString = await response.Content.ReadAsStringAsync();
                
                logMessages.AppendLine($"Response status: {response.StatusCode}");
                
                // Statuses outside 200 to 299, for example 500, raise an InvalidOperationException
                // containing the status name and the server's response text.
                if (!response.IsSuccessStatusCode)
                {
                    throw new InvalidOperationException($"API request failed with status {response.StatusCode}: {responseString}");
                }
                
                return responseString;
            }
        }
    }
}
