/*
 * Obtains an Azure access token with an OAuth 2.0 resource-owner password grant and publishes the
 * resulting token object as the Session output. Execute decrypts the password and client secret on
 * the workflow thread, preferring the bound values when they are non-null. It then reads all
 * arguments into locals, creates a bookmark and hands the network work to a background thread
 * through the base BookmarkThread. That thread fetches the token, sets it as the bearer header,
 * tests the connection and tracks the outcome. It stores the token or records the exception, and
 * always resumes the bookmark so the waiting workflow continues.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Interfaces;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Azure.Designers;
using Microsoft.WindowsAzure;
using System;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [DisplayName("Connect To Azure")]
    [CustomDescription("Connects to the specified Azure Account.")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure")]
    [ShowInToolbox(true)]
    [Designer(typeof(ConnectToAzureDesigner))]
    public sealed class ConnectToAzureV5 : RALVIDORActivityBase
    {
        #region Public Parameters

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Client ID")]
        [Description("Enter the client id.")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<String> ClientId { get; set; }

        [Category("Client Secret")]
        [DisplayName("Client Secret")]
        [Description("Enter the client secret for the connection. Either this or a valid certificate is required!")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> ClientSecret { get; set; }

        [Category("Client Secret")]
        [DisplayName("Client Secret Binding")]
        [Description("Bind to a variable containing the encrypted client secret (This parameter is used only when the user wants to send an encrypted string from outside the task, for example Flowster Studio Portal).")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> ClientSecretBinding { get; set; }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Username")]
        [Description("Enter the username.")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> Username { get; set; }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Subscription ID")]
        [Description("Enter the subsription id of your azure account.")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<String> SubscriptionId { get; set; }

        [Category("Parameters")]
        [Browsable(true)]
        [Description("Enter the password for the azure username")]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        [Category("Parameters")]
        [Browsable(true)]
        [Description("Bind to a variable containing the encrypted password for azure. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> PasswordBinding { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Connection")]
        [Description("Outputs an azure connection token. The ouput of this activity should be used as an input for all activities (except for storage) placed under the azure category.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<object> Session { get; set; }

        #endregion Public Parameters

        public ConnectToAzureV5()
        {
            // Execute creates a bookmark and lets the workflow wait on it. A native activity that
            // does so must be allowed to go idle, so the flag is set at construction.
            _CanInduceIdle = true;
        }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    string password = "";
                    string clientSecret = "";
                    // A non-null binding wins over the design-time Password string. Either source
                    // is expected to hold text encrypted with the same TripleDES key, so a
                    // plain-text value fails to decrypt.
                    if (PasswordBinding.Get(context) == null)
                    {
                        password = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        password = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    // The same precedence applies to the client secret, except that the fallback
                    // here is a workflow argument rather than a fixed string.
                    if (ClientSecretBinding.Get(context) == null)
                    {
                        clientSecret = Decrypt.TripleDES(ClientSecret.Get(context), Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        clientSecret = Decrypt.TripleDES(ClientSecretBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    HttpClient client = new HttpClient();
                    // These fields form the token request body for a password grant and are
                    // form-url-encoded inside the background thread. The scope asks for Azure
                    // management access.
                    var values = new Dictionary<string, string>
                    {
                        { "client_id", ClientId.Get(context) },
                        { "client_secret", clientSecret },
                        { "scope", "https://management.azure.com/.default" },
                        { "grant_type", "password" },
                        { "username", Username.Get(context) },
                        { "password", password }
                    };

                    // The subscription id, like every other value the thread uses, is read from
                    // the context now. A NativeActivityContext is only valid during Execute, and
                    // the delegate below never touches it.
                    var azureSubscription = SubscriptionId.Get(context);
                    var bookmarkId = base.CreateBookmark(context);
                    base.BookmarkThread(context.WorkflowInstanceId, bookmarkId, (ThreadStart)delegate
                    {
                        try
                        {
                            RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Classes.AzureConnectionToken _token = new RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Classes.AzureConnectionToken(client, azureSubscription);
                            FormUrlEncodedContent content = new FormUrlEncodedContent(values);

                            // Blocking on Result is acceptable here because this runs on the
                            // background thread. A failed task surfaces as an AggregateException,
                            // so the real cause appears in InnerException, which the handler below
                            // appends.
                            string newToken = _token.CreateToken(client, content).Result;
                            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", newToken);

                            IAzureConnector conn = new AzureConnector(_token);
                            // The test result only changes the tracked message. The token is
                            // stored in Session below whether or not the test passed.
                            if (conn.TestConnection().Result)
                            {
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    base.BookmarkTrackData(bookmarkId, $"{this.GetType().Name } executed successfully. Token is valid!");
                                }
                            }
                            else
                            {
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    base.BookmarkTrackData(bookmarkId, $"{this.GetType().Name } did NOT execute successfully. Token is not valid!");
                                }
                            }

                            // The output value goes through the base against the bookmark, not the
                            // context, because this code runs after Execute has returned.
                            base.BookmarkSetValue(bookmarkId, Session, _token);
                        }
                        catch (Exception exInner)
                        {
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                if (exInner.InnerException != null && exInner.InnerException.ToString().Length > 0)
                                {
                                    base.BookmarkTrackData(bookmarkId, $"{this.GetType().Name } did NOT execute successfully. Token is not valid! |Exception -> '{exInner.Message}'. \n Additional error info: \"{exInner.InnerException.ToString()}\"");
                                }
                                else
                                {
                                    base.BookmarkTrackData(bookmarkId, $"{this.GetType().Name } did NOT execute successfully. Token is not valid! |Exception -> '{exInner.Message}'");
                                }
                            }

                            // The failure is passed to the base against the bookmark instead of
                            // being thrown from the background thread.
                            base.BookmarkThrowException(bookmarkId, exInner);
                        }
                        finally
                        {
                            // Resuming runs on both success and failure, so the workflow idled on
                            // this bookmark is never left waiting.
                            base.ResumeBookmark(bookmarkId);
                        }
                    });
                }
                catch (Exception ex)
                {
                    // Only errors raised before the thread starts reach this handler, such as
                    // decryption failures, argument reads or bookmark creation. Errors on the
                    // thread are handled above.
                    base.ThrowException(context, ex, "Execute");
                }
            }
        }
    }
}
