/*
 * Lists the pods of one namespace as JSON. With SSH it runs kubectl get pods; without SSH it sends
 * a GET to the Kubernetes REST API path for that namespace. It runs directly in Execute with no
 * bookmark, writing the raw output to Pods and the outcome to Status. A null result from either
 * route is stored as an empty string.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Kubernetes.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Kubernetes.Classes;

namespace  RALVIDOR.Flowster.ActivityLibrary.Kubernetes.Activities
{
	#region Class ListPods
  [ActivityTreeIcon("TalveNix.Common.Resources.Images.kubernetes.png")]
	[DisplayName("List Pods")]
  [CustomDescriptionAttribute("Lists all pods in the specified namespace.")]
  [ActivityTreePathAttribute("Flowster Solutions/DevOps/Kubernetes")]
  [Designer(typeof(ListPodsDesigner))]
  [ShowInToolboxAttribute(true)]
  public class ListPods : KubernetesActivityBase
{
    [Category("Read-Only Output")]
    [DisplayName("Pods")]
    [Description("Outputs the list of pods in JSON format.")]
    [ShowDropDown(true)]
    [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
    public OutArgument<string> Pods { get; set; }

    [Category("Read-Only Output")]
    [DisplayName("Status")]
    [Description("Outputs the operation status.")]
    [ShowDropDown(true)]
    [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
    public OutArgument<string> Status { get; set; }

    protected override void Execute(NativeActivityContext context)
    {
      if (Enabled == YesNoEditor.YesNo.Yes.ToString())
      {
        try
        {
          var isUsingSSH = IsUsingSSH(context);
          // A null Namespace argument falls back to "default"; an empty string is not replaced.
          var namespaceName = Namespace.Get(context) ?? "default";
          string result;
          string status;

          if (isUsingSSH)
          {
            using (var sshClient = CreateKubernetesSshClient(context))
            {
              try
              {
                // For namespace dev the command is get pods -n 'dev' -o json, with the namespace
                // quoted for the shell.
                var command = $"get pods -n {QuoteShellArgument(namespaceName)} -o json";
                result = sshClient.ExecuteKubectlCommand(command) ?? "";
                status = "Success";
              }
              catch (Exception ex)
              {
                result = "SSH kubectl command failed: " + ex.Message;
                status = "Failed";
              }
            }
          }
          else
          {
            using (var client = CreateKubernetesClient(context))
            {
              try
              {
                // Here the namespace is URL-escaped instead of shell-quoted, so kube-system gives
                // /api/v1/namespaces/kube-system/pods.
                var apiPath = $"/api/v1/namespaces/{Uri.EscapeDataString(namespaceName)}/pods";
                result = client.Get(apiPath) ?? "";
                status = "Success";
              }
              catch (Exception ex)
              {
                result = "Kubernetes API call failed: " + ex.Message;
                status = "Failed";
              }
            }
          }

          Pods.Set(context, result);
          Status.Set(context, status);
        }
        catch (Exception ex)
        {
          // Reached when creating or disposing either client throws, because the inner catches
          // cover only the calls themselves. In that case the "Error" text is written into Pods.
          Pods.Set(context, "Error: " + ex.Message);
          Status.Set(context, "Error");
        }
      }
    }

    /// <summary>
    /// Single-quotes the value for the remote shell and escapes each inner quote as '\''. Null
    /// yields ''.
    /// </summary>
    private static string QuoteShellArgument(string value)
    {
      return "'" + (value ?? "").Replace("'", "'\\''") + "'";
    }
  }
#endregion
}
