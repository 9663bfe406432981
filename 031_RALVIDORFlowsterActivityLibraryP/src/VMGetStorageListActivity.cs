/*
 * Fetches the cluster's storage list from the Proxmox API and hands it back in two forms: the raw
 * JSON body and a list of storage identifiers. Like the other activities, it builds a fresh
 * RestClient per run with a Bearer Authorization header, sends one GET and throws if the request
 * is not successful. On success the raw body is stored first. Then it is parsed dynamically, and
 * the "storage" field of each entry under "data" is collected.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Newtonsoft.Json;
using RestSharp;

namespace RALVIDOR.Flowster.ActivityLibrary.Proxmox.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.proxmox.png")]
    [DisplayName("Get Storage List")]
    [CustomDescription("Gets a list of all storage in the Proxmox cluster.")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Proxmox")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.Proxmox.Designers.VMListDatastoresDesigner))]
    [ShowInToolbox(true)]
    public class VMGetStorageListActivity : RALVIDORActivityBase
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

        /// <summary>
        /// Holds one entry per element of the response's "data" array, in the order the server
        /// returned them.
        /// </summary>
        [Category("Output")]
        [DisplayName("Storage Names")]
        [Description("A list of all storage names in the Proxmox cluster.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<string>> StorageNames { get; set; }

        [Category("Output")]
        [DisplayName("JSON Result")]
        [Description("The raw JSON result of the storage list query.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> JsonResult { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            string baseUrl = BaseUrl.Get(context);
            string apiToken = ApiToken.Get(context);

            var client = new RestClient(baseUrl);
            client.AddDefaultHeader("Authorization", $"Bearer {apiToken}");

            // The path has no placeholders, so this query is the same on every run; only the base
            // URL and the token vary.
            var request = new RestRequest($"/api2/json/storage", Method.GET);

            IRestResponse response = client.Execute(request);

            if (!response.IsSuccessful)
            {
                throw new Exception("Error getting storage list: " + response.ErrorMessage);
            }

            // The raw body is stored before parsing, so JsonResult is set from the unmodified
            // response text whatever the parse below does with it.
            JsonResult.Set(context, response.Content);

            // Dynamic deserialization resolves "data" and "storage" only at run time, so the
            // expected shape {"data":[{"storage":...}, ...]} is not checked by the compiler.
            dynamic storageList = JsonConvert.DeserializeObject(response.Content);
            var storageNames = new List<string>();

            foreach (var storage in storageList.data)
            {
                // For example, {"data":[{"storage":"local"},{"storage":"local-lvm"}]} yields the
                // list ["local", "local-lvm"].
                storageNames.Add(storage.storage.ToString());
            }

            StorageNames.Set(context, storageNames);
        }
    }
}
