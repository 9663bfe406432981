/*
 * Builds a Microsoft Teams connection token from the activity's inputs and checks it before
 * handing it to later activities. Execute gathers client ID, tenant ID, username and the secret or
 * password. Each secret is taken from its binding argument first and its direct argument second,
 * and is passed through Decrypt.TripleDES. Execute then creates a bookmark and runs
 * Connector.TestConnection on a worker delegate. Only a passing test writes the token to the
 * ConnectionToken output, and the delegate resumes the bookmark in its finally block after any
 * outcome.
 */
using System;
using RALVIDOR.Helpers.Cryptography;
using System.Activities.Presentation.PropertyEditing;
using System.Activities;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Text;
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Interfaces;
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.MSTeams.Activities
{
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Token Get V2")]
    [CustomDescription("Get the token for a connection to ms teams.")]
    [ActivityTreePath("Flowster Solutions/MSTeams")]
    [ShowInToolbox(true)]
    [Designer(typeof(TokenGetDesigner))]
    public class TokenGetV2 : RALVIDORActivityBase
    {
        #region Parameters

        /// <summary>
        /// Copied into the token as read, without the empty-string fallback the other text inputs
        /// get, so an unset value stays null.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Client ID")]
        [Description("Enter the client id for the connection (sometimes called AppId).")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> ClientId { get; set; }

        /// <summary>
        /// Copied into the token, with null replaced by an empty string.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Username")]
        [Description("Enter the user principal name (UPN) of the user. The UPN is an Internet-style login name for the user based on the Internet standard RFC 822. By convention, this should map to the user's email name. The general format is alias@domain, where domain must be present in the tenant’s collection of verified domains. This property is required when a user is created. The verified domains for the tenant can be accessed from the verifiedDomains property of organization.")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> Username { get; set; }

        // User Credentials (Legacy) parameters
        [Category("User Credentials (Legacy)")]
        [DisplayName("Password")]
        [Description("Enter the password for the user. Only used when Client Secret is not provided.")]
        [Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> Password { get; set; }

        /// <summary>
        /// Takes precedence over Password: a non-blank value here is decrypted and Password is
        /// ignored, and when both are blank the token's password is empty.
        /// </summary>
        [Category("User Credentials (Legacy)")]
        [DisplayName("Password Binding")]
        [Description("Bind to a variable containing the encrypted password. Only used when Client Secret is not provided.")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> PasswordBinding { get; set; }

        // Client Credentials parameters
        [Category("Client Credentials (MFA-Free)")]
        [DisplayName("Client Secret")]
        [Description("Enter the client secret for service-to-service authentication without MFA. Leave empty to use username/password authentication.")]
        [Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> ClientSecret { get; set; }

        /// <summary>
        /// Checked before ClientSecret; a non-blank value here is decrypted and wins, so the direct
        /// ClientSecret matters only when this is blank.
        /// </summary>
        [Category("Client Credentials (MFA-Free)")]
        [DisplayName("Client Secret Binding")]
        [Description("Bind to a variable containing the encrypted client secret.")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> ClientSecretBinding { get; set; }

        /// <summary>
        /// Stored in the token as given, with null replaced by an empty string.
        /// </summary>
        [Category("Client Credentials (MFA-Free)")]
        [DisplayName("Tenant ID")]
        [Description("Enter the Azure AD tenant ID for client credentials authentication.")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> TenantId { get; set; }

        #endregion

        #region Outputs
        /// <summary>
        /// Typed as object so consumers can bind it to their object-typed ConnectionToken inputs
        /// and cast it back. It is written only when TestConnection returns true, so a failed test
        /// leaves it unset.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Connection Token")]
        [Description("Outputs the MS Teams Connection Token that is used for all MS Teams activities.")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<object> ConnectionToken { get; set; }

        #endregion

        public TokenGetV2()
        {
            // Set because Execute creates a bookmark and waits until the worker delegate resumes
            // it.
            _CanInduceIdle = true;
        }

        /// <summary>
        /// Activity Execution
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not Yes, the activity does nothing and the output stays unset.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // For each secret the order is binding, then direct value, then empty. For
                    // example, with ClientSecretBinding blank and ClientSecret holding "X", the
                    // token gets the decryption of "X"; with both blank it gets an empty string.
                    // The direct value goes through the same decryption with the same key from
                    // Globals as the bound one, so it too must be in the encrypted form.
                    ConnectionToken connectionToken = null;

                    // Create connectionToken with decrypted credentials
                    connectionToken = new ConnectionToken()
                    {
                        // Client credentials (preferred method)
                        ClientId = ClientId.Get(context),
                        ClientSecret = !String.IsNullOrWhiteSpace(ClientSecretBinding.Get(context)) ? 
                            Decrypt.TripleDES(ClientSecretBinding.Get(context), Globals.GetString(Globals.lsb)) : 
                            (!String.IsNullOrWhiteSpace(ClientSecret.Get(context)) ? 
                                Decrypt.TripleDES(ClientSecret.Get(context), Globals.GetString(Globals.lsb)) : 
                                String.Empty),
                        TenantId = TenantId.Get(context) ?? String.Empty,
                        
                        // User credentials (Legacy)
                        Username = Username.Get(context) ?? String.Empty,
                        Password = !String.IsNullOrWhiteSpace(PasswordBinding.Get(context)) ? Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb)) : (!string.IsNullOrWhiteSpace(Password.Get(context)) ? Decrypt.TripleDES(Password.Get(context), Globals.GetString(Globals.lsb)) : String.Empty),
                    };

                    if (connectionToken != null)
                    {
                        //Set a bookmark
                        var bookmarkId = CreateBookmark(context);

                        //Spin off new thread
                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, delegate
                        {
                            // Any exception in the test, including an AggregateException from
                            // .Result, is tracked and then passed to BookmarkThrowException.
                            // Unlike the delete activities, a failure here is reported as an error
                            // rather than as a false output.
                            try
                            {
                                // Create the action
                                IConnector myConn = new Connector(connectionToken);

                                // Execute the action
                                if (myConn.TestConnection().Result)
                                {
                                    // The success message is tracked only when TrackOutputs is
                                    // Yes.
                                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    {
                                        BookmarkTrackData(bookmarkId, "TestConnection executed successfully. Token is valid!");
                                    }

                                    // The exact object that was tested is published, so later
                                    // activities reuse the credentials that passed the check.
                                    BookmarkSetValue(bookmarkId, ConnectionToken, connectionToken);
                                }
                                else
                                {
                                    // A false result is only tracked: no exception is raised and
                                    // ConnectionToken stays unset, which the delete activities
                                    // then treat as a missing token.
                                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    {
                                        BookmarkTrackData(bookmarkId, "TestConnection did not execute successfully. Token is NOT valid!");
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    BookmarkTrackData(bookmarkId, "TokenGet did not execute successfully. Token is NOT valid! |Exception -> '"+ ex.Message +"'");
                                }

                                // Hands the exception to the bookmark, so the failure is raised
                                // from the worker rather than lost on the background thread.
                                BookmarkThrowException(bookmarkId, ex);
                            }
                            finally
                            {
                                // Resumes the workflow after a pass, a failed test or an exception
                                // alike; without it the instance would stay idle on the bookmark.
                                ResumeBookmark(bookmarkId);
                            }
                        });
                    }
                    else
                    {
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Error", "ConnectionToken could not be created. Please check your input parameters!", context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors on the workflow thread, such as a failed decryption, always fault the
                    // activity here; unlike the delete activities, this catch does not consult
                    // StopOnError.
                    ThrowException(context, ex, "Execute");
                }
            }
        }
    }
}
