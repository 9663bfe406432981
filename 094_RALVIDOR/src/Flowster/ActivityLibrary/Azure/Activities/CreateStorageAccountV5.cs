/*
 * Creates an Azure storage account by passing a management REST URL and a JSON body to
 * AzureStorage.CreateStorageAccount. Execute reads every argument from the context first. It then
 * creates a bookmark and hands the network work to a background thread through BookmarkThread, so
 * the workflow can go idle while the call runs. That thread reports back through the
 * bookmark-keyed helpers BookmarkTrackData and BookmarkSetValue, and always resumes the bookmark
 * in its finally block. CreateContent supplies the request body, in which only the location comes
 * from the arguments.
 */
using System;
using System.ComponentModel;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using RALVIDOR.Flowster.Common.ActivityLibrary;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Linq;
using System.Web;
using Microsoft.WindowsAzure.Management.Compute;
using RALVIDOR.Flowster.ActivityLibrary.Azure.Designers;
using Microsoft.WindowsAzure.Management;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Interfaces;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Classes;
using System.Net.Http;

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("Create Storage Account")]
    [CustomDescription("Creates a new storage account.")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure/Storage")]
    [ShowInToolbox(true)]
    [Designer(typeof(CreateStorageAccountDesigner))]
    public sealed class CreateStorageAccountV5 : RALVIDORActivityBase
    {
        public CreateStorageAccountV5()
        {
            // Allows the activity to go idle, which the bookmark created in Execute relies on
            // while the background thread runs.
            _CanInduceIdle = true;
        }

        /// <summary>
        /// Must hold an AzureConnectionToken; any other value is cast to null, and Execute then
        /// logs an invalid-token message instead of creating anything.
        /// </summary>
        [Category("Connection")]
        [RequiredArgument]
        [DisplayName("Connection")]
		[Description("Windows Azure Connection. The Output from Connect To Azure activity should be used as Input for this parameter.")]
		[Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Session { get; set; }

        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Location")]
        [Description("Specifies the location of the storage account that you want to create.")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Location { get; set; }

        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Resource Group")]
        [Description("Specifies the name of the existing resource group. E.g.: MyResourceGroupName")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ResourceGroup { get; set; }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Storage Account Name")]
        [Description("The name of the storage account you want to create.")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> StorageAccountName { get; set; }

        /// <summary>
        /// True only when CreateStorageAccount reports success; false on a false result or on any
        /// exception in the background thread; never set when the token is invalid.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs 'True' if the storage account was created successfully, otherwise it will return 'False'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    AzureConnectionToken sessionObject = null;
                    sessionObject = this.Session.Get<object>(context) as AzureConnectionToken;

                    // With no valid token, no bookmark is created, Output stays unset, and the
                    // error is logged only if TrackOutputs is Yes.
                    if (sessionObject != null)
                    {
                        // Argument values are read here, while the context is valid; the lambda
                        // below captures these locals instead of reading the arguments itself.
                        string storageAccountName = this.StorageAccountName.Get<string>(context);
                        string location = this.Location.Get<string>(context);
                        string resourceGroup = this.ResourceGroup.Get<string>(context);

                        Dictionary<string, object> content = CreateContent(location);

                        // The bookmark ID links the background work back to this activity
                        // instance: tracking, output and resumption all go through it.
                        string bookmarkId = CreateBookmark(context);
                        base.BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {
                            try
                            {
                                IAzureStorage _azureStorage = new AzureStorage(sessionObject);

                                // The dictionary from CreateContent is serialized to JSON with
                                // Newtonsoft and sent as a UTF-8 application/json body.
                                StringContent _content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(content), System.Text.
                                    Encoding.UTF8, "application/json");

                                // The subscription comes from the token, and the resource group
                                // and account name are inserted into the path as given.
                                string _url = $"https://management.azure.com/subscriptions/{sessionObject.SubscriptionId}/resourceGroups/{resourceGroup}/providers/Microsoft.Storage/storageAccounts/{storageAccountName}?api-version=2021-02-01";

                                // .Result blocks this background thread until the call completes;
                                // a failure surfaces as an exception caught just below, not as a
                                // false result.
                                bool _result = _azureStorage.CreateStorageAccount(_url, _content).Result;

                                // When TrackOutputs is not Yes, neither branch logs anything, but
                                // Output is still set below.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && _result)
                                {
                                    BookmarkTrackData(bookmarkId, $"{GetType().Name} did execute successfully. The storage account was successfully created!");
                                }
                                else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && !_result)
                                {
                                    BookmarkTrackData(bookmarkId, $"{GetType().Name} did NOT execute successfully. The storage account was not created!");
                                }

                                BookmarkSetValue(bookmarkId, Output, _result);
                            }
                            catch (Exception ex)
                            {
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    BookmarkTrackData(bookmarkId, $"{GetType().Name}: storage account could not be created. Please check your input parameters! |Exception -> '{ex.ToString()}'");
                                }

                                // Exceptions here are not rethrown, so StopOnError plays no part
                                // in failures inside the thread; the workflow sees only Output
                                // false.
                                BookmarkSetValue(bookmarkId, Output, false);
                            }
                            finally
                            {
                                // Runs on success and on failure alike, so the workflow waiting on
                                // the bookmark always resumes.
                                base.ResumeBookmark(bookmarkId);
                            }
                        });
                    }
                    else
                    {
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            this.TrackData("Error", this.GetType().Name + " did NOT execute successfully. Token is not valid!", context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches only errors raised before or while the thread is scheduled, such as
                    // when reading arguments; the handling itself lives in ThrowException.
                    ThrowException(context, ex, "Execute");
                }
            }
        }

        /// <summary>
        /// Builds the nested request body; it reads no instance state, so only theLocation changes
        /// between calls. Example: "westeurope" yields sku name Standard_GRS, kind Storage,
        /// location westeurope, the fixed properties and two fixed tags.
        /// </summary>
        public Dictionary<string, object> CreateContent(string theLocation)
        {
            Dictionary<string, string> sku = new Dictionary<string, string>
            {
                { "name", "Standard_GRS" }
            };

            Dictionary<string, object> keyPolicy = new Dictionary<string, object>
            {
                { "keyExpirationPeriodInDays", 20 }
            };

            // The SAS expiration period is passed as a literal string, with Log as the expiration
            // action.
            Dictionary<string, string> sasPolicy = new Dictionary<string, string>
            {
                { "sasExpirationPeriod", "1.15:59:59" },
                { "expirationAction", "Log" }
            };

            // Fixed account settings: the key and SAS policies above, hierarchical namespace off,
            // public blob access off, minimum TLS 1.2 and shared key access on.
            Dictionary<string, object> properties = new Dictionary<string, object>
            {
                { "keyPolicy", keyPolicy},
                { "sasPolicy", sasPolicy},
                { "isHnsEnabled", false},
                { "allowBlobPublicAccess", false},
                { "minimumTlsVersion", "TLS1_2"},
                { "allowSharedKeyAccess", true}
            };


            // Every account created here gets these same two tags.
            Dictionary<string, string> tags = new Dictionary<string, string>
            {
                { "key1", "value1" },
                { "key2", "value2" }
            };

            Dictionary<string, object> body = new Dictionary<string, object>
            {
                { "sku", sku },
                { "kind", "Storage" },
                { "location", theLocation },
                { "properties", properties },
                { "tags", tags },
            };


            return body;
        }
    }
}
