/*
 * Copies an existing managed disk into a new one in the same resource group, using the
 * AzureConnectionToken produced by ConnectToAzureRM. Execute reads the inputs, then hands
 * BookmarkThread a lambda that looks up the source disk's location, PUTs a new disk whose creation
 * data copies from the source, and reads back the new disk's id. CreateContent builds the request
 * body as nested dictionaries that JsonConvert turns into JSON. Results go out through Output and
 * DiskId via the bookmark; failures inside the lambda are tracked and become Output false and an
 * empty DiskId rather than being rethrown.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Activities;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;

using Newtonsoft.Json;

using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureRM.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureRM.Interfaces;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureRM.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Create Disk Config")]
    [CustomDescriptionAttribute("Creates a new disk config.")]
    [ActivityTreePathAttribute("Flowster Solutions/Cloud/Infrastructure/Azure/Resource Manager")]
    [ShowInToolboxAttribute(false)]
    [System.ComponentModel.Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.Azure.Designers.CreateContainerDesigner))]
    public sealed class CreateDiskConfigRM : RALVIDORActivityBase
    {
        /// <summary>
        /// Must hold the AzureConnectionToken from ConnectToAzureRM; any other value, including
        /// null, becomes null through the 'as' cast in Execute and only produces a tracked error.
        /// </summary>
        [Category("Connection")]
        [DisplayName("Connection")]
        [Description("Windows Azure Connection. The Output from ConnectToAzureRM activity should be used as Input for this parameter.")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        public InArgument<object> Session { get; set; }

        [Category("Parameters")]
        [DisplayName("Exisiting Disk Name")]
        [Description("Enter the name of the disk you want to copy. E.g.: MyDisk")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        public InArgument<string> DiskName { get; set; }

        [Category("Parameters")]
        [DisplayName("New Disk Name")]
        [Description("Enter the name of the disk that should be created. E.g.: MyNewDisk")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        public InArgument<string> NewDiskName { get; set; }

        [Category("Parameters")]
        [DisplayName("Resource Group")]
        [Description("Specifies the name of the existing resource group. E.g.: MyResourceGroupName")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        public InArgument<string> ResourceGroup { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs 'True' if the disk was created successfully, otherwise it will return 'False'.")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        /// <summary>
        /// Empty string whenever the copy fails; otherwise the id cut from the new disk's GET reply
        /// by GetDiskId.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Disk ID")]
        [Description("Outputs the id of the new created disk.")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> DiskId { get; set; }


        public CreateDiskConfigRM()
        {
            this._CanInduceIdle = true;
        }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
            {
                return;
            }

            try
            {
                AzureConnectionToken session = null;
                // 'as' yields null instead of throwing for another type, which routes to the else
                // branch: no bookmark is created and neither output is set.
                session = Session.Get(context) as AzureConnectionToken;
                if (session != null)
                {
                    // Argument values are copied into locals here; the lambda below works only
                    // from these locals and the session, never from context.
                    string existingDiskName = DiskName.Get(context);
                    string newDiskName = NewDiskName.Get(context);
                    string resourceGroup = ResourceGroup.Get(context);
                    string bookmarkId = CreateBookmark(context);
                    BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                    {
                        try
                        {
                            IAzureResourceManager azureResourceController = new AzureResourceManager(session);

                            string urlGetDiskInfo = "https://management.azure.com/subscriptions/" + session.SubscriptionId + "/resourceGroups/" + resourceGroup + "/providers/Microsoft.Compute/disks/" + existingDiskName + "?api-version=2020-12-01";
                            // The source location is fetched first because the copy request must
                            // name a location; GetDiskLocation throws on a non-success status, for
                            // example when the source disk does not exist.
                            string diskLocation = azureResourceController.GetDiskLocation(urlGetDiskInfo).Result;
                            // Resource path of the source disk without host, leading slash or
                            // query; it becomes creationData.sourceResourceId in the body.
                            string sourceResourceId = "subscriptions/" + session.SubscriptionId + "/resourceGroups/" + resourceGroup + "/providers/Microsoft.Compute/disks/" + existingDiskName;
                            // For source path
                            // "subscriptions/s1/resourceGroups/rg/providers/Microsoft.Compute/disks/MyDisk"
                            // and location "westeurope" the body is
                            // {"location":"westeurope","properties":{"creationData":{"createOption":"Copy","sourceResourceId":"subscriptions/s1/..."}}}.
                            StringContent content = new StringContent(JsonConvert.SerializeObject(CreateContent(sourceResourceId, diskLocation)), Encoding.UTF8, "application/json");

                            string url = "https://management.azure.com/subscriptions/" + session.SubscriptionId + "/resourceGroups/" + resourceGroup + "/providers/Microsoft.Compute/disks/" + newDiskName + "?api-version=2020-12-01";
                            // CreateDisk returns true or throws, so a rejected PUT goes to the
                            // catch below, which sets Output false and DiskId empty.
                            bool disk = azureResourceController.CreateDisk(content, url).Result;

                            //Get and output disk id
                            if (disk)
                            {
                                string urlGetDiskId = "https://management.azure.com/subscriptions/" + session.SubscriptionId + "/resourceGroups/" + resourceGroup + "/providers/Microsoft.Compute/disks/" + newDiskName + "?api-version=2020-12-01";
                                // A GET on the same URL as the PUT reads the new disk back so its
                                // full id can be taken from the reply.
                                string id = azureResourceController.GetDiskId(urlGetDiskId).Result;
                                BookmarkSetValue(bookmarkId, DiskId, id);
                            }
                            else
                            {
                                BookmarkSetValue(bookmarkId, DiskId, "");
                            }

                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && disk)
                            {
                                BookmarkTrackData(bookmarkId, GetType().Name + " did execute successfully. The disk was successfully created!");
                            }
                            else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && !disk)
                            {
                                BookmarkTrackData(bookmarkId, GetType().Name + " did NOT execute successfully. The disk was not created!");
                            }

                            // Output is set last, so it is true only once the id lookup has also
                            // succeeded; if GetDiskId throws, the catch sets Output false.
                            BookmarkSetValue(bookmarkId, Output, disk);
                        }
                        catch (Exception e)
                        {
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                // Interpolating e writes the whole exception text, inner
                                // exceptions included, so the tracked message holds the HTTP error
                                // body thrown by AzureResourceManager.
                                BookmarkTrackData(bookmarkId, $"{GetType().Name}: disk could not be created. Please check your input parameters! |Exception -> '{e}'");
                            }
                            // Failures are not rethrown here, unlike in ConnectToAzureRM; the
                            // workflow continues and has to check Output.
                            BookmarkSetValue(bookmarkId, Output, false);
                            BookmarkSetValue(bookmarkId, DiskId, "");
                        }
                        finally
                        {
                            ResumeBookmark(bookmarkId);
                        }
                    });
                }
                else
                {
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Error", this.GetType().Name + " did NOT execute successfully. Token is not valid!", context);
                    }
                }
            }
            catch (Exception e)
            {
                ThrowException(context, e, "Execute");
            }
        }

        /// <summary>
        /// Builds the body for a disk created by copying: location at the top level and
        /// properties.creationData with createOption Copy and the source resource id. Nested
        /// dictionaries serialize as nested JSON objects, so no model classes are needed.
        /// </summary>
        public Dictionary<string, object> CreateContent(string sourceResourceId, string location)
        {
            var creationData = new Dictionary<string, string>
            {
                {"createOption","Copy"},
                { "sourceResourceId", sourceResourceId }
            };
            var properties = new Dictionary<string, object>
            {
                { "creationData",creationData},
            };
            return new Dictionary<string, object>
            {
                { "location",location},
                { "properties", properties }
            };
        }

    }
}
