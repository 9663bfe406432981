/*
 * Defines a workflow activity that asks Azure Resource Manager to create a managed disk, then
 * reports whether that worked and the new disk's id. Execute reads the inputs and the connection
 * token on the workflow thread, creates a bookmark and hands the REST calls to a delegate passed
 * to BookmarkThread. That delegate looks up a location, sends a JSON body built by CreateContent,
 * fetches the id on success, writes Output and DiskId against the bookmark, and resumes it in a
 * finally block. The outputs are therefore filled in when the bookmark resumes, not when Execute
 * returns.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Net.Http.Headers;
using System.Net.Http;
using System.Threading;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureRM.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureRM.Interfaces;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Newtonsoft.Json;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Text;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureRM.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Create Disk- NOT WORKING YET")]
    [CustomDescription("Creates a new disk.")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure/Resource Manager")]
    [ShowInToolbox(false)]
    [Designer(typeof(Flowster.ActivityLibrary.Azure.Designers.CreateContainerDesigner))]

    public sealed class CreateDiskRM : RALVIDORActivityBase
    {
        /// <summary>
        /// Typed as object so that any workflow value can be bound here. Execute accepts it only if
        /// it is an AzureConnectionToken; null or any other type takes the error branch.
        /// </summary>
        [Category("Connection")]
        [RequiredArgument()]
        [DisplayName("Connection")]
        [Description("Windows Azure Connection. The Output from ConnectToAzureRM activity should be used as Input for this parameter.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Session { get; set; }

        [Category("Parameters")]
        [DisplayName("Disk Name")]
        [Description("Enter the name of the disk that should be created. E.g.: MyNewDisk")]
        [DefaultValue("")]
        [RequiredArgument()]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DiskName { get; set; }

        [Category("Parameters")]
        [RequiredArgument()]
        [DisplayName("Size")]
        [Description("Enter the size of disk(GB)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> GBSize { get; set; }

        [Category("Parameters")]
        [RequiredArgument()]
        [DisplayName("Resource Group")]
        [Description("Specifies the name of the existing resource group. E.g.: MyResourceGroupName")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ResourceGroup { get; set; }

        [Category("Parameters")]
        [RequiredArgument()]
        [DisplayName("VHD Url")]
        [Description("Enter VHD url e.g. https://storage-account.example/vhds/disk1.vhd")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VHDUrl { get; set; }

        /// <summary>
        /// Written at the end of the delegate's try block, after DiskId and tracking, or set to
        /// false in its catch block.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs 'True' if the disk was created successfully, otherwise it will return 'False'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        /// <summary>
        /// Holds the id from GetDiskId when CreateDisk returns true, and an empty string when it
        /// returns false or any step throws.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Disk ID")]
        [Description("Outputs the id of the new created disk.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> DiskId { get; set; }

        public CreateDiskRM()
		{

			#region Validation properties
			// Execute creates a bookmark, and Windows Workflow only lets an activity do that when
			// it reports that it can induce idle, which this flag is set for.
			_CanInduceIdle = true;
			#endregion
		}

        protected override void Execute(NativeActivityContext context)
        {
            try
            {
                // A plain string comparison against the enum name, so any other value, including
                // null, skips the activity without setting outputs.
                if (Enabled != YesNoEditor.YesNo.Yes.ToString())
                {
                    return;
                }

                AzureConnectionToken azureConnectionToken = null;
                // The as cast yields null both for an unbound session and for a value of another
                // type, so both cases reach the else branch.
                azureConnectionToken = Session.Get(context) as AzureConnectionToken;

                if (azureConnectionToken != null)
                {

                    // The arguments are read into locals here because the context is only valid
                    // during Execute and must not be used inside the delegate that runs later.
                    string diskName = DiskName.Get(context);
                    string resourceGroup = ResourceGroup.Get(context);
                    int gbSize = GBSize.Get(context);
                    string subscriptionId = azureConnectionToken.SubscriptionId;
                    string vhdUrl = VHDUrl.Get(context);

                    //create bookmark
                    string bookmarkId = CreateBookmark(context);

                    // Everything in this delegate reports back only through the bookmark id, since
                    // the context is no longer available to it.
                    BookmarkThread(context.WorkflowInstanceId, bookmarkId, new System.Threading.ThreadStart(() =>
                    {
                        try
                        {
                            // create the resource manager using the token
                            IAzureResourceManager armHandler = new AzureResourceManager(azureConnectionToken);

                            //Get disk location
                            String diskLocationUrl = "https://management.azure.com/subscriptions/" + subscriptionId + "/resourceGroups/" + resourceGroup + "/providers/Microsoft.Compute/disks/" + diskName + "?api-version=2020-12-01";
                            // For subscription sub1, group rg1 and disk disk1 the path is
                            // subscriptions/sub1/resourceGroups/rg1/providers/Microsoft.Compute/disks/disk1
                            // on the management endpoint, plus the api-version query. Result
                            // blocks this thread until the call ends, and a faulted task throws an
                            // AggregateException that the catch below handles.
                            string diskLocation = armHandler.GetDiskLocation(diskLocationUrl).Result;

                            //Disk properties
                            string diskSourceResourceId = "subscriptions/" + subscriptionId + "/resourceGroups/" + resourceGroup + "/providers/Microsoft.Compute/disks/" + diskName;

                            // Serialized as
                            // {"location":"...","properties":{"creationData":{"createOption":"Copy","sourceResourceId":"subscriptions/.../disks/disk1"}}}
                            // and sent as UTF-8 with the application/json media type.
                            var diskProperties = new StringContent(JsonConvert.SerializeObject(CreateContent(diskSourceResourceId, diskLocation)), Encoding.UTF8, "application/json");
                            String createDiskUrl = "https://management.azure.com/subscriptions/" + subscriptionId + "/resourceGroups/" + resourceGroup + "/providers/Microsoft.Compute/disks/" + diskName + "?api-version=2020-12-01";
                            // The same resource URL as the location lookup is used as the create
                            // target.
                            var result = armHandler.CreateDisk(diskProperties, createDiskUrl).Result;
                            if (result)
                            {
                                //get disk id
                                string getDiskIdUrl = "https://management.azure.com/subscriptions/" + subscriptionId + "/resourceGroups/" + resourceGroup + "/providers/Microsoft.Compute/disks/" + diskName + "?api-version=2020-12-01";
                                // The id lookup is only made when creation reports success;
                                // otherwise DiskId gets an empty string without another request.
                                string diskid = armHandler.GetDiskId(getDiskIdUrl).Result;
                                BookmarkSetValue(bookmarkId, this.DiskId, diskid);
                            }
                            else
                            {
                                BookmarkSetValue(bookmarkId, this.DiskId, "");
                            }

                            // Messages are only tracked when TrackOutputs is Yes; the result then
                            // selects the success or failure text.
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() & result)
                            {
                                BookmarkTrackData(bookmarkId, this.GetType().Name + " did execute successfully. The disk was successfully created!");
                            }
                            else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && !result)
                            {
                                BookmarkTrackData(bookmarkId, this.GetType().Name + " did NOT execute successfully. The disk was not created!");
                            }
                            // Output is set after the tracking calls, so a result of false still
                            // reaches the workflow as a value rather than an exception.
                            BookmarkSetValue(bookmarkId, this.Output, result);
                        }
                        catch (Exception ex)
                        {
                            // Any failure in the delegate, including the aggregated exceptions
                            // from Result, ends here; the full exception text is tracked only when
                            // TrackOutputs is Yes.
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                BookmarkTrackData(bookmarkId, string.Format("{0}: disk could not be created. Please check your input parameters! |Exception -> '{1}'", this.GetType().Name, ex.ToString()));
                            }
                            BookmarkSetValue(bookmarkId, this.Output, false);
                            BookmarkSetValue(bookmarkId, this.DiskId, "");
                        }
                        finally
                        {
                            // ResumeBookmark runs on success, on a false result and after an
                            // exception alike.
                            ResumeBookmark(bookmarkId);
                        }
                    }));

                }
                else
                {
                    // With no usable token no bookmark is created, no exception is thrown, and
                    // Output and DiskId stay unset.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Error", this.GetType().Name + " did NOT execute successfully. Token is not valid!", context);
                    }
                }

            }
            catch (Exception ex)
            {
                // Exceptions from the REST calls are caught inside the delegate, so this catch
                // only sees failures from reading arguments, creating the bookmark or starting the
                // delegate.
                ThrowException(context, ex, "Execute");
            }
        }

        /// <summary>
        /// For sourceResourceId
        /// "subscriptions/s/resourceGroups/g/providers/Microsoft.Compute/disks/d" and location
        /// "westeurope", Json.NET turns the nested dictionaries into one object with location at
        /// the top and creationData under properties. A null location is written as a JSON null.
        /// </summary>
        public Dictionary<string, object> CreateContent(string sourceResourceId, string location)
        {
            var CreationData = new Dictionary<string, string>
            {
                { "createOption", "Copy" },
                { "sourceResourceId", sourceResourceId }
            };

            var properties = new Dictionary<string, object>
            {
                { "creationData", CreationData }
            };

            return new Dictionary<string, object>
            {
                { "location", location },
                { "properties", properties }
            };
        }
    }

}
