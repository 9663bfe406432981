/*
 * Obtains an Azure Resource Manager access token with client credentials, sets it as the bearer
 * header of a new HTTP client, and outputs that client with the subscription id as an
 * AzureConnectionToken for the other Resource Manager activities. Execute requests the token
 * synchronously, then passes the connection test to BookmarkThread as a lambda that reports
 * through the Bookmark* helpers keyed by the bookmark id. GetToken yields the access_token or the
 * sentinel "error", which makes Execute use the Token argument instead. Tracking messages are
 * written only when TrackOutputs is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureRM.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureRM.Interfaces;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureRM.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [DisplayName("Connect To Azure")]
    [CustomDescriptionAttribute("Connects to the specified Azure Account.")]
    [ActivityTreePathAttribute("Flowster Solutions/Cloud/Infrastructure/Azure/Resource Manager")]
    [ShowInToolboxAttribute(false)]
    [System.ComponentModel.Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.Azure.Designers.ConnectToAzureDesigner))]
    public sealed class ConnectToAzureRM : RALVIDORActivityBase
    {
        [Category("Parameters")]
        [DisplayName("Client ID")]
        [Description("Enter the client id.")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDownAttribute(true)]
        [Browsable(true)]
        [RequiredArgument]
        public InArgument<string> ClientId { get; set; }

        [Category("Parameters")]
        [DisplayName("Secret")]
        [Description("Enter the secret.")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDownAttribute(true)]
        [Browsable(true)]
        [RequiredArgument]
        public InArgument<string> Secret { get; set; }

        [Category("Parameters")]
        [DisplayName("Subscription ID")]
        [Description("Enter the subscription id.")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDownAttribute(true)]
        [Browsable(true)]
        [RequiredArgument]
        public InArgument<string> SubscriptionId { get; set; }

        /// <summary>
        /// The only input here without RequiredArgument; it is read only when GetToken returns
        /// "error", and its value is then used as the bearer token.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Auth Token- NOT NEEDED")]
        [Description("Enter the Auth Token you get in Postman.")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDownAttribute(true)]
        [Browsable(true)]
        public InArgument<string> Token { get; set; }

        /// <summary>
        /// Set after the connection test whether the token proved valid or not; stays unset when
        /// the test throws or no session was built. CreateDiskConfigRM casts it back with 'as'.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Connection")]
        [Description("Outputs an azure connection. The Ouput of this activity should be used as input for all activities placed under the azure category.")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<object> Session { get; set; }

        public ConnectToAzureRM()
        {
            this._CanInduceIdle = true;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Any Enabled value other than the Yes name ends Execute at once, with no tracking and
            // no Session output.
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
            {
                return;
            }

            try
            {
                // This client is shared through the session, so the Authorization header set on it
                // below authenticates every later call made by AzureConnector and
                // AzureResourceManager.
                HttpClient client = new();

                //Get token via client id, resource link, client secret
                FormUrlEncodedContent content = new FormUrlEncodedContent(new Dictionary<string, string>
                {
                    { "client_id", ClientId.Get(context) },
                    { "resource", "https://management.azure.com" },
                    { "grant_type", "client_credentials" },
                    { "client_secret", Secret.Get(context) },
                    { "scope", "user_impersonation" }
                });

                // .Result blocks until the token request ends; an exception from GetToken arrives
                // wrapped in an AggregateException and is handled by the outer catch.
                string result = GetToken(client, content).Result;

                if (result.Equals("error"))
                {
                    result = Token.Get(context);
                }

                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", result);

                AzureConnectionToken session = null;
                // A session needs both a non-blank token and a non-blank subscription id;
                // otherwise it stays null, and the else branch only tracks an error and leaves
                // Session unset.
                if (!string.IsNullOrWhiteSpace(result) && !string.IsNullOrWhiteSpace(SubscriptionId.Get(context)))
                {
                    session = new AzureConnectionToken
                    {
                        Client = client,
                        SubscriptionId = SubscriptionId.Get(context)
                    };
                }

                if (session != null)
                {
                    // Inside the lambda, outputs, tracking and exceptions are all routed through
                    // this bookmark id instead of through context.
                    string bookmarkId = CreateBookmark(context);

                    BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                    {
                        try
                        {
                            // True means listing the subscription's resource groups succeeded;
                            // false means a non-success status. Only the tracked message depends
                            // on it: the session is output below in both cases.
                            if (new AzureConnector(session).TestConnection().Result)
                            {
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    BookmarkTrackData(bookmarkId, GetType().Name + " executed successfully. Token is valid!");
                                }
                            }
                            else
                            {
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    BookmarkTrackData(bookmarkId, GetType().Name + " did NOT execute successfully. Token is not valid!");
                                }
                            }

                            BookmarkSetValue(bookmarkId, Session, session);
                        }
                        catch (Exception e)
                        {
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                                    BookmarkTrackData(bookmarkId, GetType().Name + " did NOT execute successfully. Token is not valid! |Exception -> '" + e.Message + "'. \n Additional error info: \"" + e.InnerException.ToString() + "\"");
                                else
                                    BookmarkTrackData(bookmarkId, GetType().Name + " did NOT execute successfully. Token is not valid! |Exception -> '" + e.Message + "'");
                            }
                            // Unlike a failed test, an exception is passed on through the
                            // bookmark, and Session is not set.
                            BookmarkThrowException(bookmarkId, e);
                        }
                        finally
                        {
                            // Runs on every path, so the bookmark is resumed after a pass, a fail
                            // or an exception.
                            ResumeBookmark(bookmarkId);
                        }
                    });
                }
                else
                {
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Error", this.GetType().Name + " could not be created. Please check your input parameters!", context);
                    }
                }
            }
            catch (Exception e)
            {
                // Covers everything before the lambda: reading arguments, building the form and
                // fetching the token.
                ThrowException(context, e, "Execute");
            }
        }

        /// <summary>
        /// Posts the form to the tenant's token endpoint; a non-success status returns "error"
        /// instead of throwing, so Execute can fall back to Token. Otherwise the access_token value
        /// of the JSON reply is returned; network and parse failures are rethrown wrapped with an
        /// "Error in Get Token:" message.
        /// </summary>
        public async Task<String> GetToken(HttpClient client, FormUrlEncodedContent content)
        {
            try
            {
                //Access client credentials and get session token to authorize Http session
                HttpResponseMessage response1 = await client.PostAsync("https://login.microsoftonline.com/TENANT_ID_PLACEHOLDER/oauth2/v2.0/token/", content);
                if (response1.IsSuccessStatusCode == false)
                {
                    return "error";
                }

                string responseString = await response1.Content.ReadAsStringAsync();

                // The token endpoint's reply has no "access_token_type" key to cut the token at:
                // the access_token value is read from the JSON.
                return (string)Newtonsoft.Json.Linq.JObject.Parse(responseString)["access_token"];
            }
            catch (Exception e)
            {
                throw new Exception("Error in Get Token:", e);
            }
        }
    }
}
