/*
 * Attaches an existing managed disk to an Azure virtual machine as a workflow activity. Execute
 * reads the token and arguments and builds the disk's resource id. It then creates a bookmark and
 * hands BookmarkThread a callback that fetches the VM's current data disks through
 * AzureDisk.GetVMDataDisks. CreateContent takes that list, appends the new disk at the next
 * free-by-order LUN and returns a body containing the whole list. AttachDisk sends this body,
 * Output receives the result, and the bookmark is resumed in every case. Nothing runs unless
 * Enabled is "Yes".
 */
using RALVIDOR.Flowster.ActivityLibrary.Azure.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Interfaces;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Newtonsoft.Json;
using System;
using System.Activities;
using System.Activities.Presentation.Metadata;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using PropertyEditing = System.Activities.Presentation.PropertyEditing;

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Activities
{
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Add VM Data Disk")]
    [CustomDescription("Attaches a specified disk to a vm.")]
    [ActivityTreePath(@"Flowster Solutions/Cloud/Infrastructure/Azure/Disk")]
    [ShowInToolbox(true)]
    [Designer(typeof(AddVMDataDiskDesigner))]
    public sealed class AddVMDataDiskV5 : RALVIDORActivityBase
    {
        #region Parameters

        /// <summary>
        /// The value is cast with "as" to AzureConnectionToken, so any other type, or null, is only
        /// reported through tracking.
        /// </summary>
        [Category("Connection")]
        [RequiredArgument]
        [DisplayName("Connection")]
        [Description("Windows Azure Connection. The Output from Connect To Azure activity should be used as Input for this parameter.")]

        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> Session { get; set; }

        /// <summary>
        /// This is used only as the "location" field of the VM update body, not to find the disk.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Location")]
        [Description("Specifies the location of the disk that you want to detach.")]

        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Location { get; set; }

        /// <summary>
        /// The resource group is used both in the disk id and in both VM URIs. The disk and the VM
        /// must therefore share this group.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Resource Group")]
        [Description("Specifies the name of the existing resource group. E.g.: MyResourceGroupName")]

        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ResourceGroup { get; set; }

        /// <summary>
        /// The VM name is the last path segment of both the read URI and the update URI.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VM Name")]
        [Description("The name of the vm you want to attach the disk to.")]

        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> VMName { get; set; }

        /// <summary>
        /// Only this name is combined into the disk's resource id. The disk must already exist in
        /// the subscription and resource group.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Disk Name")]
        [Description("The name of the disk you want to attach.")]

        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> DiskName { get; set; }

        #region Output / Bookmark Parameters

        /// <summary>
        /// Output is true only when AttachDisk reports success. It is false after any exception in
        /// the callback, and it is unset when the token is missing or the activity is disabled.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs 'True' if the disk was detached successfully, otherwise it will return 'False'.")]

        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(PropertyEditing.DialogPropertyValueEditor))]

        public OutArgument<bool> Output { get; set; }

        #endregion Output / Bookmark Parameters

        #endregion Parameters

        public AddVMDataDiskV5() : base()
        {
            // Lets the activity go idle while the bookmark created in Execute is pending.
            _CanInduceIdle = true;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as a string against "Yes". Any other value does nothing.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //1. Get arguments

                    AzureConnectionToken azConnToken = null;
                    azConnToken = Session.Get(context) as AzureConnectionToken;

                    //2. Attach the disk to the vm.

                    if (azConnToken != null)
                    {
                        string theDiskName = DiskName.Get(context);
                        string theLocation = Location.Get(context);
                        string theVMName = VMName.Get(context);
                        string theResourceGroupName = ResourceGroup.Get(context);

                        // Builds the ARM resource id, for example
                        // /subscriptions/{sub}/resourceGroups/rg1/providers/Microsoft.Compute/disks/disk1.
                        // It is passed to CreateContent as managedDisk.id.
                        string diskId = @"/subscriptions/" + azConnToken.SubscriptionId + @"/resourceGroups/" + theResourceGroupName + @"/providers/Microsoft.Compute/disks/" + theDiskName + @"";

                        //create Bookmark
                        string bookmarkId = CreateBookmark(context);
                        // The callback captures the arguments read above and reports back only
                        // through the bookmark helpers.
                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {
                            try
                            {
                                IAzureDisk azureDisk = new AzureDisk(azConnToken);
                                string theVMUri = @"https://management.azure.com/subscriptions/" + azConnToken.SubscriptionId + @"/resourceGroups/" + theResourceGroupName + @"/providers/Microsoft.Compute/virtualMachines/" + theVMName + @"?api-version=2021-07-01";
                                // Reads the VM with api-version 2021-07-01 and blocks on .Result.
                                // The existing data disks are needed so that the update keeps them
                                // and a LUN can be chosen.
                                var result = azureDisk.GetVMDataDisks(theVMUri).Result;

                                // The update goes to the same VM resource but with api-version
                                // 2020-12-01.
                                string theUri = @"https://management.azure.com/subscriptions/" + azConnToken.SubscriptionId + @"/resourceGroups/" + theResourceGroupName + @"/providers/Microsoft.Compute/virtualMachines/" + theVMName + @"?api-version=2020-12-01";
                                // The body carries every existing data disk plus the new one, so
                                // the update restates the full data disk list.
                                var content = new StringContent(JsonConvert.SerializeObject(CreateContent(theLocation, result, diskId)), Encoding.UTF8, "application/json");

                                bool success = azureDisk.AttachDisk(theUri, content).Result;

                                // Tracking only happens when TrackOutputs is "Yes". Output is
                                // written either way.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && success) { BookmarkTrackData(bookmarkId, this.GetType().Name + @" did execute successfully. The disk was successfully attached!"); }
                                else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && !success) { BookmarkTrackData(bookmarkId, this.GetType().Name + @" did NOT execute successfully. The disk was not attached!"); }
                                BookmarkSetValue(bookmarkId, Output, success);
                            }
                            catch (Exception exc)
                            {
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    // The message embeds the full exception text, which covers
                                    // failures in GetVMDataDisks, CreateContent and AttachDisk
                                    // alike.
                                    BookmarkTrackData(bookmarkId, string.Format("{0}: disk could not be attached. Please check your input parameters! |Exception -> '{1}'", this.GetType().Name, exc));
                                }
                                BookmarkSetValue(bookmarkId, Output, false);
                            }
                            finally
                            {
                                // Resuming in finally releases the workflow after success and
                                // failure.
                                ResumeBookmark(bookmarkId);
                            }

                        });
                    }
                    else
                    {
                        // When the token is missing, no bookmark or exception is produced, only an
                        // optional tracking record.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData(@"Error", this.GetType().Name + @" did NOT execute successfully. Token is not valid!", context);
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Hands the exception to the base class, labelled with the method name
                    // "Execute".
                    ThrowException(context, exc, MethodBase.GetCurrentMethod().Name);
                }
            }
        }

        #region Methods

        /// <summary>
        /// Copies each existing disk entry unchanged and records its LUN. Each entry needs a "lun"
        /// key holding a boxed int, because the cast unboxes it directly. A null list makes the
        /// foreach throw, which the callback's catch turns into Output = false.
        /// </summary>
        public Dictionary<string, object> CreateContent(string theLocation, List<Dictionary<string, object>> dataDisks, string diskId)
        {
            List<object> allDataDisks = new List<object>();
            List<int> luns = new List<int>();

            foreach (var curDataDisk in dataDisks)
            {
                luns.Add((int)curDataDisk["lun"]);
                allDataDisks.Add(curDataDisk);
            }

            // After sorting, LastOrDefault returns the highest LUN, and the new disk gets that
            // value plus one. For example, LUNs 0, 2 and 1 sort to [0,1,2], giving LUN 3. An empty
            // list yields 0 + 1 = 1, so LUN 0 is never picked, and gaps such as a free 1 beside 0
            // and 2 are not reused.
            luns.Sort();
            //id = /subscriptions/{subscription-id}/resourceGroups/myResourceGroup/providers/Microsoft.Compute/disks/{diskName}
            Dictionary<string, string> managedDisk = new Dictionary<string, string>()
            {
                { "id",  diskId }
            };

            // "Attach" with a managedDisk id tells Azure to attach the existing disk named by
            // diskId rather than create a new one.
            Dictionary<string, object> addDataDisk = new Dictionary<string, object>()
            {
                { "createOption", "Attach" },
                { "lun", luns.LastOrDefault() + 1 },
                { "managedDisk", managedDisk }
            };

            // The new entry is appended after the copied entries, so the existing disks stay first
            // in the list.
            allDataDisks.Add(addDataDisk);

            Dictionary<string, object> storageProfile = new Dictionary<string, object>()
            {
                {  "dataDisks", allDataDisks }
            };

            Dictionary<string, object> properties = new Dictionary<string, object>()
            {
                { "storageProfile", storageProfile }
            };

            // The result nests as location plus properties.storageProfile.dataDisks, matching the
            // VM resource body that Execute serializes.
            Dictionary<string, object> contentDictionary = new Dictionary<string, object>()
            {
                { "location", theLocation },
                { "properties", properties }
            };

            return contentDictionary;
        }

        #endregion Methods
    }
}
