/*
 * Lists QEMU VMs across every node the Proxmox API reports. Execute first fetches the node list
 * and passes the response and its configured client to ParseVMList. ParseVMList sends one further
 * request per node and turns each VM into a dictionary with the same fourteen string keys. Nodes
 * whose request fails are left out without raising an error, so only a failed node-list call stops
 * the activity. Execute then optionally tracks each VM and sets both the list and its JSON
 * serialization.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.Proxmox.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Newtonsoft.Json;
using RestSharp;

namespace RALVIDOR.Flowster.ActivityLibrary.Proxmox.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.proxmox.png")]
    [DisplayName("VM List")]
    [CustomDescription("Return a list of available VM's.")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Proxmox")]
    [ShowInToolbox(true)]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.Proxmox.Designers.VMListSVCDesigner))]
    public class VMListActivity : RALVIDORActivityBase
    {
        public VMListActivity() { }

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
        [Description("The API token for authenticating with the Proxmox server. PVEAPIToken=<apiuser@pve>!<TokenID>=<Token>")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ApiToken { get; set; }

        /// <summary>
        /// Each dictionary has exactly the fourteen keys built in ParseVMList, and every value is a
        /// string, including the numeric ones.
        /// </summary>
        [Category("Output")]
        [DisplayName("VM List")]
        [Description("The list of CynoTec with their properties. You can directly access them by var(index)(\"Key\"). Available keys: VMId, Name, Status, MaxMem, Mem, NetIn, NetOut, Disk, MaxDisk, CPUs, Uptime, CPU, DiskWrite, DiskRead")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<Dictionary<string, string>>> VMList { get; set; }

        [Category("Output")]
        [DisplayName("VM List as JSON")]
        [Description("The list of CynoTec as a JSON string.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> VMListJson { get; set; }

        /// <summary>
        /// Lists CynoTec in two stages: one call for the nodes, then one call per node for its CynoTec. The
        /// results are flattened into one list of string dictionaries, which is also returned as
        /// JSON.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // A null BaseUrl property or a null resolved value throws before any request is made;
            // ApiToken gets no such check.
            var baseUrl = BaseUrl?.Get(context) ?? throw new ArgumentNullException(nameof(context), "Context cannot be null.");
            var apiToken = ApiToken.Get(context);

            var client = new RestClient(baseUrl);
            // The same client, with this header, is passed to ParseVMList, so the per-node
            // requests reuse this base URL and these credentials.
            client.AddDefaultHeader("Authorization", $"Bearer {apiToken}");

            var request = new RestRequest("/api2/json/nodes", Method.GET);

            IRestResponse response = client.Execute(request);

            // Only this first request can fail the activity, and its message includes the HTTP
            // status code as well as ErrorMessage.
            if (!response.IsSuccessful)
            {
                throw new Exception($"Error fetching VM list. Statuscode: {response.StatusCode} Errormessage: {response.ErrorMessage}");
            }

            List<Dictionary<string, string>> vmList = ParseVMList(response.Content, baseUrl, client);

            // Tracking runs only when at least one VM was found; the outputs below are set either
            // way, and an empty list serializes as "[]".
            if (vmList != null && vmList.Count > 0)
            {
                // only track output if it was enabled
                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                {
                    foreach (Dictionary<string, string> vm in vmList)
                    {
                        // For a VM with VMId 100 and Name web, details is "VMId: 100, Name: web".
                        // The Replace below then turns every comma into a line break, including
                        // any comma inside a value such as a name.
                        string details = string.Join(", ", vm.Select(kvp => $"{kvp.Key}: {kvp.Value}"));

                        TrackData("", details.Replace(",", Environment.NewLine), context);
                        // Separator between CynoTec in the tracked output.
                        TrackData("", "################", context);
                    }
                }
            }

            VMList.Set(context, vmList);
            // Because all values are strings, numbers appear quoted in the JSON, for example
            // [{"VMId":"100","Name":"web",...}].
            VMListJson.Set(context, JsonConvert.SerializeObject(vmList));
        }

        private List<Dictionary<string, string>> ParseVMList(string jsonResponse, string baseUrl, RestClient client)
        {
            dynamic data = JsonConvert.DeserializeObject(jsonResponse);
            var vmList = new List<Dictionary<string, string>>();

            // The node response is expected as {"data":[{"node":...}, ...]}; members are resolved
            // only at run time.
            foreach (var node in data.data)
            {
                string nodeName = node.node;

                // Requests run one after another, so N nodes cost N+1 calls in total, counting the
                // node-list call.
                var request = new RestRequest($"/api2/json/nodes/{nodeName}/qemu", Method.GET);
                IRestResponse response = client.Execute(request);

                // A failed node adds no entries and produces no error or tracking line.
                if (response.IsSuccessful)
                {
                    var vmInfoList = JsonConvert.DeserializeObject<VMInfoList>(response.Content);

                    foreach (VMInfo vm in vmInfoList.data)
                    {
                        var vmDict = new Dictionary<string, string>
                        {
                            { "VMId", vm.VMId.ToString() },
                            { "Name", vm.Name },
                            { "Status", vm.Status },
                            { "MaxMem", vm.MaxMem.ToString() },
                            { "Mem", vm.Mem.ToString() },
                            { "NetIn", vm.NetIn.ToString() },
                            { "NetOut", vm.NetOut.ToString() },
                            { "Disk", vm.Disk.ToString() },
                            { "MaxDisk", vm.MaxDisk.ToString() },
                            { "CPUs", vm.CPUs.ToString() },
                            { "Uptime", vm.Uptime.ToString() },
                            { "CPU", vm.CPU.ToString() },
                            { "DiskWrite", vm.DiskWrite.ToString() },
                            { "DiskRead", vm.DiskRead.ToString() }
                        };
                        // The list keeps the server's order: nodes in the order they were listed,
                        // and within each node its VMs in response order.
                        vmList.Add(vmDict);
                    }
                }
            }

            return vmList;
        }
    }
}
