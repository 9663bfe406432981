/*
 * Builds an Azure AD connection token from either a client ID and secret or a certificate, checks
 * it with a connection test, and passes it to later activities through OutAzureADConnectionToken.
 * Execute checks the inputs on the workflow side, picks the authentication branch from
 * AuthenticationMethod, and decrypts any secret or password with Decrypt.TripleDES before it
 * creates a bookmark. The connection test runs in a delegate passed to BookmarkThread. That
 * delegate reports through BookmarkTrackData, BookmarkSetValue and BookmarkThrowException, and it
 * ends with ResumeBookmark in a finally block.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Classes;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Designers;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Interfaces;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Threading;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD.Activities
{
    /// <summary>
    /// AuthenticationMethod is a plain string, not an InArgument, so it is fixed at design time and
    /// Execute compares it directly without reading the context.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [DisplayName("Token Get")]
    [CustomDescription("Get the token for a connection to Azure Active Directory. Authenticate using Client Secret / ID or a valid certificate")]
    [ActivityTreePath("Flowster Solutions/Azure Active Directory/Azure AD Connect")]
    [ShowInToolbox(true)]
    [Designer(typeof(TokenGetDesigner))]
    public class TokenGet : RALVIDORActivityBase
    {

        /// <summary>
        /// These two values fill the Authentication Method drop-down. Execute compares
        /// AuthenticationMethod only against the certificate string, using ordinal equality, so any
        /// other value, including null, takes the client-secret branch.
        /// </summary>
        private static readonly string _authenticationMethodClientId = "ClientID / Secret";
        private static readonly string _authenticationMethodCertificate = "Certificate";

        [RequiredArgument]
        [Category("Authentication")]
        [DisplayName("Authentication Method")]
        [Description("Choose the Authentication Method for the connection to Azure Active Directory.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(DynamicValuesEditor), typeof(PropertyValueEditor))]
        public string AuthenticationMethod { get; set; }


        [RequiredArgument]
        [Category("Authentication")]
        [DisplayName("Client ID")]
        [Description("Enter the client id for the connection (sometimes called AppId).")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ClientId { get; set; }

        [RequiredArgument]
        [Category("Authentication")]
        [DisplayName("Tenant ID")]
        [Description("Enter the tenant id for the connection (sometimes called Directory Id).")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> TenantId { get; set; }

        /// <summary>
        /// Used only in the client-secret branch and only when ClientSecretBinding is blank. Like
        /// the binding, it goes through Decrypt.TripleDES before it is stored in the token.
        /// </summary>
        [Category("Client Secret")]
        [DisplayName("Client Secret")]
        [Description("Enter the client secret for the connection. Either this or a valid certificate is required!")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ClientSecret { get; set; }

        [Category("Client Secret")]
        [DisplayName("Client Secret Binding")]
        [Description("Bind to a variable containing the encrypted client secret (This parameter is used only when the user wants to send an encrypted string from outside the task, for example Flowster Studio Portal).")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ClientSecretBinding { get; set; }

        /// <summary>
        /// Checked before CertificateContent, so when both are set the file path wins and the
        /// content is ignored. The file is opened with the password taken from
        /// CertificatePasswordBinding or CertificatePassword.
        /// </summary>
        [Category("Certificate")]
        [DisplayName("Certificate Path")]
        [Description("Enter the path of your valid certificate for the connection. The certificate needs to be a valid .pfx-Certificate that corresponds with" +
            " the uploaded .cer-Certificate in AzureAD. " +
            "For an example on how to create a valid certificate, please follow the instructions of the following link:" +
            " https://blog.example/authenticating-to-office-365-apis-with-a-certificate-step-by-step/comment-page-2/#comment-697")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CertificatePath { get; set; }

        /// <summary>
        /// Used only when CertificatePath is blank. Its characters are turned into bytes with
        /// Encoding.Default and loaded as certificate data with no password.
        /// </summary>
        [Category("Certificate")]
        [DisplayName("Certificate Content")]
        [Description("Enter the content of your valid certificate for the connection.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CertificateContent { get; set; }

        /// <summary>
        /// Decrypted with Decrypt.TripleDES like the client secret. CertificatePasswordBinding
        /// overrides it whenever the binding is not blank.
        /// </summary>
        [Category("Certificate")]
        [DisplayName("Certificate Password")]
        [Description("Enter the password for the provided .pfx-Certificate.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CertificatePassword { get; set; }

        [Category("Certificate")]
        [DisplayName("Certificate Password Binding")]
        [Description("Bind to a variable containing the encrypted certificate password (This parameter is used only when the user wants to send an encrypted string from outside the task, for example Flowster Studio Portal).")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CertificatePasswordBinding { get; set; }


        /// <summary>
        /// Set only after the connection test reports success. After a failed test or an exception
        /// this argument is left unset.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("AzureADConnectionToken")]
        [Description("Outputs the Azure AD Connection Token that is used for all Azure Active Directory activities.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<object> OutAzureADConnectionToken { get; set; }



        /// <summary>
        /// Marks the activity as able to go idle, matching the bookmark that Execute creates. It
        /// then loads the two authentication options into the DynamicValuesEditor drop-down and
        /// defaults to client ID / secret.
        /// </summary>
        public TokenGet()
        {
            _CanInduceIdle = true;

            DynamicValuesEditor.LoadValues(new string[] { _authenticationMethodClientId, _authenticationMethodCertificate });
            AuthenticationMethod = _authenticationMethodClientId;

        }

        /// <summary>
        /// Does nothing when Enabled is not Yes. Errors while building the token, such as an
        /// unreadable certificate file or a wrong password, go to ThrowException; errors from the
        /// connection test are handled inside the delegate.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {

            AzureADConnectionToken azureADConnectionToken;
            string bookmarkId;

            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // This check accepts any one credential, whatever method is chosen. With
                // Certificate selected and only ClientSecret filled, the check passes but neither
                // certificate branch runs, so the token stays null and the "could not be created"
                // message is tracked.
                if (!string.IsNullOrWhiteSpace(ClientId.Get(context))
                    && !string.IsNullOrWhiteSpace(TenantId.Get(context))
                    && (!string.IsNullOrWhiteSpace(ClientSecret.Get(context))
                        || !string.IsNullOrWhiteSpace(ClientSecretBinding.Get(context))
                        || !string.IsNullOrWhiteSpace(CertificatePath.Get(context))
                        || !string.IsNullOrWhiteSpace(CertificateContent.Get(context)))
                    )
                {
                    try
                    {
                        // Starts as null so that a certificate choice with neither a path nor
                        // content can be detected after the branches.
                        azureADConnectionToken = null;

                        if (AuthenticationMethod == _authenticationMethodCertificate)
                        {
                            if (!string.IsNullOrWhiteSpace(CertificatePath.Get(context)))
                            {
                                // The binding wins over the plain password. Either way, the chosen
                                // string is decrypted with the key from
                                // Globals.GetString(Globals.lsb), the same key used for client
                                // secrets.
                                string decryptedCertificatePassword = (!string.IsNullOrWhiteSpace(CertificatePasswordBinding.Get(context)))
                                    ? Decrypt.TripleDES(CertificatePasswordBinding.Get(context), Globals.GetString(Globals.lsb))
                                    : Decrypt.TripleDES(CertificatePassword.Get(context), Globals.GetString(Globals.lsb));

                                // X509Certificate2 reads the file here, on the workflow side, so a
                                // missing file or a wrong password throws into the outer catch
                                // before any bookmark exists.
                                azureADConnectionToken = new AzureADConnectionToken()
                                {
                                    ClientId = ClientId.Get(context),
                                    TenantId = TenantId.Get(context),
                                    Certificate = new System.Security.Cryptography.X509Certificates.X509Certificate2(CertificatePath.Get(context), decryptedCertificatePassword)
                                };
                            }
                            else if (!string.IsNullOrWhiteSpace(CertificateContent.Get(context)))
                            {
                                // No password is passed here, so this branch can load only data
                                // that the X509Certificate2 byte-array constructor accepts without
                                // one.
                                azureADConnectionToken = new AzureADConnectionToken()
                                {
                                    ClientId = ClientId.Get(context),
                                    TenantId = TenantId.Get(context),
                                    Certificate = new System.Security.Cryptography.X509Certificates.X509Certificate2(System.Text.Encoding.Default.GetBytes(CertificateContent.Get(context)))
                                };
                            }
                        }
                        else
                        {
                            // Any AuthenticationMethod other than the certificate string lands
                            // here, and the token carries a decrypted secret instead of a
                            // certificate.
                            azureADConnectionToken = new AzureADConnectionToken()
                            {
                                ClientId = ClientId.Get(context),
                                TenantId = TenantId.Get(context),
                                ClientSecret = (!string.IsNullOrWhiteSpace(ClientSecretBinding.Get(context)))
                                    ? Decrypt.TripleDES(ClientSecretBinding.Get(context), Globals.GetString(Globals.lsb))
                                    : Decrypt.TripleDES(ClientSecret.Get(context), Globals.GetString(Globals.lsb))
                            };
                        }




                        if (azureADConnectionToken != null)
                        {
                            // The bookmark id ties the delegate's track entries, output value and
                            // final resume back to this activity instance.
                            bookmarkId = CreateBookmark(context);

                            BookmarkThread(context.WorkflowInstanceId, bookmarkId, (ThreadStart)delegate
                            {
                                try
                                {
                                    // TestConnection returns a task, and .Result blocks the
                                    // delegate until it finishes. A fault in that task reaches the
                                    // catch below as an AggregateException.
                                    IAzureADConnector azureConnection = new AzureADConnector(azureADConnectionToken);

                                    if (azureConnection.TestConnection().Result)
                                    {
                                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                        {
                                            BookmarkTrackData(bookmarkId, "TestConnection executed successfully. Token is valid!");
                                        }

                                        // Because the output is written only here, downstream
                                        // activities get no token when the test returns false.
                                        BookmarkSetValue(bookmarkId, OutAzureADConnectionToken, azureADConnectionToken);
                                    }
                                    else
                                    {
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
                                        // The track entry includes only ex.Message, while the full
                                        // exception is passed on to BookmarkThrowException.
                                        BookmarkTrackData(bookmarkId, "TokenGet did not execute successfully. Token is NOT valid! |Exception -> '" + ex.Message + "'");
                                    }
                                    BookmarkThrowException(bookmarkId, ex);
                                }
                                finally
                                {
                                    // Runs on success, on a failed test and after an exception
                                    // alike, so the bookmark created above is resumed in every
                                    // case.
                                    ResumeBookmark(bookmarkId);
                                }
                            });
                        }
                        else
                        {
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("Error", "AzureADConnectionToken could not be created. Please check your input parameters!", context);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Catches failures that happen before a bookmark exists, such as errors
                        // from certificate loading or decryption.
                        ThrowException(context, ex, "Execute");
                    }
                }
                else
                {
                    // Reached when ClientId or TenantId is blank, or when no credential field is
                    // filled. Nothing is thrown, and the error is recorded only when TrackOutputs
                    // is Yes.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Error", "AzureADConnectionToken could not be created. Please check your input parameters!", context);
                    }
                }
            }
        }
    }
}
