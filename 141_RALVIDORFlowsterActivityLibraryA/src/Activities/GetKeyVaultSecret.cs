/*
 * Defines a workflow activity that reads one secret from Azure Key Vault and writes its value, the
 * whole response as JSON, and a status string to output arguments. Execute reads the inputs and
 * decrypts the stored token on the workflow side, creates a bookmark, then hands an async delegate
 * to the base class to run on a separate thread. That delegate calls
 * KeyVaultClient.GetSecretAsync, sets the outputs through the bookmark id, can record tracking
 * entries, and resumes the bookmark after success or failure.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Security;
using System.Threading;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.AzureKeyVault.Designers;
using RALVIDOR.Flowster.ActivityLibrary.AzureKeyVault.Classes;
using Newtonsoft.Json;
using RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureKeyVault.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.azurekeyvault.png")]
    [DisplayName("Get Key Vault Secret")]
    [CustomDescription("Retrieves a secret from Azure Key Vault")]
    [ActivityTreePath("Flowster Solutions/Security/Key Vault/Azure Key Vault")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetKeyVaultSecretDesigner))]
    public class GetKeyVaultSecret : RALVIDORActivityBase
    {
        [RequiredArgument]
        [Category("Authentication")]
        [DisplayName("Vault URL")]
        [Description("Azure Key Vault URL (e.g., https://myvault.vault.azure.net/)")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VaultUrl { get; set; }

        /// <summary>
        /// A plain string, not an argument, holding the text from the password editor in encrypted
        /// form; Execute decrypts it on each run.
        /// </summary>
        [RequiredArgument]
        [Category("Authentication")]
        [DisplayName("Access Token")]
        [Description("Azure AD access token")]
        [Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string AccessToken { get; set; }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Secret Name")]
        [Description("Name of the secret to retrieve")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> SecretName { get; set; }

        /// <summary>
        /// Optional; null or empty leaves the version segment out of the request URL.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Version")]
        [Description("Specific version of the secret (optional)")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Version { get; set; }

        /// <summary>
        /// After a failure this holds the exception message, so read Status before trusting it.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Secret Value")]
        [Description("Retrieved secret value")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> SecretValue { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Secret JSON")]
        [Description("Complete secret information in JSON format")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> SecretJson { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Status")]
        [Description("Operation status")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Status { get; set; }

        /// <summary>
        /// Execute creates a bookmark and finishes its work on another thread, so idling is enabled
        /// up front.
        /// </summary>
        public GetKeyVaultSecret()
        {
            this._CanInduceIdle = true;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Any value other than the Yes string skips the activity and leaves every output
            // unset.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Inputs are read here while the context is usable; the background delegate
                    // only sees these captured locals.
                    string vaultUrl = this.VaultUrl.Get(context);
                    string secretName = this.SecretName.Get(context);
                    string version = this.Version.Get(context);
                    // An empty or null stored token gives a null token, which is passed on to
                    // KeyVaultClient unchanged.
                    string accessToken = !string.IsNullOrEmpty(this.AccessToken) ?
                        Decrypt.TripleDES(this.AccessToken, Classes.Globals.GetString(Classes.Globals.lsb)) : null;

                    // Every later BookmarkSetValue, tracking call and ResumeBookmark uses this id
                    // to reach this activity instance.
                    string bookmarkId = base.CreateBookmark(context);

                    // The delegate runs after Execute returns, so its exceptions reach the inner
                    // catch, never the outer one.
                    base.BookmarkThread(context.WorkflowInstanceId, bookmarkId, (new ThreadStart(async () =>
                    {
                        try
                        {
                            using (var client = new KeyVaultClient(vaultUrl, accessToken))
                            {
                                // A non-success HTTP status throws inside the client and lands in
                                // the catch below.
                                var secret = await client.GetSecretAsync(secretName, version);
                                string resultJson = JsonConvert.SerializeObject(secret, Formatting.Indented);

                                if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    // The tracked copy leaves Value unset, so the 'Secret Info'
                                    // entry shows id, attributes and tags with Value serialized as
                                    // null, while resultJson above keeps the value.
                                    var trackedSecret = new KeyVaultSecret { Id = secret?.Id, Attributes = secret?.Attributes, Tags = secret?.Tags };
                                    base.BookmarkTrackDataWithTitle(bookmarkId, "Secret Retrieved", $"Secret '{secretName}' retrieved successfully");
                                    base.BookmarkTrackDataWithTitle(bookmarkId, "Secret Info", JsonConvert.SerializeObject(trackedSecret, Formatting.Indented));
                                }

                                // Outputs are written before ResumeBookmark runs at the end of the
                                // delegate.
                                base.BookmarkSetValue(bookmarkId, this.SecretValue, secret.Value);
                                base.BookmarkSetValue(bookmarkId, this.SecretJson, resultJson);
                                base.BookmarkSetValue(bookmarkId, this.Status, "Success");
                            }
                        }
                        catch (Exception ex)
                        {
                            string error = ex.Message;
                            if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                base.BookmarkTrackDataWithTitle(bookmarkId, "Error", error);
                            }
                            // Status 'Error' marks the failure; SecretValue then carries the
                            // message text, not a secret.
                            base.BookmarkSetValue(bookmarkId, this.Status, "Error");
                            base.BookmarkSetValue(bookmarkId, this.SecretValue, error);

                            // Both paths resume the bookmark exactly once and let no exception out
                            // of the delegate; StopOnError only decides rethrowing in the outer
                            // catch.
                            if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                            {
                                base.ResumeBookmark(bookmarkId);
                                return;
                            }
                        }
                        // Reached after success, or after a failure when StopOnError is not Yes.
                        base.ResumeBookmark(bookmarkId);
                    })));
                }
                catch (Exception ex)
                {
                    // Covers failures before the thread starts, such as reading arguments,
                    // decrypting or creating the bookmark; unless StopOnError is Yes they are
                    // swallowed and Execute returns with no outputs set.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw ex;
                    }
                }
            }
        }
    }
}
