using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.ActivityLibrary.Kubernetes.Classes
{
    /// <summary>
    /// Base of the Kubernetes activities: the cluster connection (kubectl over SSH on a host of the
    /// cluster when an SSH host is given, else the API server's REST API) and the namespace.
    /// </summary>
    public abstract class KubernetesActivityBase : RALVIDORActivityBase
    {
        [Category("Connection")]
        [DisplayName("SSH Host")]
        [Description("Host that runs kubectl, reached over SSH. Leave empty to call the API server instead.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SshHost { get; set; }

        [Category("Connection")]
        [DisplayName("SSH Port")]
        [Description("SSH port of the host (22 when not set).")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> SshPort { get; set; }

        [Category("Connection")]
        [DisplayName("SSH Username")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SshUsername { get; set; }

        [Category("Connection")]
        [DisplayName("SSH Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string SshPassword { get; set; }

        [Category("Connection")]
        [DisplayName("SSH Password Binding")]
        [Description("Bind to a variable containing the encrypted SSH password.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SshPasswordBinding { get; set; }

        [Category("Connection")]
        [DisplayName("API Server URL")]
        [Description("The cluster's API server, e.g. https://cluster:6443")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ApiServerUrl { get; set; }

        [Category("Connection")]
        [DisplayName("API Token Binding")]
        [Description("Bind to a variable containing the encrypted bearer token of the API server.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ApiTokenBinding { get; set; }

        [Category("Parameters")]
        [DisplayName("Namespace")]
        [Description("The Kubernetes namespace (default when not set).")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Namespace { get; set; }

        /// <summary>True when an SSH host is given: kubectl runs there.</summary>
        protected bool IsUsingSSH(ActivityContext context)
        {
            return !string.IsNullOrWhiteSpace(SshHost.Get(context));
        }

        /// <summary>The target the activity talks to: "ssh://user@host:port" or the API server URL.</summary>
        protected string GetConnectionInfo(ActivityContext context)
        {
            if (IsUsingSSH(context))
            {
                return "ssh://" + SshUsername.Get(context) + "@" + SshHost.Get(context) + ":" + Port(context);
            }
            return ApiServerUrl.Get(context);
        }

        protected KubernetesSshClient CreateKubernetesSshClient(ActivityContext context)
        {
            var encrypted = SshPasswordBinding.Get(context) ?? SshPassword;
            var password = string.IsNullOrEmpty(encrypted) ? "" : Decrypt.TripleDES(encrypted, Globals.GetString(Globals.lsb));
            return new KubernetesSshClient(SshHost.Get(context), Port(context), SshUsername.Get(context), password);
        }

        protected KubernetesClient CreateKubernetesClient(ActivityContext context)
        {
            var url = ApiServerUrl.Get(context);
            if (string.IsNullOrWhiteSpace(url))
            {
                throw new ArgumentException("Neither an SSH host nor an API server URL is given.");
            }
            var token = ApiTokenBinding.Get(context);
            return new KubernetesClient(url, string.IsNullOrEmpty(token) ? null : Decrypt.TripleDES(token, Globals.GetString(Globals.lsb)));
        }

        private int Port(ActivityContext context)
        {
            var port = SshPort.Get(context);
            return port > 0 ? port : 22;
        }
    }
}
