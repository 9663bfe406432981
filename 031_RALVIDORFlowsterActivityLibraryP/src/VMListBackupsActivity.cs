using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using Newtonsoft.Json;
using RestSharp;
using RALVIDOR.Flowster.ActivityLibrary.Proxmox.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.Proxmox.Activities
{
    /// <summary>
    /// Lists all backups for a specified Virtual Machine (VM) using Proxmox VE.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.proxmox.png")]
    [DisplayName("List VM Backups")]
    [CustomDescription("Lists all backups for a Proxmox VM.")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Proxmox")]
    [Designer(typeof(VMListAllSnapshotsDesigner))]
    [ShowInToolbox(true)]
    public class VMListBackupsActivity : RALVIDORActivityBase
    {
        /// <summary>
        /// Base URL of the Proxmox server (e.g., https://proxmox.example.com:8006).
        /// </summary>
        [RequiredArgument]
        [Category("Input")]
        [DisplayName("Proxmox Base URL")]
        [Description("The base URL of the Proxmox server (e.g., https://proxmox.example.com:8006).")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> BaseUrl { get; set; }

        /// <summary>
        /// API token for authenticating with the Proxmox server.
        /// </summary>
        [RequiredArgument]
        [Category("Input")]
        [DisplayName("API Token")]
        [Description("The API token for authenticating with the Proxmox server.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ApiToken { get; set; }

        /// <summary>
        /// Storage ID where backups are stored.
        /// </summary>
        [RequiredArgument]
        [Category("Input")]
        [DisplayName("Storage")]
        [Description("Storage ID where backups are stored.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Storage { get; set; }

        /// <summary>
        /// The ID of the Virtual Machine to list backups for (optional).
        /// </summary>
        [Category("Input")]
        [DisplayName("VM ID")]
        [Description("Filter backups for specific VM ID (optional). Leave empty to list all backups.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int?> VMId { get; set; }

        /// <summary>
        /// The list of backup information objects.
        /// </summary>
        [Category("Output")]
        [DisplayName("Backup List")]
        [Description("A list of backup information objects for the VM.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<BackupInfo>> BackupList { get; set; }

        /// <summary>
        /// The backup list serialized as JSON.
        /// </summary>
        [Category("Output")]
        [DisplayName("JSON Result")]
        [Description("The raw JSON result of the backup list query.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> JsonResult { get; set; }

        /// <summary>
        /// Executes the activity.
        /// </summary>
        /// <param name="context">The native activity context.</param>
        protected override void Execute(NativeActivityContext context)
        {
            string baseUrl = BaseUrl.Get(context);
            string apiToken = ApiToken.Get(context);
            string storage = Storage.Get(context);
            int? vmId = VMId.Get(context);

            var client = new RestClient(baseUrl);
            // The token goes into a default header, so it is sent with every request made through
            // this client.
            client.AddDefaultHeader("Authorization", $"Bearer {apiToken}");
            
            // The storage name is placed into the path exactly as given.
            var request = new RestRequest($"/api2/json/storage/{storage}/content", Method.GET);
            // A null VM ID adds no filter, so every backup in the storage is returned.
            if (vmId.HasValue)
            {
                request.AddParameter("vmid", vmId.Value);
            }
            // This limits the listing to backup volumes; without it, the storage's other content
            // types would be returned too.
            request.AddParameter("content", "backup");
            
            IRestResponse response = client.Execute(request);
            
            // This covers both transport failures and non-success HTTP statuses. Throwing here
            // means neither output is set when the call fails.
            if (!response.IsSuccessful)
            {
                throw new Exception($"Error listing backups: {response.ErrorMessage}");
            }
            
            // Parse JSON response
            dynamic result = JsonConvert.DeserializeObject(response.Content);
            // If the reply's data array is empty, both outputs are still set: an empty list and
            // the JSON "[]".
            var backupList = new List<BackupInfo>();
            
            // Extract backup information
            foreach (var backup in result.data)
            {
                // ctime is read as Unix seconds and kept as UTC wall time, not converted to local
                // time. For example, 90 becomes 00:01:30 on the Unix epoch day.
                backupList.Add(new BackupInfo
                {
                    BackupId = backup.volid,
                    VMId = backup.vmid,
                    Size = backup.size,
                    Format = backup.format,
                    CreateTime = DateTimeOffset.FromUnixTimeSeconds((long)backup.ctime).DateTime
                });
            }

            // Set the outputs
            BackupList.Set(context, backupList);
            // This serializes the mapped list, not the server reply, so any field not copied into
            // BackupInfo is left out of the JSON.
            JsonResult.Set(context, JsonConvert.SerializeObject(backupList));
        }
    }

    /// <summary>
    /// Represents information about a VM backup.
    /// </summary>
    public class BackupInfo
    {
        /// <summary>
        /// The backup volume ID.
        /// </summary>
        public string BackupId { get; set; }

        /// <summary>
        /// The VM ID that was backed up.
        /// </summary>
        public string VMId { get; set; }

        /// <summary>
        /// The size of the backup in bytes.
        /// </summary>
        public long Size { get; set; }

        /// <summary>
        /// The format of the backup.
        /// </summary>
        public string Format { get; set; }

        /// <summary>
        /// The creation time of the backup.
        /// </summary>
        public DateTime CreateTime { get; set; }
    }
}
