/*
 * Defines a workflow activity that resizes one disk of a Proxmox VM with an HTTP PUT to the VM's
 * resize path. Execute reads the node, VM ID, disk name and size from the workflow context. It
 * sends the disk name and a size string with a gigabyte suffix as form fields through a RestSharp
 * client it creates for that run. It writes the raw response body to Result, or throws if the
 * request was not successful.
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
    [DisplayName("Resize VM Disk")]
    [CustomDescription("Resizes a disk of a Proxmox VM.")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Proxmox")]
    [Designer(typeof(VMEditVirtualDiskDesigner))]
    [ShowInToolboxAttribute(true)]
    public class VMResizeDiskActivity : RALVIDORActivityBase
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
        /// The name is sent to the server unchanged; nothing here checks it against the VM's disks.
        /// </summary>
        [RequiredArgument]
        [Category("Input")]
        [DisplayName("Disk")]
        [Description("Disk name (e.g. virtio0, sata0, scsi0)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DiskName { get; set; }

        /// <summary>
        /// The int type allows whole gigabytes only. Execute appends the unit suffix itself, so
        /// callers pass a bare number.
        /// </summary>
        [RequiredArgument]
        [Category("Input")]
        [DisplayName("Size (GB)")]
        [Description("New disk size in GB.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> Size { get; set; }

        [Category("Output")]
        [DisplayName("Result")]
        [Description("The result of the disk resize operation.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Result { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            var baseUrl = BaseUrl.Get(context);
            var apiToken = ApiToken.Get(context);
            var nodeName = NodeName.Get(context);
            var vmid = VMId.Get(context);
            var disk = DiskName.Get(context);
            var size = Size.Get(context);

            // Execute builds a new client each time it runs, so the base URL and the bearer header
            // are not carried over from an earlier run.
            var client = new RestClient(baseUrl);
            client.AddDefaultHeader("Authorization", "Bearer " + apiToken);
            // This activity uses PUT on the resize path, while the CPU and memory activities use
            // POST on the config path. For example, node pve1 and VM 101 give
            // /api2/json/nodes/pve1/qemu/101/resize.
            var request = new RestRequest($"/api2/json/nodes/{nodeName}/qemu/{vmid}/resize", Method.PUT);
            // RestSharp sends these parameters as form fields in the PUT body.
            request.AddParameter("disk", disk);
            // A size of 32 becomes the string 32G. No leading plus sign is added, so Proxmox reads
            // the value as the disk's new total size, not as an amount to grow by.
            request.AddParameter("size", $"{size}G");
            var response = client.Execute(request);
            // IsSuccessful is false both for transport failures and for non-2xx statuses, and
            // either one ends the activity here.
            if (!response.IsSuccessful)
                throw new Exception("Error resizing disk: " + response.ErrorMessage);

            // This line runs only on success, so Result keeps its earlier value whenever the throw
            // above fires.
            Result.Set(context, response.Content);
        }
    }
}
