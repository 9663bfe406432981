/*
 * Creates an Azure managed disk as a workflow step, either by copying an existing managed disk or
 * by importing a blob, through AzureDisk.CreateDisk against the Azure Resource Manager disks URL.
 * Execute first reads every input into locals and picks the source mode from the FromBlob and
 * DifferentSubscriptionId strings. It then builds the request body with CreateContentDisk or
 * CreateContentBlob. Next it creates a bookmark and hands the request to BookmarkThread as a
 * delegate. That delegate tracks the result, stores it in Output through BookmarkSetValue, and in
 * its finally block resumes the bookmark so the workflow can continue. The destination always
 * belongs to the connection token's subscription; only the source path can point to another
 * subscription.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.Text;
using System.Net.Http;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Interfaces;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using Newtonsoft.Json;

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Activities
{
    #region Attributes
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("Create Disk")]
    [CustomDescriptionAttribute("Create a managed disk from an existing managed disk in the same or different subscription or from a blob.")]
    [ActivityTreePathAttribute("Flowster Solutions/Cloud/Infrastructure/Azure/Disk")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.Azure.Designers.CreateContainerDesigner))]
    #endregion
    public sealed class CreateDiskV5: RALVIDORActivityBase
    {

        #region Constructor

        public CreateDiskV5()
            : base()
        {
            // The activity waits on a bookmark while the request runs, and Windows Workflow only
            // lets an activity create bookmarks when it can go idle.
            _CanInduceIdle = true;
            // Both mode switches default to the string False, which means a copy from a managed
            // disk in the connection's own subscription. Execute calls Equals on them, so they
            // must not be null.
            this.DifferentSubscriptionId = TrueFalseEditor.TrueFalse.False.ToString();
            this.FromBlob = TrueFalseEditor.TrueFalse.False.ToString();
        }

        #endregion

        #region Properties

        #region Common

        /// <summary>
        /// Cast to AzureConnectionToken with as; a value of another type, or null, leads to the
        /// invalid-token branch rather than to an exception.
        /// </summary>
        [Category("Connection")]
        [RequiredArgument]
        [DisplayName("Connection")]
        [Description("Windows Azure Connection. The Output from Connect To Azure activity should be used as Input for this parameter.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> Session { get; set; }

        #endregion Common

        #region Parameters

        /// <summary>
        /// A plain string set at design time, not an InArgument, so it cannot be bound to a
        /// workflow variable. True selects the Existing Blob Details inputs and False the Existing
        /// Disk Details inputs.
        /// </summary>
        [Category("Choose Copy Details")]
        [RequiredArgument]
        [DisplayName("From Blob?")]
        [Description("Enter true if the disk you want to copy is from a blob, else it will be from the the disk resource.")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        public string FromBlob { get; set; }

        [Category("Choose Copy Details")]
        [RequiredArgument]
        [DisplayName("Different Subscription ID?")]
        [Description("Enter true if the disk or blob you want to copy is from a different subscription, else it will be from the same.")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        public string DifferentSubscriptionId { get; set; }

        /// <summary>
        /// Read only when DifferentSubscriptionId is True. It then replaces the token's
        /// subscription in the source resource path, but not in the destination URL.
        /// </summary>
        [Category("Choose Copy Details")]
        [DisplayName("Source Subscription ID")]
        [Description("The subscription id of the disk or blob you want to copy (if it is a different one).")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.FileBrowserEditor), typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> SourceSubscriptionId { get; set; }

        [Category("Destination Disk Details")]
        [RequiredArgument]
        [DisplayName("Location")]
        [Description("Specifies the location of the disk that you want to create.")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Location { get; set; }

        [Category("Destination Disk Details")]
        [RequiredArgument]
        [DisplayName("Resource Group")]
        [Description("Specifies the name of the existing resource group. E.g.: MyResourceGroupName")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ResourceGroup { get; set; }

        [Category("Destination Disk Details")]
        [RequiredArgument]
        [DisplayName("Disk Name")]
        [Description("The name of the disk you want to create.")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.FileBrowserEditor), typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> DiskName { get; set; }

        /// <summary>
        /// This and Source Resource Group below are read only when FromBlob is False.
        /// </summary>
        [Category("Existing Disk Details")]
        [DisplayName("Source Disk Name")]
        [Description("The name of the disk you want to copy.")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.FileBrowserEditor), typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> SourceDiskName { get; set; }

        [Category("Existing Disk Details")]
        [DisplayName("Source Resource Group")]
        [Description("The name of the resource group of the disk you want to copy.")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.FileBrowserEditor), typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> SourceResourceGroupDisk { get; set; }

        /// <summary>
        /// This and the other Existing Blob Details inputs are read only when FromBlob is True. The
        /// storage account name is used both in the storage account ID and as the blob host name.
        /// </summary>
        [Category("Existing Blob Details")]
        [DisplayName("Source Resource Group")]
        [Description("The name of the resource group of the storage account of the blob you want to copy.")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.FileBrowserEditor), typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> SourceResourceGroupBlob { get; set; }

        [Category("Existing Blob Details")]
        [DisplayName("Source Storage Account")]
        [Description("The name of the storage account of the blob you want to copy.")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.FileBrowserEditor), typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> SourceStorageAccount { get; set; }

        [Category("Existing Blob Details")]
        [DisplayName("Source Blob Name")]
        [Description("The name of the blob you want to copy.")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.FileBrowserEditor), typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> SourceBlobName { get; set; }

        [Category("Existing Blob Details")]
        [DisplayName("Source Container Name")]
        [Description("The name of the container of the blob you want to copy.")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.FileBrowserEditor), typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> SourceContainerName { get; set; }

        #endregion Parameters

        #region Read-Only Output

        /// <summary>
        /// Set to true only when CreateDisk reports success, and to false when it reports failure
        /// or throws. It is not set when the token is invalid or the activity is disabled.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs 'True' if the disk was created successfully, otherwise it will return 'False'.")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        #endregion Output

        #endregion Properties

        #region Execute

        protected override void Execute(NativeActivityContext context)
        {

            // Do the actual work here
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Get the Azure connection info
                    AzureConnectionToken azureConnectionToken = null;
                    azureConnectionToken = Session.Get(context) as AzureConnectionToken;

                    if (azureConnectionToken != null)
                    {

                        // Get the activity input parameters
                        string diskName = DiskName.Get(context);
                        string location = Location.Get(context);
                        string resourceGroup = ResourceGroup.Get(context);
                        // Starts as the connection's subscription and is used only to build the
                        // source path; the destination URL reads the token's SubscriptionId
                        // directly.
                        string subscription = azureConnectionToken.SubscriptionId;

                        // Availlable when you create a disk from an existing disk
                        string differentSubscriptionId = DifferentSubscriptionId;
                        // An exact, case-sensitive comparison with the enum member's name, so only
                        // the string True switches to the source subscription.
                        if (differentSubscriptionId.Equals(TrueFalseEditor.TrueFalse.True.ToString()))
                        {
                            subscription = SourceSubscriptionId.Get(context);
                        }

                        // Availlable when you create a disk from disk
                        string sourceDiskName = null;

                        // Availlable when you create a disk from blob
                        string sourceBlobName = null;

                        string sourceResourceGroup = null;

                        string sourceContainerName = null;
                        string sourceStorageAccount = null;


                        // If FromBlob matches neither True nor False, neither branch replaces
                        // this, and the request body serializes as an empty JSON object {}.
                        Dictionary<string, object> diskObj = new Dictionary<string, object>();

                        string fromBlob = FromBlob;
                        if (fromBlob.Equals(TrueFalseEditor.TrueFalse.False.ToString()))
                        {
                            sourceDiskName = SourceDiskName.Get(context);
                            sourceResourceGroup = SourceResourceGroupDisk.Get(context);

                            // Example: subscription s1, group rg and disk d give
                            // subscriptions/s1/resourceGroups/rg/providers/Microsoft.Compute/disks/d.
                            string sourceResourceId = "subscriptions/" + subscription + "/resourceGroups/" + sourceResourceGroup + "/providers/Microsoft.Compute/disks/" + sourceDiskName;
                            diskObj = CreateContentDisk(location, sourceResourceId);

                        }
                        else if (fromBlob.Equals(TrueFalseEditor.TrueFalse.True.ToString()))
                        {
                            sourceBlobName = SourceBlobName.Get(context);
                            sourceContainerName = SourceContainerName.Get(context);
                            sourceResourceGroup = SourceResourceGroupBlob.Get(context);
                            sourceStorageAccount = SourceStorageAccount.Get(context);

                            string storageAccountId = "subscriptions/" + subscription + "/resourceGroups/" + sourceResourceGroup + "/providers/Microsoft.Storage/storageAccounts/" + sourceStorageAccount;
                            string sourceUri = "https://" + sourceStorageAccount + ".blob.core.windows.net/" + sourceContainerName + "/" + sourceBlobName;
                            diskObj = CreateContentBlob(location, storageAccountId, sourceUri);
                        }


                        // All inputs are already read into locals above because the delegate does
                        // not receive the execution context. The bookmark ID ties the delegate's
                        // tracking, output and resume calls back to this activity instance.
                        string bookmarkId = CreateBookmark(context);
                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {
                            try
                            {
                                // Created inside the delegate from the token captured above.
                                var azureDisk = (IAzureDisk)new AzureDisk(azureConnectionToken);

                                StringContent diskJson = new StringContent(JsonConvert.SerializeObject(diskObj), Encoding.UTF8, "application/json");

                                string url = "https://management.azure.com/subscriptions/" + azureConnectionToken.SubscriptionId + "/resourceGroups/" + resourceGroup + "/providers/Microsoft.Compute/disks/" + diskName +
                                    "?api-version=" + "2021-04-01";

                                // Result blocks until the task finishes. A faulted task throws an
                                // AggregateException, which the catch below turns into a false
                                // Output.
                                bool success = azureDisk.CreateDisk(url, diskJson).Result;

                                // Tracking messages are written only when TrackOutputs is Yes;
                                // Output is set either way.
                                if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && success)
                                    this.BookmarkTrackData(bookmarkId, this.GetType().Name + " did execute successfully. The disk was successfully created!");
                                else if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && !success)
                                    this.BookmarkTrackData(bookmarkId, this.GetType().Name + " did NOT execute successfully. The disk was not created!");

                                this.BookmarkSetValue(bookmarkId, Output, success);

                            }
                            catch (Exception ex)
                            {
                                // The exception's full ToString, including any inner exceptions,
                                // goes into the tracked message.
                                if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    this.BookmarkTrackData(bookmarkId, string.Format("{0}: disk could not be created. Please check your input parameters! |Exception -> '{1}'", this.GetType().Name, ex));


                                this.BookmarkSetValue(bookmarkId, Output, false);
                            }
                            finally
                            {
                                // Runs on success and on failure alike, so the bookmark created
                                // above is resumed and the workflow does not stay idle waiting for
                                // it.
                                this.ResumeBookmark(bookmarkId);
                            }
                        });
                    }
                    else
                    {
                        // No bookmark is created on this path, so the activity completes at once,
                        // without setting Output and without raising an error.
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            this.TrackData("Error", this.GetType().Name + " did NOT execute successfully. Token is not valid!", context);
                    }

                }
                catch (Exception ex)
                {
                    // Catches failures that happen before the delegate is handed off, such as
                    // reading inputs or a null FromBlob string. Errors inside the delegate are
                    // handled by its own catch.
                    this.ThrowException(context, ex, "Execute");
                }

            }

        }

        /// <summary>
        /// Builds the copy body as nested dictionaries, which Newtonsoft serializes to
        /// {"location":...,
        /// "properties":{"creationData":{"createOption":"Copy","sourceResourceId":...}}}. The
        /// location is the new disk's, taken from the Location input.
        /// </summary>
        public Dictionary<string, object> CreateContentDisk(string theLocation, string sourceResourceId)
        {
            Dictionary<string, string> creationData = new Dictionary<string, string>()
            {
                { "createOption", "Copy" },
                { "sourceResourceId", sourceResourceId }
            };

            Dictionary<string, object> propertiesDisk = new Dictionary<string, object>()
            {
                { "creationData", creationData }
            };

            Dictionary<string, object> returnDisk = new Dictionary<string, object>()
            {
                { "location", theLocation },
                { "properties", propertiesDisk }
            };

            return returnDisk;

        }

        /// <summary>
        /// Same shape as CreateContentDisk, but creationData holds createOption Import with the
        /// storage account ID and the blob URI instead of a source resource ID.
        /// </summary>
        public Dictionary<string, object> CreateContentBlob(string theLocation, string storageAccountId, string sourceUri)
        {

            Dictionary<string, string> creationData = new Dictionary<string, string>()
            {
                { "createOption", "Import" },
                { "storageAccountId", storageAccountId },
                { "sourceUri", sourceUri }
            };

            Dictionary<string, object> propertiesDisk = new Dictionary<string, object>()
            {
                { "creationData", creationData }
            };

            Dictionary<string, object> returnDisk = new Dictionary<string, object>()
            {
                { "location", theLocation },
                { "properties", propertiesDisk }
            };

            return returnDisk;

        }


        #endregion
    }
}
