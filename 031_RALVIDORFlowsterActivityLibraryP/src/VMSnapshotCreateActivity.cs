/*
 * Creates a snapshot of one Proxmox virtual machine from a workflow step. Execute reads the six
 * input arguments from the activity context, builds a REST client for the given server, and posts
 * the snapshot name to the VM's snapshot path, adding the description when one is given. The call
 * runs synchronously inside Execute, so the step finishes only after the server answers. An
 * unsuccessful response becomes an exception, and a successful one is passed unparsed into Result.
 * Client and request are created anew on each execution, so no state carries over between runs.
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
    [DisplayName("Create VM Snapshot")]
    [CustomDescriptionAttribute("Creates a snapshot of a Proxmox VM.")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/Proxmox")]
    [Designer(typeof(VMTakeSnapshotSVCDesigner))]
    [ShowInToolbox(true)]
    public class VMSnapshotCreateActivity : RALVIDORActivityBase
    {
        /// <summary>
        /// Only the server root is expected here, because Execute appends the whole /api2/json/...
        /// resource path to it.
        /// </summary>
        [RequiredArgument]
        [Category("Input")]
        [DisplayName("Proxmox Base URL")]
        [Description("The base URL of the Proxmox server (e.g., https://proxmox.example.com:8006).")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> BaseUrl { get; set; }

        /// <summary>
        /// Sent unchanged after the word Bearer in the Authorization header of the request.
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
        /// Formatted as a decimal number into the request path, so 100 gives .../qemu/100/snapshot.
        /// </summary>
        [RequiredArgument]
        [Category("Input")]
        [DisplayName("VM ID")]
        [Description("The unique ID of the VM.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> VMId { get; set; }

        [RequiredArgument]
        [Category("Input")]
        [DisplayName("Snapshot Name")]
        [Description("The name of the snapshot to create.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SnapshotName { get; set; }

        /// <summary>
        /// Not required; a null or empty value leaves the description field out of the request
        /// entirely.
        /// </summary>
        [Category("Input")]
        [DisplayName("Description")]
        [Description("Description for the snapshot. Optional.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Description { get; set; }

        /// <summary>
        /// Receives the raw response body text, which nothing here parses or checks beyond the
        /// success test.
        /// </summary>
        [Category("Output")]
        [DisplayName("Result")]
        [Description("The result of the snapshot creation operation.")]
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
            string description = Description.Get(context);

            // A fresh client per execution; the token is attached as a default header, so the
            // request itself carries no auth parameter.
            var client = new RestClient(baseUrl);
            client.AddDefaultHeader("Authorization", "Bearer " + apiToken);

            // With node pve1 and VM 100, the resource becomes
            // /api2/json/nodes/pve1/qemu/100/snapshot, resolved against baseUrl.
            var request = new RestRequest($"/api2/json/nodes/{nodeName}/qemu/{vmId}/snapshot", Method.POST);
            // For a POST, RestSharp sends plain parameters like this one as form fields in the
            // body rather than in the URL.
            request.AddParameter("snapname", snapshotName);
            if (!string.IsNullOrEmpty(description))
            {
                request.AddParameter("description", description);
            }

            var response = client.Execute(request);
            // IsSuccessful needs both a completed transport and a 2xx status, so a refused
            // connection and an HTTP error status both land here and fault the step; Result stays
            // unset in that case.
            if (!response.IsSuccessful)
            {
                throw new Exception("Error creating snapshot: " + response.ErrorMessage);
            }

            Result.Set(context, response.Content);
        }
    }
}
