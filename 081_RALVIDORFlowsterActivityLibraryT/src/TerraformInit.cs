/*
 * Runs terraform init on a remote host over SSH as a workflow activity. Execute decrypts the
 * password through GetPassword, opens one SshClient, and creates the working directory with mkdir
 * -p. It then runs terraform init inside that directory, with any -backend-config flags built by
 * ConvertBackendConfig, and returns combined stdout and stderr in InitOutput. The mkdir runs first
 * so the cd in the init command has a directory to enter. Failures set Status to Error and are
 * rethrown.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using Cryptography = RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.Terraform.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;

using System.Activities.Presentation.Metadata;
using System.Activities.DynamicUpdate;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Windows;
using System.Windows.Markup;
using RALVIDOR.Flowster.ActivityLibrary.Terraform.Classes;

using Renci.SshNet;

namespace RALVIDOR.Flowster.ActivityLibrary.Terraform
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.terraform.png")]
    [DisplayName("Terraform Init")]
    [CustomDescriptionAttribute("Initializes a Terraform working directory and downloads required providers. Must be run before other Terraform commands. No files are created by this activity.")]
    [ActivityTreePathAttribute("Flowster Solutions/DevOps/Terraform")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(TerraformInitDesigner))]
    public sealed class TerraformInit : RALVIDORActivityBase
    {
        /// <summary>
        /// Literal defaults convert implicitly to InArgument; /tmp/terraform is created by Execute
        /// if it does not exist yet.
        /// </summary>
        public TerraformInit()
        {
            SSHPort = 22;
            SSHTimeout = 60;
            WorkingDirectory = "/tmp/terraform";
        }

        [Description("Enter hostname or IP address of the SSH server")]
        [Category("Connection Parameters")]
        [RequiredArgument]
        [DisplayName("SSH Host")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SSHHost { get; set; }

        [Description("Enter SSH port (default: 22)")]
        [Category("Connection Parameters")]
        [DisplayName("SSH Port")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> SSHPort { get; set; }

        [Description("Enter username for SSH authentication")]
        [Category("Connection Parameters")]
        [RequiredArgument]
        [DisplayName("SSH Username")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SSHUsername { get; set; }

        /// <summary>
        /// A plain string stored with the workflow definition; GetPassword expects encrypted text
        /// here and falls back to it only when PasswordBinding is empty.
        /// </summary>
        [Description("Enter password for SSH authentication")]
        [Category("Connection Parameters")]
        [DisplayName("SSH Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string SSHPassword { get; set; }

        [Description("Bind to a variable containing the encrypted password")]
        [Category("Connection Parameters")]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        [Description("Enter path to SSH certificate")]
        [Category("Connection Parameters")]
        [DisplayName("Certificate Path")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CertificatePath { get; set; }

        [Description("Enter SSH timeout in seconds")]
        [Category("Connection Parameters")]
        [DisplayName("SSH Timeout")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> SSHTimeout { get; set; }

        // Terraform Parameters
        [Description("Working directory for Terraform initialization")]
        [Category("Terraform Parameters")]
        [RequiredArgument]
        [DisplayName("Working Directory")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> WorkingDirectory { get; set; }

        /// <summary>
        /// Each key=value pair becomes its own -backend-config flag; a null or empty value adds no
        /// flags, leaving terraform init with the backend declared in the configuration.
        /// </summary>
        [Description("Backend configuration parameters in key=value format, separated by semicolons (e.g. bucket=my-terraform-state;key=terraform.tfstate)")]
        [Category("Terraform Parameters")]
        [DisplayName("Backend Config")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> BackendConfig { get; set; }

        // Outputs
        [Description("Terraform init output")]
        [Category("Output")]
        [DisplayName("Init Output")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> InitOutput { get; set; }

        [Description("Operation status (Success/Error)")]
        [Category("Output")]
        [DisplayName("Status")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Status { get; set; }

        [Description("Generated log messages during execution")]
        [Category("Output")]
        [DisplayName("Log Messages")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> LogMessages { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            try
            {
                // Get input arguments
                string host = SSHHost.Get(context);
                int port = SSHPort.Get(context);
                string username = SSHUsername.Get(context);

                // Terraform Parameters
                string workingDir = WorkingDirectory.Get(context);
                string backendConfig = BackendConfig.Get(context);

                // Decrypt password
                string decryptedPassword = GetPassword(context);

                // Create and connect SSH client
                using (SshClient client = CreateSshClient(host, port, username, decryptedPassword))
                {
                    // Opens the session shared by the mkdir and init commands. mkdir -p creates
                    // missing parents and succeeds if the directory already exists. Its output is
                    // discarded, so a failure there only shows as a failed cd, where && stops
                    // terraform init from running.
                    client.Connect();

                    // Ensure working directory exists
                    ExecuteCommand(client, $"mkdir -p {QuoteForShell(workingDir)}");

                    // Build terraform init command
                    var commandBuilder = new StringBuilder($"cd {QuoteForShell(workingDir)} && terraform init");
                    
                    if (!string.IsNullOrEmpty(backendConfig))
                    {
                        // Convert semicolon-delimited values to -backend-config format
                        string configParams = ConvertBackendConfig(backendConfig);
                        // Each flag from ConvertBackendConfig starts with its own space, so a
                        // double space precedes the first flag, which the shell ignores. For
                        // example, "bucket=s;key=t" gives terraform init
                        // -backend-config='bucket=s' -backend-config='key=t'.
                        commandBuilder.Append($" {configParams}");
                    }

                    // Execute terraform init
                    string initOutput = ExecuteCommand(client, commandBuilder.ToString());

                    // Set output arguments
                    InitOutput.Set(context, initOutput);
                    // Set whenever no exception was thrown; the exit status of terraform init is
                    // not read, and any stderr text is carried inside InitOutput.
                    Status.Set(context, "Success");

                    client.Disconnect();
                }
            }
            catch (Exception ex)
            {
                // Outputs are assigned before rethrowing so callers that handle the exception can
                // still read Status and the message; a bare throw keeps the stack trace.
                Status.Set(context, "Error");
                InitOutput.Set(context, $"Error: {ex.Message}");
                throw;
            }
        }

        /// <summary>
        /// A non-empty bound value wins over SSHPassword; both are decrypted with the same
        /// TripleDES key from Globals.
        /// </summary>
        private string GetPassword(NativeActivityContext context)
        {
            string passwordFromBinding = PasswordBinding.Get(context);
            if (!string.IsNullOrEmpty(passwordFromBinding))
            {
                return Cryptography.Decrypt.TripleDES(passwordFromBinding, Globals.GetString(Globals.lsb));
            }
            
            return Cryptography.Decrypt.TripleDES(SSHPassword, Globals.GetString(Globals.lsb));
        }

        private SshClient CreateSshClient(string host, int port, string username, string password)
        {
            return new SshClient(host, port, username, password);
        }

        /// <summary>
        /// Blocks until the remote command finishes, then returns stdout followed by "\nError: "
        /// and stderr when stderr is non-empty.
        /// </summary>
        private string ExecuteCommand(SshClient client, string command)
        {
            using (var cmd = client.CreateCommand(command))
            {
                cmd.Execute();
                return cmd.Result + (string.IsNullOrEmpty(cmd.Error) ? "" : "\nError: " + cmd.Error);
            }
        }

        /// <summary>
        /// Single-quotes the value for a POSIX shell, rewriting each ' as '\'' so it cannot end the
        /// quoted word; null becomes ''.
        /// </summary>
        private static string QuoteForShell(string value)
        {
            return "'" + (value ?? string.Empty).Replace("'", "'\\''") + "'";
        }

        /// <summary>
        /// Splits on ';' dropping empty entries and splits each entry at its first '=', so values
        /// may contain '='. Key and value are trimmed, rejoined, and quoted as one shell word: "
        /// bucket = my state " becomes -backend-config='bucket=my state'. Entries without '=' are
        /// dropped, and input with none yields an empty string, so no flags are added.
        /// </summary>
        private string ConvertBackendConfig(string backendConfig)
        {
            // Parse backend config in format: "key=value;key2=value2"
            // Convert to: -backend-config='key=value' -backend-config='key2=value2'
            
            var configPairs = backendConfig.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            var result = new StringBuilder();
            
            foreach (var pair in configPairs)
            {
                if (pair.Contains('='))
                {
                    var keyValue = pair.Split(new[] { '=' }, 2);
                    if (keyValue.Length == 2)
                    {
                        var key = keyValue[0].Trim();
                        var value = keyValue[1].Trim();
                        result.Append($" -backend-config={QuoteForShell(key + "=" + value)}");
                    }
                }
            }
            
            return result.ToString();
        }
    }
}
