/*
 * Deletes one secret from a HashiCorp Vault server as a workflow activity that does its network
 * work off the workflow thread. Execute reads the arguments and decrypts any stored credentials on
 * the workflow thread. It then creates a bookmark and hands a delegate to BookmarkThread. That
 * delegate authenticates, deletes the secret, records Status and tracking data against the
 * bookmark id, and resumes the bookmark so the workflow can continue. Every path through the
 * delegate resumes the bookmark once, whether the call succeeds or fails.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.HashiCorpVault.Classes;
using RALVIDOR.Flowster.ActivityLibrary.HashiCorpVault.Designers;
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;

namespace RALVIDOR.Flowster.ActivityLibrary.HashiCorpVault.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.hashicorpvault.png")]
    [DisplayName("Delete Vault Secret")]
    [CustomDescription("Deletes a secret from HashiCorp Vault")]
    [ActivityTreePathAttribute("Flowster Solutions/Security/Key Vault/HashiCorp Vault")]
    [ShowInToolbox(true)]
    [Designer(typeof(DeleteVaultSecretDesigner))]
    public class DeleteVaultSecret : RALVIDORActivityBase
    {
        #region Public Activity Properties

        [RequiredArgument]
        [Category("Authentication")]
        [DisplayName("Vault URL")]
        [Description("HashiCorp Vault server URL (e.g. https://vault.example.com:8200)")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VaultUrl { get; set; }

        /// <summary>
        /// Held as a plain string rather than an argument. Execute passes it through
        /// Decrypt.TripleDES before use, so it is expected to hold ciphertext.
        /// </summary>
        [Category("Authentication")]
        [DisplayName("Token")]
        [Description("Vault authentication token")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Token { get; set; }

        /// <summary>
        /// When this resolves to a non-empty value it wins over Token, and Token is then ignored.
        /// </summary>
        [Category("Authentication")]
        [DisplayName("Token Binding")]
        [Description("Variable containing encrypted token")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> TokenBinding { get; set; }

        /// <summary>
        /// Passed to AuthenticateAsync as entered, without decryption, unlike SecretId.
        /// </summary>
        [Category("Authentication")]
        [DisplayName("Role ID")]
        [Description("AppRole Role ID (alternative to token)")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> RoleId { get; set; }

        [Category("Authentication")]
        [DisplayName("Secret ID")]
        [Description("AppRole Secret ID (alternative to token)")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string SecretId { get; set; }

        [RequiredArgument]
        [Category("Secret")]
        [DisplayName("Secret Path")]
        [Description("Path to the secret to delete (e.g. secret/data/myapp)")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SecretPath { get; set; }

        /// <summary>
        /// Set to "Success" or "Error" from the background delegate. It stays unassigned if the
        /// activity is disabled or Execute fails before the delegate runs.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Status")]
        [Description("Operation status")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Status { get; set; }

        #endregion

        #region Constructors

        public DeleteVaultSecret()
        {
            // Execute creates a bookmark and returns before the work finishes, so the activity
            // must be allowed to leave the workflow idle.
            _CanInduceIdle = true;
        }

        #endregion

        #region Public Overriden Methods

        protected override void Execute(NativeActivityContext context)
        {
            // Any value other than Yes skips everything, so no output is written.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    string vaultUrl = VaultUrl.Get(context);
                    string tokenBinding = TokenBinding.Get(context);
                    string roleId = RoleId.Get(context);
                    string secretPath = SecretPath.Get(context);

                    // Token precedence is TokenBinding, then Token, then null when both are empty.
                    // Either source is decrypted with the same key from Globals.
                    string token = !string.IsNullOrEmpty(tokenBinding) ? Decrypt.TripleDES(tokenBinding, Globals.GetString(Globals.lsb)) :
                                  !string.IsNullOrEmpty(Token) ? Decrypt.TripleDES(Token, Globals.GetString(Globals.lsb)) : null;
                    string secretId = !string.IsNullOrEmpty(SecretId) ? Decrypt.TripleDES(SecretId, Globals.GetString(Globals.lsb)) : null;

                    // The bookmark must exist before the thread starts, because the delegate
                    // reports every result and the final resume through this id.
                    string bookmarkId = CreateBookmark(context);
                    BookmarkThread(context.WorkflowInstanceId, bookmarkId,
                                  new System.Threading.ThreadStart(async () =>
                    {
                        try
                        {
                            // The using block disposes the client on both success and exception,
                            // before the catch runs.
                            using (VaultClient client = new VaultClient(vaultUrl))
                            {
                                // Authentication must finish before the delete, so the delete
                                // request is sent with the resulting credentials.
                                await client.AuthenticateAsync(token, roleId, secretId);
                                await client.DeleteSecretAsync(secretPath);

                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    BookmarkTrackDataWithTitle(bookmarkId, "Secret Deleted", 
                                                              "Path: " + secretPath);
                                }

                                // Reached only after DeleteSecretAsync returns without throwing.
                                BookmarkSetValue(bookmarkId, Status, "Success");
                            }
                        }
                        catch (Exception ex)
                        {
                            // Only the message is kept; the exception type and stack are not
                            // recorded in outputs.
                            string errMsg = ex.Message;

                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                BookmarkTrackDataWithTitle(bookmarkId, "Error", errMsg);
                            }

                            BookmarkSetValue(bookmarkId, Status, "Error");

                            // With StopOnError set to Yes, this path resumes and returns early.
                            // Otherwise it falls through to the same resume below, so both
                            // settings end with the bookmark resumed once.
                            if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                            {
                                ResumeBookmark(bookmarkId);
                                return;
                            }
                        }

                        ResumeBookmark(bookmarkId);
                    }));
                }
                catch (Exception exp)
                {
                    // Only failures on the workflow thread reach this catch, such as reading
                    // arguments, decryption or bookmark creation. When StopOnError is not Yes the
                    // exception is dropped and no output is set.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw exp;
                    }
                }
            }
        }

        #endregion
    }
}
