/*
 * Defines a workflow activity that calls a Proxmox server's REST cluster status endpoint with a
 * bearer token and returns the raw JSON body plus a yes/no flag derived from it. Execute reads
 * both inputs from the activity context, sends a single GET, throws on an unsuccessful reply, then
 * sets ClusterStatus before parsing the same body to set IsClustered.
 */
using System;
using System.Activities;
using System.ComponentModel;
using RestSharp;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Proxmox.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.Proxmox.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.proxmox.png")]
    [DisplayName("Get Cluster Status")]
    [CustomDescription("Gets the status of the Proxmox cluster.")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Proxmox")]
    [Designer(typeof(VMGetClusterDesigner))]
    [ShowInToolbox(true)]
    public class VMGetClusterStatusActivity : RALVIDORActivityBase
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
        [DisplayName("Cluster Status")]
        [Description("The status of the Proxmox cluster as a JSON string.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> ClusterStatus { get; set; }

        [Category("Output")]
        [DisplayName("Is Clustered")]
        [Description("Indicates if the environment is clustered.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> IsClustered { get; set; }

        /// <summary>
        /// Runs once per activity execution; a new client is built on each run, so nothing is
        /// shared between runs.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Arguments are resolved against the context at run time, so each workflow instance
            // can pass a different server or token.
            var baseUrl = BaseUrl.Get(context);
            var apiToken = ApiToken.Get(context);

            var client = new RestSharp.RestClient(baseUrl);
            // Set as a default header so it goes with every request this client sends.
            client.AddDefaultHeader("Authorization", $"Bearer {apiToken}");

            var request = new RestSharp.RestRequest("/api2/json/cluster/status", RestSharp.Method.GET);
            var response = client.Execute(request);

            // Throwing here ends the activity before either output is assigned.
            if (!response.IsSuccessful)
            {
                throw new Exception($"Error getting cluster status: {response.ErrorMessage}");
            }

            // Set before parsing, so if parsing fails below, ClusterStatus already holds the body.
            ClusterStatus.Set(context, response.Content);

            // Parse the result and check if the cluster is clustered
            dynamic jsonResult = Newtonsoft.Json.JsonConvert.DeserializeObject(response.Content);
            // True when the data array has at least one element, e.g. two entries give true and an
            // empty array gives false; a reply without a data array fails at run time.
            bool isClustered = jsonResult.data.Count > 0; // Check if there are any cluster entries
            IsClustered.Set(context, isClustered);
        }
    }
}
