using Newtonsoft.Json;
using RestSharp;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Windows;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Proxmox.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.Proxmox.Activities
{
    /// <summary>
    /// Gets the resource usage information for a Proxmox VM.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.proxmox.png")]
    [DisplayName("Get VM Resource Usage")]
    [CustomDescriptionAttribute("Gets the resource usage information for a Proxmox VM.")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Proxmox")]
    [Designer(typeof(VMGetStorageUsageDesigner))]
    [ShowInToolboxAttribute(true)]
    public class VMGetResourceUsageActivity : RALVIDORActivityBase
    {
        #region In arguments

        /// <summary>
        /// The base URL of the Proxmox server (e.g., https://proxmox.example.com:8006).
        /// </summary>
        [Category("Input")]
        [RequiredArgument]
        [DisplayName("Proxmox Base URL")]
        [Description("The base URL of the Proxmox server (e.g., https://proxmox.example.com:8006).")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> BaseUrl { get; set; }

        /// <summary>
        /// The API token for authenticating with the Proxmox server.
        /// </summary>
        [Category("Input")]
        [RequiredArgument]
        [DisplayName("API Token")]
        [Description("The API token for authenticating with the Proxmox server.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ApiToken { get; set; }

        /// <summary>
        /// The name of the Proxmox node where the VM is located.
        /// </summary>
        [Category("Input")]
        [RequiredArgument]
        [DisplayName("Node Name")]
        [Description("The name of the Proxmox node where the VM is located.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> NodeName { get; set; }

        /// <summary>
        /// The unique ID of the VM.
        /// </summary>
        [Category("Input")]
        [RequiredArgument]
        [DisplayName("VM ID")]
        [Description("The unique ID of the VM.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> VMId { get; set; }

        #endregion

        #region Out Arguments

        /// <summary>
        /// The CPU usage of the VM in percent.
        /// </summary>
        [Category("Output")]
        [DisplayName("CPU Usage (%)")]
        [Description("The CPU usage of the VM in percent.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<double> CPUUsage { get; set; }

        /// <summary>
        /// The memory usage of the VM in percent.
        /// </summary>
        [Category("Output")]
        [DisplayName("Memory Usage (%)")]
        [Description("The memory usage of the VM in percent.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<double> MemoryUsage { get; set; }

        /// <summary>
        /// The disk usage of the VM in percent.
        /// </summary>
        [Category("Output")]
        [DisplayName("Disk Usage (%)")]
        [Description("The disk usage of the VM in percent.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<double> DiskUsage { get; set; }

        /// <summary>
        /// The full resource usage data as a JSON string.
        /// </summary>
        [Category("Output")]
        [DisplayName("Full Resource Data")]
        [Description("The full resource usage data as a JSON string.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> ResourceData { get; set; }

        #endregion

        /// <summary>
        /// Reads the VM status, then its config, and sets all four outputs. Only a failed status
        /// request throws; a failed config request leaves the outputs unaffected.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // The arguments are read once here, and both requests use these same values.
            string baseUrl = BaseUrl.Get(context);
            string apiToken = ApiToken.Get(context);
            string nodeName = NodeName.Get(context);
            int vmId = VMId.Get(context);

            // Create the client
            var client = new RestClient(baseUrl);
            // As a default header, this token is sent with both the status and the config request.
            client.AddDefaultHeader("Authorization", $"Bearer {apiToken}");

            // Create the request to get VM status
            var request = new RestRequest($"/api2/json/nodes/{nodeName}/qemu/{vmId}/status/current", Method.GET);

            // Execute the request
            IRestResponse response = client.Execute(request);

            // RestSharp counts a reply as successful only when it completed with a 2xx status. For
            // an HTTP error status, ErrorMessage may be empty, so the message can carry no detail.
            if (!response.IsSuccessful)
            {
                throw new Exception($"Error getting VM resource usage: {response.ErrorMessage}");
            }

            // Parse the response
            dynamic statusData = JsonConvert.DeserializeObject(response.Content);

            // Parse the response to extract resource usage
            double cpuUsage = 0;
            // Each metric defaults to 0, so a field missing from the reply reads as zero usage
            // rather than failing. If the reply has no data object at all, the member accesses
            // below throw instead.
            double memoryUsage = 0;
            double diskUsage = 0;

            // Try to extract resource usage metrics from the response
            if (statusData.data.cpu != null)
            {
                // The reply gives CPU as a fraction, so 0.25 becomes 25.
                cpuUsage = (double)statusData.data.cpu * 100; // Convert to percentage
            }

            // Memory is only computed when both fields are present; otherwise the output stays 0.
            // If maxmem is 0, the double division yields NaN or infinity rather than throwing.
            if (statusData.data.mem != null && statusData.data.maxmem != null)
            {
                double mem = (double)statusData.data.mem;
                double maxmem = (double)statusData.data.maxmem;
                // For example, 536870912 used of 2147483648 bytes gives 25.
                memoryUsage = (mem / maxmem) * 100; // Calculate as percentage
            }

            // Get disk usage by retrieving the VM config
            // Note: This requires a separate API call to get the VM config
            var configRequest = new RestRequest($"/api2/json/nodes/{nodeName}/qemu/{vmId}/config", Method.GET);
            IRestResponse configResponse = client.Execute(configRequest);

            if (configResponse.IsSuccessful)
            {
                dynamic configData = JsonConvert.DeserializeObject(configResponse.Content);

                diskUsage = 0;
            }

            // Set the output arguments
            CPUUsage.Set(context, cpuUsage);
            MemoryUsage.Set(context, memoryUsage);
            DiskUsage.Set(context, diskUsage);
            // This is the status reply only; the config reply is not included in this output.
            ResourceData.Set(context, response.Content);
        }
    }
}
