/*
 * Defines a workflow activity that stops a Proxmox VM, choosing between the graceful shutdown path
 * and the immediate stop path by the Force flag. Execute reads the arguments from the workflow
 * context and posts a request with no parameters to the chosen status path, through a RestSharp
 * client it creates for that run. It writes the raw response body to Result, or throws if the
 * request was not successful.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System;
using RestSharp;
using RALVIDOR.Flowster.ActivityLibrary.Proxmox.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.Proxmox.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.proxmox.png")]
    [DisplayName("Shutdown VM")]
    [CustomDescription("Shuts down a Proxmox VM gracefully.")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Proxmox")]
    [Designer(typeof(VMShutDownGuestSVCDesigner))]
    [ShowInToolboxAttribute(true)]
    public class VMShutdownActivity : RALVIDORActivityBase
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
        [Description("The unique ID of the VM to shutdown.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> VMId { get; set; }

        /// <summary>
        /// This argument is not required. Its value picks the endpoint, and false, which is also
        /// bool's default, picks the graceful shutdown path.
        /// </summary>
        [Category("Input")]
        [DisplayName("Force")]
        [Description("Force shutdown (equivalent to pulling the power plug). Optional.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<bool> Force { get; set; }

        [Category("Output")]
        [DisplayName("Result")]
        [Description("The result of the VM shutdown operation.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Result { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            var baseUrl = BaseUrl.Get(context);
            var apiToken = ApiToken.Get(context);
            var nodeName = NodeName.Get(context);
            var vmid = VMId.Get(context);
            var force = Force.Get(context);

            // Execute builds a new client each time it runs, so the bearer header applies only to
            // this one request.
            var client = new RestClient(baseUrl);
            client.AddDefaultHeader("Authorization", "Bearer " + apiToken);
            // For example, with node pve1 and VM 101, true posts to
            // /api2/json/nodes/pve1/qemu/101/status/stop and false posts to
            // /api2/json/nodes/pve1/qemu/101/status/shutdown. Both use POST.
            var request = new RestRequest(force
                ? $"/api2/json/nodes/{nodeName}/qemu/{vmid}/status/stop"
                : $"/api2/json/nodes/{nodeName}/qemu/{vmid}/status/shutdown", Method.POST);
            // No parameters are added, so the request carries only the path and the Authorization
            // header. The call blocks until the HTTP round trip ends.
            var response = client.Execute(request);
            // A non-2xx status or a transport failure makes IsSuccessful false, and either one
            // ends the activity with this exception.
            if (!response.IsSuccessful)
                throw new Exception("Error shutting down VM: " + response.ErrorMessage);

            // This line runs only after a successful response, and the raw body text is stored
            // without parsing.
            Result.Set(context, response.Content);
        }
    }
}
