/*
 * Creates a virtual machine on a Proxmox node through its REST API as a workflow activity step.
 * Execute reads the designer-bound arguments, builds one RestClient with an authorization header,
 * and then takes one of two paths: cloning a template, or creating a fresh QEMU VM with fixed
 * network and OS settings. When a template is given by name but not by ID, GetTemplateIdByName
 * first lists the node's QEMU entries with the same client to find the ID. A failed HTTP call on
 * either path throws, and on success the raw response body is written to Result.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Proxmox.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RestSharp;
using Newtonsoft.Json;

namespace RALVIDOR.Flowster.ActivityLibrary.Proxmox.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.proxmox.png")]
    [DisplayName("Create VM")]
    [CustomDescription("Creates a new Proxmox VM, either as an empty shell or from an existing template using ID or name.")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Proxmox")]
    [ShowInToolbox(true)]
    [Designer(typeof(CreateVMDesigner))]
    public class VMCreateActivity : RALVIDORActivityBase
    {
        /// <summary>
        /// Used as the RestClient base, and every request path already begins with /api2/json, so
        /// this value should stop at host and port.
        /// </summary>
        [RequiredArgument]
        [Category("Input")]
        [DisplayName("Proxmox Base URL")]
        [Description("The base URL of the Proxmox server (e.g., https://proxmox.example.com:8006).")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> BaseUrl { get; set; }

        /// <summary>
        /// Sent as a Bearer authorization header on every request this activity makes, including
        /// the template lookup.
        /// </summary>
        [RequiredArgument]
        [Category("Input")]
        [DisplayName("API Token")]
        [Description("The API token for authenticating with the Proxmox server.")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ApiToken { get; set; }

        [RequiredArgument]
        [Category("Input")]
        [DisplayName("Node Name")]
        [Description("The name of the Proxmox node where the VM will be created.")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> NodeName { get; set; }

        /// <summary>
        /// Sent as newid when cloning and as vmid when creating a fresh VM.
        /// </summary>
        [RequiredArgument]
        [Category("Input")]
        [DisplayName("VM ID")]
        [Description("The unique ID for the new VM.")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> VMId { get; set; }

        [RequiredArgument]
        [Category("Input")]
        [DisplayName("VM Name")]
        [Description("The name for the new VM.")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VMName { get; set; }

        /// <summary>
        /// Cores and Memory are sent only on the fresh-create path, and a clone request does not
        /// carry them.
        /// </summary>
        [RequiredArgument]
        [Category("Input")]
        [DisplayName("CPU Cores")]
        [Description("Number of CPU cores for the VM.")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> Cores { get; set; }

        [RequiredArgument]
        [Category("Input")]
        [DisplayName("Memory (MB)")]
        [Description("Amount of memory in MB for the VM.")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> Memory { get; set; }

        [RequiredArgument]
        [Category("Input")]
        [DisplayName("Disk Size (GB)")]
        [Description("Disk size in GB for the VM.")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> DiskSize { get; set; }

        [RequiredArgument]
        [Category("Input")]
        [DisplayName("Storage")]
        [Description("Storage ID where the VM disk will be created.")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Storage { get; set; }

        /// <summary>
        /// Nullable so that an unset value can be told apart from zero, and when it has a value it
        /// takes precedence over Template VM Name.
        /// </summary>
        [Category("Input")]
        [DisplayName("Template VM ID")]
        [Description("Optional: The VM ID of the template to clone from. If set, a clone will be created.")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int?> TemplateVMId { get; set; }

        /// <summary>
        /// Read only when Template VM ID is null, and it costs an extra GET request to turn the
        /// name into an ID.
        /// </summary>
        [Category("Input")]
        [DisplayName("Template VM Name")]
        [Description("Optional: The name of the template to clone from. If set, a clone will be created. Used if Template VM ID is not set.")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> TemplateVMName { get; set; }

        /// <summary>
        /// Holds the unparsed response body of the create or clone call, not a VM ID.
        /// </summary>
        [Category("Output")]
        [DisplayName("Result")]
        [Description("The result of the VM creation operation.")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Result { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            var baseUrl = BaseUrl.Get(context);
            var apiToken = ApiToken.Get(context);
            var nodeName = NodeName.Get(context);
            var vmId = VMId.Get(context);
            var vmName = VMName.Get(context);
            int? templateVMId = TemplateVMId.Get(context);
            var templateVMName = TemplateVMName.Get(context);
            var memory = Memory.Get(context);
            var cores = Cores.Get(context);

            var client = new RestClient(baseUrl);
            // Set as a default header so that both the lookup GET inside GetTemplateIdByName and
            // the final POST carry it, which is why the client is passed into that method.
            client.AddDefaultHeader("Authorization", "Bearer " + apiToken);

            RestRequest request;
            // A whitespace-only name counts as unset, so with no ID and a blank name the
            // fresh-create branch runs.
            if (templateVMId.HasValue || !string.IsNullOrWhiteSpace(templateVMName))
            {
                // Clone creation
                if (!templateVMId.HasValue)
                {
                    // Look up template by name
                    templateVMId = GetTemplateIdByName(client, nodeName, templateVMName);
                    // Stops before any POST is sent, so a name that matches no template creates
                    // nothing on the server.
                    if (templateVMId is null)
                        throw new Exception($"Template with name '{templateVMName}' not found.");
                }
                // For example, with node pve1 and template ID 9000, the path becomes
                // /api2/json/nodes/pve1/qemu/9000/clone.
                request = new RestRequest($"/api2/json/nodes/{nodeName}/qemu/{templateVMId}/clone", Method.POST);
                request.AddParameter("newid", vmId);
                request.AddParameter("name", vmName);
            }
            else
            {
                // New VM creation
                request = new RestRequest($"/api2/json/nodes/{nodeName}/qemu", Method.POST);
                request.AddParameter("vmid", vmId);
                request.AddParameter("name", vmName);
                request.AddParameter("memory", memory);
                request.AddParameter("cores", cores);
                // The network and OS type are fixed values here, and no argument of this activity
                // can change them.
                request.AddParameter("net0", "virtio,bridge=vmbr0");
                request.AddParameter("ostype", "l26");
            }

            // Execute is synchronous, so the workflow step blocks until the server answers.
            var response = client.Execute(request);
            // Any unsuccessful response becomes an exception, so Result is set only after the
            // server accepts the call.
            if (!response.IsSuccessful)
                throw new Exception($"Error creating VM: {response.ErrorMessage}");

            // The body is passed on as text, so callers that need fields from it must parse the
            // JSON themselves.
            Result.Set(context, response.Content);
        }

        /// <summary>
        /// Lists the QEMU CynoTec on the node and returns the ID of the first template with the given
        /// name. Returns null when none matches and throws when the listing request fails.
        /// </summary>
        private int? GetTemplateIdByName(RestClient client, string nodeName, string templateName)
        {
            // The same qemu listing path that the fresh-create branch posts to, here read with
            // GET.
            var request = new RestRequest($"/api2/json/nodes/{nodeName}/qemu", Method.GET);
            var response = client.Execute(request);
            if (!response.IsSuccessful)
                throw new Exception($"Error fetching templates: {response.ErrorMessage}");

            // Parsed as dynamic, so the code expects a top-level data array whose entries have
            // name, template and vmid fields.
            dynamic cynotec = JsonConvert.DeserializeObject(response.Content);
            foreach (var vm in cynotec.data)
            {
                // CynoTec that share the name but are not marked as templates are skipped. With
                // several matching templates, the first one in the server's listing wins.
                if ((vm.name == templateName) && (vm.template == 1))
                    return vm.vmid;
            }
            // Reached when the list is empty or nothing matches, and Execute turns this null into
            // a "not found" exception.
            return null;
        }
    }
}
