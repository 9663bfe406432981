/*
 * Defines a workflow activity that attaches a network interface to a virtual machine with one
 * authenticated form POST to the server's qemu config endpoint. At run time Execute reads every
 * input argument from the workflow context and builds a RestSharp client and request. It sends the
 * request synchronously, then either throws on failure or stores the raw response body in Result.
 * Nothing is kept between runs, since each execution creates a fresh client.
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
    /// The attributes place the activity in the designer toolbox tree and bind it to its designer
    /// class; all run-time behaviour lives in Execute.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.proxmox.png")]
    [DisplayName("Add VM Network")]
    [CustomDescription("Adds a new network interface to a Proxmox VM.")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Proxmox")]
    [Designer(typeof(VMCreateVirtualEthernetDeviceDesigner))]
    [ShowInToolbox(true)]
    public class VMAddNetworkActivity : RALVIDORActivityBase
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

        [RequiredArgument]
        [Category("Input")]
        [DisplayName("Bridge")]
        [Description("Network bridge to connect to (e.g. vmbr0)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Bridge { get; set; }

        /// <summary>
        /// Model is the only optional input here; when it is unbound or evaluates to null, Execute
        /// substitutes virtio.
        /// </summary>
        [Category("Input")]
        [DisplayName("Model")]
        [Description("Network card model (e.g. virtio, e1000). Optional.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Model { get; set; }

        [Category("Output")]
        [DisplayName("Result")]
        [Description("The result of the network interface add operation.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Result { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            var baseUrl = BaseUrl.Get(context);
            var apiToken = ApiToken.Get(context);
            var nodeName = NodeName.Get(context);
            var vmId = VMId.Get(context);
            var bridge = Bridge.Get(context);
            // Only null falls back to virtio; an empty string is kept, which gives a value that
            // begins with a comma, such as ,bridge=vmbr0.
            var model = Model.Get(context) ?? "virtio";
            var client = new RestClient(baseUrl);
            // The token is set as a default header, so the client attaches it to every request it
            // sends, here just the one.
            client.AddDefaultHeader("Authorization", $"Bearer {apiToken}");
            var request = new RestRequest($"/api2/json/nodes/{nodeName}/qemu/{vmId}/config", Method.POST);
            // The interface value is model then bridge: Model null and Bridge vmbr0 give
            // net0=virtio,bridge=vmbr0. On a POST request RestSharp sends this GetOrPost parameter
            // in the form body.
            request.AddParameter("net0", $"{model},bridge={bridge}");
            var response = client.Execute(request);
            // IsSuccessful needs a completed transport and a 2xx status; anything else throws
            // before Result is written, so later steps never see a partial result.
            if (!response.IsSuccessful)
            {
                throw new Exception($"Error adding network interface: {response.ErrorMessage}");
            }
            // The raw JSON body is passed through unparsed; later steps must parse it if they need
            // fields from it.
            Result.Set(context, response.Content);
        }
    }
}
