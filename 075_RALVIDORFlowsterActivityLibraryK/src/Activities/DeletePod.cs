/*
 * Deletes a pod by name with kubectl delete pod over SSH, in the namespace from the Namespace
 * argument, or in "default" when that is null. Execute checks the pod name, prepares the bookmark
 * and the SSH client, then passes the kubectl call as a callback to BookmarkThread with the
 * workflow instance id and the bookmark id. The callback records the command, response or error
 * under the bookmark when TrackOutputs is "Yes", then writes Response and Status. Without SSH it
 * reports a Warning and deletes nothing.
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
	#region Class DeletePod
  [ActivityTreeIcon("TalveNix.Common.Resources.Images.kubernetes.png")]
	[DisplayName("Delete Pod")]
  [CustomDescriptionAttribute("Deletes a Kubernetes pod.")]
  [ActivityTreePathAttribute("Flowster Solutions/DevOps/Kubernetes")]
  [Designer(typeof(DeletePodDesigner))]
  [ShowInToolboxAttribute(true)]
  public class DeletePod : KubernetesActivityBase
{

    [RequiredArgument]
    [Category("Configuration")]
    [DisplayName("Pod Name")]
    [Description("Name of the pod to delete.")]
    [Browsable(true)]
    [ShowDropDown(true)]
    [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
    public InArgument<string> PodName { get; set; }

    [Category("Read-Only Output")]
    [DisplayName("Response")]
    [Description("Outputs the pod deletion response.")]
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
      if (Enabled == YesNoEditor.YesNo.Yes.ToString())
      {
        var podName = PodName.Get(context);

        // Only a null or empty name is rejected here with Status "Failed". A name made of spaces
        // still produces a command.
        if (!string.IsNullOrEmpty(podName))
        {
          try
          {
            // These values are computed before BookmarkThread so that the callback works only on
            // captured locals. Exceptions from creating the bookmark or the SSH client are caught
            // below as "Error".
            string bookmarkId = CreateBookmark(context);
            bool isUsingSSH = IsUsingSSH(context);
            string namespaceName = Namespace.Get(context) ?? "default";
            KubernetesSshClient sshClient = null;

            if (isUsingSSH)
            {
              sshClient = CreateKubernetesSshClient(context);
            }

            BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
            {
              try
              {
                string result;
                string status;

                if (isUsingSSH)
                {
                  // The using disposes the client created before the callback, whether the kubectl
                  // call succeeds or throws.
                  using (sshClient)
                  {
                    try
                    {
                      // For pod api-7f and namespace staging this yields delete pod 'api-7f' -n
                      // 'staging'.
                      var command = $"delete pod {QuoteShellArgument(podName)} -n {QuoteShellArgument(namespaceName)}";

                      if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                      {
                        BookmarkTrackDataWithTitle(bookmarkId, "kubectl Command", $"kubectl {command}");
                      }

                      result = sshClient.ExecuteKubectlCommand(command);

                      if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                      {
                        BookmarkTrackDataWithTitle(bookmarkId, "kubectl Response", result ?? "(empty response)");
                      }

                      result = result ?? "";
                      status = "Success";
                    }
                    catch (Exception ex)
                    {
                      // Exceptions from the kubectl call stay inside the callback and become
                      // Status "Failed". Only errors outside this inner try reach the callback's
                      // outer catch as "Error".
                      result = "SSH kubectl command failed: " + ex.Message;
                      status = "Failed";

                      if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                      {
                        BookmarkTrackDataWithTitle(bookmarkId, "SSH Command Error", ex.Message);
                      }
                    }
                  }
                }
                else
                {
                  result = "API-based pod deletion not implemented. Use SSH connection.";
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
            });
          }
          catch (Exception ex)
          {
            Response.Set(context, "Error: " + ex.Message);
            Status.Set(context, "Error");
          }
        }
        else
        {
          Response.Set(context, "Pod name is required");
          Status.Set(context, "Failed");
        }
      }
    }

    /// <summary>
    /// Puts single quotes around the value and turns each inner quote into '\'', so the shell reads
    /// it as a literal quote character. Null gives ''.
    /// </summary>
    private static string QuoteShellArgument(string value)
    {
      return "'" + (value ?? "").Replace("'", "'\\''") + "'";
    }
  }
#endregion
}
