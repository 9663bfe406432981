/*
 * Defines a workflow activity that asks the server to clone an existing virtual machine under a
 * new ID and name. Execute reads the six inputs and sends one authenticated POST to the source
 * VM's clone endpoint, with the target ID and name as form parameters. It then either throws when
 * the call fails or hands the raw response body to Result. Each run builds its own client, so no
 * state is shared between executions.
 */
using RALVIDOR.Flowster.ActivityLibrary.Proxmox.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
namespace RALVIDOR.Flowster.ActivityLibrary.Proxmox.Activities
{
    /// <summary>
    /// The attributes register the activity in the designer toolbox and attach its designer; all
    /// behaviour is confined to Execute.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.proxmox.png")]
    [DisplayName("Clone VM")]
    [CustomDescription("Clones a Proxmox VM.")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Proxmox")]
    [Designer(typeof(CloneVMDesigner))]
    [ShowInToolbox(true)]
    public class VMCloneActivity : RALVIDORActivityBase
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

        /// <summary>
        /// The source ID goes into the URL path, while the new ID travels as a form parameter, so
        /// swapping the two values would clone a different machine.
        /// </summary>
        [RequiredArgument]
        [Category("Input")]
        [DisplayName("Source VM ID")]
        [Description("The unique ID of the source VM to clone.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> SourceVMId { get; set; }

        [RequiredArgument]
        [Category("Input")]
        [DisplayName("New VM ID")]
        [Description("The unique ID for the new cloned VM.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> NewVMId { get; set; }

        [RequiredArgument]
        [Category("Input")]
        [DisplayName("New VM Name")]
        [Description("The name for the new cloned VM.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> NewVMName { get; set; }

        [Category("Output")]
        [DisplayName("Result")]
        [Description("The result of the VM clone operation.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Result { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            var baseUrl = BaseUrl.Get(context);
            var apiToken = ApiToken.Get(context);
            var nodeName = NodeName.Get(context);
            var sourceVmId = SourceVMId.Get(context);
            var newVmId = NewVMId.Get(context);
            var newVmName = NewVMName.Get(context);
            var client = new RestClient(baseUrl);
            client.AddDefaultHeader("Authorization", $"Bearer {apiToken}");
            // Example: node pve1, source 100, new ID 200 and name web02 produce a POST to
            // /api2/json/nodes/pve1/qemu/100/clone with the form body newid=200&name=web02.
            var request = new RestRequest($"/api2/json/nodes/{nodeName}/qemu/{sourceVmId}/clone", Method.POST);
            // RestSharp converts the int to text when it builds the form body.
            request.AddParameter("newid", newVmId);
            request.AddParameter("name", newVmName);
            // Execute blocks the workflow thread until the server responds; a failed transport or
            // a non-2xx status throws, and Result stays unset.
            var response = client.Execute(request);
            if (!response.IsSuccessful)
            {
                throw new Exception($"Error cloning VM: {response.ErrorMessage}");
            }
            // Whatever body the server returned is stored as it is, without parsing.
            Result.Set(context, response.Content);
        }
    }
}
