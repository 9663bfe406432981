/*
 * Detaches one data disk from an Azure virtual machine as a workflow activity. Execute reads the
 * token and names, creates a bookmark, and hands BookmarkThread a delegate. The delegate fetches
 * the VM's current data disk list through AzureDisk.GetVMDataDisks. It then has CreateContent
 * rebuild that list with the chosen disk flagged toBeDetached, serializes it to JSON and sends it
 * with AzureDisk.DetachDisk to the VM's resource URI. Finally it records tracking text when
 * TrackOutputs is Yes, writes the success flag to Output, and resumes the bookmark in every case.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.Http;
using System.Text;
using RALVIDOR.Flowster.ActivityLibrary.Azure.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Classes;
using Newtonsoft.Json;
using Microsoft.WindowsAzure.Management.Compute.Models;

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Activities
{
    /// <summary>
    /// This Activity will detach a data disk from a VM.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [DisplayName("Remove Data Disk From VM")]
    [CustomDescriptionAttribute("Detaches a specified disk from a vm.")]
    [ActivityTreePathAttribute("Flowster Solutions/Cloud/Infrastructure/Azure/Disk")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(DeleteVMDataDiskDesigner))]
    public sealed class RemoveDataDiskFromVM : RALVIDORActivityBase
    {
        /// <summary>
        /// Marks the activity as able to go idle, which Execute relies on because it creates a
        /// bookmark and finishes later.
        /// </summary>
        public RemoveDataDiskFromVM()
        {
            _CanInduceIdle = true;
        }

        [Category("Connection")]
        [RequiredArgument]
        [DisplayName("Connection")]
        [Description("Windows Azure Connection. The Output from Connect To Azure activity should be used as Input for this parameter.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> Session { get; set; }

        /// <summary>
        /// Sent only as the top-level location field of the detach payload; it is not used to build
        /// either URL.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Location")]
        [Description("Specifies the location of the disk that you want to detach.")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Location { get; set; }

        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Resource Group")]
        [Description("Specifies the name of the existing resource group. E.g.: MyResourceGroupName")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ResourceGroup { get; set; }

        /// <summary>
        /// Used in both URLs, so the same VM is first read and then updated.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VM Name")]
        [Description("The name of the vm you want to detach the disk from.")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> VMName { get; set; }

        /// <summary>
        /// Matched exactly against each data disk's name entry in CreateContent; it does not appear
        /// in either URL.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Disk Name")]
        [Description("The name of the disk you want to detach.")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> DiskName { get; set; }

        /// <summary>
        /// Stays unset when the activity is disabled or the token is invalid, since neither path
        /// reaches BookmarkSetValue.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs 'True' if the disk was detached successfully, otherwise it will return 'False'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        /// <summary>
        /// Contains the code for the Activity
        /// </summary>
        /// <param name="context"></param>
        protected override void Execute(NativeActivityContext context)
        {
            // Any Enabled value other than Yes skips the whole activity, leaving Output untouched.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    AzureConnectionToken Token = null;

                    // A missing session and a session of another type both give null here and fall
                    // to the invalid-token branch.
                    Token = Session.Get(context) as AzureConnectionToken;

                    if (Token != null)
                    {
                        string diskName = DiskName.Get(context);
                        string location = Location.Get(context);
                        string vmName = VMName.Get(context);
                        string resourceGroup = ResourceGroup.Get(context);
                        // All argument values are captured before the bookmark is created, so the
                        // delegate needs nothing from the context.
                        string bookmarkId = CreateBookmark(context);

                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {
                            try
                            {
                                Cloud.Azure.Interfaces.IAzureDisk azureDisk = new AzureDisk(Token);
                                // The VM is read first because the payload built below carries the
                                // full data disk list, which must be fetched before it can be
                                // written back.
                                string urlGetVirtualMachineDisks = $"https://management.azure.com/subscriptions/{Token.SubscriptionId}/resourceGroups/{resourceGroup}/providers/Microsoft.Compute/virtualMachines/{vmName}?api-version=2021-07-01";
                                List<Dictionary<string, object>> dataDisks = azureDisk.GetVMDataDisks(urlGetVirtualMachineDisks).Result;

                                // Same VM resource URI as the read above, differing only in its
                                // api-version value.
                                string urlDetachVmDisk = $"https://management.azure.com/subscriptions/{Token.SubscriptionId}/resourceGroups/{resourceGroup}/providers/Microsoft.Compute/virtualMachines/{vmName}?api-version=2020-12-01";
                                // Example: disks named a and b with diskName b give location plus
                                // properties.storageProfile.dataDisks holding a unchanged and b
                                // with toBeDetached true.
                                StringContent content = new StringContent(JsonConvert.SerializeObject(CreateContent(location, dataDisks, diskName)), Encoding.UTF8, "application/json");

                                // Result blocks until the detach task finishes; a fault in either
                                // awaited call throws into the catch below, which reports false.
                                var success = azureDisk.DetachDisk(urlDetachVmDisk, content).Result;

                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && success)
                                {
                                    BookmarkTrackData(bookmarkId, $"{this.GetType().Name} did execute successfully. The disk was successfully detached!");
                                }
                                else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && !success)
                                {
                                    BookmarkTrackData(bookmarkId, $"{this.GetType().Name} did NOT execute successfully. The disk was not detached!");
                                }

                                // Output is written regardless of tracking; TrackOutputs only
                                // decides whether the messages above are recorded.
                                BookmarkSetValue(bookmarkId, Output, success);
                            }
                            catch (Exception ex)
                            {
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    BookmarkTrackData(bookmarkId, $"{this.GetType().Name}: disk could not be detached. Please check your input parameters! |Exception -> '{ex}'");
                                }

                                BookmarkSetValue(bookmarkId, Output, false);
                            }
                            finally
                            {
                                // Resuming in finally means the bookmark is resumed after success
                                // and failure alike, so the workflow does not stay waiting.
                                ResumeBookmark(bookmarkId);
                            }
                        });
                    }
                    else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // No bookmark exists on this path, so the activity completes without
                        // setting Output.
                        TrackData("Error", this.GetType().Name + " did NOT execute successfully. Token is not valid!", context);
                    }
                }
                catch (Exception ex)
                {
                    // Handles errors raised before the delegate is handed off; errors inside the
                    // delegate are handled by its own catch.
                    ThrowException(context, ex, "Execute");
                }
            }
        }

        /// <summary>
        /// Builds the request body as nested dictionaries that JsonConvert can serialize: location
        /// at the top, and properties.storageProfile.dataDisks holding every input disk in its
        /// original order. Each disk whose name equals diskNameToDetach gets toBeDetached set to
        /// true; if none match, the list is returned with no disk flagged, and an empty input gives
        /// an empty dataDisks list.
        /// </summary>
        public Dictionary<string, object> CreateContent(string theLocation, List<Dictionary<string, object>> dataDisks, string diskNameToDetach)
        {
            List<object> newDisks = new List<object>();
            for(int i=0; i < dataDisks.Count; i++)
            {
                var dataDisk = dataDisks[i];
                // Each disk dictionary needs a name key; Equals compares the stored value with the
                // string, so only an exact, case-sensitive match flags the disk.
                if (dataDisk["name"].Equals(diskNameToDetach))
                {
                    // The flag is written into the dictionary taken from dataDisks itself, so the
                    // caller's list is changed as well as the payload.
                    dataDisk["toBeDetached"] = true;
                }
                // Every disk is added, flagged or not, so the payload lists the VM's full set of
                // data disks.
                newDisks.Add(dataDisk);
            }
            var storageProfile = new Dictionary<string, object>()
            {
                { "dataDisks", newDisks }
            };
            var properties = new Dictionary<string, object>()
            {
                { "storageProfile", storageProfile }
            };
            var payload = new Dictionary<string, object>()
            {
                { "location", theLocation },
                { "properties", properties }
            };      
            return payload;
        }
    }
}
