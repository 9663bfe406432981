/*
 * Lists the snapshots of one Proxmox virtual machine and exposes them in two forms: the raw JSON
 * body and a list of snapshot names. Execute issues a synchronous GET on the VM's snapshot path
 * with the token in the Authorization header. It fails the step with an exception on an
 * unsuccessful response, then stores the body in JsonResult. Parsing goes through a dynamic
 * Json.NET object and reads the name of each element of the top-level data array, in the order the
 * server returned them.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Proxmox.Designers;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using RestSharp;
using Newtonsoft.Json;

namespace RALVIDOR.Flowster.ActivityLibrary.Proxmox.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.proxmox.png")]
    [DisplayName("List VM Snapshots")]
    [CustomDescriptionAttribute("Lists all snapshots of a Proxmox VM.")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/Proxmox")]
    [Designer(typeof(VMListAllSnapshotsDesigner))]
    [ShowInToolbox(true)]
    public class VMSnapshotListActivity : RALVIDORActivityBase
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
        /// Filled with the name field of every element in data; the other fields of each entry are
        /// dropped, and only JsonResult keeps them.
        /// </summary>
        [Category("Output")]
        [DisplayName("Snapshots")]
        [Description("A list of snapshot names for the VM.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<string>> Snapshots { get; set; }

        [Category("Output")]
        [DisplayName("JSON Result")]
        [Description("The raw JSON result of the snapshot list query.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> JsonResult { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            string baseUrl = BaseUrl.Get(context);
            string apiToken = ApiToken.Get(context);
            string nodeName = NodeName.Get(context);
            int vmId = VMId.Get(context);

            // A new client per run, with the token attached as a default header.
            var client = new RestClient(baseUrl);
            client.AddDefaultHeader("Authorization", "Bearer " + apiToken);

            // A GET with no parameters; for node pve1 and VM 100, the resource is
            // /api2/json/nodes/pve1/qemu/100/snapshot.
            var request = new RestRequest($"/api2/json/nodes/{nodeName}/qemu/{vmId}/snapshot", Method.GET);

            var response = client.Execute(request);
            // A failed transport or a non-2xx status throws here, before either output is set.
            if (!response.IsSuccessful)
            {
                throw new Exception("Error listing snapshots: " + response.ErrorMessage);
            }

            // Stored before parsing; the name list below is derived from this same text.
            JsonResult.Set(context, response.Content);
            // Deserializing to dynamic yields a JObject, so json.data and snap.name are resolved
            // at run time; a body like {"data":[{"name":"a"},{"name":"b"}]} yields the list
            // ["a","b"].
            var json = JsonConvert.DeserializeObject<dynamic>(response.Content);
            var snapshotList = new List<string>();
            foreach (var snap in json.data)
            {
                // ToString on the name value gives its plain text without JSON quotes.
                snapshotList.Add(snap.name.ToString());
            }

            // An empty data array yields an empty list rather than null.
            Snapshots.Set(context, snapshotList);
        }
    }
}
