/*
 * Lists the VM templates on every node a Proxmox server reports, using RestSharp for HTTP and
 * Newtonsoft.Json for parsing. Execute reads the base URL and token, fetches the node list, then
 * queries each node's qemu listing and keeps the entries flagged as templates, copying a few
 * fields of each into a TemplateInfo. The collected list goes out twice: as the typed TemplateList
 * and as its JSON serialization in JsonResult. A failed node-list request aborts with an
 * exception, while a failed per-node request is skipped and the loop moves on.
 */
using RestSharp;
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using Newtonsoft.Json;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Proxmox.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.Proxmox.Activities
{
    /// <summary>
    /// These attributes place the activity in the designer toolbox under the given tree path, with
    /// the icon resource and designer type that show it there.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.proxmox.png")]
    [DisplayName("List Templates")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Proxmox")]
    [CustomDescription("Lists all VM templates in Proxmox.")]
    [Designer(typeof(VMListTemplatesSVCDesigner))]
    [ShowInToolbox(true)]
    public class VMListTemplatesActivity : RALVIDORActivityBase
    {
        #region Input Properties

        /// <summary>
        /// Used as the RestClient base address, and every request path below is appended to it.
        /// </summary>
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Category("Input")]
        [DisplayName("Proxmox Base URL")]
        [Description("The base URL of the Proxmox server (e.g., https://proxmox.example.com:8006).")]
        [Browsable(true)]
        public InArgument<string> BaseUrl { get; set; }

        /// <summary>
        /// Sent as a bearer token in the Authorization header of every request this activity makes.
        /// </summary>
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Category("Input")]
        [DisplayName("API Token")]
        [Description("The API token for authenticating with the Proxmox server.")]
        [Browsable(true)]
        public InArgument<string> ApiToken { get; set; }

        #endregion

        #region Output Properties

        /// <summary>
        /// Receives the same list that is serialized into JsonResult.
        /// </summary>
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Category("Output")]
        [DisplayName("Template List")]
        [Description("A list of all VM templates in Proxmox.")]
        public OutArgument<List<TemplateInfo>> TemplateList { get; set; }

        /// <summary>
        /// Built by serializing the TemplateInfo objects, not copied from the server's response, so
        /// each template carries only the four copied fields.
        /// </summary>
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Category("Output")]
        [DisplayName("JSON Result")]
        [Description("The raw JSON result of the template list query.")]
        public OutArgument<string> JsonResult { get; set; }

        #endregion

        /// <summary>
        /// Executes the template listing activity.
        /// It retrieves a list of all nodes in the Proxmox cluster, then
        /// filters the CynoTec to find those marked as templates.
        /// The results are then serialized to JSON and assigned to the output arguments.
        /// </summary>
        /// <param name="context">The native activity context.</param>
        protected override void Execute(NativeActivityContext context)
        {
            string baseUrl = BaseUrl.Get(context);
            string apiToken = ApiToken.Get(context);

            var client = new RestClient(baseUrl);
            // Set once as a default header, so the node request and each per-node request all
            // carry it.
            client.AddDefaultHeader("Authorization", $"Bearer {apiToken}");

            // First, get the list of nodes
            var nodesRequest = new RestRequest("/api2/json/nodes");
            var nodesResponse = client.Execute(nodesRequest);
            if (!nodesResponse.IsSuccessful)
            {
                // Only the node listing is fatal, since without it there are no nodes to walk.
                throw new Exception($"Error fetching nodes: {nodesResponse.ErrorMessage}");
            }

            var templates = new List<TemplateInfo>();
            // Parsed as dynamic, so the loop below relies on a top-level "data" array whose items
            // each have a "node" name.
            dynamic nodesData = JsonConvert.DeserializeObject(nodesResponse.Content);

            // For each node, get the list of CynoTec
            foreach (var node in nodesData.data)
            {
                string nodeName = node.node;
                // One extra request per node, so the number of calls grows with the number of
                // nodes; the node name is placed directly into the path.
                var cynotecRequest = new RestRequest($"/api2/json/nodes/{nodeName}/qemu");
                var cynotecResponse = client.Execute(cynotecRequest);
                // A node whose request fails adds nothing and raises no error, so the output can
                // be partial: with nodes a and b and b failing, only a's templates are returned.
                if (cynotecResponse.IsSuccessful)
                {
                    dynamic cynotecData = JsonConvert.DeserializeObject(cynotecResponse.Content);
                    foreach (var vm in cynotecData.data)
                    {
                        // The 'template' property is a number (0 or 1), so we must compare it directly.
                        if (vm.template == 1)
                        {
                            // Values come from the entry's vmid, name and maxdisk, while Node
                            // comes from the outer loop.
                            templates.Add(new TemplateInfo
                            {
                                TemplateId = vm.vmid,
                                Name = vm.name,
                                Node = nodeName,
                                DiskSize = vm.maxdisk
                            });
                        }
                    }
                }
            }

            // Outputs are set only after all nodes are processed, so an exception earlier leaves
            // both unset.
            TemplateList.Set(context, templates);
            JsonResult.Set(context, JsonConvert.SerializeObject(templates));
        }
    }

    #region Data Structures

    /// <summary>
    /// Holds one template; its property names become the keys in JsonResult.
    /// </summary>
    public class TemplateInfo
    {
        public string TemplateId { get; set; }
        public string Name { get; set; }
        public string Node { get; set; }
        /// <summary>
        /// Filled from the entry's maxdisk value.
        /// </summary>
        public long DiskSize { get; set; }
    }

    #endregion
}
