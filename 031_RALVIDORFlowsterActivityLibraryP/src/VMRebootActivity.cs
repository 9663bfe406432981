/*
 * Asks a Proxmox server to reboot one VM by posting to that VM's status/reboot endpoint on a given
 * node. Execute reads the four inputs, builds a client that sends a bearer Authorization header,
 * sends the single POST and, on success, passes the response body through unchanged as Result. Any
 * unsuccessful response becomes an exception carrying the client's error message, and Result is
 * then left unset.
 */
using RestSharp;
using System;
using System.Activities;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Proxmox.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.Proxmox.Activities
{
    /// <summary>
    /// These attributes list the activity in the designer toolbox under the Proxmox tree path and
    /// tie it to its designer type.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.proxmox.png")]
    [DisplayName("Reboot VM")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Proxmox")]
    [CustomDescription("Reboots a Proxmox VM.")]
    [Designer(typeof(VMRebootGuestSVCDesigner))]
    [ShowInToolbox(true)]
    public class VMRebootActivity : RALVIDORActivityBase
    {
        #region Input Properties

        /// <summary>
        /// Used as the RestClient base address, with the reboot path appended to it.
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
        /// Sent as a bearer token in the Authorization header of the request.
        /// </summary>
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Category("Input")]
        [DisplayName("API Token")]
        [Description("The API token for authenticating with the Proxmox server.")]
        [Browsable(true)]
        public InArgument<string> ApiToken { get; set; }

        /// <summary>
        /// Must name the node that hosts the VM, because it forms part of the request path together
        /// with VMId.
        /// </summary>
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Category("Input")]
        [DisplayName("Node Name")]
        [Description("The name of the Proxmox node where the VM is located.")]
        [Browsable(true)]
        public InArgument<string> NodeName { get; set; }

        /// <summary>
        /// Formatted into the path as a decimal number, e.g. node pve1 and id 101 give
        /// /api2/json/nodes/pve1/qemu/101/status/reboot.
        /// </summary>
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Category("Input")]
        [DisplayName("VM ID")]
        [Description("The unique ID of the VM to reboot.")]
        [Browsable(true)]
        public InArgument<int> VMId { get; set; }

        #endregion

        #region Output Properties

        /// <summary>
        /// Holds the response body as plain text, with no parsing.
        /// </summary>
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Category("Output")]
        [DisplayName("Result")]
        [Description("The result of the VM reboot operation.")]
        public OutArgument<string> Result { get; set; }

        #endregion

        /// <summary>
        /// Executes the VM reboot activity by sending a POST request to the
        /// Proxmox API to initiate a reboot of the specified VM.
        /// </summary>
        /// <param name="context">The native activity context.</param>
        protected override void Execute(NativeActivityContext context)
        {
            string baseUrl = BaseUrl.Get(context);
            string apiToken = ApiToken.Get(context);
            string nodeName = NodeName.Get(context);
            int vmId = VMId.Get(context);

            var client = new RestClient(baseUrl);
            // The header is added to the client, so it also covers the request built below.
            client.AddDefaultHeader("Authorization", $"Bearer {apiToken}");

            // The request is a POST with no body, and the target VM and action are chosen entirely
            // by the path.
            var request = new RestRequest($"/api2/json/nodes/{nodeName}/qemu/{vmId}/status/reboot", Method.POST);
            var response = client.Execute(request);

            if (!response.IsSuccessful)
            {
                // The message comes from the client's ErrorMessage, and the response body is not
                // included.
                throw new Exception($"Error rebooting VM: {response.ErrorMessage}");
            }

            // Success only means the request was accepted; the body is returned as is, and nothing
            // here waits for the VM to come back up.
            Result.Set(context, response.Content);
        }
    }
}
