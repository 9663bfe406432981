/*
 * Deletes one named snapshot of a Proxmox virtual machine from a workflow step. Execute reads the
 * server, token, node, VM ID and snapshot name from the context, then issues a single synchronous
 * HTTP DELETE on the snapshot's own path. No body parameters are sent, because the snapshot is
 * identified entirely by the URL. An unsuccessful response is turned into an exception; otherwise
 * the raw body is written to Result. Each run builds its own client, so nothing carries over
 * between executions.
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
    [DisplayName("Delete VM Snapshot")]
    [CustomDescriptionAttribute("Deletes a snapshot of a Proxmox VM.")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/Proxmox")]
    [Designer(typeof(VMRemoveSnapshotDesigner))]
    [ShowInToolbox(true)]
    public class VMSnapshotDeleteActivity : RALVIDORActivityBase
    {
        [RequiredArgument]
        [Category("Input")]
        [DisplayName("Proxmox Base URL")]
        [Description("The base URL of the Proxmox server (e.g., https://proxmox.example.com:8006).")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> BaseUrl { get; set; }

        /// <summary>
        /// Sent unchanged after the word Bearer in the Authorization header.
        /// </summary>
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
        /// Formatted as a decimal number into the request path.
        /// </summary>
        [RequiredArgument]
        [Category("Input")]
        [DisplayName("VM ID")]
        [Description("The unique ID of the VM.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> VMId { get; set; }

        /// <summary>
        /// Becomes the last segment of the request path rather than a request parameter.
        /// </summary>
        [RequiredArgument]
        [Category("Input")]
        [DisplayName("Snapshot Name")]
        [Description("The name of the snapshot to delete.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SnapshotName { get; set; }

        /// <summary>
        /// Holds the response body exactly as returned, and is set only when the request succeeds.
        /// </summary>
        [Category("Output")]
        [DisplayName("Result")]
        [Description("The result of the snapshot deletion operation.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Result { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            string baseUrl = BaseUrl.Get(context);
            string apiToken = ApiToken.Get(context);
            string nodeName = NodeName.Get(context);
            int vmId = VMId.Get(context);
            string snapshotName = SnapshotName.Get(context);

            // A new client per run, with the token as a default header so the DELETE request
            // carries it without adding it itself.
            var client = new RestClient(baseUrl);
            client.AddDefaultHeader("Authorization", "Bearer " + apiToken);

            // For node pve1, VM 100 and snapshot pre-update, the resource is
            // /api2/json/nodes/pve1/qemu/100/snapshot/pre-update, resolved against baseUrl.
            var request = new RestRequest($"/api2/json/nodes/{nodeName}/qemu/{vmId}/snapshot/{snapshotName}", Method.DELETE);

            var response = client.Execute(request);
            // A failed transport or a non-2xx status throws here, which faults the step before
            // Result is set.
            if (!response.IsSuccessful)
            {
                throw new Exception("Error deleting snapshot: " + response.ErrorMessage);
            }

            Result.Set(context, response.Content);
        }
    }
}
