/*
 * Starts a backup of one virtual machine through the Proxmox REST API as a workflow activity.
 * Execute reads the bound input arguments and builds a RestSharp client whose default
 * Authorization header carries the token. It posts one request to the VM's backup endpoint with
 * storage, mode and an optional compression level. A failed response ends the activity with an
 * exception before any output is set, while a successful one is parsed as JSON and its data member
 * is written to TaskId. No state is kept between runs, because the client and request are created
 * anew on every call to Execute.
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
    [DisplayName("Create VM Backup")]
    [CustomDescription("Creates a backup of a Proxmox VM.")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Proxmox")]
    [ShowInToolbox(true)]
    [Designer(typeof(VMTakeSnapshotSVCDesigner))]
    public class VMCreateBackupActivity : RALVIDORActivityBase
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
        [Description("The unique ID of the VM.")]
        [Browsable(true), ShowDropDown(true), Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> VMId { get; set; }

        [Category("Input")]
        [RequiredArgument]
        [DisplayName("Storage")]
        [Description("Storage ID where to create the backup.")]
        [Browsable(true), ShowDropDown(true), Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Storage { get; set; }

        [Category("Input")]
        [DisplayName("Mode")]
        [Description("Backup mode (default: snapshot). Possible values: snapshot, suspend, stop.")]
        [Browsable(true), ShowDropDown(true), Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Mode { get; set; }

        /// <summary>
        /// The type is nullable, so leaving the value empty is different from an explicit 0, and
        /// only a value that is present is sent.
        /// </summary>
        [Category("Input")]
        [DisplayName("Compress")]
        [Description("Compression level (0-9). Optional.")]
        [Browsable(true), ShowDropDown(true), Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int?> Compress { get; set; }

        [Category("Output")]
        [DisplayName("Task ID")]
        [Description("The task ID of the backup operation.")]
        [ShowDropDown(true), Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> TaskId { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            string baseUrl = BaseUrl.Get(context);
            string apiToken = ApiToken.Get(context);
            string nodeName = NodeName.Get(context);
            int vmId = VMId.Get(context);
            string storage = Storage.Get(context);
            // A null mode is replaced by snapshot, but an empty string is not replaced and is sent
            // as it is.
            string mode = Mode.Get(context) ?? "snapshot";
            int? compress = Compress.Get(context);

            RestClient client = new RestClient(baseUrl);
            // This is a default header, so it is attached to every request this client sends,
            // which here is just the one below.
            client.AddDefaultHeader("Authorization", "Bearer " + apiToken);

            // Node name and VM ID are placed into the path as given, so nodeName pve1 and vmId 100
            // yield /api2/json/nodes/pve1/qemu/100/backup.
            RestRequest request = new RestRequest($"/api2/json/nodes/{nodeName}/qemu/{vmId}/backup", Method.POST);
            request.AddParameter("storage", storage);
            request.AddParameter("mode", mode);
            
            // With no value, the compress parameter is left out of the request altogether instead
            // of being sent empty.
            if (compress.HasValue)
            {
                request.AddParameter("compress", compress.Value);
            }

            // This call is synchronous, so the workflow thread waits here until a response or a
            // transport error comes back.
            IRestResponse response = client.Execute(request);

            // IsSuccessful is false for a transport failure and for a non-success HTTP status
            // alike, and in either case the exception ends the activity with TaskId left unset.
            if (!response.IsSuccessful)
            {
                throw new Exception($"Error creating backup: {response.ErrorMessage}");
            }

            // The body is read as a JSON object with a data member, so a body such as
            // {"data":"abc"} gives a taskId of abc.
            dynamic json = JsonConvert.DeserializeObject(response.Content);
            string taskId = json.data;

            TaskId.Set(context, taskId);
        }
    }
}
