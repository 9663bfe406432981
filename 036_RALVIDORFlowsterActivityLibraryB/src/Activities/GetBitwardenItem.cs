/*
 * Defines a workflow activity that logs into a Bitwarden server and returns either one item looked
 * up by ID or the items matched by a search term. The result is returned as indented JSON, with a
 * count and a status string. Execute reads all arguments on the workflow thread and decrypts the
 * stored secrets with TripleDES using a key from Globals. It then creates a bookmark and hands the
 * network work to a delegate run through BookmarkThread. That delegate reports back only through
 * BookmarkSetValue and BookmarkTrackDataWithTitle keyed by the bookmark ID, and ends by calling
 * ResumeBookmark.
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
    /// <summary>
    /// Outputs of this activity are written from the bookmark delegate through BookmarkSetValue,
    /// not through the NativeActivityContext.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.bitwarden.png")]
    [DisplayName("Get Bitwarden Item")]
    [CustomDescriptionAttribute("Retrieves a stored item from Bitwarden vault")]
    [ActivityTreePathAttribute("Flowster Solutions/Security/Key Vault/Bitwarden")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(GetBitwardenItemDesigner))]

    public class GetBitwardenItem : RALVIDORActivityBase
    {
        #region Inputs 

        #region Authentication

        /// <summary>
        /// When this evaluates to null, Execute substitutes the vault.bitwarden.com address; an
        /// empty string is not null and is passed to BitwardenClient unchanged.
        /// </summary>
        [Category("Authentication")]
        [DisplayName("Server URL")]
        [Description("Bitwarden server URL (default: https://vault.bitwarden.com)")]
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
        /// A plain string stored with the activity definition, holding TripleDES-encrypted text; it
        /// is used only when PasswordBinding evaluates to null or empty.
        /// </summary>
        [Category("Authentication")]
        [DisplayName("Password")]
        [Description("Bitwarden account password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// Must hold text encrypted with the same TripleDES key as Password; when non-empty it
        /// takes precedence over Password.
        /// </summary>
        [Category("Authentication")]
        [DisplayName("Password Binding")]
        [Description("Variable containing encrypted password")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// Passed to LoginAsync as is, without decryption, unlike ClientSecret.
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

        #region Search Parameters

        /// <summary>
        /// A non-empty value wins, and SearchTerm is then ignored entirely.
        /// </summary>
        [Category("Search")]
        [DisplayName("Item ID")]
        [Description("Specific item ID to retrieve (optional, takes precedence over search)")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ItemId { get; set; }

        /// <summary>
        /// Used only when ItemId is empty, and passed to GetItemsAsync unchanged, null included.
        /// </summary>
        [Category("Search")]
        [DisplayName("Search Term")]
        [Description("Search term to find items by name (optional)")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SearchTerm { get; set; }

        #endregion

        #endregion

        #region Outputs (Read-Only)

        /// <summary>
        /// On failure this receives the exception message instead of JSON, so read Status before
        /// parsing it.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Item JSON")]
        [Description("Retrieved item(s) in JSON format")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> ItemJson { get; set; }

        /// <summary>
        /// Set to 1 for an ID lookup and to the list size for a search; left unset when an error
        /// occurs.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Item Count")]
        [Description("Number of items found")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> ItemCount { get; set; }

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

        public GetBitwardenItem()
        {
            // Set because Execute waits on a bookmark, so the workflow has to be allowed to go
            // idle while the delegate runs.
            _CanInduceIdle = true;
        }

        #endregion

        #region Execution

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is a string compared with the enum name "Yes"; any other value makes Execute
            // do nothing, so no output is set.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Get input values
                    string serverUrl = ServerUrl.Get(context) ?? "https://vault.bitwarden.com";
                    // Every argument is evaluated here, because the context is valid only during
                    // this call; the delegate captures these locals instead.
                    string email = Email.Get(context);
                    string passwordBinding = PasswordBinding.Get(context);
                    string clientId = ClientId.Get(context);
                    string itemId = ItemId.Get(context);
                    string searchTerm = SearchTerm.Get(context);
                    
                    // Precedence: a non-empty binding wins over the Password property; if both are
                    // empty, null goes to LoginAsync.
                    string password = null;
                    if (!string.IsNullOrEmpty(passwordBinding))
                    {
                        // A decryption failure here is thrown before any bookmark exists, so it
                        // reaches the outer catch.
                        password = Decrypt.TripleDES(passwordBinding, Globals.GetString(Globals.lsb));
                    }
                    else if (!string.IsNullOrEmpty(Password))
                    {
                        password = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    
                    string clientSecret = null;
                    if (!string.IsNullOrEmpty(ClientSecret))
                    {
                        // ClientSecret is decrypted with the same Globals key as the password.
                        clientSecret = Decrypt.TripleDES(ClientSecret, Globals.GetString(Globals.lsb));
                    }

                    // Create bookmark for async operation
                    string bookmarkId = CreateBookmark(context);
                    // The delegate below does the network work for this bookmark; results reach
                    // the workflow only through the Bookmark calls using bookmarkId.
                    BookmarkThread(context.WorkflowInstanceId, bookmarkId, new ThreadStart(async () =>
                    {
                        // Login, lookup and serialization failures all land in the catch below and
                        // are reported through Status and ItemJson.
                        try
                        {
                            // The client is disposed only after the outputs have been set.
                            using (var client = new BitwardenClient(serverUrl))
                            {
                                // Login to Bitwarden
                                await client.LoginAsync(email, password, clientId, clientSecret);

                                string resultJson;
                                int count;

                                if (!string.IsNullOrEmpty(itemId))
                                {
                                    // Get specific item by ID
                                    var item = await client.GetItemAsync(itemId);
                                    resultJson = JsonConvert.SerializeObject(item, Formatting.Indented);
                                    // The count is fixed at 1 without inspecting what GetItemAsync
                                    // returned.
                                    count = 1;
                                }
                                else
                                {
                                    // Search for items
                                    var items = await client.GetItemsAsync(searchTerm);
                                    resultJson = JsonConvert.SerializeObject(items, Formatting.Indented);
                                    count = items.Count;
                                }

                                // Track Outputs
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    // Example title value: three matches give "3 item(s) found".
                                    BookmarkTrackDataWithTitle(bookmarkId, "Items Retrieved", $"{count} item(s) found");
                                    BookmarkTrackDataWithTitle(bookmarkId, "Item Data", resultJson);
                                }

                                // Set Outputs
                                BookmarkSetValue(bookmarkId, ItemJson, resultJson);
                                BookmarkSetValue(bookmarkId, ItemCount, count);
                                BookmarkSetValue(bookmarkId, Status, "Success");
                            }
                        }
                        catch (Exception ex)
                        {
                            // Only the message is kept; the exception itself goes no further than
                            // this catch.
                            var exMsg = ex.Message;

                            // Track Outputs
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                BookmarkTrackDataWithTitle(bookmarkId, "Error", exMsg);
                            }

                            // Set Outputs
                            BookmarkSetValue(bookmarkId, Status, "Error");
                            // ItemJson carries the error text here, and ItemCount keeps whatever
                            // value it had.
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
                    // Covers failures before the delegate starts, such as decryption; when
                    // StopOnError is not Yes they are swallowed, and no outputs are set.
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
