/*
 * Defines a workflow activity that sets a Proxmox VM's memory, and optionally its balloon minimum,
 * in megabytes, with one HTTP POST to the VM's config path. Execute reads the arguments from the
 * workflow context and sends them as form fields through a RestSharp client it creates for that
 * run. It writes the raw response body to Result, or throws if the request was not successful. Its
 * request shape matches the CPU activity; only the fields differ.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System;
using RestSharp;
using RALVIDOR.Flowster.ActivityLibrary.Proxmox.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.Proxmox.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.proxmox.png")]
    [DisplayName("Resize VM Memory")]
    [CustomDescription("Changes the memory allocation of a Proxmox VM.")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Proxmox")]
    [Designer(typeof(EditVMDesigner))]
    [ShowInToolboxAttribute(true)]
    public class VMResizeMemoryActivity : RALVIDORActivityBase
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
        /// The value is sent as a bare integer with no unit suffix. The resize disk activity, by
        /// contrast, appends G.
        /// </summary>
        [RequiredArgument]
        [Category("Input")]
        [DisplayName("Memory (MB)")]
        [Description("Amount of memory in MB.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> Memory { get; set; }

        /// <summary>
        /// This argument is nullable and not required. A null value means Execute leaves the
        /// balloon field out of the request.
        /// </summary>
        [Category("Input")]
        [DisplayName("Balloon Memory (MB)")]
        [Description("Minimum memory allocation (MB). Optional.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int?> BalloonMemory { get; set; }

        [Category("Output")]
        [DisplayName("Result")]
        [Description("The result of the VM memory resize operation.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Result { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            var baseUrl = BaseUrl.Get(context);
            var apiToken = ApiToken.Get(context);
            var nodeName = NodeName.Get(context);
            var vmid = VMId.Get(context);
            var memory = Memory.Get(context);
            var balloon = BalloonMemory.Get(context);

            // The client is created inside Execute, so nothing about the connection or the token
            // outlives a single run.
            var client = new RestClient(baseUrl);
            client.AddDefaultHeader("Authorization", "Bearer " + apiToken);
            // This uses the same config path and POST method as the CPU activity. The two differ
            // only in which form fields they put in the body.
            var request = new RestRequest($"/api2/json/nodes/{nodeName}/qemu/{vmid}/config", Method.POST);
            // RestSharp sends this as a form field in the POST body.
            request.AddParameter("memory", memory);
            // For example, memory 4096 with balloon 1024 sends memory=4096 and balloon=1024. With
            // balloon null, only memory=4096 is sent.
            if (balloon != null)
            {
                request.AddParameter("balloon", balloon.Value);
            }
            var response = client.Execute(request);
            // IsSuccessful needs a completed transport and a 2xx status, so a rejected value from
            // the server also reaches this throw.
            if (!response.IsSuccessful)
                throw new Exception("Error resizing VM memory: " + response.ErrorMessage);

            // This line runs only on success, and the body text is stored without parsing.
            Result.Set(context, response.Content);
        }
    }
}
