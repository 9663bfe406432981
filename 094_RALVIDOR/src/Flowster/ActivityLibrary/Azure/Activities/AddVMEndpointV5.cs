/*
 * Registers a workflow activity that links an Azure managed disk to a disk access resource.
 * Execute reads the connection token and the names, then builds the disk access resource id, which
 * may sit in a different resource group from the disk, and a small body via CreateContent. It then
 * creates a bookmark. Inside the delegate given to BookmarkThread, an AzureDisk sends the body to
 * the disk's Microsoft.Compute endpoint through AddDiskAccess, records the boolean outcome in
 * Output, and resumes the bookmark in a finally block.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Newtonsoft.Json;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Http;
using System.Text;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Interfaces;

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Activities
{
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure/Disk")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.Azure.Designers.AddVMEndpointDesigner))]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Add VM Endpoint")]
    [CustomDescription("Adds a private endpoint (disk access) to a disk of a vm.")]

    [ShowInToolbox(true)]
    public sealed class AddVMEndpointV5 : RALVIDORActivityBase
    {
        [Category("Connection")]
        [RequiredArgument]
        [DisplayName("Connection")]
        [Description("Windows Azure Connection. The Output from Connect To Azure activity should be used as Input for this parameter.")]
        [Browsable(true)]
        [ShowDropDown(true)] // can be used if ComboEndArgs editor is used
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Session { get; set; }

        /// <summary>
        /// ResourceGroup locates the disk being changed, while AccessResourceGroup only feeds the
        /// disk access id. The two may name the same group.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Resource Group")]
        [Description("Specifies the name of the included resource group. E.g.: MyResourceGroupName")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ResourceGroup { get; set; }

        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Disk Access Resource Group")]
        [Description("Specifies the name of the resource group of the disk access. E.g.: MyResourceGroupName")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> AccessResourceGroup { get; set; }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Disk Name")]
        [Description("The name of the disk you want to add the disk access to.")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyEditorTemplate))]
        [Browsable(true)]
        public InArgument<string> DiskName { get; set; }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Disk Access")]
        [Description("The name of the disk access you want to add to the disk.")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyEditorTemplate))]
        [Browsable(true)]
        public InArgument<string> DiskAccess { get; set; }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Location")]
        [Description("The location of the disk you want to add the disk access to.")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyEditorTemplate))]
        [Browsable(true)]
        public InArgument<string> Location { get; set; }

        /// <summary>
        /// Set to the boolean from AddDiskAccess, or to false when the call throws. It is left
        /// unset when the token is missing.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs 'True' if the disk access was added successfully to the disk, otherwise it will return 'False'.")]
        [ShowDropDown(true)] // can be used if ComboEndArgs editor is used
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        /// <summary>
        /// _CanInduceIdle is set because Execute creates a bookmark, which Windows Workflow only
        /// allows in activities that can go idle.
        /// </summary>
        public AddVMEndpointV5() : base()
        {
            _CanInduceIdle = true;
        }

        /// <summary>
        /// Nothing runs unless Enabled equals "Yes". Every argument is read from the context before
        /// the bookmark is created, and the delegate uses only captured locals.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
                if (Enabled == YesNoEditor.YesNo.Yes.ToString())
                {
                    try
                    {
                        AzureConnectionToken azureConnectionToken = null;
                        // A null Session, or a value that is not an AzureConnectionToken, casts to
                        // null and leads to the "Token is not valid" branch.
                        azureConnectionToken = Session.Get(context) as AzureConnectionToken;

                        if (azureConnectionToken != null)
                        {
                            var diskName = DiskName.Get(context);
                            var theLocation = Location.Get(context);
                            var diskAccess = DiskAccess.Get(context); //The name of the disk access you want to add to the disk.
                            var resourceGroup = ResourceGroup.Get(context);
                            var accessResourceGroup = AccessResourceGroup.Get(context);

                            // This is a resource id path, not a URL. With subscription S, group
                            // rg-access and disk access da1, it reads
                            // /subscriptions/S/resourceGroups/rg-access/providers/Microsoft.Compute/diskAccesses/da1.
                            var diskAccessId = $"/subscriptions/{azureConnectionToken.SubscriptionId}/resourceGroups/{accessResourceGroup}/providers/Microsoft.Compute/diskAccesses/{diskAccess}";

                            // Produces {"location": Location, "properties": {"diskAccessId": id}}
                            // once, here. JSON serialization happens inside the delegate.
                            var content = CreateContent(theLocation, diskAccessId);

                            string bookmarkId = CreateBookmark(context);

                            BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                            {
                                try
                                {
                                    IAzureDisk ad = new AzureDisk(azureConnectionToken);

                                    var theContent = new StringContent(JsonConvert.SerializeObject(content), Encoding.UTF8, "application/json");
                                    // The request targets the disk in ResourceGroup, not anything
                                    // in AccessResourceGroup. The disk access is referenced only
                                    // through the id in the body.
                                    var uri = $"https://management.azure.com/subscriptions/{azureConnectionToken.SubscriptionId}/resourceGroups/{resourceGroup}/providers/Microsoft.Compute/disks/{diskName}?api-version=2021-04-01";

                                    // .Result waits for the call. A faulted task throws an
                                    // AggregateException, which goes to the catch below and sets
                                    // Output to false.
                                    var result = ad.AddDiskAccess(uri, theContent).Result;

                                    // Messages are written only when TrackOutputs is "Yes", and
                                    // exactly one of the two is chosen by the boolean result.
                                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && result)
                                    {
                                        BookmarkTrackData(bookmarkId, this.GetType().Name + " did execute successfully. The disk access was successfully added!");
                                    }
                                    else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && result.Equals(false))
                                    {
                                        BookmarkTrackData(bookmarkId, this.GetType().Name + " did NOT execute successfully. The disk access was not added!");
                                    }

                                    // Output gets the raw boolean whether or not tracking is on.
                                    BookmarkSetValue(bookmarkId, Output, result);
                                }
                                catch (Exception ex)
                                {
                                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    {
                                        BookmarkTrackData(bookmarkId, string.Format("{0}: disk access could not be added. Please check your input parameters! |Exception -> '{1}'", this.GetType().Name, ex));
                                    }
                                    BookmarkSetValue(bookmarkId, Output, false);
                                }
                                finally
                                {
                                    // The finally block resumes the bookmark after success and
                                    // after a caught exception, so the workflow continues in both
                                    // cases.
                                    this.ResumeBookmark(bookmarkId);
                                }
                            });
                        }
                        else
                        {
                            // With no valid token, no bookmark is created and no request is sent.
                            // Output stays unset, and the error is only visible when TrackOutputs
                            // is "Yes".
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("Error", this.GetType().Name + " did NOT execute successfully. Token is not valid!", context);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors raised before the delegate is handed off, such as argument reads,
                        // go to ThrowException.
                        ThrowException(context, ex, "Execute");
                    }
                }
            }

        public Dictionary<string, object> CreateContent(string theLocation, string diskAccessId)
        {
            var properties = new Dictionary<string, string>()
            {
                { "diskAccessId", diskAccessId }
            };

            var content = new Dictionary<string, object>()
            {
                { "location", theLocation },
                { "properties", properties }
            };

            return content;
        }
    }
}
