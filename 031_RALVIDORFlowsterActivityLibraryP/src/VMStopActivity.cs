/*
 * Stops a Proxmox QEMU VM as one workflow step by POSTing to that VM's status/stop endpoint.
 * Execute reads four inputs and builds a RestSharp client for the base URL that sends a bearer
 * Authorization header. It runs the request synchronously, then either throws on an unsuccessful
 * response or copies the body into Result. Client and request are created fresh in each execution.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Proxmox.Designers;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RestSharp;

namespace RALVIDOR.Flowster.ActivityLibrary.Proxmox.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.proxmox.png")]
    [DisplayName("Stop VM")]
    [CustomDescriptionAttribute("Stops a Proxmox VM.")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Proxmox")]
    [Designer(typeof(VMPowerOffSVCDesigner))]
    [ShowInToolbox(true)]
    public class VMStopActivity : RALVIDORActivityBase
    {
        /// <summary>
        /// Holds only scheme, host and port; the request path below is appended to it by the
        /// client.
        /// </summary>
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

        /// <summary>
        /// Written in decimal into the qemu segment of the path, so VM 101 becomes
        /// .../qemu/101/....
        /// </summary>
        [RequiredArgument]
        [Category("Input")]
        [DisplayName("VM ID")]
        [Description("The unique ID of the VM to stop.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> VMId { get; set; }

        [Category("Output")]
        [DisplayName("Result")]
        [Description("The result of the VM stop operation.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Result { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            string baseUrl = BaseUrl.Get(context);
            string apiToken = ApiToken.Get(context);
            string nodeName = NodeName.Get(context);
            int vmId = VMId.Get(context);

            var client = new RestClient(baseUrl);
            // As a client default, this header goes with every request the client sends, which
            // here is only the stop request.
            client.AddDefaultHeader("Authorization", $"Bearer {apiToken}");

            // Node and VM ID are inserted unencoded; node pve1 and VM 101 give
            // /api2/json/nodes/pve1/qemu/101/status/stop.
            var request = new RestRequest($"/api2/json/nodes/{nodeName}/qemu/{vmId}/status/stop", Method.POST);
            // Blocks the calling thread until the server answers or the transport fails.
            var response = client.Execute(request);

            // Any transport failure or status outside 200 to 299 throws, which faults the activity
            // before Result is written.
            if (!response.IsSuccessful)
            {
                throw new Exception($"Error stopping VM: {response.ErrorMessage}");
            }

            // Result gets the raw response text rather than a parsed object.
            Result.Set(context, response.Content);
        }
    }
}
