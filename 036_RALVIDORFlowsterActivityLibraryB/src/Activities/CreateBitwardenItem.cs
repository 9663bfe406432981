/*
 * Creates a Bitwarden vault item as a workflow activity. The item is built from an encrypted JSON
 * configuration, it can carry file or Base64 attachments, and its ID, its JSON and a status are
 * written back to the workflow. Execute reads every argument and decrypts the credentials with
 * TripleDES while the context is still valid. It then creates a bookmark and hands an async
 * delegate to BookmarkThread. That delegate decrypts the configuration, logs in, creates the item
 * and uploads attachments. It reports through BookmarkSetValue and resumes the bookmark on both
 * its success and error paths.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Bitwarden.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Bitwarden.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Bitwarden.ParameterEditors;
using Newtonsoft.Json;
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Activities;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.IO;

namespace RALVIDOR.Flowster.ActivityLibrary.Bitwarden.Activities
{
    /// <summary>
    /// Toolbox activity; it does nothing unless Enabled is Yes and Config is non-blank, and in that
    /// case no output is set.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.bitwarden.png")]
    [DisplayName("Create Bitwarden Item")]
    [CustomDescription("Creates a new item in Bitwarden vault with optional attachments")]
    [ActivityTreePath("Flowster Solutions/Security/Key Vault/Bitwarden")]
    [ShowInToolbox(true)]
    [Designer(typeof(CreateBitwardenItemDesigner))]
    public class CreateBitwardenItem : RALVIDORActivityBase
    {
        /// <summary>
        /// When the argument evaluates to null at run time, Execute falls back to a fixed default
        /// server URL.
        /// </summary>
        [Category("Authentication")]
        [DisplayName("Server URL")]
        [Description("Bitwarden server URL (default: https://vault.bitwarden.com)")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ServerUrl { get; set; }

        [RequiredArgument]
        [Category("Authentication")]
        [DisplayName("Email")]
        [Description("Bitwarden account email")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Email { get; set; }

        /// <summary>
        /// Held as an encrypted literal and decrypted with TripleDES at run time; it is used only
        /// when PasswordBinding is empty.
        /// </summary>
        [Category("Authentication")]
        [DisplayName("Password")]
        [Description("Bitwarden account password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// Also decrypted with TripleDES, and takes precedence over Password when both are set.
        /// </summary>
        [Category("Authentication")]
        [DisplayName("Password Binding")]
        [Description("Variable containing encrypted password")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        [Category("Authentication")]
        [DisplayName("Client ID")]
        [Description("API Client ID (optional for API key authentication)")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ClientId { get; set; }

        /// <summary>
        /// Decrypted with the same key as Password; an empty value is passed to login as null.
        /// </summary>
        [Category("Authentication")]
        [DisplayName("Client Secret")]
        [Description("API Client Secret (optional for API key authentication)")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string ClientSecret { get; set; }

        /// <summary>
        /// Encrypted JSON of a BitwardenConfiguration; it is decrypted and parsed only inside the
        /// background delegate, so bad content shows up as Status "Error" rather than a thrown
        /// exception.
        /// </summary>
        [RequiredArgument]
        [Category("Item Configuration")]
        [DisplayName("Config")]
        [Description("Item configuration with type, name, and data")]
        [ShowDropDown(true)]
        [Editor(typeof(BitwardenConfigurationEditor), typeof(DialogPropertyValueEditor))]
        public string Config { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Item ID")]
        [Description("ID of the created item")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> ItemId { get; set; }

        /// <summary>
        /// On failure this receives the error message instead of item JSON.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Item JSON")]
        [Description("Created item in JSON format")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> ItemJson { get; set; }

        /// <summary>
        /// Set to "Success" or "Error" by the background delegate.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Status")]
        [Description("Operation status")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Status { get; set; }

        public CreateBitwardenItem()
        {
            // Execute creates a bookmark and waits on it, and a native activity that creates
            // bookmarks must be able to induce idle.
            _CanInduceIdle = true;
        }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                if (!string.IsNullOrWhiteSpace(Config))
                {
                    try
                    {
                        // Get parameters
                        var serverUrl = ServerUrl.Get(context) ?? "https://vault.bitwarden.com";
                        // All arguments are read here because the context cannot be used once
                        // Execute has returned and the delegate runs.
                        var email = Email.Get(context);
                        var passwordBindingParam = PasswordBinding.Get(context);
                        var clientId = ClientId.Get(context);
                        
                        string password = null;
                        // Precedence is binding first, then Password; if both are empty, password
                        // stays null and is still passed to LoginAsync.
                        if (!string.IsNullOrEmpty(passwordBindingParam))
                        {
                            password = Decrypt.TripleDES(passwordBindingParam,
                                Globals.GetString(Globals.lsb));
                        }
                        else if (!string.IsNullOrEmpty(Password))
                        {
                            password = Decrypt.TripleDES(Password,
                                Globals.GetString(Globals.lsb));
                        }
                        
                        var clientSecret = !string.IsNullOrEmpty(ClientSecret) 
                            ? Decrypt.TripleDES(ClientSecret, Globals.GetString(Globals.lsb))
                            : null;

                        // The bookmark ID is the only handle the delegate has for setting outputs,
                        // tracking data and resuming the workflow.
                        var bookMarkId = CreateBookmark(context);
                        // Copied to a local so the delegate captures the value as read now.
                        var configuration = Config;
                        
                        // The delegate runs after Execute returns; every path through it ends in
                        // exactly one ResumeBookmark, which lets the workflow continue.
                        BookmarkThread(context.WorkflowInstanceId, bookMarkId, async delegate
                        {
                            try
                            {
                                // Decrypt the configuration
                                var decryptedConfig = Decrypt.TripleDES(configuration,
                                    Globals.GetString(Globals.lsb));
                                // A decryption or parse failure here lands in the catch below,
                                // before any login happens.
                                var config = JsonConvert.DeserializeObject<BitwardenConfiguration>(decryptedConfig);

                                // Create client and login
                                using (var client = new BitwardenClient(serverUrl))
                                {
                                    // Login must succeed before the item is created; the using
                                    // block disposes the client after the last attachment upload.
                                    await client.LoginAsync(email, password, clientId, clientSecret);

                                    // Create the item
                                    var createdItem = await client.CreateItemAsync(config);

                                    // Handle attachments if any
                                    if (config.Attachments?.Count > 0)
                                    {
                                        // Attachments upload one by one in list order after the
                                        // item exists; a failure stops the remaining uploads and
                                        // goes to the catch, so the item stays created but ItemId
                                        // is never set.
                                        foreach (var attachment in config.Attachments)
                                        {
                                            // An existing local path wins; a path that is missing
                                            // falls through to FileData, and an entry with neither
                                            // is skipped silently.
                                            if (!string.IsNullOrEmpty(attachment.FilePath) && File.Exists(attachment.FilePath))
                                            {
                                                await client.CreateAttachmentAsync(createdItem.Id, attachment.FilePath);
                                            }
                                            else if (!string.IsNullOrEmpty(attachment.FileData))
                                            {
                                                // Decode base64 and save as temporary file
                                                var tempFile = Path.GetTempFileName();
                                                // GetTempFileName already creates an empty file; the
                                                // content goes into a second file in the same folder
                                                // named after FileName, so the upload carries that
                                                // name. For example, FileName "a.pdf" gives the temp
                                                // folder plus "a.pdf".
                                                var fileName = attachment.FileName ?? Path.GetFileName(tempFile);
                                                var finalTempFile = Path.Combine(Path.GetDirectoryName(tempFile), fileName);
                                                
                                                try
                                                {
                                                    // Invalid Base64 throws FormatException, which is
                                                    // reported as an error like any other failure.
                                                    var fileBytes = Convert.FromBase64String(attachment.FileData);
                                                    File.WriteAllBytes(finalTempFile, fileBytes);
                                                    await client.CreateAttachmentAsync(createdItem.Id, finalTempFile);
                                                }
                                                finally
                                                {
                                                    // Both files are removed even if the write or the
                                                    // upload throws; when FileName is null, the two
                                                    // paths are the same file.
                                                    if (File.Exists(tempFile)) File.Delete(tempFile);
                                                    if (File.Exists(finalTempFile)) File.Delete(finalTempFile);
                                                }
                                            }
                                        }
                                    }

                                    var resultJson = JsonConvert.SerializeObject(createdItem, Formatting.Indented);
                                    
                                    // Track outputs
                                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    {
                                        // Tracking is optional; outputs below are set regardless.
                                        BookmarkTrackDataWithTitle(bookMarkId, "Item Created", $"ID: {createdItem.Id}");
                                        BookmarkTrackDataWithTitle(bookMarkId, "Item Data", resultJson);
                                    }

                                    // Set output values
                                    BookmarkSetValue(bookMarkId, ItemId, createdItem.Id);
                                    BookmarkSetValue(bookMarkId, ItemJson, resultJson);
                                    BookmarkSetValue(bookMarkId, Status, "Success");
                                }
                            }
                            catch (Exception ex)
                            {
                                // Only the message text is kept; the exception type and stack are
                                // not reported.
                                var errorMessage = ex.Message;
                                
                                // Enhanced error handling for common issues
                                if (ex.Message.Contains("Das System kann die angegebene Datei nicht finden") || 
                                    ex.Message.Contains("The system cannot find the file specified"))
                                {
                                    // The English and German system messages for a missing file
                                    // are both mapped to a message about the Bitwarden CLI.
                                    errorMessage = "Bitwarden CLI (bw.exe) not found. Please install Bitwarden CLI from https://bitwarden.com/download/ and ensure it's in your PATH.";
                                }
                                
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    BookmarkTrackDataWithTitle(bookMarkId, "Error", errorMessage);
                                }
                                
                                BookmarkSetValue(bookMarkId, Status, "Error");
                                // ItemJson doubles as the error channel, so callers must check
                                // Status before parsing it.
                                BookmarkSetValue(bookMarkId, ItemJson, errorMessage);
                                
                                // Both branches resume the bookmark once and the exception is not
                                // rethrown, so the workflow continues with Status set to Error.
                                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    ResumeBookmark(bookMarkId);
                                    return;
                                }
                            }

                            ResumeBookmark(bookMarkId);
                        });
                    }
                    catch (Exception exception)
                    {
                        // This catch only sees failures before the delegate is handed off, such as
                        // credential decryption or bookmark creation; with StopOnError not Yes
                        // they are dropped and no output is set.
                        if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                            throw exception;
                    }
                }
            }
        }
    }
}
