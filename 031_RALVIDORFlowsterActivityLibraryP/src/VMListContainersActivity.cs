/*
 * Collects every LXC container across a virtualization cluster through its REST API and hands the
 * result back to a workflow. Execute reads the base URL and token arguments, fetches the node list
 * with a bearer-authorized GET, and throws if that call fails. ParseContainerList then issues one
 * GET per node for that node's containers and flattens them into ContainerInfo records. Both
 * output arguments are set from that one list: the typed list as-is and a JSON serialization of
 * it.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.Proxmox.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RestSharp;
using Newtonsoft.Json;

namespace RALVIDOR.Flowster.ActivityLibrary.Proxmox.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.proxmox.png")]
    [DisplayName("List Containers")]
    [CustomDescription("Lists all LXC containers in the Proxmox cluster.")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Proxmox")]
    [Designer(typeof(VMListSVCDesigner))]
    [ShowInToolbox(true)]
    public class VMListContainersActivity : RALVIDORActivityBase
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

        [Category("Output")]
        [DisplayName("Container List")]
        [Description("A list of all LXC containers in the Proxmox cluster.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<ContainerInfo>> ContainerList { get; set; }

        [Category("Output")]
        [DisplayName("JSON Result")]
        [Description("The raw JSON result of the container list query.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> JsonResult { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // The request paths below begin with "/api2", so the base URL should be only scheme,
            // host and port, with no API path of its own.
            var baseUrl = BaseUrl.Get(context);
            var apiToken = ApiToken.Get(context);

            var client = new RestClient(baseUrl);
            // This default header covers only requests sent through this client.
            // ParseContainerList builds its own clients and adds the same header to each.
            client.AddDefaultHeader("Authorization", $"Bearer {apiToken}");

            // Get the list of nodes
            var nodeRequest = new RestRequest("/api2/json/nodes", Method.GET);
            var nodeResponse = client.Execute(nodeRequest);

            // Only a failure of the node listing stops the activity. Failures of the per-node
            // container requests are handled in ParseContainerList.
            if (!nodeResponse.IsSuccessful)
            {
                throw new Exception($"Error fetching node list: {nodeResponse.ErrorMessage}");
            }

            // Parse the container list from the node list response
            var containerList = ParseContainerList(nodeResponse.Content, baseUrl, apiToken);

            // Set the output arguments
            ContainerList.Set(context, containerList);
            // JsonResult holds the serialized ContainerInfo list, not the server's response body.
            // One container gives an array with one object carrying ContainerId, Name, Status and
            // Node.
            JsonResult.Set(context, JsonConvert.SerializeObject(containerList));
        }

        /// <summary>
        /// Walks the nodes in the order the server lists them and appends each node's containers in
        /// turn, so containers from one node stay together.
        /// </summary>
        private List<ContainerInfo> ParseContainerList(string jsonResponse, string baseUrl, string apiToken)
        {
            // The response must be an object with a "data" array whose elements each have a "node"
            // field. Otherwise the dynamic member access below fails at run time.
            dynamic nodes = JsonConvert.DeserializeObject(jsonResponse);
            var containerList = new List<ContainerInfo>();

            foreach (var node in nodes.data)
            {
                string nodeName = node.node;
                var containerRequest = new RestRequest($"/api2/json/nodes/{nodeName}/lxc", Method.GET);
                var client = new RestClient(baseUrl);
                client.AddDefaultHeader("Authorization", $"Bearer {apiToken}");
                var containerResponse = client.Execute(containerRequest);

                // A node whose container request fails is skipped with no error. The result can
                // then be partial with nothing to mark it.
                if (containerResponse.IsSuccessful)
                {
                    dynamic containers = JsonConvert.DeserializeObject(containerResponse.Content);

                    foreach (var container in containers.data)
                    {
                        // Node comes from the outer loop, so each record names the node it was
                        // listed on.
                        containerList.Add(new ContainerInfo
                        {
                            ContainerId = container.vmid,
                            Name = container.name,
                            Status = container.status,
                            Node = nodeName
                        });
                    }
                }
            }

            // Empty when the cluster reports no nodes or every per-node request failed.
            return containerList;
        }
    }

    /// <summary>
    /// Flat record filled from the dynamic JSON fields. All four properties are strings, so numeric
    /// fields such as the container id are converted when assigned.
    /// </summary>
    public class ContainerInfo
    {
        public string ContainerId { get; set; }
        public string Name { get; set; }
        public string Status { get; set; }
        public string Node { get; set; }
    }
}
