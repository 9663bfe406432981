/*
 * Workflow activity that asks a Proxmox server's REST API for a VM's snapshots and returns their
 * names, both as a list and as a JSON array string. Execute reads the four required inputs and
 * builds a RestSharp client that sends the API token in an Authorization header. It sends one GET
 * request to the node's snapshot path for that VM, then reads each entry's "name" from the
 * response's "data" array. A failed response throws before either output is written, so the
 * outputs are set only after the whole response has been read.
 */
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;

using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Proxmox.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.Proxmox.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.proxmox.png")]
    [DisplayName(@"List VM Snapshots")]
    [CustomDescription("Lists all snapshots of a Proxmox VM.")]
    [ActivityTreePath(@"Flowster Solutions/Server virtualization/Proxmox")]
    [Designer(typeof(VMListAllSnapshotsDesigner))]
    [ShowInToolbox(true)]
    public class VMListSnapshotsActivity : RALVIDORActivityBase
    {
        [RequiredArgument]
        [Category("Input")]
        [DisplayName(@"Proxmox Base URL")]
        [Description("The base URL of the Proxmox server (e.g., https://proxmox.example.com:8006).")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> BaseUrl { get; set; }

        [RequiredArgument]
        [Category("Input")]
        [DisplayName(@"API Token")]
        [Description("The API token for authenticating with the Proxmox server.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ApiToken { get; set; }

        [RequiredArgument]
        [Category("Input")]
        [DisplayName(@"Node Name")]
        [Description("The name of the Proxmox node where the VM is located.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> NodeName { get; set; }

        [RequiredArgument]
        [Category("Input")]
        [DisplayName(@"VM ID")]
        [Description("The unique ID of the VM.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> VMId { get; set; }

        [Category("Output")]
        [DisplayName(@"Snapshots")]
        [Description("A list of snapshot names for the VM.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<List<string>> Snapshots { get; set; }

        [Category("Output")]
        [DisplayName(@"Snapshots as JSON")]
        [Description("The list of snapshot names as a JSON string.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> SnapshotsJson { get; set; }

        /// <summary>
        /// Runs synchronously on the workflow thread. No state is kept between runs: each execution
        /// creates its own client and request.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            string baseUrl = BaseUrl.Get(context);
            string apiToken = ApiToken.Get(context);
            string nodeName = NodeName.Get(context);
            int vmId = VMId.Get(context);

            var client = new RestClient(baseUrl);
            // The header is registered on the client, so it goes with every request that client
            // sends, here only the one below.
            client.AddDefaultHeader("Authorization", $"Bearer {apiToken}");

            // The node name and VM id are put straight into the path, e.g. node "pve1" and id 100
            // give /api2/json/nodes/pve1/qemu/100/snapshot.
            var request = new RestRequest($"/api2/json/nodes/{nodeName}/qemu/{vmId}/snapshot", Method.GET);

            var response = client.Execute(request);
            // Any unsuccessful response ends the activity with an exception carrying the client's
            // error message, leaving both outputs unset.
            if (!response.IsSuccessful)
            {
                throw new Exception($"Error listing snapshots: {response.ErrorMessage}");
            }

            // The body is parsed as dynamic JSON, so its shape is checked only at runtime: it must
            // have a top-level "data" array whose items have a "name".
            dynamic snapshotData = JsonConvert.DeserializeObject(response.Content);
            var snapshotNames = new List<string>();
            foreach (var snapshot in snapshotData.data)
            {
                // Names keep the order the server returned them in, and duplicates are kept.
                snapshotNames.Add(snapshot.name.ToString());
            }

            Snapshots.Set(context, snapshotNames);
            // The same list is serialized as a JSON array, e.g. names a and b become ["a","b"].
            SnapshotsJson.Set(context, JsonConvert.SerializeObject(snapshotNames));
        }
    }
}
