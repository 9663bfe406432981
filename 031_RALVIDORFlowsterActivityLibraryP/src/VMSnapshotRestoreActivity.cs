/*
 * Rolls a Proxmox QEMU VM back to a named snapshot as one workflow step, by sending a single POST
 * to that snapshot's rollback endpoint in the Proxmox REST API. Execute reads the five inputs from
 * the context and builds a RestSharp client for the base URL that carries a bearer Authorization
 * header. It sends the request synchronously, then either throws or writes the raw response body
 * to Result. The client and request are locals, so no state carries over between executions.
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
    [DisplayName("Restore VM Snapshot")]
    [CustomDescriptionAttribute("Restores a snapshot of a Proxmox VM.")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Proxmox")]
    [Designer(typeof(VMRevertToGivenSnapshotDesigner))]
    [ShowInToolbox(true)]
    public class VMSnapshotRestoreActivity : RALVIDORActivityBase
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

        /// <summary>
        /// Read as an int and written in decimal into the path, so VM 100 becomes .../qemu/100/....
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
        [Description("The name of the snapshot to restore.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SnapshotName { get; set; }

        [Category("Output")]
        [DisplayName("Result")]
        [Description("The result of the snapshot restore operation.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Result { get; set; }

        /// <summary>
        /// Reads every argument first, then performs one HTTP call; the only output is Result, or
        /// an exception.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            string baseUrl = BaseUrl.Get(context);
            string apiToken = ApiToken.Get(context);
            string nodeName = NodeName.Get(context);
            int vmId = VMId.Get(context);
            string snapshotName = SnapshotName.Get(context);

            var client = new RestClient(baseUrl);
            // A default header is sent with every request this client makes, and here the client
            // makes just this one.
            client.AddDefaultHeader("Authorization", $"Bearer {apiToken}");

            // Node, VM ID and snapshot name are inserted as given, with no encoding, so each must
            // already be a valid path segment; node pve1, VM 100 and snapshot pre-update give
            // /api2/json/nodes/pve1/qemu/100/snapshot/pre-update/rollback.
            var request = new RestRequest($"/api2/json/nodes/{nodeName}/qemu/{vmId}/snapshot/{snapshotName}/rollback", Method.POST);
            // The synchronous Execute blocks the calling thread until the server answers or the
            // transport fails.
            var response = client.Execute(request);

            // IsSuccessful needs both a completed transport and a status from 200 to 299;
            // otherwise the exception faults the activity and Result is left unset.
            if (!response.IsSuccessful)
            {
                throw new Exception($"Error restoring snapshot: {response.ErrorMessage}");
            }

            // The body is passed through unparsed, exactly as the string the server returned.
            Result.Set(context, response.Content);
        }
    }
}
