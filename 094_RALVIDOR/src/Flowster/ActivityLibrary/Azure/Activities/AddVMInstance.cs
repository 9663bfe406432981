/*
 * Adds a virtual machine to an existing Windows Azure cloud service, as a workflow activity.
 * Designer-set fields and per-run InArgument values are turned into an OS disk, a role with one
 * provisioning configuration set, and an input endpoint. The role is first sent through
 * CreateVMDeployment, which opens its own ComputeManagementClient, and then passed again to
 * VirtualMachines.Create under the same role name. GetVhdUri builds the blob address of the OS
 * disk from the storage account, the service name, the VM name and the current UTC date. The
 * request ID of a successful create goes to Output. Any failure is logged through TrackData and
 * rethrown only when StopOnError is Yes.
 */
using System;
using System.ComponentModel;
using System.Activities;
using System.ComponentModel.Design;
using System.Collections.Generic;
using System.Windows;
using Microsoft.WindowsAzure;
using Microsoft.WindowsAzure.Management.Compute.Models;
using Microsoft.WindowsAzure.Management.Compute;
using RALVIDOR.Helpers.Cryptography;


// Added References
using RALVIDOR.Flowster.ActivityLibrary.Azure.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Activities
{
    /// <summary>
    /// Workflow activity whose Execute runs only when the inherited Enabled setting equals "Yes".
    /// String properties hold designer choices picked from enum-based editors, while InArgument
    /// properties are evaluated against the NativeActivityContext on each run.
    /// </summary>
    [Designer(typeof(AddVMInstanceDesigner))]
    [CustomDescription("Adds a virtual machine to an existing deployment")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Add VM Instance")]
    [ShowInToolbox(false)]
    public sealed class AddVMInstance : RALVIDORActivityBase
    {
        /// <summary>
        /// Seeds the designer-only string properties with enum names such as "Windows", "False",
        /// "TCP" and "ExtraSmall". Execute later hands the "False"/"True" values to Boolean.Parse,
        /// so these fields must stay parseable boolean text.
        /// </summary>
        public AddVMInstance()
        {
            OSType = AzureOSTypeEditor.AzureOSType.Windows.ToString();
            ResetPasswordOnFirstLogon = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
            EnableAutoUpdate = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
            AddEndpoint = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
            EndpointProtocol = AzureEndpointProtocolEditor.AzureEndpointProtocol.TCP.ToString();
            VMInstanceSize = AzureVMInstanceSizeEditor.AzureVMInstanceSize.ExtraSmall.ToString();
            DisableSSHPassword = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
        }

        #region Arguments
        /// <summary>
        /// Execute casts this value with "as" to SubscriptionCloudCredentials. Any other object
        /// type becomes null here, and the same credentials are used by both compute clients.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Windows Azure Connection. The Output from Connect To Azure activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<object> session { get; set; }

        /// <summary>
        /// Execute looks this service up first and builds the VHD name and the deployment from the
        /// name the service returns. The raw argument value is what it passes to
        /// VirtualMachines.Create.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Service Name")]
        [Description("Specify the cloud service in which to create the virtual machine.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> ServiceName { get; set; }

        /// <summary>
        /// Execute uses this name twice: to create the deployment and then to read it back with
        /// GetByName.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Deployment Name")]
        [Description("Specify the deployment in which to create the virtual machine.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> DeploymentName { get; set; }

        /// <summary>
        /// Execute uses this only inside the VHD blob name built by GetVhdUri, not as the role
        /// name.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("VM Instance Name")]
        [Description("Specify the name for the virtual machine. The name must be unique within Windows Azure.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> VMInstanceName { get; set; }

        /// <summary>
        /// Execute compares this exactly, case-sensitively, against "Windows". Any other value
        /// selects a Linux OS disk and "LinuxProvisioningConfiguration".
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Operating System Type")]
        [Description("The operating system type for the VM")]
        [DefaultValue("")]
        [Browsable(true), Editor(typeof(AzureOSTypeEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [RequiredArgument]
        public string OSType { get; set; }

        [Category("Parameters")]
        [DisplayName("Computer Name")]
        [Description("Specify the computer name for the virtual machine.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> ComputerName { get; set; }

        /// <summary>
        /// Boolean.Parse reads this value in Execute. Text other than true/false in any letter case
        /// throws a FormatException, which the catch block in Execute handles.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Reset password on first logon")]
        [Description("Specify whether the user must change the administrator password on first logon")]
        [DefaultValue("")]
        [Browsable(true), Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [RequiredArgument]
        public string ResetPasswordOnFirstLogon { get; set; }

        [Category("Parameters")]
        [DisplayName("Enable Automatic Updates")]
        [Description("Specify whether automatic updates are enabled for the virtual machine. ")]
        [DefaultValue("")]
        [Browsable(true), Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [RequiredArgument]
        public string EnableAutoUpdate { get; set; }

        [Category("Parameters")]
        [DisplayName("Add Endpoint")]
        [Description("Whether to add an external endpoint to the virtual machine or not.")]
        [DefaultValue("")]
        [Browsable(true), Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [RequiredArgument]
        public string AddEndpoint { get; set; }

        [Category("Parameters")]
        [DisplayName("Endpoint Local Port")]
        [Description("Specify the internal port on which the virtual machine is listening to serve the endpoint.")]
        [DefaultValue("")]
        [Browsable(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [RequiredArgument]
        public InArgument<int> EndpointLocalPort { get; set; }

        [Category("Parameters")]
        [DisplayName("Endpoint Name")]
        [Description("Specify the name for the external endpoint.")]
        [DefaultValue("")]
        [Browsable(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [RequiredArgument]
        public InArgument<string> EndpointName { get; set; }

        [Category("Parameters")]
        [DisplayName("Endpoint Public Port")]
        [Description("Specify the external port to use for the endpoint.")]
        [DefaultValue("")]
        [Browsable(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [RequiredArgument]
        public InArgument<int> EndpointPublicPort { get; set; }

        [Category("Parameters")]
        [DisplayName("Endpoint Protocol")]
        [Description("Specify the transport protocol for the endpoint.")]
        [DefaultValue("")]
        [Browsable(true), Editor(typeof(AzureEndpointProtocolEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [RequiredArgument]
        public string EndpointProtocol { get; set; }

        [Category("Parameters")]
        [DisplayName("Storage Account Name")]
        [Description("Specify the location to save the created vhd file.")]
        [DefaultValue("")]
        [Browsable(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [RequiredArgument]
        public InArgument<string> StorageAccountName { get; set; }

        [Category("Parameters")]
        [DisplayName("Source Image Name")]
        [Description("Specify the name of the disk image to use to create the virtual machine.")]
        [DefaultValue("")]
        [Browsable(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [RequiredArgument]
        public InArgument<string> SourceImageName { get; set; }

        /// <summary>
        /// Execute copies this enum name unchanged into Role.RoleSize, so the default role size is
        /// "ExtraSmall".
        /// </summary>
        [Category("Parameters")]
        [DisplayName("VM Instance Size")]
        [Description("The size of the virtual machine to allocate.")]
        [DefaultValue("")]
        [Browsable(true), Editor(typeof(AzureVMInstanceSizeEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [RequiredArgument]
        public string VMInstanceSize { get; set; }

        /// <summary>
        /// Execute uses this value as both RoleName and Label of the role. The same RoleName is
        /// then reused for the VirtualMachines.Create call.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Host Name")]
        [Description("Specify the host name for the VM.")]
        [DefaultValue("")]
        [Browsable(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [RequiredArgument]
        public InArgument<string> HostNm { get; set; }

        [Category("Parameters")]
        [DisplayName("Admin User Name")]
        [Description("Specify the name of a admin user to be created in the admin group of the virtual machine.")]
        [DefaultValue("")]
        [Browsable(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [RequiredArgument]
        public InArgument<string> AdminUserName { get; set; }

        /// <summary>
        /// Execute does not send this value as entered. It passes the value through
        /// Decrypt.TripleDES with a key from Globals before setting AdminPassword, so the value
        /// must be text that decryption accepts.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Admin User Password")]
        [Description("Specify the associated password for the user name. Passwords are ASCII character strings 6 to 72 characters in length.")]
        [DefaultValue("")]
        [Browsable(true), Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [RequiredArgument]
        public InArgument<string> Password { get; set; }

        [Category("Parameters")]
        [DisplayName("Disable SSH Password Authentication")]
        [Description("Specify whether or not SSH password authentication is disabled.")]
        [DefaultValue("")]
        [Browsable(true), Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [RequiredArgument]
        public string DisableSSHPassword { get; set; }

        [Category("Parameters")]
        [DisplayName("XML Configuration File Path")]
        [Description("The path to the configuration file to use to create the virtual machine.")]
        [DefaultValue("")]
        [Browsable(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [RequiredArgument]
        public InArgument<string> XMLConfigurationFilePath { get; set; }

        /// <summary>
        /// Execute sets this to the request ID when the create status is Succeeded and to an empty
        /// string otherwise. When an exception is caught, Execute never sets it.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output RequestID")]
        [Description("Outputs the resulted RequestID,if the VM instance was added successfully, otherwise it will be empty.")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<string> Output { get; set; }


        #endregion Arguments

        #region Execution
        /// <summary>
        /// Runs the steps in a fixed order: look up the service, build the disk, role and
        /// configuration, create the deployment, read it back, create the VM, then set Output and
        /// track the result. All of it sits in one try block, so a failure at any step skips
        /// everything after it.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Credentials come from the connection argument, so this activity depends on
                    // an earlier connect activity's output being bound to session.
                    SubscriptionCloudCredentials cred = session.Get(context) as SubscriptionCloudCredentials;
                    using (ComputeManagementClient computeClient = new ComputeManagementClient(cred))
                    {
                        // The hosted service is fetched before anything else is built. Its
                        // returned ServiceName, not the raw argument, feeds the VHD URI and the
                        // deployment call.
                        HostedServiceGetResponse HostedServiceResponse = computeClient.HostedServices.Get(ServiceName.Get(context));
                        OSVirtualHardDisk OSDisk = new OSVirtualHardDisk()
                        {
                            OperatingSystem = OSType.Equals(AzureOSTypeEditor.AzureOSType.Windows.ToString()) == true ? AzureOSTypeEditor.AzureOSType.Windows.ToString() : AzureOSTypeEditor.AzureOSType.Linux.ToString(),
                            SourceImageName = SourceImageName.Get(context),
                            MediaLink = GetVhdUri(string.Format("{0}.blob.core.windows.net/vhds", StorageAccountName.Get(context)), HostedServiceResponse.ServiceName, VMInstanceName.Get(context))
                        };

                        // ConfigurationSets starts as an empty list so the provisioning set can be
                        // added after the role object exists. The same OSDisk instance is shared
                        // with VMParameters further down.
                        Role basicRole = new Role()
                        {
                            RoleType = VirtualMachineRoleType.PersistentVMRole.ToString(),
                            RoleName = HostNm.Get(context),
                            Label = HostNm.Get(context),
                            RoleSize = VMInstanceSize.ToString(),
                            ConfigurationSets = new List<ConfigurationSet>(),
                            OSVirtualHardDisk = OSDisk
                        };

                        // The provisioning type string follows the same Windows/Linux test as the
                        // disk. All three boolean flags are parsed here, so any unparseable
                        // designer value fails before any Azure write is made.
                        ConfigurationSet NetConfigset = new ConfigurationSet()
                        {
                            ConfigurationSetType = OSType.Equals(AzureOSTypeEditor.AzureOSType.Windows.ToString()) == true ? "WindowsProvisioningConfiguration" : "LinuxProvisioningConfiguration",
                            EnableAutomaticUpdates = Boolean.Parse(EnableAutoUpdate),
                            ResetPasswordOnFirstLogon = Boolean.Parse(ResetPasswordOnFirstLogon),
                            ComputerName = ComputerName.Get(context),
                            AdminUserName = AdminUserName.Get(context),
                            AdminPassword = Decrypt.TripleDES(Password.Get(context), Globals.GetString(Globals.lsb)),
                            DisableSshPasswordAuthentication = Boolean.Parse(DisableSSHPassword),
                            InputEndpoints = new System.ComponentModel.BindingList<InputEndpoint>() {
                                        new InputEndpoint(){
                                        // Public and local ports come from separate arguments.
                                        // InArgument<int> defaults to 0 when left unbound.
                                        Port = EndpointPublicPort.Get(context),
                                        LocalPort = EndpointLocalPort.Get(context),
                                        Name = EndpointName.Get(context),
                                        Protocol = EndpointProtocol.ToString(),
                                    }
                            }
                        };
                        // The configuration set must be attached before the role is handed to
                        // CreateVMDeployment, because the deployment request carries the role list
                        // as it stands.
                        basicRole.ConfigurationSets.Add(NetConfigset);

                        // Sends the single role as a new Production-slot deployment.
                        // CreateVMDeployment opens its own client with the same credentials rather
                        // than reusing computeClient.
                        CreateVMDeployment(cred, HostedServiceResponse.ServiceName,
                        DeploymentName.Get(context),
                        new List<Role>() { basicRole },
                        DeploymentSlot.Production);

                        // Reads the deployment back by name, and its Name is what the following
                        // create call targets.
                        DeploymentGetResponse deploymentResponse = computeClient.Deployments.GetByName(HostedServiceResponse.ServiceName, DeploymentName.Get(context));
                        // These parameters carry only the shared OS disk and the role name from
                        // basicRole; no configuration sets or size are set on them.
                        VirtualMachineCreateParameters VMParameters = new VirtualMachineCreateParameters();
                        VMParameters.OSVirtualHardDisk = OSDisk;
                        VMParameters.RoleName = basicRole.RoleName;

                        // Called with ServiceName.Get(context) directly, whereas the earlier steps
                        // used HostedServiceResponse.ServiceName.
                        OperationStatusResponse response = computeClient.VirtualMachines.Create(ServiceName.Get(context), deploymentResponse.Name, VMParameters);
                        // Only an explicit Succeeded status yields a request ID. Any other status
                        // leaves Output empty, which the tracking step below reads as failure.
                        if (response.Status == Microsoft.WindowsAzure.OperationStatus.Succeeded)
                        {
                            Output.Set(context, response.RequestId);
                        }
                        else
                        {
                            Output.Set(context, string.Empty);
                        }
                    }

                    // Tracking runs after the client is disposed and only when TrackOutputs is
                    // "Yes". An Output that is null, empty or whitespace is reported as "could not
                    // be added".
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        if (!string.IsNullOrWhiteSpace(Output.Get(context)))
                        {
                            TrackData("", "VM Instance added successfully", context);
                            TrackData("Output ID", Output.Get(context), context);
                        }
                        else
                        {
                            TrackData("", "VM Instance could not be added", context);
                        }
                    }

                }
                catch (Exception ex)
                {
                    // The message wraps the exception text in quotes. When an inner exception
                    // exists and its ToString is non-empty, the message also gets that full text,
                    // including its stack trace.
                    string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                        message += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    // The error is always tracked, whatever TrackOutputs is set to.
                    TrackData("", message, context);

                    // With StopOnError other than "Yes", the exception is swallowed and the
                    // workflow continues with Output unset.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(message);
                }
            }
        }
        #endregion Execution

        /// <summary>
        /// Creates a virtual machine deployment in the given cloud service.
        /// </summary>
        /// <param name="credentials"></param>
        /// <param name="cloudServiceName"></param>
        /// <param name="deploymentName"></param>
        /// <param name="roleList"></param>
        /// <param name="slot"></param>
        public void CreateVMDeployment(SubscriptionCloudCredentials credentials,
                                       string cloudServiceName, string deploymentName,
                                       List<Role> roleList,
                                       DeploymentSlot slot = DeploymentSlot.Production)
        {
            // Only CloudException is caught and rethrown here. Other exceptions propagate
            // unchanged to the caller's catch block in Execute.
            try
            {
                // Create virtual machine parameters.
                VirtualMachineCreateDeploymentParameters parameters =
                new VirtualMachineCreateDeploymentParameters
                {
                    Name = deploymentName,
                    Label = cloudServiceName,
                    Roles = roleList,
                    DeploymentSlot = slot,
                };

                // Create virtual machine deployment.
                using (ComputeManagementClient client = new ComputeManagementClient(credentials))
                {
                    // The deployment is created in the service named by cloudServiceName. The
                    // label is that same service name rather than the deployment name.
                    client.VirtualMachines.CreateDeployment(cloudServiceName, parameters);
                }
            }
            catch (CloudException ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Creates a new storage Uri.
        /// </summary>
        /// <param name="blobcontainerAddress">The address of the blob container.</param>
        /// <param name="cloudServiceName">The name of the cloud service.</param>
        /// <param name="vmName">The name of the virtual machine.</param>
        /// <param name="cacheDisk">True to create a disk to house cached blocks; false otherwise.</param>
        /// <param name="https">True to use HTTPS, false to use HTTP.</param>
        /// <returns></returns>
        private Uri GetVhdUri(string blobcontainerAddress, string cloudServiceName, string vmName,
                              bool cacheDisk = false, bool https = false)
        {
            // UtcNow is used, so the date part of the file name follows UTC rather than the
            // machine's local date.
            DateTime date = DateTime.UtcNow;
            // Year, month and day are joined without zero padding, so a day such as the seventh
            // appears as "7", not "07", and names made on different dates can differ in length.
            string dateString = date.Year.ToString() + "-" + date.Month.ToString() + "-" + date.Day.ToString();

            // Placeholders {2} to {5} are service, VM, cache suffix and date, each separated by
            // "-". With cacheDisk true the suffix already starts with "-", giving
            // "svc-vm1--CacheDisk-{date}-650.vhd". With https false the scheme is "http".
            return new Uri(string.Format("http{0}://{1}/{2}-{3}-{4}-{5}-650.vhd",
                                         (https == true ? "s" : string.Empty),
                                         blobcontainerAddress,
                                         cloudServiceName,
                                         vmName,
                                         (cacheDisk == true) ? "-CacheDisk" : string.Empty,
                                         dateString));
        }

    }
}
