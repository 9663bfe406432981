/*
 * Builds the connection object that later Google Drive activities take as their session input.
 * When Persistable holds anything other than the False text, Execute copies the refresh token,
 * client ID and client secret into a PersistanceConnection and outputs it without contacting
 * Drive. Otherwise it stores the refresh token in a static field and builds a DriveService whose
 * authenticator comes from CreateAuthenticator. It then sends one file-list request through that
 * authenticator before outputting the service. GetAuthorization is the callback handed to the
 * authenticator; it reads the static field, so the field must be set before any request is sent.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Collections.Generic;
using Google.Apis.Drive.v2;
using Google.Apis.Drive.v2.Data;

using Google.Apis.Authentication;
using Google.Apis.Authentication.OAuth2;
using Google.Apis.Authentication.OAuth2.DotNetOpenAuth;
using DotNetOpenAuth.OAuth2;
using System.Linq;

using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.Activities.Googledrive
{
    /// <summary>
    /// Workflow activity whose single output, session, is typed object because it carries either a
    /// live DriveService or a PersistanceConnection, depending on Persistable.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [DisplayName("Connect To Googledrive")]
    [CustomDescription("Connects to the specified Googledrive account and outputs a Googledrive client connection")]
    [ActivityTreePath("Flowster Solutions/Cloud/Services/Google Drive")]
    [ShowInToolbox(true)]

    //needed to display the custom designer (needs PresentationCore, PresentationFramework, System.Activities.Presentation, System.Activities.Core.Presentation, System.Xaml windows assemblies, WindowsBase)
    [System.ComponentModel.Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.Cloud.Designers.Googledrive.ConnectToGoogleDriveDesigner))]
    public sealed class ConnectToGoogleDrive : RALVIDORActivityBase
    {
        #region Constructor

        /// <summary>
        /// Constructor for ConnectToGoogledrive class
        /// </summary>
        public ConnectToGoogleDrive()
        {
            // A newly placed activity starts with the False text, so Execute takes the
            // live-connection branch unless the designer changes this value.
            this.Persistable = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
        }

        #endregion

        #region Arguments

        /// <summary>
        /// A plain string rather than an InArgument, so it is fixed at design time. Execute treats
        /// null, whitespace and the False text as off, and any other text as on.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Persistance")]
        [Description("Enable this parameter in order to serialize activities for persistance")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string Persistable { get; set; }

        /// <summary>
        /// Read through Get(context).ToString() in both branches, so an unset or null value throws
        /// and is handled by the catch block in Execute.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Client ID")]
        [Description("Enter your client ID")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> CLIENT_ID { get; set; }

        [Category("Parameters")]
        [DisplayName("Client secret")]
        [Description("Enter your client secret")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> CLIENT_SECRET { get; set; }

        /// <summary>
        /// Despite the property name, GetAuthorization uses this value as an OAuth2 refresh token,
        /// not as an authorization code.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Refresh Token")]
        [Description("Enter the refresh token. This code is provided by the User Portal.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> authCODE { get; set; }

        /// <summary>
        /// Consumers receive either a DriveService or a PersistanceConnection here, and both arrive
        /// as object.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Connection")]
        [Description("Outputs a Googledrive connection. The Ouput of this activity should be used as Input for all Connection parameters used for all activities placed under Googledrive category.")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<object> session { get; set; }

        /// <summary>
        /// Static, so every instance of this activity in the process shares it. It is the only
        /// route by which the token reaches GetAuthorization, whose signature receives just the
        /// client.
        /// </summary>
        private static string authCode;

        #endregion

        #region Execute

        /// <summary>
        /// Contains all the logic for this activity
        /// </summary>
        /// <param name="context">This parameter can be used to retrieve the values from all parameters.</param>
        protected override void Execute(NativeActivityContext context)
        {
            //proceed with the execution only if switch is set to ON
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // Any failure lands in the catch below, including a null argument value or the
                // exception GetAuthorization raises when the refresh fails.
                try
                {

                    // For example, "True" takes this persisted branch, while "", null or "False"
                    // take the live-connection branch.
                    if (!string.IsNullOrWhiteSpace(this.Persistable) && this.Persistable != TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString())
                    {

                        // No network call happens in this branch, so wrong credentials are not
                        // detected here.
                        RALVIDOR.Flowster.ActivityLibrary.Cloud.Classes.PersistanceConnection persistanceConnection = new RALVIDOR.Flowster.ActivityLibrary.Cloud.Classes.PersistanceConnection();
                        persistanceConnection.authCode = this.authCODE.Get(context).ToString();
                        persistanceConnection.client_id = this.CLIENT_ID.Get(context).ToString();
                        persistanceConnection.client_secret = this.CLIENT_SECRET.Get(context).ToString();
                        this.session.Set(context, persistanceConnection);
                        //2. track the output if the parameter "trackOutputs" = yes
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            this.TrackData("Output", "Connection persisted", context);
                    }
                    else
                    {
                        // Must run before the service is built and queried, because
                        // GetAuthorization reads this static field when the authenticator asks for
                        // authorization.
                        authCode = this.authCODE.Get(context).ToString();

                        // The authenticator carries only the client ID and secret; the token
                        // reaches it later through the static field.
                        DriveService service = new DriveService(CreateAuthenticator(this.CLIENT_ID.Get(context).ToString(), this.CLIENT_SECRET.Get(context).ToString()));
                        // The result is discarded. The request forces authorization to happen now,
                        // so a failed refresh throws here and no service is output.
                        service.Files.List().Fetch();

                        // Boxed to object to match the OutArgument<object> type of session.
                        object driveService = service;
                        //1. Set activity output
                        this.session.Set(context, driveService);

                        //2. track the output if the parameter "trackOutputs" = yes
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            this.TrackData("Connection to the specified Googledrive account has been completed successfully", "done", context);
                    }
                }
                catch (Exception ex)
                {
                    //5. build an error message which provides as much information as possible
                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The inner exception's ToString includes its type and stack trace, so the
                    // tracked message can be long.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        errorMessage = errorMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    //6. track the error message
                    this.TrackData("", errorMessage, context);

                    //7. raise an exceptiontion if the parameter "stopOnError" = yes
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(errorMessage);
                }
            }
        }

        #endregion

        /// <summary>
        /// Creates a native-application OAuth2 client for Google's authorization server and wraps
        /// it in an authenticator. The authenticator calls GetAuthorization with this provider
        /// whenever it needs a state.
        /// </summary>
        private static IAuthenticator CreateAuthenticator(string clientID, string clientSecret)
        {
            // Register the authenticator.
            NativeApplicationClient provider = new NativeApplicationClient(GoogleAuthenticationServer.Description);
            provider.ClientIdentifier = clientID;
            provider.ClientSecret = clientSecret;


            // The method group is passed as the authorization delegate; the authenticator supplies
            // the provider when it calls it.
            return new OAuth2Authenticator<NativeApplicationClient>(provider, GetAuthorization);
        }

        /// <summary>
        /// Makes a state that holds only the stored refresh token, with no scopes, and asks the
        /// client to exchange it for an access token. The same state object, now updated by the
        /// client, is returned to the authenticator.
        /// </summary>
        private static IAuthorizationState GetAuthorization(NativeApplicationClient client)
        {
            string refreshToken = authCode;
            IAuthorizationState state = new AuthorizationState(null) { RefreshToken = refreshToken };

            if (state != null)
            {
                try
                {
                    client.RefreshToken(state);
                    return state; // Yes - we are done.
                }
                catch (DotNetOpenAuth.Messaging.ProtocolException ex)
                {
                    // Only the protocol error's message is kept; the original exception is not
                    // attached as the inner exception.
                    throw new Exception("Using existing refresh token failed: " + ex.Message);
                }
            }
            else
            {
                if (string.IsNullOrEmpty(state.AccessToken))
                {
                    string baseMessage = "Invalid token. Connection failed! ";
                    throw new Exception(baseMessage);
                }

                return state;
            }
        }
    }
}
