/*
 * Three workflow activities each send one lookup to a Have I Been Pwned web service and write the
 * outcome to output arguments. This one builds a domain query URL, sends the decrypted API key as
 * a header, and blocks on the HTTP call. A 404 becomes an empty result. Any other non-success
 * status, or any exception, goes to the shared catch block, which logs and may rethrow. The
 * base-class switches Enabled, TrackOutputs and StopOnError are string flags compared to the text
 * of YesNo.Yes.
 */
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Activities;
using System.ComponentModel;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Haveibeenpwned.Classes;
using System.Diagnostics;

namespace RALVIDOR.Flowster.ActivityLibrary.Haveibeenpwned.Activities
{
    /// <summary>
    /// Activity to check if a domain has been exposed in breaches using the Have I Been Pwned API.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.haveibeenpwned.png")]
    [DisplayName("HIBP Domain Check")]
    [CustomDescription("Checks if a domain has been exposed in a data breach using the Have I Been Pwned API.")]
    [ActivityTreePath("Flowster Solutions/Security/Have I Been Pwned")]
    [ShowInToolbox(true)]
    [System.ComponentModel.Designer(typeof(Designers.HIBPDesigners))]
    public sealed class HibpDomainCheck : RALVIDORActivityBase
    {
        /// <summary>
        /// Takes no parameters; all configuration comes from the properties below, which the
        /// designer or workflow sets.
        /// </summary>
        public HibpDomainCheck()
        {
        }

        /// <summary>
        /// Domain to check against the HIBP database
        /// </summary>
        [RequiredArgument]
        [Category("Input")]
        [DisplayName("Domain Name")]
        [Description("Domain to check against the HIBP database")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Domain { get; set; }

        /// <summary>
        /// Output: Breaches found (raw API response)
        /// </summary>
        [Category("Output")]
        [DisplayName("Breaches Found")]
        [Description("Comma-separated list of breaches (empty if not found)")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Breaches { get; set; }

        /// <summary>
        /// Output: True if the check was successful
        /// </summary>
        [Category("Output")]
        [DisplayName("Success")]
        [Description("True if the check was successful")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Success { get; set; }

        /// <summary>
        /// HIBP API Key (required for domain checks)
        /// </summary>
        [Category("Authentication")]
        [DisplayName("API Key")]
        [Description("HIBP API Key (required for domain checks)")]
        [Browsable(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string ApiKey { get; set; }

        /// <summary>
        /// Runs once per activity execution: validates inputs, performs the request and fills
        /// Breaches and Success, all inside one try so that every failure is handled the same way.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Any value other than the string form of YesNo.Yes skips the whole body, so neither
            // Breaches nor Success is written.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    string domain = this.Domain.Get(context);
                    // The stored key is decrypted before validation, so a key that decrypts to
                    // blank text is caught by the check just below, and a decryption failure goes
                    // to the catch block.
                    string apiKey = Decrypt.TripleDES(this.ApiKey, Globals.GetString(Globals.lsb));
                    if (string.IsNullOrWhiteSpace(domain))
                        throw new ArgumentException("Domain is required");
                    if (string.IsNullOrWhiteSpace(apiKey))
                        throw new ArgumentException("API Key is required");

                    // The client lives only for this call and is disposed when the block ends,
                    // including on the early return for 404.
                    using (var httpClient = new HttpClient())
                    {
                        httpClient.DefaultRequestHeaders.Add("hibp-api-key", apiKey);
                        httpClient.DefaultRequestHeaders.Add("User-Agent", "FlowsterHIBPActivity");
                        // The domain is escaped as a query value, for example "a b.com" becomes
                        // "a%20b.com".
                        var requestUrl = $"https://haveibeenpwned.com/api/v3/breaches?domain={Uri.EscapeDataString(domain)}";
                        // Blocking on Result means a network failure surfaces as an
                        // AggregateException, whose inner exception text the catch block appends
                        // to the log message.
                        var response = httpClient.GetAsync(requestUrl).Result;

                        // A 404 counts as a successful check with no breaches, so Breaches is set
                        // to the empty string rather than left unset.
                        if (response.StatusCode == HttpStatusCode.NotFound)
                        {
                            Breaches.Set(context, "");
                            Success.Set(context, true);
                            return;
                        }
                        // Any other non-2xx status, such as 401 for a rejected key, becomes an
                        // exception carrying only the status code.
                        if (!response.IsSuccessStatusCode)
                            throw new Exception($"HIBP API error: {response.StatusCode}");

                        var content = response.Content.ReadAsStringAsync().Result;
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Breaches", content, context);
                        }
                        // The response body is passed through unchanged; no parsing into a list
                        // happens here.
                        Breaches.Set(context, content);
                        Success.Set(context, true);
                    }
                }
                catch (Exception ex)
                {
                    // Success is written before logging, so a workflow that continues after an
                    // error still sees false, while Breaches stays unset.
                    Success.Set(context, false);
                    string errorLogMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // Inner exception details are appended only when an inner exception exists and
                    // its text is non-empty.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorLogMessage = errorLogMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", errorLogMessage, context);
                    // When StopOnError is not Yes, the error is only logged and the workflow
                    // continues.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorLogMessage);
                    }
                }
            }
        }
    }
}
