/*
 * Defines a workflow activity that sets the configuration string of one named network device on a
 * virtual machine. Execute reads the eight inputs and composes the device value from model, bridge
 * and an optional MAC address. It sends that value in a single authenticated PUT to the VM's
 * config endpoint, under a device key the caller supplies. A failed call throws; otherwise the raw
 * response body goes to Result.
 */
using RALVIDOR.Flowster.ActivityLibrary.Proxmox.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
namespace RALVIDOR.Flowster.ActivityLibrary.Proxmox.Activities
{
    /// <summary>
    /// The class is registered in the toolbox the same way as the other VM activities here; only
    /// its designer type and Execute differ.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.proxmox.png")]
    [DisplayName("Configure Network Interface")]
    [CustomDescription("Configures a network interface for a Proxmox VM.")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Proxmox")]
    [Designer(typeof(VMEditVirtualEthernetDeviceDesigner))]
    [ShowInToolbox(true)]
    public class VMConfigureNetworkInterfaceActivity : RALVIDORActivityBase
    {
        [RequiredArgument]
        [Category("Input")]
        [DisplayName("Proxmox Base URL")]
        [Description("The base URL of the Proxmox server (e.g., https://proxmox.example.com:8006).")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> BaseUrl { get; set; }

        [RequiredArgument]
        [Category("Input")]
        [DisplayName("API Token")]
        [Description("The API token for authenticating with the Proxmox server.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ApiToken { get; set; }

        [RequiredArgument]
        [Category("Input")]
        [DisplayName("Node Name")]
        [Description("The name of the Proxmox node where the VM is located.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> NodeName { get; set; }

        [RequiredArgument]
        [Category("Input")]
        [DisplayName("VM ID")]
        [Description("The unique ID of the VM.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> VMId { get; set; }

        /// <summary>
        /// The value of this argument becomes the parameter name in the request, so net0 and net1
        /// address different interfaces on the same VM.
        /// </summary>
        [RequiredArgument]
        [Category("Input")]
        [DisplayName("Net Device")]
        [Description("Network device ID (e.g., net0, net1)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> NetDevice { get; set; }

        [RequiredArgument]
        [Category("Input")]
        [DisplayName("Bridge")]
        [Description("Bridge to connect to (e.g., vmbr0)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Bridge { get; set; }

        [Category("Input")]
        [DisplayName("Model")]
        [Description("Network card model (e.g., virtio, e1000)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Model { get; set; }

        /// <summary>
        /// When this is null or empty, no macaddr part is added to the device value.
        /// </summary>
        [Category("Input")]
        [DisplayName("MAC Address")]
        [Description("Custom MAC address (optional)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> MacAddress { get; set; }

        [Category("Output")]
        [DisplayName("Result")]
        [Description("The result of the network interface configuration operation.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Result { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            var baseUrl = BaseUrl.Get(context);
            var apiToken = ApiToken.Get(context);
            var nodeName = NodeName.Get(context);
            var vmId = VMId.Get(context);
            var netDevice = NetDevice.Get(context);
            var bridge = Bridge.Get(context);
            // Only a null model is replaced by virtio; an empty string passes through unchanged.
            var model = Model.Get(context) ?? "virtio";
            var macAddress = MacAddress.Get(context);
            var client = new RestClient(baseUrl);
            client.AddDefaultHeader("Authorization", $"Bearer {apiToken}");
            // Unlike the add activity, this one sends PUT to the same config path.
            var request = new RestRequest($"/api2/json/nodes/{nodeName}/qemu/{vmId}/config", Method.PUT);
            // Worked example: Model unset, Bridge vmbr1 and MacAddress empty give
            // virtio,bridge=vmbr1. Supplying a MAC appends ,macaddr= followed by that address at
            // the end.
            string netValue = $"{model},bridge={bridge}";
            if (!string.IsNullOrEmpty(macAddress))
                netValue += $",macaddr={macAddress}";
            // The parameter is keyed by the caller's device name, as in net1=virtio,bridge=vmbr1,
            // rather than by a fixed key.
            request.AddParameter(netDevice, netValue);
            var response = client.Execute(request);
            // A non-2xx status or a transport failure throws with RestSharp's error message before
            // Result is set.
            if (!response.IsSuccessful)
            {
                throw new Exception($"Error configuring network interface: {response.ErrorMessage}");
            }
            // The body is returned unparsed, so later workflow steps must interpret it.
            Result.Set(context, response.Content);
        }
    }
}
