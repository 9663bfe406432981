/*
 * Applies a Kubernetes manifest with kubectl over SSH when the activity is enabled. The
 * ManifestConfig string is decrypted, deserialized from JSON into a
 * KubernetesManifestConfiguration, and its YAML is written to a temp file that kubectl apply
 * reads, either as a real apply or as a client-side dry run. Response carries the kubectl output
 * or an error message, and Status is one of Success, Failed, Warning or Error. Without an SSH
 * connection nothing is applied and Status is Warning.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Kubernetes.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Kubernetes.Classes;
using RALVIDOR.Helpers.Cryptography;

namespace  RALVIDOR.Flowster.ActivityLibrary.Kubernetes.Activities
{
	#region Class ApplyManifest
  [ActivityTreeIcon("TalveNix.Common.Resources.Images.kubernetes.png")]
	[DisplayName("Apply Manifest")]
  [CustomDescriptionAttribute("Applies a Kubernetes YAML manifest with AI generation support.")]
  [ActivityTreePathAttribute("Flowster Solutions/DevOps/Kubernetes")]
  [Designer(typeof(ApplyManifestDesigner))]
  [ShowInToolboxAttribute(true)]
  public class ApplyManifest : KubernetesActivityBase
{

    /// <summary>
    /// ManifestConfig is a plain string, not an InArgument, so its value is fixed at design time.
    /// It holds the encrypted JSON produced by the manifest editor, and Execute decrypts it before
    /// use.
    /// </summary>
    [RequiredArgument]
    [Category("Configuration")]
    [DisplayName("Manifest Config")]
    [Description("Kubernetes manifest configuration with AI generator.")]
    [Browsable(true)]
    [ShowDropDown(true)]
    [Editor(typeof(ParameterEditors.KubernetesManifestConfigurationEditor), typeof(DialogPropertyValueEditor))]
    public string ManifestConfig { get; set; }

    [Category("Read-Only Output")]
    [DisplayName("Response")]
    [Description("Outputs the kubectl apply response.")]
    [ShowDropDown(true)]
    [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
    public OutArgument<string> Response { get; set; }

    [Category("Read-Only Output")]
    [DisplayName("Status")]
    [Description("Outputs the operation status.")]
    [ShowDropDown(true)]
    [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
    public OutArgument<string> Status { get; set; }

    protected override void Execute(NativeActivityContext context)
    {
      // When Enabled is anything other than "Yes", Execute returns without setting Response or
      // Status.
      if (Enabled == YesNoEditor.YesNo.Yes.ToString())
      {
        if (!string.IsNullOrWhiteSpace(ManifestConfig))
        {
          try
          {
            // Decryption or JSON errors skip the apply and reach the outer catch, so they report
            // Status "Error" rather than "Failed".
            var config = Newtonsoft.Json.JsonConvert.DeserializeObject<KubernetesManifestConfiguration>(
                Decrypt.TripleDES(ManifestConfig, Globals.GetString(Globals.lsb)));

            string result;
            string status;

            if (IsUsingSSH(context))
            {
              using (var sshClient = CreateKubernetesSshClient(context))
              {
                try
                {
                  // Create a temporary file for the manifest
                  var tempFile = System.IO.Path.GetTempFileName();
                  // The temp file receives only the ManifestYaml field of the deserialized
                  // configuration.
                  System.IO.File.WriteAllText(tempFile, config.ManifestYaml);

                  // Apply the manifest using kubectl
                  var command = config.DryRun
                      ? $"apply -f {tempFile} --dry-run=client -o yaml"
                      : $"apply -f {tempFile}";

                  // With DryRun true, the command is apply -f, then the temp path, then
                  // --dry-run=client -o yaml. kubectl then prints the rendered objects without
                  // changing the cluster.
                  result = sshClient.ExecuteKubectlCommand(command);

                  // Clean up temp file
                  System.IO.File.Delete(tempFile);

                  status = "Success";
                }
                catch (Exception ex)
                {
                  // An exception from writing the file, running kubectl or deleting the file is
                  // reported here as "Failed" with its message.
                  result = "SSH kubectl command failed: " + ex.Message;
                  status = "Failed";
                }
              }
            }
            else
            {
              result = "API-based manifest application not implemented. Use SSH connection.";
              status = "Warning";
            }

            Response.Set(context, result);
            Status.Set(context, status);
          }
          catch (Exception ex)
          {
            Response.Set(context, "Error: " + ex.Message);
            Status.Set(context, "Error");
          }
        }
        else
        {
          Response.Set(context, "Manifest configuration is required");
          Status.Set(context, "Failed");
        }
      }
    }
  }
#endregion
}
