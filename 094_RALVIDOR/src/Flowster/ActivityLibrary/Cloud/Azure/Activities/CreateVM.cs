/*
 * Defines two workflow activities that call the Azure Resource Manager REST API through an
 * IAzureVM helper: one creates a virtual machine from designer-bound arguments and one restarts an
 * existing virtual machine. Each Execute reads its inputs on the workflow thread and creates a
 * bookmark. It then hands the HTTP work to BookmarkThread, whose callback records tracking
 * messages and output values against the bookmark and finally resumes it. The create activity
 * first builds a nested dictionary in CreateContent that JsonConvert serializes into the request
 * body. That dictionary carries a decrypted admin password, a chosen image and the location read
 * back from the network interface.
 */
using System.Activities;
using System.Security.Cryptography;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Azure.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Interfaces;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Http;
using System.Text;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Activities
{
    /// <summary>
    /// Activity that builds a VM definition and sends it to the virtualMachines endpoint, then
    /// reports success and the new machine's id through its output arguments.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("Create Virtual Machine")]
    [CustomDescriptionAttribute("Creates a new virtual machine.")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure/VM")]
    [ShowInToolbox(true)]
    [Designer(typeof(CreateContainerDesigner))]

    public sealed class CreateVMV5 : RALVIDORActivityBase
    {
        /// <summary>
        /// Presets designer defaults so a freshly dropped activity starts as a Linux VM of size
        /// Standard_D2s_v3 on subnet "default".
        /// </summary>
        public CreateVMV5()
        {
            // Stored as the enum member's name, so it is "Linux"; CreateContent compares OSType
            // against exactly "Linux" and "Windows".
            this.OSType = AzureRMOSType.OSType.Linux.ToString();
            // A plain string assigned to an InArgument<string> becomes a constant argument through
            // the workflow runtime's implicit conversion; the same happens on the next line.
            this.VMSize = "Standard_D2s_v3";
            this.SubnetName = "default";  
            // Execute parks the workflow on a bookmark while the HTTP calls run, which requires
            // the activity to report that it can go idle.
            this._CanInduceIdle = true;
        }

        

        /// <summary>
        /// Typed as object in the designer; Execute casts it to AzureConnectionToken and treats
        /// anything else, including null, as an invalid token.
        /// </summary>
        [Category("Connection")]
        [RequiredArgument]
        [DisplayName("Connection")]
        [Description("Windows Azure Connection. The Output from ConnectToAzureRM activity should be used as Input for this parameter.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<System.Object> Session { get; set; }

        [Category("Details of User")]
        [RequiredArgument]
        [DisplayName("Admin Username")]
        [Description("Enter the admin(Windows) /root(Linux) username.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<System.String> AdminUsername { get; set; }
        /// <summary>
        /// Plain property rather than an InArgument, so its value is fixed at design time;
        /// CreateContent decrypts it with TripleDES, so it is expected to hold ciphertext.
        /// </summary>
        [Category("Details of User")]
        [DisplayName("Password")]
        [Description("Enter the password for the user.")]
        [Browsable(true)]
        [Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public System.String Password { get; set; }
        /// <summary>
        /// When this binding evaluates to non-null it takes precedence over Password; an empty
        /// string still counts as set and is passed to decryption.
        /// </summary>
        [Category("Details of User")]
        [DisplayName("Password Binding")]
        [Description("Bind to a variable containing the encrypted password for the user. This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<System.String> PasswordBinding { get; set; }

        /// <summary>
        /// Only "Linux" and "Windows" select built-in images; the value also becomes the prefix of
        /// the OS configuration key in the request body, e.g. "LinuxConfiguration".
        /// </summary>
        [Category("OS Type")]
        [RequiredArgument]
        [DisplayName("Operating System")]
        [Description("The operating system type for the virtual machine. Linux (Default: UbuntuServer16_04_LTS)/Windows (Default: WindowsServer2019Datacenter)")]
        [Browsable(true)]
        [Editor(typeof(AzureRMOSType), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public System.String OSType { get; set; }
        [Category("OS Type")]
        [DisplayName("Image Offer")]
        [Description("The image offer (Azure Marketplace) for the virtual machine. For example: CentOS")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<System.String> ImageOffer { get; set; }
        [Category("OS Type")]
        [DisplayName("Image Publisher")]
        [Description("The image publisher (Azure Marketplace) for the virtual machine. For example: OpenLogic")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<System.String> ImagePublisher { get; set; }
        /// <summary>
        /// A non-blank sku switches CreateContent to the four custom image arguments, whatever
        /// OSType says; the publisher, offer and version are then used as given, even if blank.
        /// </summary>
        [Category("OS Type")]
        [DisplayName("Image Sku")]
        [Description("The image sku (Azure Marketplace) for the virtual machine. For example: 7.5")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<System.String> ImageSku { get; set; }
        [Category("OS Type")]
        [DisplayName("Image Version")]
        [Description("The image version (Azure Marketplace) for the virtual machine. For example: latest")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<System.String> ImageVersion { get; set; }

        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Computer Name")]
        [Description("Enter the host OS name the virtual machine should have.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<System.String> ComputerName { get; set; }

        /// <summary>
        /// Used as the name of the managed OS disk created from the image.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Disk Name")]
        [Description("Specifies the name of the disk of the virtual machine. E.g.: MyDisk")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<System.String> DiskName { get; set; }
        /// <summary>
        /// Names an existing network interface in the same resource group; its resource id is
        /// attached as the VM's primary NIC, and its location becomes the VM's location.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Network Interface")]
        [Description("Enter the network interface name in which the virtual machine should be. E.g.: myInterface")]
        [ShowDropDown(true)]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<System.String> NetworkInterface { get; set; }
        /// <summary>
        /// Used both in the VM's URI and in the network interface's resource id and lookup URI.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Resource Group")]
        [Description("Specifies the name of the existing resource group. E.g.: MyResourceGroupName")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<System.String> ResourceGroup { get; set; }
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Subnet Name. NOT YET IMPLEMENTED")]
        [Description("Enter the subnet name for the virtual machine. E.g.: default")]
        [ShowDropDown(true)]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<System.String> SubnetName { get; set; }
        /// <summary>
        /// Becomes the last segment of the PUT URI, so it is the Azure resource name of the
        /// machine.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("VM Name")]
        [Description("Specifies the name of the virtual machine. E.g.: MyVirtualMachine")]
        [ShowDropDown(true)]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<System.String> VMName { get; set; }
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("VM Size")]
        [Description("Specifies the size of the virtual machine. E.g.: Standard_D2s_v3")]
        [ShowDropDown(true)]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<System.String> VMSize { get; set; }


        /// <summary>
        /// Set from the bookmark callback: the result of CreateVM, or false when any exception is
        /// raised inside the callback.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs 'True' if the virtual machine was created successfully, otherwise it will return 'False'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<System.Boolean> Output { get; set; }
        /// <summary>
        /// Set to GetVMId's result after the create call, or to an empty string if the callback
        /// fails.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Virtual Machine ID")]
        [Description("Outputs the id of the new created virtual machine.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<System.String> VirtualMachineId { get; set; }

        /// <summary>
        /// Runs only when Enabled is "Yes". Failures before the bookmark is created go to
        /// ThrowException; failures inside the background callback are caught there and turned into
        /// output values instead.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
            try
            {
                // The "as" cast yields null for a missing session or a non-token object, which
                // routes to the invalid-token branch rather than an exception.
                AzureConnectionToken connectionToken = (this.Session.Get(context)) as AzureConnectionToken;

                if (connectionToken != null)
                {
                    // Built on the workflow thread because it reads argument values from context;
                    // a missing password, an unknown OS type or a failed location lookup throws
                    // here and reaches the outer catch.
                    Dictionary<string, Object> content = this.CreateContent(context, connectionToken);

                    // Captured into locals before the callback, since the callback runs later on
                    // another thread and does not read from context.
                    string nameOfVM = this.VMName.Get(context);
                    string resourceGroup = this.ResourceGroup.Get(context);
                        // The returned id is what every BookmarkTrackData, BookmarkSetValue and
                        // ResumeBookmark call below uses to target this execution.
                        string bookmarkId = this.CreateBookmark(context);
                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {
                                try
                                {

                                    IAzureVM vm = new AzureVM(connectionToken);
                            
                                    // Serializes the nested dictionaries from CreateContent into
                                    // the JSON body, producing objects such as {"location":...,
                                    // "properties":{"hardwareProfile":{"vmSize":...}}}.
                                    StringContent stringContent = new StringContent(JsonConvert.SerializeObject(content), Encoding.UTF8, "application/json");
                            
                                    // For subscription S, group G and VM V this yields
                                    // .../subscriptions/S/resourceGroups/G/providers/Microsoft.Compute/virtualMachines/V?api-version=2021-03-01;
                                    // the same URI is reused to read the id.
                                    string uri = "https://management.azure.com/subscriptions/" + connectionToken.SubscriptionId + "/resourceGroups/" + resourceGroup + "/providers/Microsoft.Compute/virtualMachines/" + nameOfVM + "?api-version=2021-03-01";
                            
                           

                            
                                    // .Result blocks this background thread until the task ends; a
                                    // faulted task throws here and lands in the catch below.
                                    Boolean result = vm.CreateVM(stringContent, uri).Result;
                            
                                    // Requested even when result is false; an exception from it
                                    // also sends control to the catch, so Output becomes false
                                    // even though CreateVM has already returned.
                                    String id = vm.GetVMId(uri).Result;
                                    // Uses the non-short-circuit "&", so both operands are always
                                    // evaluated; with tracking off, neither message is written.
                                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString() & result )
                                    {
                                       
                                        this.BookmarkTrackData(bookmarkId, this.GetType().Name + " did execute successfully. The vm was successfully created!");
                                    }
                                    else if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString() & !result)
                                    {
                                            this.BookmarkTrackData(bookmarkId, this.GetType().Name + " did NOT execute successfully. The vm was not created!");
                                    }
                           
                                    // Outputs are written only through the bookmark helpers, and
                                    // are applied when the bookmark resumes.
                                    this.BookmarkSetValue(bookmarkId, this.Output, result);
                                    this.BookmarkSetValue(bookmarkId, this.VirtualMachineId, id);

                                }
                                catch (Exception exc)
                                {
                                    // The message embeds the whole exception via its ToString,
                                    // including type, message and stack trace.
                                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    {
                                        this.BookmarkTrackData(bookmarkId, string.Format(this.GetType().Name + ": vm could not be created. Please check your input parameters! |Exception -> '{0}'", exc));
                                    }

                           
                                    // Keeps the documented contract that Output is false and the
                                    // id empty whenever creation fails.
                                    this.BookmarkSetValue(bookmarkId, this.Output, false);   
                                    this.BookmarkSetValue(bookmarkId, this.VirtualMachineId, "");      



                                }
                                finally
                                {
                                    // Runs on success and on failure alike, so the workflow is
                                    // always released from its idle bookmark.
                                    this.ResumeBookmark(bookmarkId);
                                }   
                });
                    }
                    else
                    {
                        // No bookmark is created on this path, and the outputs are left unset.
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            this.TrackData("Error", this.GetType().Name + " did NOT execute successfully. Token is not valid!", context);
                        }
                        
                    }
            }
                
            
            catch (Exception e)
            {
                // Receives exceptions thrown before the bookmark thread starts, including those
                // from CreateContent.
                ThrowException(context, e, "Execute");
            }
            }
        }

        /// <summary>
        /// Assembles the VM request body as nested dictionaries and returns {"location": NIC
        /// location, "properties": profiles}. It calls Azure once to read the network interface's
        /// location, and it throws if no password source or image can be resolved.
        /// </summary>
        public Dictionary<string, Object> CreateContent(NativeActivityContext context, AzureConnectionToken azureConnectionToken)
        {
            string computerName = this.ComputerName.Get(context);
            string diskName = this.DiskName.Get(context);
            string resourceGroup = this.ResourceGroup.Get(context);
            string networkInterface = this.NetworkInterface.Get(context);
            string adminUserName = this.AdminUsername.Get(context);
            string vSize = this.VMSize.Get(context);

            // For subscription S, group G and interface N this gives
            // "subscriptions/S/resourceGroups/G/providers/Microsoft.Network/networkInterfaces/N".
            string networkInterfaceId = "subscriptions/" + azureConnectionToken.SubscriptionId + "/resourceGroups/" + resourceGroup + "/providers/Microsoft.Network/networkInterfaces/" + networkInterface;
            string pass;

            // The binding is checked first; only when it is null does the design-time Password
            // apply.
            if (this.PasswordBinding.Get(context) == null)
            {
                // A null or whitespace Password with no binding stops the build before any HTTP
                // call.
                if (string.IsNullOrWhiteSpace(this.Password))
                {
                    throw new Exception("Neither password nor password binding is set.");
                }

                // Both password sources go through the same TripleDES decryption with the same key
                // source, so both must be encrypted the same way.
                pass = Decrypt.TripleDES(this.Password, Globals.GetString(Globals.lsb));
            }
            else
            {
                pass = Decrypt.TripleDES(this.PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
            }

            String skuN = "";
            String imagePublisherN = "";
            String imageVersionN = "";
            String imageOfferN = "";

            // Case 1: an explicit sku wins, and all four custom image values are taken together.
            if (!string.IsNullOrWhiteSpace(this.ImageSku.Get(context)))
            {
                skuN = this.ImageSku.Get(context);
                imagePublisherN = this.ImagePublisher.Get(context);
                imageVersionN = this.ImageVersion.Get(context);
                imageOfferN = this.ImageOffer.Get(context);

            }
            else if (this.OSType.Equals("Linux"))
            {
                skuN = "16.04-LTS";
                imagePublisherN = "Canonical";
                imageVersionN = "latest";
                imageOfferN = "UbuntuServer";
            }
            else if (this.OSType.Equals("Windows"))
            {
                skuN = "2019-Datacenter";
                imagePublisherN = "MicrosoftWindowsServer";
                imageVersionN = "2019.0.20190115";
                imageOfferN = "WindowsServer";
            }

            // An empty sku here means no custom sku was given and OSType matched neither literal,
            // e.g. OSType "Ubuntu" with ImageSku blank.
            if (String.IsNullOrEmpty(skuN))
            {
                throw new Exception("The OS Type is not valid.");
            }

            // Marketplace image coordinates; the keys are the JSON property names under
            // storageProfile.imageReference.
            Dictionary<string, string> imageReference = new Dictionary<string, string>
        {
           { "sku", skuN},
           { "publisher", imagePublisherN},
           { "version", imageVersionN},
           { "offer", imageOfferN}
        };

            // The OS disk is always a managed Premium_LRS disk created from the image with
            // read/write caching.
            Dictionary<string, string> managedDisk = new Dictionary<string, string>
        {
           { "storageAccountType", "Premium_LRS"}
        };

            Dictionary<string, Object> osDisk = new Dictionary<string, Object>
        {
            { "caching", "ReadWrite"},
            { "managedDisk", managedDisk},
            { "name", diskName},
            { "createOption", "FromImage"}
        };

            Dictionary<string, Object> storageProfile = new Dictionary<string, Object>
        {
            { "imageReference", imageReference},
            { "osDisk", osDisk}
        };

            Dictionary<string, string> patchSettings = new Dictionary<string, string>
        {
               {"assessmentMode", "ImageDefault"}

        };

            // Despite its name, this dictionary is attached under whichever key OSType produces,
            // so Windows VMs receive these same settings.
            Dictionary<string, Object> linuxConfiguration = new Dictionary<string, Object>
        {
            { "provisionVMAgent", true},
            { "patchSettings", patchSettings},

        };

            // The last key is derived: OSType "Linux" gives "LinuxConfiguration" and "Windows"
            // gives "WindowsConfiguration".
            Dictionary<string, Object> osProfile = new Dictionary<string, Object>
        {
            { "adminUsername", adminUserName},
            { "computerName", computerName},
            { "adminPassword", pass},
            { this.OSType + "Configuration", linuxConfiguration}


        };

            Dictionary<string, Boolean> properties = new Dictionary<string, Boolean>
        {
               { "primary", true}
        };

            // Single NIC entry, marked primary through its properties dictionary; the list below
            // holds exactly this one interface.
            Dictionary<string, Object> umn = new Dictionary<string, Object>

        {
            { "id", networkInterfaceId},
            { "properties", properties},

        };

            List<Object> networkInterfaces = new List<object>();
            networkInterfaces.Add(umn);

            Dictionary<string, Object> networkProfile = new Dictionary<string, Object>
            {
                {"networkInterfaces", networkInterfaces}

            };

            Dictionary<string, string> hardwareProfile = new Dictionary<string, string>
            {
                 { "vmSize", vSize}
            };

            // The four profiles form the "properties" object of the VM resource; location is added
            // one level up.
            Dictionary<string, Object> content = new Dictionary<string, Object>
        {
            { "hardwareProfile", hardwareProfile},
            { "storageProfile", storageProfile},
            { "osProfile", osProfile},
            { "networkProfile", networkProfile}
        };


            IAzureVM vm = new AzureVM(azureConnectionToken);

            // Reads the network interface resource itself, using the network provider's
            // api-version rather than the compute one.
            String uri1 = "https://management.azure.com/subscriptions/" + azureConnectionToken.SubscriptionId + "/resourceGroups/" + resourceGroup + "/providers/Microsoft.Network/networkInterfaces/" + networkInterface + "?api-version=2020-11-01";
            // Blocks on the task; the VM is given the same location as its network interface, and
            // a failed lookup throws out to Execute.
            String vLocation = vm.GetVirtualNetworkLocation(uri1).Result;


            // The top-level object sent as the PUT body in Execute.
            Dictionary<string, Object> endContent = new Dictionary<string, object>
    {      { "location", vLocation},
           { "properties", content}
    };
            return endContent;
        }
    }

    /// <summary>
    /// Activity that sends a restart request for a named VM and reports success through Output,
    /// following the same bookmark pattern as the create activity.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.refresh_16x16.png")]
    [DisplayName("Restart Virtual Machine")]
    [CustomDescriptionAttribute("Restarts a specified virtual machine.")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure/VM")]
    [ShowInToolbox(true)]
    [Designer(typeof(RestartVMInstanceDesigner))]

    public sealed class RestartVMInstanceV5 : RALVIDORActivityBase
    {
        

        /// <summary>
        /// As with creation, Execute waits on a bookmark, so the activity must be able to go idle.
        /// </summary>
        public RestartVMInstanceV5()
        {

            this._CanInduceIdle = true;

        }

        [Category("Connection")]
        [RequiredArgument]
        [DisplayName("Connection")]
        [Description("Windows Azure Connection. The Output from ConnectToAzureRM activity should be used as Input for this parameter.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<System.Object> Session { get; set; }

        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Resource Group")]
        [Description("Specifies the name of the existing resource group. E.g.: MyResourceGroupName")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<System.String> ResourceGroup { get; set; }
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("VM Name")]
        [Description("Specifies the name of the virtual machine. E.g.: MyVirtualMachine")]
        [ShowDropDown(true)]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<System.String> VMName { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs 'True' if the virtual machine was restarted successfully, otherwise it will return 'False'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<System.Boolean> Output { get; set; }


        /// <summary>
        /// Runs only when Enabled is "Yes"; an invalid token only writes a tracking record, while
        /// failures during the restart call set Output to false.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
            try
            {
                AzureConnectionToken connectionToken = (this.Session.Get(context)) as AzureConnectionToken;

                if (connectionToken != null)
                {

                    // Read on the workflow thread before the callback, which has no access to
                    // context.
                    string nameOfVM = this.VMName.Get(context);
                    string resourceGroup = this.ResourceGroup.Get(context);
                        string bookmarkId = this.CreateBookmark(context);
                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {
                                try
                                {


                                    IAzureVM vm = new AzureVM(connectionToken);
                            
                                    // Targets the VM's restart action:
                                    // .../virtualMachines/V/restart?api-version=2021-03-01.
                                    string uri = "https://management.azure.com/subscriptions/" + connectionToken.SubscriptionId + "/resourceGroups/" + resourceGroup + "/providers/Microsoft.Compute/virtualMachines/" + nameOfVM + "/restart?api-version=2021-03-01";
                            
                            
                            
                                    // Blocks until the restart call completes; a faulted task
                                    // throws into the catch below.
                                    Boolean result = vm.RestartVM(uri).Result;

                                    // Both conditions are evaluated with "&"; with tracking off,
                                    // no message is written for either outcome.
                                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString() & result)
                                    {

                                        this.BookmarkTrackData(bookmarkId, this.GetType().Name + " did execute successfully. The vm was successfully restarted!");
                                    }
                                    else if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString() & !result)
                                    {
                                        this.BookmarkTrackData(bookmarkId, this.GetType().Name + " did NOT execute successfully. The vm was not restarted!");
                                    }
                           
                                    // Delivered when the bookmark resumes, like the create
                                    // activity's outputs.
                                    this.BookmarkSetValue(bookmarkId, this.Output, result);

                                }
                                catch (Exception exc)
                                {
                                    // Tracking records the full exception text; Output is set to
                                    // false either way.
                                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    {
                                        this.BookmarkTrackData(bookmarkId, string.Format(this.GetType().Name + ": vm could not be restarted. Please check your input parameters! |Exception -> '{0}'", exc));
                                    }

                           
                                    this.BookmarkSetValue(bookmarkId, this.Output, false);   



                                }
                                finally
                                {
                                    // Resumes on every path, so the workflow never stays idle
                                    // after the callback finishes.
                                    this.ResumeBookmark(bookmarkId);
                                }   
                });
                    } else
                    {
                        // Without a valid token no bookmark is made and Output is never set.
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            this.TrackData("Error", this.GetType().Name + " did NOT execute successfully. Token is not valid!", context);
                        }
                       
                    }
                
            }
            catch (Exception e)
            {
                // Catches failures raised on the workflow thread before the background work
                // starts.
                ThrowException(context, e, "Execute");
            }
            }
        }
    }


}
