/*
 * Creates an LXC container on a Proxmox node through one REST call from a workflow activity.
 * Execute reads every input argument and builds a RestSharp client that carries the API token in
 * its default Authorization header. It posts to the node's lxc endpoint, always setting the ID,
 * template and hostname. Storage, memory and disk size are added only when they hold a usable
 * value, so an optional input without one leaves the matching parameter out. A failed response
 * raises an exception, and on success the raw response body is copied to Result without being
 * parsed.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System;
using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.Proxmox.Designers;
using RestSharp;
using Newtonsoft.Json;

namespace RALVIDOR.Flowster.ActivityLibrary.Proxmox.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.proxmox.png")]
    [DisplayName("Create Container")]
    [CustomDescription("Creates a new LXC container in Proxmox.")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Proxmox")]
    [ShowInToolbox(true)]
    [Designer(typeof(CreateVMDesigner))]
    public class VMCreateContainerActivity : RALVIDORActivityBase
    {
        [Category("Input")]
        [RequiredArgument]
        [DisplayName("Proxmox Base URL")]
        [Description("The base URL of the Proxmox server (e.g., https://proxmox.example.com:8006).")]
        [Browsable(true), ShowDropDown(true), Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> BaseUrl { get; set; }

        [Category("Input")]
        [RequiredArgument]
        [DisplayName("API Token")]
        [Description("The API token for authenticating with the Proxmox server.")]
        [Browsable(true), ShowDropDown(true), Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ApiToken { get; set; }

        [Category("Input")]
        [RequiredArgument]
        [DisplayName("Node Name")]
        [Description("The name of the Proxmox node where the container will be created.")]
        [Browsable(true), ShowDropDown(true), Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> NodeName { get; set; }

        [Category("Input")]
        [RequiredArgument]
        [DisplayName("Container ID")]
        [Description("The unique ID for the new container.")]
        [Browsable(true), ShowDropDown(true), Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> ContainerId { get; set; }

        /// <summary>
        /// This value is sent to the server as the hostname parameter, not as a separate name
        /// field.
        /// </summary>
        [Category("Input")]
        [RequiredArgument]
        [DisplayName("Container Name")]
        [Description("The name for the new container.")]
        [Browsable(true), ShowDropDown(true), Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ContainerName { get; set; }

        [Category("Input")]
        [RequiredArgument]
        [DisplayName("Template")]
        [Description("OS template to use (e.g., 'local:vztmpl/ubuntu-22.04-standard_22.04-1_amd64.tar.zst').")]
        [Browsable(true), ShowDropDown(true), Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Template { get; set; }

        [Category("Input")]
        [DisplayName("Storage")]
        [Description("Storage for container rootfs (e.g., 'local-lvm'). Optional.")]
        [Browsable(true), ShowDropDown(true), Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Storage { get; set; }

        /// <summary>
        /// Memory is declared as a plain int, so it cannot be null, and Execute treats 0 or a
        /// negative number as not given.
        /// </summary>
        [Category("Input")]
        [DisplayName("Memory (MB)")]
        [Description("Amount of memory in MB for the container. Optional.")]
        [Browsable(true), ShowDropDown(true), Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> Memory { get; set; }

        /// <summary>
        /// Disk size follows the same rule as Memory: 0 or less is omitted, and a positive value
        /// becomes the rootfs parameter in gigabytes.
        /// </summary>
        [Category("Input")]
        [DisplayName("Disk Size (GB)")]
        [Description("Disk size in GB for the container. Optional.")]
        [Browsable(true), ShowDropDown(true), Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> DiskSize { get; set; }

        /// <summary>
        /// Result holds the unparsed response body text, not a task ID taken from it.
        /// </summary>
        [Category("Output")]
        [DisplayName("Result")]
        [Description("The result of the container creation operation.")]
        [ShowDropDown(true), Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Result { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            string baseUrl = BaseUrl.Get(context);
            string apiToken = ApiToken.Get(context);
            string nodeName = NodeName.Get(context);
            // ContainerId is an int, so it reaches the request as its decimal text.
            int containerId = ContainerId.Get(context);
            string containerName = ContainerName.Get(context);
            string template = Template.Get(context);
            string storage = Storage.Get(context);
            int memory = Memory.Get(context);
            int diskSize = DiskSize.Get(context);

            RestClient client = new RestClient(baseUrl);
            // This is a default header, so it is attached to the one request built below.
            client.AddDefaultHeader("Authorization", "Bearer " + apiToken);

            // Unlike the per-VM activities, the container ID travels as the vmid parameter instead
            // of in the path, while nodeName is placed into the path as given.
            RestRequest request = new RestRequest($"/api2/json/nodes/{nodeName}/lxc", Method.POST);
            request.AddParameter("vmid", containerId);
            request.AddParameter("ostemplate", template);
            request.AddParameter("hostname", containerName);
            
            // Null and empty strings are both skipped, so an empty Storage argument leaves storage
            // out of the request.
            if (!string.IsNullOrEmpty(storage))
                request.AddParameter("storage", storage);
            
            // Zero or negative memory is never sent: a value of 512 is sent as memory=512, while 0
            // adds nothing.
            if (memory > 0)
                request.AddParameter("memory", memory);
            
            // The size gets a G suffix, so a diskSize of 8 becomes rootfs=8G. Storage is sent as
            // its own parameter and is not combined into this value.
            if (diskSize > 0)
                request.AddParameter("rootfs", $"{diskSize}G");

            // This is a blocking call, so the workflow thread waits here for the response.
            IRestResponse response = client.Execute(request);

            // Transport errors and non-success HTTP statuses both end up here, and Result stays
            // unset when the exception is thrown.
            if (!response.IsSuccessful)
            {
                throw new Exception($"Error creating container: {response.ErrorMessage}");
            }

            Result.Set(context, response.Content);
        }
    }
}
