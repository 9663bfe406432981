/*
 * Builds the connection object that the other PostgreSQL REST activities consume. It decrypts the
 * API key and JWT token and takes the base URL. It then either outputs a configured HttpClient or,
 * when Persistable is true, a PersistableRestConnection holding the decrypted values. Downstream
 * activities turn the latter into a client with CreateClient, which applies the same base address,
 * 60-second timeout and headers as the direct path.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Net.Http;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using static RALVIDOR.Helpers.Cryptography.Decrypt;
using static RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes.Globals;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.PostgreSQL
{
    /// <summary>
    /// Runs once per workflow to produce Output; the Connection argument of the query and select
    /// activities is expected to be bound to it.
    /// </summary>
    [CustomDescription("Connects to PostgreSQL via REST API (PostgREST/Supabase). Output should be used for all PostgreSQL REST activities.")]
    [ActivityTreePath("Flowster Solutions/Database Management Systems/PostgreSQL REST")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.postgresql.png")]
    [ShowInToolbox(true)]
    [Designer(typeof(PostgresDesigner))] [DisplayName("Connect to PostgreSQL REST")]
    public sealed class PostgreSQLRestSession : RALVIDORActivityBase
    {
        public PostgreSQLRestSession()
        {
            // Defaults to the non-persistable mode, in which Output holds a live HttpClient.
            Persistable = nameof(TrueFalseWithoutTextBoxEditor.TrueFalse.False);
        }

        [Category("Parameters"), RequiredArgument, DisplayName("REST API URL")]
        [Description("PostgREST or Supabase API URL (e.g., https://your-project.supabase.co/rest/v1)")]
        [Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ApiUrl { get; set; }
        
        /// <summary>
        /// Stored in encrypted form; Execute always passes it through TripleDES, so a plain-text
        /// key here will not work.
        /// </summary>
        [Category("Parameters"), DisplayName("API Key")]
        [Description("API Key for authentication (anon or service_role key)")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string ApiKey { get; set; }
        
        /// <summary>
        /// Takes precedence over ApiKey whenever it evaluates to non-null, even if its value is an
        /// empty string.
        /// </summary>
        [Category("Parameters"), DisplayName("API Key Binding")]
        [Description("Variable containing encrypted API key")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ApiKeyBinding { get; set; }
        
        [Category("Parameters"), DisplayName("JWT Token")]
        [Description("JWT Token for user authentication (optional)")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string JwtToken { get; set; }
        
        [Category("Parameters"), DisplayName("JWT Token Binding")]
        [Description("Variable containing encrypted JWT token")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> JwtTokenBinding { get; set; }
        
        /// <summary>
        /// Empty or "False" selects the direct HttpClient output; any other value selects
        /// PersistableRestConnection.
        /// </summary>
        [DefaultValue(""), RequiredArgument]
        [Category("Parameters"), DisplayName("Persistance")]
        [Description("Enable this parameter in order to serialize activities for persistance")]
        [Browsable(true), ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string Persistable { get; set; }

        [Category("Read-Only Output"), DisplayName("Connection")]
        [Description("REST API connection object for use with other PostgreSQL REST activities")]
        [Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<object> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == nameof(YesNoEditor.YesNo.Yes))
            {
                try
                {
                    string apiKey = "";
                    // Each credential is decrypted with TripleDES using the key from
                    // GetString(lsb); when neither source is set it stays "" and its header is
                    // skipped later.
                    if (ApiKeyBinding.Get(context) != null)
                    {
                        apiKey = TripleDES(ApiKeyBinding.Get(context), GetString(lsb));
                    }
                    else if (!string.IsNullOrEmpty(ApiKey))
                    {
                        apiKey = TripleDES(ApiKey, GetString(lsb));
                    }
                    
                    string jwtToken = "";
                    // Same precedence as the API key: a non-null binding wins over the JwtToken
                    // property.
                    if (JwtTokenBinding.Get(context) != null)
                    {
                        jwtToken = TripleDES(JwtTokenBinding.Get(context), GetString(lsb));
                    }
                    else if (!string.IsNullOrEmpty(JwtToken))
                    {
                        jwtToken = TripleDES(JwtToken, GetString(lsb));
                    }
                    
                    // The direct client mirrors PersistableRestConnection.CreateClient; changes to
                    // headers or timeout must be made in both places to keep the two modes
                    // equivalent.
                    if (string.IsNullOrWhiteSpace(Persistable) || Persistable == TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString())
                    {
                        // ApiUrl must be an absolute URI or the Uri constructor throws, which the
                        // catch reports as a connection failure.
                        var httpClient = new HttpClient
                        {
                            BaseAddress = new Uri(ApiUrl.Get(context)),
                            Timeout = TimeSpan.FromSeconds(60)
                        };
                        
                        if (!string.IsNullOrEmpty(apiKey))
                        {
                            httpClient.DefaultRequestHeaders.Add("apikey", apiKey);
                        }
                        
                        if (!string.IsNullOrEmpty(jwtToken))
                        {
                            // Sent as a Bearer token alongside the apikey header when both are
                            // present.
                            httpClient.DefaultRequestHeaders.Add("Authorization", $"Bearer {jwtToken}");
                        }
                        
                        // The PostgREST "return=representation" preference asks write requests to
                        // return the affected rows in the response body.
                        httpClient.DefaultRequestHeaders.Add("Prefer", "return=representation");
                        
                        Output.Set(context, httpClient);
                    }
                    else
                    {
                        // Holds decrypted credentials and the URL rather than a live client, and
                        // no request is made at this point.
                        var persistableConnection = new PersistableRestConnection
                        {
                            ApiUrl = ApiUrl.Get(context),
                            ApiKey = apiKey,
                            JwtToken = jwtToken
                        };
                        
                        Output.Set(context, persistableConnection);
                    }
                }
                catch (Exception ex)
                {
                    // Decryption errors, a bad URL and header errors all surface here with the
                    // connection prefix and the inner message only.
                    throw new Exception($"PostgreSQL REST connection failed: {ex.Message}");
                }
            }
        }
    }

    /// <summary>
    /// A plain data holder whose three settable properties are all a downstream activity needs to
    /// rebuild an HttpClient for each request.
    /// </summary>
    public class PersistableRestConnection
    {
        public string ApiUrl { get; set; }
        public string ApiKey { get; set; }
        public string JwtToken { get; set; }
        
        /// <summary>
        /// Returns a new client on every call, with the same 60-second timeout and apikey,
        /// Authorization and Prefer headers as the session's direct path; empty credentials are
        /// simply left out.
        /// </summary>
        public HttpClient CreateClient()
        {
            var client = new HttpClient
            {
                BaseAddress = new Uri(ApiUrl),
                Timeout = TimeSpan.FromSeconds(60)
            };
            
            if (!string.IsNullOrEmpty(ApiKey))
            {
                client.DefaultRequestHeaders.Add("apikey", ApiKey);
            }
            
            if (!string.IsNullOrEmpty(JwtToken))
            {
                client.DefaultRequestHeaders.Add("Authorization", $"Bearer {JwtToken}");
            }
            
            client.DefaultRequestHeaders.Add("Prefer", "return=representation");
            
            return client;
        }
    }
}
