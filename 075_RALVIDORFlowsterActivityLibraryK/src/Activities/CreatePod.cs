/*
 * Creates a pod by running kubectl run over SSH, taking the pod name, image and namespace from
 * workflow arguments. Execute checks the inputs, creates a bookmark and, when SSH is used, the SSH
 * client. It then passes the kubectl call as a callback to BookmarkThread, together with the
 * workflow instance id and the bookmark id. Inside the callback, the command, response or error is
 * recorded under the bookmark when TrackOutputs is "Yes", and Response and Status receive the
 * outcome. Without SSH, only a Warning is reported.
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
	#region Class CreatePod
  [ActivityTreeIcon("TalveNix.Common.Resources.Images.kubernetes.png")]
	[DisplayName("Create Pod")]
  [CustomDescriptionAttribute("Creates a new Kubernetes pod.")]
  [ActivityTreePathAttribute("Flowster Solutions/DevOps/Kubernetes")]
  [Designer(typeof(CreatePodDesigner))]
  [ShowInToolboxAttribute(true)]
  public class CreatePod : KubernetesActivityBase
{

    [RequiredArgument]
    [Category("Configuration")]
    [DisplayName("Pod Name")]
    [Description("Name of the pod to create.")]
    [Browsable(true)]
    [ShowDropDown(true)]
    [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
    public InArgument<string> PodName { get; set; }

    [RequiredArgument]
    [Category("Configuration")]
    [DisplayName("Image")]
    [Description("Container image to use.")]
    [Browsable(true)]
    [ShowDropDown(true)]
    [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
    public InArgument<string> Image { get; set; }

    [Category("Read-Only Output")]
    [DisplayName("Response")]
    [Description("Outputs the pod creation response.")]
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
        var image = Image.Get(context);

        // A null or empty pod name or image stops here with Status "Failed" and no bookmark.
        // Whitespace-only values still pass this check.
        if (!string.IsNullOrEmpty(podName) && !string.IsNullOrEmpty(image))
        {
          try
          {
            // The bookmark, the SSH flag, the namespace and the client are all resolved before the
            // callback, which uses them only as captured locals. If any of these steps throws, the
            // outer catch reports "Error".
            string bookmarkId = CreateBookmark(context);
            bool isUsingSSH = IsUsingSSH(context);
            string namespaceName = Namespace.Get(context) ?? "default";
            KubernetesSshClient sshClient = null;

            if (isUsingSSH)
            {
              // The client is created outside the callback but disposed by the using inside it, so
              // the callback owns it. When SSH is off the variable stays null and is never used.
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
                  using (sshClient)
                  {
                    try
                    {
                      // Each value is single-quoted. For pod web, image nginx and namespace
                      // default, the command is run 'web' --image='nginx' -n 'default'.
                      var command = $"run {QuoteShellArgument(podName)} --image={QuoteShellArgument(image)} -n {QuoteShellArgument(namespaceName)}";

                      if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                      {
                        BookmarkTrackDataWithTitle(bookmarkId, "kubectl Command", $"kubectl {command}");
                      }

                      result = sshClient.ExecuteKubectlCommand(command);

                      if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                      {
                        // A null kubectl result is tracked as "(empty response)" but stored in
                        // Response as an empty string.
                        BookmarkTrackDataWithTitle(bookmarkId, "kubectl Response", result ?? "(empty response)");
                      }

                      result = result ?? "";
                      status = "Success";
                    }
                    catch (Exception ex)
                    {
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
                  result = "API-based pod creation not implemented. Use SSH connection.";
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
          Response.Set(context, "Pod name and image are required");
          Status.Set(context, "Failed");
        }
      }
    }

    /// <summary>
    /// Wraps the value in single quotes for a POSIX shell and rewrites each embedded quote as '\'',
    /// which closes the quote, adds an escaped quote and reopens it. For it's the output is
    /// 'it'\''s', and null becomes ''.
    /// </summary>
    private static string QuoteShellArgument(string value)
    {
      return "'" + (value ?? "").Replace("'", "'\\''") + "'";
    }
  }
#endregion
}
