/*
 * Reads four workflow arguments and sends one authenticated GET request to the Proxmox API for a
 * single VM's current status. It returns the raw response body unchanged. Everything runs
 * synchronously inside Execute: the arguments are read from the context, then a new RestClient
 * with an Authorization header is built for this run. The body is written to StatusJson only when
 * the request succeeds; otherwise an exception ends the activity before StatusJson is set.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RestSharp;

namespace RALVIDOR.Flowster.ActivityLibrary.Proxmox.Activities
{
    // Get Status
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.proxmox.png")]
    [DisplayName("Get VM Status")]
    [CustomDescription("Gets the status of a Proxmox VM.")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Proxmox")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.Proxmox.Designers.VMGetStatusDesigner))]
    [ShowInToolbox(true)]
    public class VMGetStatusActivity : RALVIDORActivityBase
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

        [RequiredArgument]
        [Category("Input")]
        [DisplayName("VM ID")]
        [Description("The unique ID of the VM.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> VMId { get; set; }

        /// <summary>
        /// StatusJson is optional and gets the unparsed response text, so any later step that needs
        /// single fields has to parse the JSON itself.
        /// </summary>
        [Category("Output")]
        [DisplayName("Status JSON")]
        [Description("The status of the VM as a JSON string.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> StatusJson { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // InArgument values can only be read through the running activity's context, so all
            // four are fetched here before any network work starts.
            string baseUrl = BaseUrl.Get(context);
            string apiToken = ApiToken.Get(context);
            string nodeName = NodeName.Get(context);
            int vmId = VMId.Get(context);

            var client = new RestClient(baseUrl);
            // The default header goes on every request this client sends; the token text is
            // inserted verbatim after "Bearer ".
            client.AddDefaultHeader("Authorization", $"Bearer {apiToken}");

            // The node name and the integer ID go straight into the path: node "pve1" and ID 100
            // give /api2/json/nodes/pve1/qemu/100/status/current.
            var request = new RestRequest($"/api2/json/nodes/{nodeName}/qemu/{vmId}/status/current", Method.GET);

            IRestResponse response = client.Execute(request);

            // IsSuccessful needs both a completed transport and a 2xx status, so a reply such as
            // 401 also ends up here, and the message then carries only ErrorMessage.
            if (!response.IsSuccessful)
            {
                throw new Exception("Error fetching VM status: " + response.ErrorMessage);
            }

            StatusJson.Set(context, response.Content);
        }
    }
}
