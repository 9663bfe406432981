/*
 * Starts a Proxmox LXC container as one workflow step by POSTing to that container's status/start
 * endpoint. The flow matches the VM start activity, except that the path uses the lxc segment in
 * place of qemu. Execute reads four inputs and builds a RestSharp client with a bearer
 * Authorization header. It sends the request synchronously, then either throws on failure or
 * copies the response body into Result.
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
    [DisplayName("Start Container")]
    [CustomDescriptionAttribute("Starts a Proxmox LXC container.")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Proxmox")]
    [Designer(typeof(VMPowerOnSVCDesigner))]
    [ShowInToolbox(true)]
    public class VMStartContainerActivity : RALVIDORActivityBase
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
        [Description("The name of the Proxmox node where the container is located.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> NodeName { get; set; }

        /// <summary>
        /// Goes into the lxc segment of the path, so it names a container; the same number under
        /// qemu would address a VM instead.
        /// </summary>
        [RequiredArgument]
        [Category("Input")]
        [DisplayName("Container ID")]
        [Description("The unique ID of the container to start.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> ContainerId { get; set; }

        [Category("Output")]
        [DisplayName("Result")]
        [Description("The result of the container start operation.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Result { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            string baseUrl = BaseUrl.Get(context);
            string apiToken = ApiToken.Get(context);
            string nodeName = NodeName.Get(context);
            int containerId = ContainerId.Get(context);

            // A new client is built on each execution, so the base URL and token can differ
            // between runs without any leftover state.
            var client = new RestClient(baseUrl);
            client.AddDefaultHeader("Authorization", $"Bearer {apiToken}");

            // Node and container ID are inserted unencoded; node pve2 and container 200 give
            // /api2/json/nodes/pve2/lxc/200/status/start.
            var request = new RestRequest($"/api2/json/nodes/{nodeName}/lxc/{containerId}/status/start", Method.POST);
            // Runs synchronously, so the activity holds its thread until the HTTP exchange ends.
            var response = client.Execute(request);

            // Fails when the transport did not complete or the status is outside 200 to 299; the
            // thrown exception faults the activity and Result stays unset.
            if (!response.IsSuccessful)
            {
                throw new Exception($"Error starting container: {response.ErrorMessage}");
            }

            // Stores the unparsed response body as returned by the server.
            Result.Set(context, response.Content);
        }
    }
}
