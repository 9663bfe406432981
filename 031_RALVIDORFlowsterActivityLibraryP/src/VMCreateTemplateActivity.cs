/*
 * Turns an existing Proxmox VM into a template by issuing two REST calls in a fixed order from a
 * workflow activity. Execute builds one RestSharp client with the API token as its default
 * Authorization header and reuses it for both requests. It first posts to the VM's stop endpoint,
 * and it posts to the template endpoint only when that first response reports success. Either
 * failure raises an exception, and on success only the second response body is copied to Result.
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
    [DisplayName("Create VM Template")]
    [CustomDescription("Converts an existing VM to a template.")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Proxmox")]
    [ShowInToolbox(true)]
    [Designer(typeof(VMMarkAsTemplateSVCDesigner))]
    public class VMCreateTemplateActivity : RALVIDORActivityBase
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
        [Description("The unique ID of the VM to convert to a template.")]
        [Browsable(true), ShowDropDown(true), Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> VMId { get; set; }

        [Category("Output")]
        [DisplayName("Result")]
        [Description("The result of the template creation operation.")]
        [ShowDropDown(true), Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Result { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            string baseUrl = BaseUrl.Get(context);
            string apiToken = ApiToken.Get(context);
            string nodeName = NodeName.Get(context);
            // vmId is used unchanged in both paths, so both calls target the same VM.
            int vmId = VMId.Get(context);

            RestClient client = new RestClient(baseUrl);
            // Both requests below share this client, so each carries the same Authorization
            // header.
            client.AddDefaultHeader("Authorization", "Bearer " + apiToken);

            // First, stop the VM
            RestRequest stopRequest = new RestRequest($"/api2/json/nodes/{nodeName}/qemu/{vmId}/status/stop", Method.POST);
            // Only the HTTP outcome of the stop request is checked, and Execute does not wait or
            // poll for any VM state before moving on.
            IRestResponse stopResponse = client.Execute(stopRequest);

            // Failing here throws before the template request is built, so a VM whose stop request
            // failed is never sent for conversion.
            if (!stopResponse.IsSuccessful)
            {
                throw new Exception($"Error stopping VM before converting to template: {stopResponse.ErrorMessage}");
            }

            // Then convert to template
            RestRequest templateRequest = new RestRequest($"/api2/json/nodes/{nodeName}/qemu/{vmId}/template", Method.POST);
            // This request is sent right after the stop response returns, and if it fails, no step
            // in Execute starts the VM again.
            IRestResponse templateResponse = client.Execute(templateRequest);

            if (!templateResponse.IsSuccessful)
            {
                throw new Exception($"Error creating template: {templateResponse.ErrorMessage}");
            }

            // The stop response body is dropped, so Result holds only the template call's body,
            // unparsed.
            Result.Set(context, templateResponse.Content);
        }
    }
}
