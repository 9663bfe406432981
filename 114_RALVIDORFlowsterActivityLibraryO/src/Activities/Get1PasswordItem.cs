/*
 * A workflow activity that signs in through the 1Password command-line tool and returns one item
 * as indented JSON, along with a status string. Execute reads the arguments and decrypts the
 * stored password and secret key on the workflow thread. It then creates a bookmark and hands the
 * CLI work to BookmarkThread, so the workflow can go idle while the child process runs. The
 * background code sets outputs and tracking data only through the bookmark id, and it finishes by
 * resuming that bookmark.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Threading;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.OnePassword.Classes;
using RALVIDOR.Flowster.ActivityLibrary.OnePassword.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Newtonsoft.Json;

namespace RALVIDOR.Flowster.ActivityLibrary.OnePassword.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.onepassword.png")]
    [DisplayName("Get 1Password Item")]
    [CustomDescription("Retrieves an item from 1Password vault")]
    [ActivityTreePath("Flowster Solutions/Security/Key Vault/1Password")]
    [ShowInToolbox(true)]
    [Designer(typeof(Get1PasswordItemDesigner))]
    public class Get1PasswordItem : RALVIDORActivityBase
    {
        /// <summary>
        /// Optional: when this is empty, sign-in adds no --account flag to the command line.
        /// </summary>
        [Category("Authentication"), DisplayName("Account"), Description("1Password account (optional)")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Account { get; set; }

        [RequiredArgument]
        [Category("Authentication"), DisplayName("Email"), Description("1Password account email")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Email { get; set; }

        /// <summary>
        /// Holds an encrypted value that Execute decrypts with TripleDES. When it is empty, no
        /// password line is written to the sign-in process, and no secret key line is written
        /// either, because stdin lines are only sent in order.
        /// </summary>
        [Category("Authentication"), DisplayName("Password"), Description("1Password master password")]
        [Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// Encrypted like Password. When empty it becomes null, and sign-in then sends only the
        /// email and password lines.
        /// </summary>
        [Category("Authentication"), DisplayName("Secret Key"), Description("1Password secret key")]
        [Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string SecretKey { get; set; }

        [RequiredArgument]
        [Category("Parameters"), DisplayName("Item Name"), Description("Name of the item to retrieve")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ItemName { get; set; }

        /// <summary>
        /// Receives the item JSON on success but the error message on failure, so read Status
        /// before parsing this value.
        /// </summary>
        [Category("Read-Only Output"), DisplayName("Item JSON"), Description("Retrieved item in JSON format")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> ItemJson { get; set; }

        [Category("Read-Only Output"), DisplayName("Status"), Description("Operation status")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Status { get; set; }

        public Get1PasswordItem()
        {
            // Lets the workflow go idle while the bookmark waits for the background thread to
            // resume it.
            _CanInduceIdle = true;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Any Enabled value other than the text of YesNo.Yes skips the activity and leaves
            // both outputs unset.
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
                return;

            try
            {
                var account = Account.Get(context);
                var email = Email.Get(context);
                var itemName = ItemName.Get(context);
                // An empty property yields null instead of being decrypted. Both secrets are
                // decrypted with the key built from Globals.lsb.
                var password = !string.IsNullOrEmpty(Password) ? Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb)) : null;
                var secretKey = !string.IsNullOrEmpty(SecretKey) ? Decrypt.TripleDES(SecretKey, Globals.GetString(Globals.lsb)) : null;

                // Every value set, every tracking call and the final resume inside the thread
                // refer to this id, not to the context.
                var asyncBookmarkId = CreateBookmark(context);

                // ThreadStart returns void, so this async lambda runs as async void. The thread's
                // method returns at the first pending await and the rest runs as continuations, so
                // the inner catch must handle every failure.
                BookmarkThread(context.WorkflowInstanceId, asyncBookmarkId, new ThreadStart(async () =>
                {
                    try
                    {
                        var client = new OnePasswordClient("op", account);
                        // Sign-in has to finish first, because it stores the session token that
                        // GetItemAsync passes to the child process.
                        await client.SignInAsync(email, password, secretKey);
                        
                        var item = await client.GetItemAsync(itemName);
                        var itemJson = JsonConvert.SerializeObject(item, Formatting.Indented);

                        // TrackOutputs controls tracking only; the outputs below are set either
                        // way.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            BookmarkTrackDataWithTitle(asyncBookmarkId, "Item Retrieved", $"Item '{itemName}' retrieved successfully");
                            BookmarkTrackDataWithTitle(asyncBookmarkId, "Item Data", itemJson);
                        }

                        BookmarkSetValue(asyncBookmarkId, ItemJson, itemJson);
                        BookmarkSetValue(asyncBookmarkId, Status, "Success");
                    }
                    catch (Exception ex)
                    {
                        var errorMessage = ex.Message;
                        // Matches the German and English system text shown when the executable
                        // cannot be found, and replaces it with an install hint.
                        if (ex.Message.Contains("Das System kann die angegebene Datei nicht finden") || ex.Message.Contains("The system cannot find the file specified"))
                        {
                            errorMessage = "1Password CLI (op.exe) not found. Please install 1Password CLI from https://1password.com/downloads/command-line/";
                        }

                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            BookmarkTrackDataWithTitle(asyncBookmarkId, "Error", errorMessage);
                        }

                        // On failure, Status is "Error" and ItemJson carries the message text
                        // instead of JSON.
                        BookmarkSetValue(asyncBookmarkId, Status, "Error");
                        BookmarkSetValue(asyncBookmarkId, ItemJson, errorMessage);

                        // Both this branch and the fall-through end in a single ResumeBookmark, so
                        // the bookmark is resumed whether StopOnError is set or not.
                        if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        {
                            ResumeBookmark(asyncBookmarkId);
                            return;
                        }
                    }

                    ResumeBookmark(asyncBookmarkId);
                }));
            }
            catch (Exception ex)
            {
                // Covers only the work done before the thread starts: argument reads, decryption
                // and bookmark creation. The error is rethrown only when StopOnError is Yes;
                // otherwise it is swallowed and the outputs stay unset.
                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    throw ex;
            }
        }
    }
}
