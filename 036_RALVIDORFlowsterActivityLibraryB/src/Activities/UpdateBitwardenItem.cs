/*
 * Defines a workflow activity that logs into a Bitwarden server, updates an existing item from an
 * encrypted JSON configuration, and then uploads any attachments that configuration lists. Execute
 * runs only when Enabled is Yes and Config is non-blank. It reads the arguments and decrypts the
 * credentials on the workflow thread, then hands the rest to a delegate run through
 * BookmarkThread. That delegate decrypts and deserializes the configuration into a
 * BitwardenConfiguration and calls UpdateItemAsync. It uploads each attachment from a file path or
 * from Base64 data in a temporary file, and reports the serialized item through bookmark outputs
 * before resuming the bookmark.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Threading;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Bitwarden.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Bitwarden.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Bitwarden.Designers;
using Newtonsoft.Json;
using RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.ActivityLibrary.Bitwarden.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.bitwarden.png")]
    [DisplayName("Update Bitwarden Item")]
    [CustomDescriptionAttribute("Updates an existing item in Bitwarden vault with optional attachments")]
    [ActivityTreePathAttribute("Flowster Solutions/Security/Key Vault/Bitwarden")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(UpdateBitwardenItemDesigner))]

    public class UpdateBitwardenItem : RALVIDORActivityBase
    {
        #region Inputs 

        #region Authentication

        /// <summary>
        /// When this evaluates to null, Execute substitutes the vault.bitwarden.com address; an
        /// empty string is passed on unchanged.
        /// </summary>
        [Category("Authentication")]
        [DisplayName("Server URL")]
        [Description("Bitwarden server URL (default: https://api.bitwarden.eu)")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ServerUrl { get; set; }

        [RequiredArgument]
        [Category("Authentication")]
        [DisplayName("Email")]
        [Description("Bitwarden account email")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Email { get; set; }

        /// <summary>
        /// Encrypted text; used only when PasswordBinding evaluates to null or empty.
        /// </summary>
        [Category("Authentication")]
        [DisplayName("Password")]
        [Description("Bitwarden account password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// Must be encrypted with the same TripleDES key as Password; when non-empty it takes
        /// precedence.
        /// </summary>
        [Category("Authentication")]
        [DisplayName("Password Binding")]
        [Description("Variable containing encrypted password")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// Passed to LoginAsync without decryption.
        /// </summary>
        [Category("Authentication")]
        [DisplayName("Client ID")]
        [Description("API Client ID (optional for API key authentication)")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ClientId { get; set; }

        /// <summary>
        /// Encrypted like Password; when empty, clientSecret stays null.
        /// </summary>
        [Category("Authentication")]
        [DisplayName("Client Secret")]
        [Description("API Client Secret (optional for API key authentication)")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string ClientSecret { get; set; }

        #endregion

        #region Item Configuration

        /// <summary>
        /// Identifies the item sent to UpdateItemAsync; attachments, however, go to the Id of the
        /// item returned by that call.
        /// </summary>
        [RequiredArgument]
        [Category("Item Configuration")]
        [DisplayName("Item ID")]
        [Description("ID of the item to update")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ItemId { get; set; }

        /// <summary>
        /// Holds TripleDES-encrypted JSON for BitwardenConfiguration, decrypted only on the
        /// bookmark thread; if blank, Execute does nothing and sets no outputs.
        /// </summary>
        [RequiredArgument]
        [Category("Item Configuration")]
        [DisplayName("Config")]
        [Description("Updated item configuration")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(BitwardenConfigurationEditor), typeof(DialogPropertyValueEditor))]
        public string Config { get; set; }

        #endregion

        #endregion

        #region Outputs (Read-Only)

        /// <summary>
        /// Serialized after attachments are uploaded; on failure it holds the exception message
        /// instead.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Item JSON")]
        [Description("Updated item in JSON format")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> ItemJson { get; set; }

        /// <summary>
        /// Receives either "Success" or "Error".
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Status")]
        [Description("Operation status")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Status { get; set; }

        #endregion

        #region Constructor

        public UpdateBitwardenItem()
        {
            // Set because Execute waits on a bookmark while the delegate runs.
            _CanInduceIdle = true;
        }

        #endregion

        #region Execution

        protected override void Execute(NativeActivityContext context)
        {
            // Both conditions must hold; a whitespace-only Config counts as blank.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString() && !string.IsNullOrWhiteSpace(this.Config))
            {
                try
                {
                    // Get input values
                    string serverUrl = ServerUrl.Get(context) ?? "https://vault.bitwarden.com";
                    // Arguments are evaluated here, because the context is valid only during this
                    // call; the delegate uses the captured locals.
                    string email = Email.Get(context);
                    string passwordBinding = PasswordBinding.Get(context);
                    string clientId = ClientId.Get(context);
                    string itemId = ItemId.Get(context);
                    
                    // Precedence: a non-empty binding wins over the Password property; if both are
                    // empty, null goes to LoginAsync.
                    string password = null;
                    if (!string.IsNullOrEmpty(passwordBinding))
                    {
                        // A decryption failure here reaches the outer catch, before any bookmark
                        // exists.
                        password = Decrypt.TripleDES(passwordBinding, Globals.GetString(Globals.lsb));
                    }
                    else if (!string.IsNullOrEmpty(Password))
                    {
                        password = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    
                    string clientSecret = null;
                    if (!string.IsNullOrEmpty(ClientSecret))
                    {
                        clientSecret = Decrypt.TripleDES(ClientSecret, Globals.GetString(Globals.lsb));
                    }

                    // Create bookmark for async operation
                    string bookmarkId = CreateBookmark(context);
                    // Copied into a local so the delegate works from the value present at this
                    // moment.
                    var configuration = this.Config;

                    BookmarkThread(context.WorkflowInstanceId, bookmarkId, new ThreadStart(async () =>
                    {
                        try
                        {
                            // Decrypting inside the delegate's try means a bad Config is reported
                            // as Status "Error" rather than thrown from Execute.
                            var decryptedConfig = Decrypt.TripleDES(configuration, Globals.GetString(Globals.lsb));
                            
                            // Deserialize configuration
                            var config = JsonConvert.DeserializeObject<BitwardenConfiguration>(decryptedConfig);

                            // The client is disposed after every attachment and output has been
                            // handled.
                            using (var client = new BitwardenClient(serverUrl))
                            {
                                // Login to Bitwarden
                                await client.LoginAsync(email, password, clientId, clientSecret);

                                // Update item
                                var updatedItem = await client.UpdateItemAsync(itemId, config);

                                // Handle attachments if specified
                                if (config.Attachments?.Count > 0)
                                {
                                    // The null-conditional test before this loop is false both for
                                    // a null list and for an empty one, because null > 0 evaluates
                                    // to false.
                                    foreach (var attachment in config.Attachments)
                                    {
                                        // An existing path wins; a missing path falls through to
                                        // FileData, and an entry with neither usable is skipped
                                        // without any report.
                                        if (!string.IsNullOrEmpty(attachment.FilePath) && System.IO.File.Exists(attachment.FilePath))
                                        {
                                            // Upload file attachment from path
                                            await client.CreateAttachmentAsync(updatedItem.Id, attachment.FilePath);
                                        }
                                        else if (!string.IsNullOrEmpty(attachment.FileData))
                                        {
                                            // Create temporary file from Base64 data
                                            var tempFile = System.IO.Path.GetTempFileName();
                                            // Example: FileName "report.pdf" gives report.pdf in
                                            // the temp directory; with no FileName the name of the
                                            // temp file itself is used, so finalTempFile equals
                                            // tempFile.
                                            var fileName = attachment.FileName ?? System.IO.Path.GetFileName(tempFile);
                                            // Only the directory of the temp file is reused; the
                                            // upload takes the attachment's own name from this
                                            // path.
                                            var finalTempFile = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(tempFile), fileName);
                                            
                                            try
                                            {
                                                // Invalid Base64 throws a FormatException, which
                                                // ends the loop and goes to the outer catch;
                                                // attachments handled before it are not undone here.
                                                var fileBytes = Convert.FromBase64String(attachment.FileData);
                                                // WriteAllBytes overwrites any file already at that
                                                // path.
                                                System.IO.File.WriteAllBytes(finalTempFile, fileBytes);
                                                
                                                // Upload file attachment
                                                await client.CreateAttachmentAsync(updatedItem.Id, finalTempFile);
                                            }
                                            finally
                                            {
                                                // Clean up temporary files
                                                if (System.IO.File.Exists(tempFile))
                                                    System.IO.File.Delete(tempFile);
                                                // Both the empty placeholder from GetTempFileName
                                                // and the named copy are deleted; when they share a
                                                // path, this second check finds nothing left.
                                                if (System.IO.File.Exists(finalTempFile))
                                                    System.IO.File.Delete(finalTempFile);
                                            }
                                        }
                                    }
                                }

                                // Track Outputs
                                var itemJson = JsonConvert.SerializeObject(updatedItem, Formatting.Indented);
                                // The item is serialized once and reused for both tracking and
                                // ItemJson.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    // Uses the Id returned by the update, not the ItemId argument.
                                    BookmarkTrackDataWithTitle(bookmarkId, "Item Updated", "ID: " + updatedItem.Id);
                                    BookmarkTrackDataWithTitle(bookmarkId, "Item Data", itemJson);
                                }

                                // Set Outputs
                                BookmarkSetValue(bookmarkId, ItemJson, itemJson);
                                // Success is set only after every attachment has been uploaded.
                                BookmarkSetValue(bookmarkId, Status, "Success");
                            }
                        }
                        catch (Exception ex)
                        {
                            // Only the message is kept; the exception goes no further than this
                            // catch.
                            var exMsg = ex.Message;

                            // Track Outputs
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                BookmarkTrackDataWithTitle(bookmarkId, "Error", exMsg);
                            }

                            // Set Outputs
                            BookmarkSetValue(bookmarkId, Status, "Error");
                            // ItemJson carries the error text in place of item JSON.
                            BookmarkSetValue(bookmarkId, ItemJson, exMsg);

                            // Both branches resume the bookmark and neither rethrows, so the
                            // workflow continues with Status "Error" either way.
                            if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                            {
                                ResumeBookmark(bookmarkId);
                                return;
                            }
                        }

                        // Reached after success, or after an error when StopOnError is not Yes.
                        ResumeBookmark(bookmarkId);
                    }));
                }
                catch (Exception ex)
                {
                    // Covers failures before the delegate starts; when StopOnError is not Yes they
                    // are swallowed and no outputs are set.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw ex;
                    }
                }
            }
        }
        #endregion
    }
}
