/*
 * Defines a workflow activity that creates or updates a named secret in Azure Key Vault, with
 * optional tags given as a JSON object string, and returns the secret id and a status. Execute
 * reads and parses the inputs and decrypts the stored token on the workflow side, creates a
 * bookmark, then passes an async delegate to the base class for a separate thread. The delegate
 * calls KeyVaultClient.SetSecretAsync, writes outputs and tracking entries through the bookmark
 * id, and resumes the bookmark whether the call succeeded or failed.
 */
using System;
using System.Activities;
using System.Collections.Generic;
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
    [DisplayName("Set Key Vault Secret")]
    [CustomDescription("Creates or updates a secret in Azure Key Vault")]
    [ActivityTreePath("Flowster Solutions/Security/Key Vault/Azure Key Vault")]
    [ShowInToolbox(true)]
    [Designer(typeof(SetKeyVaultSecretDesigner))]
    public class SetKeyVaultSecret : RALVIDORActivityBase
    {
        [RequiredArgument]
        [Category("Authentication")]
        [DisplayName("Vault URL")]
        [Description("Azure Key Vault URL")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VaultUrl { get; set; }

        /// <summary>
        /// Holds the encrypted token text from the password editor; it is decrypted on each run
        /// rather than bound as an argument.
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
        [Description("Name of the secret")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> SecretName { get; set; }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Secret Value")]
        [Description("Value of the secret")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> SecretValue { get; set; }

        /// <summary>
        /// Expected as a flat JSON object of string pairs, for example {"env":"test"}; null or
        /// empty leaves the tags null.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Tags")]
        [Description("Tags for the secret (JSON format)")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Tags { get; set; }

        /// <summary>
        /// On failure this receives the exception message instead of an id.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Secret ID")]
        [Description("ID of the created/updated secret")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> SecretId { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Status")]
        [Description("Operation status")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Status { get; set; }

        /// <summary>
        /// Execute hands its work to another thread behind a bookmark, so idling is enabled up
        /// front.
        /// </summary>
        public SetKeyVaultSecret()
        {
            this._CanInduceIdle = true;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Unless Enabled is the Yes string the activity does nothing and its outputs stay
            // unset.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Captured into locals so the delegate never touches the context after Execute
                    // returns.
                    string vaultUrl = this.VaultUrl.Get(context);
                    string secretName = this.SecretName.Get(context);
                    string secretValue = this.SecretValue.Get(context);
                    string tagsJson = this.Tags.Get(context);
                    string accessToken = !string.IsNullOrEmpty(this.AccessToken) ?
                        Decrypt.TripleDES(this.AccessToken, Classes.Globals.GetString(Classes.Globals.lsb)) : null;

                    // Parsing happens here, before any bookmark exists, so malformed tags JSON
                    // fails into the outer catch and no request is sent. Example: {"env":"test"}
                    // becomes one entry env=test.
                    Dictionary<string, string> tags = null;
                    if (!string.IsNullOrEmpty(tagsJson))
                    {
                        tags = JsonConvert.DeserializeObject<Dictionary<string, string>>(tagsJson);
                    }

                    // This id links the thread's results back to this activity; every output,
                    // tracking and resume call below passes it.
                    string bookmarkId = base.CreateBookmark(context);

                    base.BookmarkThread(context.WorkflowInstanceId, bookmarkId, (new ThreadStart(async () =>
                    {
                        try
                        {
                            using (var client = new KeyVaultClient(vaultUrl, accessToken))
                            {
                                // Non-success responses throw from the client and are handled in
                                // the catch below.
                                var secret = await client.SetSecretAsync(secretName, secretValue, tags);

                                if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    base.BookmarkTrackDataWithTitle(bookmarkId, "Secret Created", $"Secret '{secretName}' created/updated successfully");
                                    // Only the id and a message are tracked; the secret value
                                    // itself is not written to tracking here.
                                    base.BookmarkTrackDataWithTitle(bookmarkId, "Secret ID", secret.Id);
                                }

                                // Outputs are set before the bookmark is resumed at the end of the
                                // delegate.
                                base.BookmarkSetValue(bookmarkId, this.SecretId, secret.Id);
                                base.BookmarkSetValue(bookmarkId, this.Status, "Success");
                            }
                        }
                        catch (Exception ex)
                        {
                            // Only the exception message survives; its type and stack trace are
                            // dropped.
                            string error = ex.Message;
                            if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                base.BookmarkTrackDataWithTitle(bookmarkId, "Error", error);
                            }
                            // Callers should branch on Status, since SecretId holds error text in
                            // this case.
                            base.BookmarkSetValue(bookmarkId, this.Status, "Error");
                            base.BookmarkSetValue(bookmarkId, this.SecretId, error);

                            // Either branch resumes the bookmark once and no exception escapes the
                            // delegate; StopOnError only matters for rethrowing in the outer
                            // catch.
                            if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                            {
                                base.ResumeBookmark(bookmarkId);
                                return;
                            }
                        }
                        base.ResumeBookmark(bookmarkId);
                    })));
                }
                catch (Exception ex)
                {
                    // Errors from reading inputs, decrypting the token, parsing tags or creating
                    // the bookmark are rethrown only when StopOnError is Yes; otherwise Execute
                    // ends quietly with no outputs.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw ex;
                    }
                }
            }
        }
    }
}
