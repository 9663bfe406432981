/*
 * Regenerates one or both access keys of an Azure storage account by POSTing to the Azure Resource
 * Manager regenerateKey endpoint on a background thread, and returns the service's key dictionary.
 * Execute runs only when Enabled is Yes. It checks that Session is an AzureConnectionToken, reads
 * the account name and resource group on the workflow thread, creates a bookmark and passes a
 * lambda to BookmarkThread. The lambda maps KeyType to a key name, makes one or two regenerate
 * calls, tracks the result, stores it through BookmarkSetValue and calls ResumeBookmark in its
 * finally block. Exceptions before the thread is started go to ThrowException.
 */
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Interfaces;
using RALVIDOR.Flowster.ActivityLibrary.Azure.Designers;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Http;
using System.Text;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Newtonsoft.Json;

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Activities
{
    /// <summary>
    /// Shown in the toolbox under the Storage path and edited with its own designer.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.refresh_16x16.png")]
    [DisplayName("Regenerate Storage Account Key")]
    [CustomDescription("Regenerates the key(s) of a specified storage account.")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure/Storage")]
    [ShowInToolbox(true)]
    [Designer(typeof(RegenerateStorageAccountKeyDesigner))]
    public sealed class RegenerateStorageAccountKeyV5 : RALVIDORActivityBase
    {
        #region Input Parameters

        /// <summary>
        /// Must be an AzureConnectionToken; for any other value no request is made and Output stays
        /// unset.
        /// </summary>
        [Category("Connection")]
        [RequiredArgument] //Has to be defined
        [DisplayName("Connection")]
        [Description("Windows Azure Connection. The Output from Connect To Azure activity should be used as Input for this parameter.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Session { get; set; }

        /// <summary>
        /// A plain string fixed at design time, not a workflow argument. The lambda compares it
        /// literally: "Secondary" selects key2, "All" regenerates key1 and then key2, and every
        /// other value regenerates key1 alone.
        /// </summary>
        [Category("Parameters")] 
        [RequiredArgument]
        [DisplayName("Key Type")]
        [Description("Enter the key you want to regenerate. Choose between: Primary, Secondary, Both.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(AzureKeyTypeEditor), typeof(PropertyValueEditor))]
        public string KeyType { get; set; }

        /// <summary>
        /// Inserted verbatim into the request path, together with the storage account name.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument] 
        [DisplayName("Resource Group")]
        [Description("Enter the resource group of the storage account of which you want to regenerate the keys.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ResourceGroup { get; set; }

        /// <summary>
        /// Becomes the path segment after storageAccounts/ in the request URI.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Storage Account Name")]
        [Description("Enter the storage account name of which you want to regenerate the keys.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> StorageAccountName { get; set; }

        #endregion
        #region Output Parameters

        /// <summary>
        /// Receives the dictionary returned by the last regenerate call made.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Regenerated Keys")]
        [Description("Outputs returns both (regenerated) keys as a Dictionary<string, object>.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Dictionary<string,object>> Output { get; set; }

        #endregion

        public RegenerateStorageAccountKeyV5()
        {
            // Set because Execute finishes through a bookmark that a background thread resumes.
            _CanInduceIdle = true;
            // The default makes an unset KeyType regenerate key1.
            KeyType = "Primary";
        }

        /// <summary>
        /// Works in two parts like the disk listing activity: a synchronous part that validates the
        /// token and creates a bookmark, and a background lambda that sends the requests and
        /// resumes the bookmark.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Execute this activity only if it is enabled.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    AzureConnectionToken azureConnectionToken = null;
                    // "as" turns a session of the wrong type into null, which the check below
                    // catches instead of an exception.
                    azureConnectionToken = Session.Get(context) as AzureConnectionToken;

                    if (azureConnectionToken != null)
                    {
                        // Both names are read here, on the workflow thread, because the lambda
                        // uses only captured values and the bookmark ID.
                        string storageAccountName = StorageAccountName.Get(context);
                        string resourceGroup = ResourceGroup.Get(context);

                        // Defines the bookmark info for later callback by creating new bookmark. Bookmarks are triggered after activity has finished its execution.
                        var bookmarkId = CreateBookmark(context);

                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {
                            try 
                            {
                                // The storage client is created inside the lambda from the
                                // captured token, so it lives only for this execution.
                                IAzureStorage azureStorage = new AzureStorage(azureConnectionToken);
                            
                                // Convert KeyType to correct key name: key1 or key2
                                string keyType = "key1";

                                if (KeyType == "Secondary")
                                {
                                    keyType = "key2";
                                }
                            
                                // With the default KeyType the request body is {"keyName":"key1"},
                                // sent as UTF-8 JSON.
                                var content = new StringContent(JsonConvert.SerializeObject(new Dictionary<string, object>()
                                    {{"keyName", keyType}}), Encoding.UTF8, "application/json");
                                // The same URI serves both requests; only the body selects which
                                // key is regenerated.
                                var uri = "https://management.azure.com/subscriptions/" + azureConnectionToken.SubscriptionId + "/resourceGroups/" + resourceGroup + "/providers/Microsoft.Storage/storageAccounts/" + storageAccountName + "/regenerateKey?api-version=2021-04-01";
                                // .Result blocks the background thread until the POST completes; a
                                // faulted task throws here and ends in the catch below.
                                var dictionary = azureStorage.RegenerateKey(uri, content).Result;

                                // For "All" the first call has already regenerated key1, so this
                                // second call regenerates key2.
                                if (KeyType == "All")
                                {
                                    content = new StringContent(JsonConvert.SerializeObject(new Dictionary<string, object>()
                                        {{"keyName", "key2"}}), Encoding.UTF8, "application/json");
                                    // The second response replaces the first, so Output holds the
                                    // dictionary from after both keys were regenerated.
                                    dictionary = azureStorage.RegenerateKey(uri, content).Result;
                                }
                            
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    BookmarkTrackData(bookmarkId, GetType().Name + " did execute successfully.");
                                    // An empty dictionary is tracked as a failure message but is
                                    // still written to Output below.
                                    if (dictionary.Count == 0)
                                    {
                                        BookmarkTrackData(bookmarkId, "Something went wrong.");
                                    }
                                    else
                                    {
                                        // The pairs are joined one per line into a single tracked
                                        // entry.
                                        var sb = new StringBuilder();
                                        foreach (var keyValuePair in dictionary)
                                        {
                                            sb.Append(keyValuePair.Key + ": " + keyValuePair.Value + "\n");
                                        }
                                        BookmarkTrackData(bookmarkId, sb.ToString());
                                    }
                                }
                                // Passed through the bookmark because the context is not used on
                                // this thread.
                                BookmarkSetValue(bookmarkId, Output, dictionary); 
                            }
                            catch (Exception ex)
                            {
                                // Track any possible activity error.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    // Includes the full exception ToString and runs only when
                                    // TrackOutputs is Yes.
                                    BookmarkTrackData(bookmarkId, string.Format("{0}: key(s) could not be regenerated. Please check your input parameters! |Exception -> '{1}'",
                                        GetType().Name, ex));
                                }
                                BookmarkSetValue(bookmarkId, Output, false);
                            }
                            finally
                            {
                                // Runs after both success and failure, so the bookmark is resumed
                                // whatever the outcome.
                                ResumeBookmark(bookmarkId);
                            }
                        });
                    }
                    else
                    {
                        // No bookmark is created on this path, so the activity completes with
                        // Output unset.
                        if(TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) TrackData("Error", GetType().Name + " did NOT execute successfully. Key is not valid!", context);
                    }
                }
                catch (Exception ex)
                {
                    // Handles exceptions from the synchronous part, such as reading arguments or
                    // creating the bookmark.
                    ThrowException(context, ex, "Execute");
                }
            }
        }
    }
}
