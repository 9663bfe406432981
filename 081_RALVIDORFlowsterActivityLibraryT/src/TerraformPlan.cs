/*
 * Runs terraform plan on a remote host over SSH as a workflow activity, reporting changes without
 * applying them. Execute decrypts the password, resolves the configuration text to HCL, connects
 * an SshClient and creates the working directory. It then uploads main.tf and an optional
 * terraform.tfvars over SFTP and runs terraform plan in that directory. The plan text and a
 * Success or Error status go to the out-arguments, and any exception is rethrown after they are
 * set. The helpers behave the same as those in TerraformApply.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Linq;
using System.Text;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Terraform.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Terraform.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.Terraform.Classes;
using Renci.SshNet;
using RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.ActivityLibrary.Terraform
{
    /// <summary>
    /// Workflow activity listed under the Terraform toolbox path; all the remote work happens in
    /// Execute against the current context.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.terraform.png")]
    [DisplayName("Terraform Plan")]
    [CustomDescription("Creates a Terraform execution plan showing what changes will be made to infrastructure without applying them. Creates main.tf and terraform.tfvars files on the remote server.")]
    [ActivityTreePath("Flowster Solutions/DevOps/Terraform")]
    [ShowInToolbox(true)]
    [Designer(typeof(TerraformPlanDesigner))]
    public sealed class TerraformPlan : RALVIDORActivityBase
    {
        public TerraformPlan()
        {
            // Literal defaults convert implicitly to constant InArgument values that a workflow
            // can replace with bound expressions.
            SSHPort = 22;
            SSHTimeout = 60;
            WorkingDirectory = "/tmp/terraform";
        }

        #region SSH Connection Parameters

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
        /// Plain property fixed at design time; used only when PasswordBinding is empty, and
        /// decrypted before use, so it must hold encrypted text.
        /// </summary>
        [Description("Enter password for SSH authentication")]
        [Category("Connection Parameters")]
        [DisplayName("SSH Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string SSHPassword { get; set; }

        /// <summary>
        /// A non-empty value here takes precedence over SSHPassword and is decrypted the same way.
        /// </summary>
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

        #endregion

        #region Terraform Parameters

        /// <summary>
        /// Either a JSON-serialized TerraformConfig or raw HCL; see GetTerraformConfig.
        /// </summary>
        [Description("Configure Terraform HCL content with AI-powered editor")]
        [Category("Terraform Parameters")]
        [RequiredArgument]
        [DisplayName("Terraform Config")]
        [Editor(typeof(TerraformHclEditor), typeof(DialogPropertyValueEditor))]
        public string TerraformConfig { get; set; }

        [Description("Working directory for Terraform execution")]
        [Category("Terraform Parameters")]
        [DisplayName("Working Directory")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> WorkingDirectory { get; set; }

        /// <summary>
        /// Each key=value pair becomes a quoted string assignment in terraform.tfvars.
        /// </summary>
        [Description("Terraform variables in key=value format, separated by semicolons (e.g. region=us-west-2;instance_type=t3.micro)")]
        [Category("Terraform Parameters")]
        [DisplayName("Variables")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Variables { get; set; }

        #endregion

        #region Output Parameters

        [Description("Terraform plan output")]
        [Category("Output")]
        [DisplayName("Plan Output")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> PlanOutput { get; set; }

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

        #endregion

        /// <summary>
        /// Follows the same steps as TerraformApply but takes no auto-approve flag and builds no
        /// log.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            try
            {
                // Get parameters
                string host = SSHHost.Get(context);
                int port = SSHPort.Get(context);
                string username = SSHUsername.Get(context);
                string workingDir = WorkingDirectory.Get(context);
                string variables = Variables.Get(context);
                // Decrypted inside the try before connecting, so a bad value still sets the Error
                // outputs and no connection is attempted.
                string password = GetPassword(context);

                // Parse TerraformConfig
                var config = GetTerraformConfig();

                // Connect via SSH and execute terraform
                using (var sshClient = CreateSshClient(host, port, username, password))
                {
                    // The client is disposed by the using block even if a later step throws; mkdir
                    // -p then creates the directory, which the SFTP uploads need to exist.
                    sshClient.Connect();

                    // Ensure working directory exists
                    ExecuteCommand(sshClient, $"mkdir -p {QuoteShellArgument(workingDir)}");

                    // Create main.tf
                    string mainTfPath = $"{workingDir}/main.tf";
                    // This path is not quoted because it goes to SFTP, not to a shell.
                    WriteFileOverSsh(sshClient, mainTfPath, config.HclContent);

                    // Create terraform.tfvars if variables are provided
                    if (!string.IsNullOrEmpty(variables))
                    {
                        // Only reached for non-empty Variables; otherwise any terraform.tfvars
                        // already in the directory is left as it is.
                        string tfvarsContent = ConvertVariablesToTfvars(variables);
                        string tfvarsPath = $"{workingDir}/terraform.tfvars";
                        WriteFileOverSsh(sshClient, tfvarsPath, tfvarsContent);
                    }

                    // Execute terraform plan
                    string commandText = $"cd {QuoteShellArgument(workingDir)} && terraform plan";
                    // cd and plan are joined with && in one command because each SshCommand runs
                    // in its own channel; plan runs only if cd succeeds.
                    string result = ExecuteCommand(sshClient, commandText);

                    // Set outputs
                    PlanOutput.Set(context, result);
                    // Status depends only on whether an exception occurred; stderr text from
                    // Terraform appears inside PlanOutput.
                    Status.Set(context, "Success");

                    // Explicit disconnect before disposal by the using block.
                    sshClient.Disconnect();
                }
            }
            catch (Exception ex)
            {
                // Outputs are set before rethrowing so bound variables see the failure; a bare
                // throw keeps the original stack trace.
                Status.Set(context, "Error");
                PlanOutput.Set(context, $"Error: {ex.Message}");
                throw;
            }
        }

        #region Helper Methods

        /// <summary>
        /// A non-empty PasswordBinding wins over SSHPassword; the chosen value is decrypted with
        /// TripleDES under a key obtained from Globals.
        /// </summary>
        private string GetPassword(NativeActivityContext context)
        {
            string passwordBinding = PasswordBinding.Get(context);
            if (!string.IsNullOrEmpty(passwordBinding))
            {
                return Decrypt.TripleDES(passwordBinding, Globals.GetString(Globals.lsb));
            }
            return Decrypt.TripleDES(SSHPassword, Globals.GetString(Globals.lsb));
        }

        /// <summary>
        /// Null or empty text gives a default TerraformConfig; any other text is tried as JSON
        /// first.
        /// </summary>
        private TerraformConfig GetTerraformConfig()
        {
            if (string.IsNullOrEmpty(TerraformConfig))
            {
                return new TerraformConfig();
            }

            // Check if it's JSON or plain HCL
            try
            {
                // If deserialization throws, the catch below keeps the entire text as HclContent.
                return Newtonsoft.Json.JsonConvert.DeserializeObject<TerraformConfig>(TerraformConfig);
            }
            catch
            {
                // If not JSON, treat as plain HCL
                return new TerraformConfig { HclContent = TerraformConfig };
            }
        }

        /// <summary>
        /// Password authentication only; the caller connects and disposes the client.
        /// </summary>
        private SshClient CreateSshClient(string host, int port, string username, string password)
        {
            return new SshClient(host, port, username, password);
        }

        /// <summary>
        /// Runs a single command synchronously and returns its combined output.
        /// </summary>
        private string ExecuteCommand(SshClient client, string command)
        {
            using (var cmd = client.CreateCommand(command))
            {
                cmd.Execute();
                // Stderr is appended after a newline and "Error: " only when non-empty; stdout
                // "ok" with stderr "warn" gives "ok\nError: warn".
                return cmd.Result + (string.IsNullOrEmpty(cmd.Error) ? "" : $"\nError: {cmd.Error}");
            }
        }

        /// <summary>
        /// Single-quotes the value for a POSIX shell.
        /// </summary>
        private static string QuoteShellArgument(string value)
        {
            // Each embedded quote closes the quoting, adds an escaped quote and reopens it: it's
            // becomes 'it'\''s', and null becomes ''.
            return "'" + (value ?? string.Empty).Replace("'", "'\\''") + "'";
        }

        /// <summary>
        /// Opens a separate SFTP connection from the SSH client's ConnectionInfo, reusing its host,
        /// port and credentials.
        /// </summary>
        private void WriteFileOverSsh(SshClient client, string remotePath, string content)
        {
            using (var sftp = new SftpClient(client.ConnectionInfo))
            {
                sftp.Connect();
                // Content is encoded as UTF-8 and uploaded from memory, so nothing is written
                // locally.
                using (var memStream = new System.IO.MemoryStream(Encoding.UTF8.GetBytes(content)))
                {
                    sftp.UploadFile(memStream, remotePath);
                }
                sftp.Disconnect();
            }
        }

        /// <summary>
        /// Builds terraform.tfvars text, one quoted assignment per line.
        /// </summary>
        private string ConvertVariablesToTfvars(string variables)
        {
            var sb = new StringBuilder();
            // Empty entries from doubled or trailing ';' are dropped; entries without '=' are
            // skipped below.
            var pairs = variables.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

            foreach (var pair in pairs)
            {
                if (pair.Contains("="))
                {
                    var keyValue = pair.Split('=');
                    if (keyValue.Length >= 2)
                    {
                        string key = keyValue[0].Trim();
                        // Everything after the first '=' is rejoined, so "tags=a=b" gives tags =
                        // "a=b"; key and value are both trimmed.
                        string value = string.Join("=", keyValue.Skip(1)).Trim();
                        sb.AppendLine($"{key} = \"{value}\"");
                    }
                }
            }

            return sb.ToString();
        }

        #endregion
    }
}
