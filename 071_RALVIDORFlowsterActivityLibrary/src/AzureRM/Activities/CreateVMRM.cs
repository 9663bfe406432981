/*
 * Creates an Azure Resource Manager virtual machine as a workflow activity, using arguments bound
 * in the designer. Execute takes the connection token from Session and calls CreateContent to
 * build the request body as nested dictionaries. CreateContent also looks up the location of the
 * network interface. Execute then creates a bookmark and runs the HTTP calls on a bookmarked
 * thread. That thread serializes the body to JSON, calls CreateVM, reads back the VM id, and
 * writes Output and VirtualMachineId through the bookmark before resuming it in a finally block.
 * Every context-bound value is read before the thread starts, because the delegate never touches
 * the context.
 */
using RALVIDOR.Flowster.ActivityLibrary.Azure.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Http;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureRM.Classes;
using Newtonsoft.Json;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureRM.Interfaces;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureRM.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Create Virtual Machine")]
    [CustomDescriptionAttribute("Creates a new virtual machine.")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure/Resource Manager")]
    [ShowInToolbox(false)]
    [Designer(typeof(CreateContainerDesigner))]
    public sealed class CreateVMRM : RALVIDORActivityBase
    {
        /// <summary>
        /// Typed as Object on purpose: Execute casts it with "as" to AzureConnectionToken, so null
        /// or any other type leads to the "Token is not valid" branch instead of an exception.
        /// </summary>
        [Category("Connection")]
        [RequiredArgument]
        [DisplayName("Connection")]
        [Description("Windows Azure Connection. The Output from ConnectToAzureRM activity should be used as Input for this parameter.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> Session
        {
            get;
            set;
        }

        [Category("Details of User")]
        [RequiredArgument]
        [DisplayName("Admin Username")]
        [Description("Enter the admin(Windows) /root(Linux) username.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> AdminUsername
        {
            get;
            set;
        }

        /// <summary>
        /// A plain design-time string, not an InArgument. CreateContent decrypts it with TripleDES
        /// only when PasswordBinding evaluates to null, and throws if both are unset.
        /// </summary>
        [Category("Details of User")]
        [DisplayName("Password")]
        [Description("Enter the password for the user.")]
        [Browsable(true)]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public String Password
        {
            get;
            set;
        }

        /// <summary>
        /// When this binding yields a non-null value it takes precedence over Password and is
        /// decrypted the same way. Only null is checked, so an empty string still counts as set.
        /// </summary>
        [Category("Details of User")]
        [DisplayName("Password Binding")]
        [Description("Bind to a variable containing the encrypted password for the user. This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> PasswordBinding { get; set; }

        /// <summary>
        /// CreateContent compares this exactly with "Linux" and "Windows" to pick a default image.
        /// It also prefixes it to "Configuration" to form an osProfile key, so "Windows" gives
        /// "WindowsConfiguration".
        /// </summary>
        [Category("OS Type")]
        [RequiredArgument]
        [DisplayName("Operating System")]
        [Description("The operating system type for the virtual machine. Linux (Default: UbuntuServer16_04_LTS)/Windows (Default: WindowsServer2019Datacenter)")]
        [Browsable(true)]
        [Editor(typeof(AzureRMOSType), typeof(PropertyValueEditor))]
        public String OSType
        {
            get;
            set;
        }

        /// <summary>
        /// The four image fields are read only when ImageSku is non-blank. In that case they are
        /// used as given, even if some are empty, and the OSType defaults are skipped.
        /// </summary>
        [Category("OS Type")]
        [DisplayName("Image Offer")]
        [Description("The image offer (Azure Marketplace) for the virtual machine. For example: CentOS")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> ImageOffer { get; set; }

        [Category("OS Type")]
        [DisplayName("Image Publisher")]
        [Description("The image publisher (Azure Marketplace) for the virtual machine. For example: OpenLogic")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> ImagePublisher { get; set; }

        /// <summary>
        /// ImageSku decides whether the image comes from these custom fields or from the OSType
        /// defaults.
        /// </summary>
        [Category("OS Type")]
        [DisplayName("Image Sku")]
        [Description("The image sku (Azure Marketplace) for the virtual machine. For example: 7.5")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> ImageSku { get; set; }

        [Category("OS Type")]
        [DisplayName("Image Version")]
        [Description("The image version (Azure Marketplace) for the virtual machine. For example: latest")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> ImageVersion { get; set; }

        /// <summary>
        /// Sent as osProfile.computerName, the host name inside the guest OS.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Computer Name")]
        [Description("Enter the host OS name the virtual machine should have.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> ComputerName
        {
            get;
            set;
        }

        /// <summary>
        /// Becomes the name of the managed OS disk, which is created from the image with
        /// Premium_LRS storage.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Disk Name")]
        [Description("Specifies the name of the disk of the virtual machine. E.g.: MyDisk")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> DiskName { get; set; }

        /// <summary>
        /// Names an existing network interface in ResourceGroup. It is used twice: to build the NIC
        /// resource id and to look up the location for the new VM.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Network Interface")]
        [Description("Enter the network interface name in which the virtual machine should be. E.g.: myInterface")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> NetworkInterface
        {
            get;
            set;
        }

        /// <summary>
        /// Used in three places: the VM request URI, the NIC resource id and the NIC location
        /// lookup URI.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Resource Group")]
        [Description("Specifies the name of the existing resource group. E.g.: MyResourceGroupName")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> ResourceGroup
        {
            get;
            set;
        }

        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Subnet Name. NOT YET IMPLEMENTED")]
        [Description("Enter the subnet name for the virtual machine. E.g.: default")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> SubnetName
        {
            get;
            set;
        } = "default";

        /// <summary>
        /// Becomes the last path segment of the virtual machine request URI, so it doubles as the
        /// resource name in Azure.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("VM Name")]
        [Description("Specifies the name of the virtual machine. E.g.: MyVirtualMachine")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> VMName
        {
            get;
            set;
        }

        /// <summary>
        /// The string default is implicitly converted to a literal InArgument. The value goes into
        /// hardwareProfile.vmSize.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("VM Size")]
        [Description("Specifies the size of the virtual machine. E.g.: Standard_D2s_v3")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> VMSize
        {
            get;
            set;
        } = "Standard_D2s_v3";

        /// <summary>
        /// Set only through the bookmark. It is false when the thread catches an exception, and it
        /// is never set when the token is invalid or the activity is disabled.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs 'True' if the virtual machine was created successfully, otherwise it will return 'False'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Boolean> Output
        {
            get;
            set;
        }

        /// <summary>
        /// Holds the id returned by GetVMId, or an empty string when the bookmarked work throws.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Virtual Machine ID")]
        [Description("Outputs the id of the new created virtual machine.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> VirtualMachineId
        {
            get;
            set;
        }

        /// <summary>
        /// Windows is the default OS type, taken from the enum name. _CanInduceIdle is set because
        /// Execute creates a bookmark, and in Windows Workflow an activity that does so must report
        /// that it can induce idle.
        /// </summary>
        public CreateVMRM()
        {
            OSType = AzureRMOSType.OSType.Windows.ToString();
            _CanInduceIdle = true;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // For any value other than "Yes", Execute returns without tracking or setting outputs.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    AzureConnectionToken azureConnectionToken = null;
                    // The "as" cast yields null for a missing or foreign session object, and that
                    // null is handled by the else branch below.
                    azureConnectionToken = Session.Get(context) as AzureConnectionToken;
                    if (azureConnectionToken != null)
                    {
                        // CreateContent runs on the workflow thread and can throw for a missing
                        // password, an invalid OS type or a failed location lookup. The outer
                        // catch reports that through ThrowException, and no bookmark is created.
                        Dictionary<string, object> body = CreateContent(context, azureConnectionToken);
                        // VMName and ResourceGroup are copied into locals because the delegate
                        // below runs without access to the context.
                        String nameOfVM = VMName.Get(context);
                        string resourceGroup = ResourceGroup.Get(context);

                        // This id ties together BookmarkThread, every BookmarkSetValue and
                        // BookmarkTrackData call, and the final ResumeBookmark.
                        string bookmarkId = CreateBookmark(context);

                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {
                            try
                            {
                                IAzureResourceManager core = new AzureResourceManager(azureConnectionToken);
                                // Newtonsoft serializes the nested dictionaries as nested JSON
                                // objects and the list as a JSON array.
                                var requestContent = new StringContent(JsonConvert.SerializeObject(body), System.Text.Encoding.UTF8, "application/json");
                                //request uri
                                string requestUri = "https://management.azure.com/subscriptions/" + azureConnectionToken.SubscriptionId + "/resourceGroups/" + resourceGroup
                                                + "/providers/Microsoft.Compute/virtualMachines/" + nameOfVM + "?api-version=2021-03-01";
                                // Blocks on the task. For subscription "s1", group "rg" and name
                                // "vm1", the URI ends in
                                // "/subscriptions/s1/resourceGroups/rg/providers/Microsoft.Compute/virtualMachines/vm1?api-version=2021-03-01".
                                // A faulted task surfaces as an exception in the catch below.
                                var result = core.CreateVM(requestContent, requestUri).Result;

                                // Uses the same URI and runs whatever CreateVM returned, so a
                                // false result still triggers an id lookup.
                                String vmId = core.GetVMId(requestUri).Result;
                                //validate output
                                if ((TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) && (result == true))
                                {
                                    // Tracking messages are written only when TrackOutputs is
                                    // "Yes". The outputs below are set either way.
                                    BookmarkTrackData(bookmarkId, this.GetType().Name + " did execute successfully. The vm was successfully created!");
                                }
                                else if ((TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) && (result == false))
                                {
                                    BookmarkTrackData(bookmarkId, this.GetType().Name + " did NOT execute successfully. The vm was not created!");
                                }
                                // Outputs go through the bookmark helper because this thread has
                                // no NativeActivityContext.
                                BookmarkSetValue(bookmarkId, Output, result);
                                BookmarkSetValue(bookmarkId, VirtualMachineId, vmId);
                            }
                            catch (Exception ex)
                            {
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    // The exception is formatted with "{1}", so its full ToString
                                    // text, including the stack trace, goes into the tracked
                                    // message.
                                    BookmarkTrackData(bookmarkId, string.Format("{0}: vm could not be created. Please check your input parameters! |Exception -> '{1}'", this.GetType().Name, ex));
                                }
                                //output
                                BookmarkSetValue(bookmarkId, Output, false);
                                // Output false together with an empty id marks the failure for
                                // downstream activities.
                                BookmarkSetValue(bookmarkId, VirtualMachineId, "");
                            }
                            finally
                            {
                                // Resuming in finally lets the workflow continue after both
                                // success and failure. Without it the instance would stay idle on
                                // the bookmark.
                                ResumeBookmark(bookmarkId);
                            }
                        });
                    }
                    else
                    {
                        // An invalid token sets no outputs and throws nothing. It only adds an
                        // optional tracking record.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Error", GetType().Name + " did NOT execute successfully. Token is not valid!",
                                context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Anything thrown before the bookmark thread starts, including CreateContent
                    // failures, is handed to the base class here.
                    ThrowException(context, ex, "Execute");
                }
            }
        }

        /// <summary>
        /// Create a json from input params
        /// </summary>
        /// <param name="context"></param>
        /// <param name="azureConnectionToken"></param>
        /// <returns></returns>
        public Dictionary<String, Object> CreateContent(NativeActivityContext context, AzureConnectionToken azureConnectionToken)
        {
            // Every argument is read up front on the workflow thread. The result has the shape
            // {location, properties{hardwareProfile, storageProfile, osProfile, networkProfile}}.
            String computerName = ComputerName.Get(context);
            String diskName = DiskName.Get(context);
            String resourceGroup = ResourceGroup.Get(context);
            String networkInterface = NetworkInterface.Get(context);
            String username = AdminUsername.Get(context);     
            String vmSize = VMSize.Get(context);
            // For subscription "s1", group "rg" and interface "nic1" this gives
            // "subscriptions/s1/resourceGroups/rg/providers/Microsoft.Network/networkInterfaces/nic1".
            String networkInterfaceId = "subscriptions/" + azureConnectionToken.SubscriptionId + "/resourceGroups/" + resourceGroup + "/providers/Microsoft.Network/networkInterfaces/" + networkInterface;
            String password = "";
            String imageSku =  "";
            String imagePublisher = "";
            String imageVersion = "";
            String imageOffer = "";

            // The bound password wins whenever it is non-null. The design-time Password is only
            // the fallback and must be non-blank.
            if (PasswordBinding.Get(context) == null)
            {
                if (String.IsNullOrWhiteSpace(Password))
                {
                    throw new Exception("Neither password nor password binding is set.");
                }
                // Decrypted with the key string returned by Globals.GetString. The plaintext is
                // placed in osProfile.adminPassword.
                password = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
            }
            else
            {
                password = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
            }

            // A non-blank custom sku overrides OSType entirely. For example, with a blank sku and
            // OSType "Linux", the image becomes Canonical UbuntuServer 16.04-LTS, version latest.
            if (!String.IsNullOrWhiteSpace(ImageSku.Get(context)))
            {
                imageSku = ImageSku.Get(context);              
                imagePublisher = ImagePublisher.Get(context);
                imageVersion = ImageVersion.Get(context);
                imageOffer = ImageOffer.Get(context);
            }
            else if (OSType.Equals("Linux"))
            {
                imageSku = "16.04-LTS";
                imagePublisher = "Canonical";
                imageVersion = "latest";
                imageOffer = "UbuntuServer";
            }
            else if (OSType.Equals("Windows"))
            {
                // The Windows default pins a specific image version instead of "latest".
                imageSku = "2019-Datacenter";
                imagePublisher = "MicrosoftWindowsServer";
                imageVersion = "2019.0.20190115";
                imageOffer = "WindowsServer";
            }
            // Reached with an empty sku only when no custom sku was given and OSType is neither
            // "Linux" nor "Windows".
            if (String.IsNullOrEmpty(imageSku))
            {
                throw new Exception("The OS Type is not valid.");
            }

            // These four keys form the marketplace image reference that Azure resolves.
            Dictionary<string, string> imageReference = new Dictionary<string, string>
            {
                { "sku", imageSku },
                { "publisher", imagePublisher },
                { "version", imageVersion },
                { "offer", imageOffer }
            };
            Dictionary<string, string> managedDisk = new Dictionary<string, string>
            {
                { "storageAccountType", "Premium_LRS" }
            };
            // The OS disk is created FromImage with ReadWrite caching and the named managed disk.
            Dictionary<string, Object> osDisk = new Dictionary<string, Object>
            {
                { "caching", "ReadWrite" },
                { "managedDisk", managedDisk },
                { "name",  diskName},
                { "createOption", "FromImage" }
            };
            Dictionary<string, Object> storageProfile = new Dictionary<string, Object>
                                        {
                                            { "imageReference", imageReference },
                                            { "osDisk", osDisk }
                                       };
            Dictionary<string, string> assessmentSettings = new Dictionary<string, string>
            {
                { "assessmentMode", "ImageDefault" }
            };
            // Placed under "<OSType>Configuration". It enables the VM agent and sets the patch
            // assessment mode to ImageDefault.
            Dictionary<string, Object> typeConfiguration = new Dictionary<string, Object>
            {
                { "provisionVMAgent", true },
                { "patchSettings", assessmentSettings }
            };
            // With OSType "Linux" the keys are adminUsername, computerName, adminPassword and
            // LinuxConfiguration.
            Dictionary<string, Object> osProfile = new Dictionary<string, Object>
            {
                { "adminUsername", username },
                { "computerName", computerName },
                { "adminPassword",  password},
                { OSType+"Configuration", typeConfiguration } 
            };
            Dictionary<string, bool> properties = new Dictionary<string, bool>
            {
                { "primary", true }
            };
            // The single network interface is referenced by resource id and marked primary.
            Dictionary<string, Object> interFace = new Dictionary<string, Object>
            {
                { "id", networkInterfaceId },
                {"properties", properties }
            };
            // networkInterfaces is built as a list so it serializes as a JSON array, even with one
            // entry.
            List<Object> networkInterfaceArray = new List<Object>();
            networkInterfaceArray.Add(interFace);
            Dictionary<string, Object> networkProfile = new Dictionary<string, Object>
            {
                { "networkInterfaces", networkInterfaceArray }
            };

            Dictionary<string, string> hardwareProfile = new Dictionary<string, string>
            {
                { "vmSize", vmSize }
            };
            // Groups the four profiles that become the "properties" object of the body.
            Dictionary<string, Object> cpnt = new Dictionary<string, Object>
            {
                { "hardwareProfile", hardwareProfile },
                { "storageProfile", storageProfile },
                { "osProfile", osProfile },
                { "networkProfile", networkProfile }
            };

            // A separate manager instance from the one in Execute, built from the same token.
            IAzureResourceManager core = new AzureResourceManager(azureConnectionToken);
            //request uri
            string requestUri = "https://management.azure.com/subscriptions/" + azureConnectionToken.SubscriptionId + "/resourceGroups/" + resourceGroup
                            + "/providers/Microsoft.Network/networkInterfaces/" + networkInterface + "?api-version=2020-11-01";
            // Blocks on the lookup. The location returned for the network interface URI becomes
            // the VM's location, so the VM is requested in the same location as its NIC.
            string vmLocation = core.GetVirtualNetworkLocation(requestUri).Result;
            
            // Top-level request body: the location plus the properties built above.
            Dictionary<string, Object> body = new Dictionary<string, object>
            {
                { "location", vmLocation },
                { "properties", cpnt }
            };
            return body;
        }
    }
}
