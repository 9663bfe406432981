/*
 * Deletes one Proxmox VM through a single REST call from a workflow activity. Execute reads the
 * connection and VM inputs and builds a RestSharp client with the token in its default
 * Authorization header. It then sends a DELETE to the VM's path under the node. It sends no
 * parameters and, unlike the template activity, does not stop the VM first. A failed response
 * raises an exception, and a successful one has its raw body copied to Result.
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
    [DisplayName("Delete VM")]
    [CustomDescription("Deletes a Proxmox VM.")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Proxmox")]
    [ShowInToolbox(true)]
    [Designer(typeof(VMRemoveSVCDesigner))]
    public class VMDeleteActivity : RALVIDORActivityBase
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
        [Description("The name of the Proxmox node where the VM is located.")]
        [Browsable(true), ShowDropDown(true), Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> NodeName { get; set; }

        [Category("Input")]
        [RequiredArgument]
        [DisplayName("VM ID")]
        [Description("The unique ID of the VM to delete.")]
        [Browsable(true), ShowDropDown(true), Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> VMId { get; set; }

        [Category("Output")]
        [DisplayName("Result")]
        [Description("The result of the VM deletion process.")]
        [Browsable(true), ShowDropDown(true), Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Result { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            string baseUrl = BaseUrl.Get(context);
            string apiToken = ApiToken.Get(context);
            string nodeName = NodeName.Get(context);
            // The VM ID is an int, so it is written into the path as plain decimal digits.
            int vmId = VMId.Get(context);

            RestClient client = new RestClient(baseUrl);
            // This is a default header, attached to the one DELETE request below.
            client.AddDefaultHeader("Authorization", "Bearer " + apiToken);

            // The HTTP method alone selects deletion, so with nodeName pve1 and vmId 100 the path
            // is /api2/json/nodes/pve1/qemu/100.
            RestRequest request = new RestRequest($"/api2/json/nodes/{nodeName}/qemu/{vmId}", Method.DELETE);

            // This is a blocking call, so the workflow thread waits here for the server's reply.
            IRestResponse response = client.Execute(request);

            // Transport errors and non-success statuses both throw here, so Result is set only
            // after a successful reply.
            if (!response.IsSuccessful)
            {
                throw new Exception($"Error deleting VM: {response.ErrorMessage}");
            }

            // The body text is stored as returned, without being parsed as JSON.
            Result.Set(context, response.Content);
        }
    }
}
