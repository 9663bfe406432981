/*
 * Runs terraform destroy on a remote host over SSH as a workflow activity. Execute reads the
 * connection and Terraform arguments, decrypts the password through GetPassword, and opens one
 * SshClient. When variables are given, it uploads a terraform.tfvars built by
 * ConvertVariablesToTfvars through a separate SFTP session that shares the client's
 * ConnectionInfo. It then runs the destroy command in the working directory and returns combined
 * stdout and stderr in DestroyOutput. The upload happens before the destroy command, so Terraform
 * finds the file when it loads the directory. Any exception sets Status to Error and is rethrown,
 * so the workflow still sees the failure.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using RALVIDOR.Flowster.ActivityLibrary.Terraform.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Terraform.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.Activities.Presentation.Metadata;
using System.Activities.DynamicUpdate;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Windows;
using System.Windows.Markup;

using System.IO;
using System.Threading;
using Cryptography = RALVIDOR.Helpers.Cryptography;

using Renci.SshNet;

namespace RALVIDOR.Flowster.ActivityLibrary.Terraform
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.terraform.png")]
    [DisplayName("Terraform Destroy")]
    [CustomDescriptionAttribute("Destroys all Terraform-managed cloud resources. WARNING: This action is irreversible and will delete servers, databases, and other infrastructure. Creates terraform.tfvars file if variables are provided.")]
    [ActivityTreePathAttribute("Flowster Solutions/DevOps/Terraform")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(TerraformDestroyDesigner))]
    public sealed class TerraformDestroy : RALVIDORActivityBase
    {
        /// <summary>
        /// Defaults rely on the implicit conversion from a literal to InArgument, so a newly placed
        /// activity targets port 22 and sends no -auto-approve flag until the user changes these.
        /// </summary>
        public TerraformDestroy()
        {
            SSHPort = 22;
            SSHTimeout = 60;
            AutoApprove = false;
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
        /// A plain string rather than an InArgument, stored with the workflow definition;
        /// GetPassword expects encrypted text here and uses it only when PasswordBinding is empty.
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
        [Description("Working directory containing Terraform state")]
        [Category("Terraform Parameters")]
        [RequiredArgument]
        [DisplayName("Working Directory")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> WorkingDirectory { get; set; }

        /// <summary>
        /// Parsed by ConvertVariablesToTfvars; a null or empty value skips the upload entirely, so
        /// any terraform.tfvars already on the host stays as it is.
        /// </summary>
        [Description("Terraform variables in key=value format, separated by semicolons (e.g. region=us-west-2;instance_type=t3.micro)")]
        [Category("Terraform Parameters")]
        [DisplayName("Variables")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Variables { get; set; }

        /// <summary>
        /// When false, the command is sent without -auto-approve, and confirmation is left to
        /// Terraform itself.
        /// </summary>
        [Description("Automatically approve the destroy operation")]
        [Category("Terraform Parameters")]
        [DisplayName("Auto Approve")]
        public InArgument<bool> AutoApprove { get; set; }

        // Outputs
        [Description("Terraform destroy output")]
        [Category("Output")]
        [DisplayName("Destroy Output")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> DestroyOutput { get; set; }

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
                string variables = Variables.Get(context);
                bool autoApprove = AutoApprove.Get(context);

                // Decrypt password
                string decryptedPassword = GetPassword(context);

                // Create and connect SSH client
                using (SshClient client = CreateSshClient(host, port, username, decryptedPassword))
                {
                    // Opens the session used for the destroy command; connection or authentication
                    // errors throw here and reach the catch block before anything is written on
                    // the host.
                    client.Connect();

                    // Create tfvars file if variables are provided
                    if (!string.IsNullOrEmpty(variables))
                    {
                        // Convert semicolon-delimited variables to tfvars format
                        string tfvarsContent = ConvertVariablesToTfvars(variables);
                        // Joined with a forward slash because the path is on the remote host, e.g.
                        // /opt/infra gives /opt/infra/terraform.tfvars. It is not shell-quoted
                        // because SFTP receives it directly and no shell parses it.
                        string tfvarsPath = $"{workingDir}/terraform.tfvars";
                        
                        // Create the tfvars file via SSH/SFTP
                        WriteFileOverSsh(client, tfvarsPath, tfvarsContent);
                    }

                    // Build terraform destroy command
                    var commandBuilder = new StringBuilder($"cd {QuoteForShell(workingDir)} && terraform destroy");
                    
                    // The working directory is single-quoted by QuoteForShell, so spaces or shell
                    // metacharacters cannot split the cd. The && runs terraform destroy only if cd
                    // succeeded.
                    if (autoApprove)
                    {
                        commandBuilder.Append(" -auto-approve");
                    }

                    // DANGER: This will destroy infrastructure!
                    string destroyOutput = ExecuteCommand(client, commandBuilder.ToString());

                    // Set output arguments
                    DestroyOutput.Set(context, destroyOutput);
                    // Set whenever no exception was thrown; the remote exit status is not read
                    // here, and any stderr text reaches the caller inside DestroyOutput.
                    Status.Set(context, "Success");

                    client.Disconnect();
                }
            }
            catch (Exception ex)
            {
                // Outputs are set before rethrowing so a surrounding workflow that handles the
                // exception can still read Status and the message; a bare throw keeps the original
                // stack trace.
                Status.Set(context, "Error");
                DestroyOutput.Set(context, $"Error: {ex.Message}");
                throw;
            }
        }

        /// <summary>
        /// A non-empty PasswordBinding takes precedence over SSHPassword. Both are decrypted with
        /// the same TripleDES key from Globals, so a bound value must be encrypted with that key.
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

        /// <summary>
        /// Builds a password-authenticated client from the four values; the connection is not
        /// opened until Connect is called.
        /// </summary>
        private SshClient CreateSshClient(string host, int port, string username, string password)
        {
            return new SshClient(host, port, username, password);
        }

        /// <summary>
        /// Runs the command synchronously and appends stderr after stdout. For example, Result
        /// "Destroy complete!\n" with Error "warn" yields "Destroy complete!\n\nError: warn", while
        /// empty stderr adds nothing.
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
        /// Wraps the value in single quotes and turns each embedded ' into '\'' (close, escaped
        /// quote, reopen), the POSIX way to put a quote inside a single-quoted word. For example,
        /// it's becomes 'it'\''s', and null becomes ''.
        /// </summary>
        private static string QuoteForShell(string value)
        {
            return "'" + (value ?? string.Empty).Replace("'", "'\\''") + "'";
        }

        /// <summary>
        /// Opens its own SFTP session from the SSH client's ConnectionInfo and uploads the UTF-8
        /// bytes, truncating any existing file at remotePath. The parent directory must already
        /// exist on the host.
        /// </summary>
        private void WriteFileOverSsh(SshClient client, string remotePath, string content)
        {
            using (var sftpClient = new SftpClient(client.ConnectionInfo))
            {
                sftpClient.Connect();
                using (var fileStream = new System.IO.MemoryStream(Encoding.UTF8.GetBytes(content)))
                {
                    sftpClient.UploadFile(fileStream, remotePath);
                }
                sftpClient.Disconnect();
            }
        }

        /// <summary>
        /// Splits on ';' dropping empty entries, then splits each entry at its first '=' only, so
        /// values may themselves contain '='. Key and value are trimmed, and the value is written
        /// as a quoted string; e.g. "region=us-west-2; tags=a=b" yields region = "us-west-2" and
        /// tags = "a=b".
        /// </summary>
        private string ConvertVariablesToTfvars(string variables)
        {
            // Parse variables in format: "key=value;key2=value2"
            var variablePairs = variables.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            var tfvarsContent = new StringBuilder();
            
            foreach (var pair in variablePairs)
            {
                if (pair.Contains('='))
                {
                    var keyValue = pair.Split(new[] { '=' }, 2);
                    // Always two parts here, since the Contains check guarantees an '=' and the
                    // split is limited to two pieces.
                    if (keyValue.Length == 2)
                    {
                        var key = keyValue[0].Trim();
                        var value = keyValue[1].Trim();
                        
                        // Write in tfvars format
                        tfvarsContent.AppendLine($"{key} = \"{value}\"");
                    }
                }
            }
            
            // Empty when no entry contained '='; Execute still uploads it, giving an empty
            // terraform.tfvars.
            return tfvarsContent.ToString();
        }
    }
}
