/*
 * Registers a workflow activity that creates an Azure managed image from a VHD blob. Execute reads
 * the connection token and the string arguments, builds the blob URL, and builds a nested
 * dictionary request body through CreateContent. It then creates a bookmark and hands the REST
 * call to BookmarkThread. Inside that delegate, an AzureDeployment sends the body to the images
 * endpoint of the chosen resource group, tracks the returned fields, stores them in Output and
 * resumes the bookmark. OSType is a plain string set in the designer, and it is the one value
 * CreateContent reads from the instance rather than from the context.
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
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure/Deployment")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.Azure.Designers.AddOSImageDesigner))]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Add OS Image")]
    [CustomDescription("Adds an operating system image that is currently stored in a storage account in your subscription to the image repository.")]

    [ShowInToolbox(true)]
    public sealed class AddOSImageV5 : RALVIDORActivityBase
    {
        [Category("Connection")]
        [RequiredArgument]
        [DisplayName("Connection")]
        [Description("Windows Azure Connection. The Output from Connect To Azure activity should be used as Input for this parameter.")]
        [Browsable(true)]
        [ShowDropDown(true)] // can be used if ComboEndArgs editor is used
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Session { get; set; }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Blob Name")]
        [Description("The name of the blob in the container.")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDown(true)] // can be used if ComboEndArgs editor is used
        [Browsable(true)]
        public InArgument<string> BlobName { get; set; }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Container Name")]
        [Description("The name of the container in which the image is.")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDown(true)] // can be used if ComboEndArgs editor is used
        [Browsable(true)]
        public InArgument<string> ContainerName { get; set; }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Image Name")]
        [Description("The name of the image you want to add.")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDown(true)] // can be used if ComboEndArgs editor is used
        [Browsable(true)]
        public InArgument<string> ImageName { get; set; }

        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Location")]
        [Description("Specifies the location of the resource.")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Location { get; set; }

        /// <summary>
        /// OSType is a plain string rather than an InArgument, so it is fixed at design time and
        /// read directly by CreateContent. The constructor defaults it to the Linux name from
        /// AzureRMOSType.OSType.
        /// </summary>
        [Category("OS Type")]
        [RequiredArgument]
        [DisplayName("Operating System")]
        [Description("The operating system type for the virtual machine. Linux/Windows")]
        [Browsable(true)]
        [Editor(typeof(AzureRMOSType), typeof(PropertyValueEditor))]
        public string OSType { get; set; }

        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Resource Group")]
        [Description("Specifies the name of the existing resource group. E.g.: MyResourceGroupName")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ResourceGroup { get; set; }

        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Storage Account Name")]
        [Description("The name of the storage account in which the image is.")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDown(true)] // can be used if ComboEndArgs editor is used
        [Browsable(true)]
        public InArgument<string> StorageAccountName { get; set; }

        /// <summary>
        /// Receives the dictionary returned by AddImage. An empty dictionary is reported as the
        /// image not being added, but it is still stored here.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Image List")]
        [Description("Returns all information of the image you added as a Dictionary<string, object>.")]
        [ShowDropDown(true)] // can be used if ComboEndArgs editor is used
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Dictionary<string, object>> Output { get; set; }

        /// <summary>
        /// Defaults OSType to the enum name of Linux. _CanInduceIdle is set because Execute creates
        /// a bookmark, and Windows Workflow only allows that in activities that can go idle.
        /// </summary>
        public AddOSImageV5() : base()
        {
            OSType = AzureRMOSType.OSType.Linux.ToString();
            _CanInduceIdle = true;
        }

        /// <summary>
        /// Nothing runs unless Enabled equals the string "Yes". All context values are read before
        /// CreateBookmark, and the delegate below uses only these captured locals, never the
        /// context.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    AzureConnectionToken azureConnectionToken = null;
                    // The as-cast yields null for a null Session or any value that is not an
                    // AzureConnectionToken, which leads to the "Token is not valid" branch.
                    azureConnectionToken = Session.Get(context) as AzureConnectionToken;

                    if (azureConnectionToken != null)
                    {
                        var storage_account_name = StorageAccountName.Get(context); //The name of the storage account in which the image is.
                        var container_name = ContainerName.Get(context); //The name of the container in which the image is.
                        var blob_name = BlobName.Get(context); //The name of the blob in the container.
                        var imageName = ImageName.Get(context); //The name of the image you want to add.
                        var theLocation = Location.Get(context);
                        var resourceGroup = ResourceGroup.Get(context);

                        var gallery_image_version_source_id = $"https://{storage_account_name}.blob.core.windows.net/{container_name}/{blob_name}";

                        // The body is built here from Location and the blob URL. It is serialized
                        // to JSON only inside the delegate.
                        var content = CreateContent(theLocation, gallery_image_version_source_id);

                        // The bookmark id ties the delegate's tracking, the output value and the
                        // final resume to this activity instance.
                        string bookmarkId = CreateBookmark(context);

                        // The REST work runs in this delegate with its own try/catch. The finally
                        // block makes sure ResumeBookmark runs whether the call succeeds or
                        // throws, so the waiting bookmark is resumed on every path.
                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {
                            try
                            {
                                IAzureDeployment ad = new AzureDeployment(azureConnectionToken);

                                var theContent = new StringContent(JsonConvert.SerializeObject(content), Encoding.UTF8, "application/json");
                                // Targets the Microsoft.Compute images resource named by ImageName
                                // in ResourceGroup under the token's subscription, e.g.
                                // subscriptions/S/resourceGroups/rg1/providers/Microsoft.Compute/images/img1.
                                var uri = $"https://management.azure.com/subscriptions/{azureConnectionToken.SubscriptionId}/resourceGroups/{resourceGroup}/providers/Microsoft.Compute/images/{imageName}?api-version=2021-07-01";

                                // .Result blocks until AddImage finishes. A faulted task surfaces
                                // as an AggregateException, which the catch below records.
                                var result = ad.AddImage(uri, theContent).Result;

                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    BookmarkTrackData(bookmarkId, this.GetType().Name + " did execute successfully.");
                                    // An empty result is reported as a failed add only in
                                    // tracking. Output still receives the empty dictionary below.
                                    if (result.Count == 0)
                                    {
                                        BookmarkTrackData(bookmarkId, "The image could not be added.");
                                    }
                                    else
                                    {
                                        var builder = new StringBuilder();

                                        // Each pair becomes one "key: value" line. A null value
                                        // prints as nothing after the colon because of the
                                        // null-conditional ToString.
                                        foreach (var item in result)
                                        {
                                            builder.Append(item.Key + ": " + item.Value?.ToString() + "\n");
                                        }
                                        BookmarkTrackData(bookmarkId, builder.ToString());
                                    }
                                }

                                BookmarkSetValue(bookmarkId, Output, result);
                            }
                            catch (Exception ex)
                            {
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    BookmarkTrackData(bookmarkId, string.Format("{0}: image could not be added. Please check your input parameters! |Exception -> '{1}'", this.GetType().Name, ex));
                                }
                                BookmarkSetValue(bookmarkId, Output, false);
                            }
                            finally
                            {
                                // Resuming in finally lets the workflow continue after both
                                // success and a caught exception.
                                this.ResumeBookmark(bookmarkId);
                            }
                        });
                    }
                    else
                    {
                        // No bookmark is created on this path, so nothing is sent, Output stays
                        // unset and Execute returns without waiting.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Error", this.GetType().Name + " did NOT execute successfully. Token is not valid!", context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Failures before the delegate is handed off, such as argument reads, go to
                    // ThrowException with the method name "Execute".
                    ThrowException(context, ex, "Execute");
                }
            }
        }

        /// <summary>
        /// Builds the request body as nested dictionaries so that JsonConvert produces
        /// {"location":L,"properties":{"storageProfile":{"osDisk":{"osType":T,"blobUri":U,"osState":"Generalized"},"zoneResilient":true},"hyperVGeneration":"V1"}}.
        /// osState, zoneResilient and hyperVGeneration are fixed. Only the location, the blob URL
        /// and the OSType property vary.
        /// </summary>
        public Dictionary<string, object> CreateContent(string theLocation, string blobUri)
        {
            var osDisk = new Dictionary<string, string>()
            {
                { "osType", OSType },
                { "blobUri", blobUri },
                { "osState", "Generalized" }
            };

            var storageProfile = new Dictionary<string, object>()
            {
                { "osDisk", osDisk },
                { "zoneResilient", true }
            };

            var properties = new Dictionary<string, object>()
            {
                { "storageProfile", storageProfile },
                { "hyperVGeneration", "V1" }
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
