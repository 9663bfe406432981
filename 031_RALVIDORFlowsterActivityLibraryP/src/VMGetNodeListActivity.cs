/*
 * Defines a workflow activity that asks a Proxmox server's REST nodes endpoint for its nodes,
 * authenticating with a bearer token. Execute reads the inputs, sends one GET, throws on an
 * unsuccessful reply, stores the raw body in JsonResult, then walks the parsed data array to fill
 * NodeNames.
 */
using System;
using System.Activities;
using System.ComponentModel;
using RestSharp;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Proxmox.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.Proxmox.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.proxmox.png")]
    [DisplayName("Get Node List")]
    [CustomDescription("Gets a list of all nodes in the Proxmox cluster.")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Proxmox")]
    [Designer(typeof(ListHostsDesigner))]
    [ShowInToolbox(true)]
    public class VMGetNodeListActivity : RALVIDORActivityBase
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
        [DisplayName("Node Names")]
        [Description("A list of all node names in the Proxmox cluster.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<string>> NodeNames { get; set; }

        [Category("Output")]
        [DisplayName("JSON Result")]
        [Description("The raw JSON result of the node list query.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> JsonResult { get; set; }

        /// <summary>
        /// A fresh client is created on every run, so each execution uses only the BaseUrl and
        /// ApiToken values resolved for that run.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            var baseUrl = BaseUrl.Get(context);
            var apiToken = ApiToken.Get(context);

            var client = new RestSharp.RestClient(baseUrl);
            // Added as a default header so the token goes with the request below without being set
            // on it.
            client.AddDefaultHeader("Authorization", $"Bearer {apiToken}");

            var request = new RestSharp.RestRequest("/api2/json/nodes", RestSharp.Method.GET);
            var response = client.Execute(request);

            // On failure the exception is thrown before either output is set.
            if (!response.IsSuccessful)
            {
                throw new Exception($"Error getting node list: {response.ErrorMessage}");
            }

            // Assigned before parsing, so a body that later fails to parse still leaves JsonResult
            // set.
            JsonResult.Set(context, response.Content);

            // Parse the result and extract the node names
            dynamic jsonResult = Newtonsoft.Json.JsonConvert.DeserializeObject(response.Content);
            // Starts empty, so a data array with no elements yields an empty list rather than
            // null.
            var nodeNames = new List<string>();

            foreach (var node in jsonResult.data)
            {
                // Takes each element's node property as text, e.g. data
                // [{"node":"n1"},{"node":"n2"}] gives ["n1","n2"]; an element without that
                // property stops the run with an exception.
                nodeNames.Add(node.node.ToString());
            }

            // Set only after every element has been read, so NodeNames is never left half filled.
            NodeNames.Set(context, nodeNames);
        }
    }
}
