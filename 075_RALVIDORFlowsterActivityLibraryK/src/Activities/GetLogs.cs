/*
 * Reads the log text of one Kubernetes pod, either by running kubectl over SSH or by calling the
 * Kubernetes REST API, and reports it through the Logs output with a Status of Success, Failed or
 * Error. Execute checks that the activity is enabled and that a pod name is given, creates a
 * bookmark, resolves connection details and builds exactly one client for the chosen transport. It
 * then passes a lambda to base.BookmarkThread; the lambda captures those locals, builds the
 * command or URL, optionally records the request and response as tracking data under the bookmark
 * id, and disposes its client when finished.
 */
using RALVIDOR.Flowster.ActivityLibrary.Kubernetes.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Kubernetes.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;

namespace RALVIDOR.Flowster.ActivityLibrary.Kubernetes.Activities
{
    /// <summary>
    /// Workflow activity shown in the Kubernetes toolbox group; Enabled, TrackOutputs, Namespace
    /// and the connection helpers it uses are inherited members.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.kubernetes.png")]
    [System.ComponentModel.DisplayName("Get Logs")]
    [CustomDescription("Gets logs from a Kubernetes pod.")]
    [ActivityTreePath("Flowster Solutions/DevOps/Kubernetes")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetLogsDesigner))]
    public class GetLogs : KubernetesActivityBase
    {
        public GetLogs()
        {
        }

        /// <summary>
        /// Marked required for the designer, but an empty value at run time does not throw: Execute
        /// sets Status to Failed with a message instead.
        /// </summary>
        [RequiredArgument]
        [System.ComponentModel.Category("Configuration")]
        [System.ComponentModel.DisplayName("Pod Name")]
        [System.ComponentModel.Description("Name of the pod to get logs from.")]
        [System.ComponentModel.Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PodName { get; set; }

        /// <summary>
        /// When null or empty, no container option is added on either path, so the request names
        /// only the pod.
        /// </summary>
        [System.ComponentModel.Category("Configuration")]
        [System.ComponentModel.DisplayName("Container Name")]
        [System.ComponentModel.Description("Name of the container (optional for single-container pods).")]
        [System.ComponentModel.Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ContainerName { get; set; }

        /// <summary>
        /// Defaults to 100 through the implicit conversion to InArgument&lt;int&gt;. On the SSH
        /// path a value of 0 or less drops the --tail option; the API path always sends tailLines.
        /// </summary>
        [System.ComponentModel.Category("Configuration")]
        [System.ComponentModel.DisplayName("Tail Lines")]
        [System.ComponentModel.Description("Number of lines to tail (default: 100).")]
        [System.ComponentModel.Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> TailLines { get; set; } = 100;

        /// <summary>
        /// A plain string fixed at design time rather than a workflow argument; only a value equal
        /// to YesNo.Yes.ToString() turns following on.
        /// </summary>
        [System.ComponentModel.Category("Configuration")]
        [System.ComponentModel.DisplayName("Follow")]
        [System.ComponentModel.Description("Follow log output (stream logs).")]
        [System.ComponentModel.Browsable(true)]
        [Editor(typeof(YesNoEditor), typeof(DialogPropertyValueEditor))]
        public string Follow { get; set; } = YesNoEditor.YesNo.No.ToString();

        /// <summary>
        /// Holds the response body on success, but an error message on failure, so consumers should
        /// check Status before treating this as log text.
        /// </summary>
        [System.ComponentModel.Category("Read-Only Output")]
        [System.ComponentModel.DisplayName("Logs")]
        [System.ComponentModel.Description("Outputs the pod logs.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Logs { get; set; }

        [System.ComponentModel.Category("Read-Only Output")]
        [System.ComponentModel.DisplayName("Status")]
        [System.ComponentModel.Description("Outputs the operation status.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Status { get; set; }

        /// <summary>
        /// Wraps the value in single quotes and turns each embedded quote into '\'' (close, escaped
        /// quote, reopen), so the shell sees one literal word. For example, O'Brien becomes
        /// 'O'\''Brien'; null becomes ''.
        /// </summary>
        private static string QuoteShellArgument(string value)
        {
            return "'" + (value ?? string.Empty).Replace("'", "'\\''") + "'";
        }

        protected override void Execute(NativeActivityContext context)
        {
            // When the activity is disabled nothing runs and neither output is set.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                var podName = PodName.Get(context);
                // A null or empty pod name skips bookmark and client creation entirely.
                if (!string.IsNullOrEmpty(podName))
                {
                    try
                    {
                        // The bookmark is created first because every tracking call inside the
                        // lambda attaches its data to this id.
                        var bookmarkId = CreateBookmark(context);

                        var isUsingSSH = IsUsingSSH(context);
                        GetConnectionInfo(context);

                        // Only a null namespace falls back to "default"; an empty string is passed
                        // through unchanged.
                        var namespaceName = Namespace.Get(context) ?? "default";
                        var containerName = ContainerName.Get(context);
                        var tailLines = TailLines.Get(context);
                        var follow = Follow == YesNoEditor.YesNo.Yes.ToString();

                        KubernetesClient kubernetesClient = null;
                        KubernetesSshClient sshClient = null;

                        // Only one of the two clients is ever created; the other stays null and
                        // its branch is never entered.
                        if (isUsingSSH == true)
                        {
                            sshClient = CreateKubernetesSshClient(context);
                        }
                        else
                        {
                            kubernetesClient = CreateKubernetesClient(context);
                        }


                        // All values the lambda needs are read from the context before this call
                        // and captured, so the lambda uses the copies taken here.
                        base.BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {
                            try
                            {
                                string logs;
                                string status;

                                if (isUsingSSH == true)
                                {
                                    // Execute kubectl via SSH

                                    using (sshClient)
                                    {
                                        // The enclosing using disposes sshClient once this
                                        // try/catch finishes, whether the command succeeded or
                                        // failed.
                                        try
                                        {
                                            // Example: pod web-1, namespace default, container
                                            // app, 50 tail lines, follow off gives logs 'web-1' -n
                                            // 'default' -c 'app' --tail=50.
                                            var kubectlCommand = $"logs {QuoteShellArgument(podName)} -n {QuoteShellArgument(namespaceName)}";
                                            if (!string.IsNullOrEmpty(containerName))
                                            {
                                                kubectlCommand += $" -c {QuoteShellArgument(containerName)}";
                                            }
                                            if (tailLines > 0)
                                            {
                                                kubectlCommand += $" --tail={tailLines}";
                                            }
                                            if (follow)
                                            {
                                                kubectlCommand += " --follow";
                                            }

                                            // When tracking is on, the full command line including
                                            // the kubectl prefix is recorded before it runs.
                                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                            {
                                                base.BookmarkTrackDataWithTitle(bookmarkId, "kubectl Command", $"kubectl {kubectlCommand}");
                                            }

                                            var response = sshClient.ExecuteKubectlCommand(kubectlCommand);

                                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                            {
                                                base.BookmarkTrackDataWithTitle(bookmarkId, "kubectl Response", response ?? "(empty response)");
                                            }

                                            // A null response becomes an empty Logs value, while
                                            // tracking records the placeholder text instead.
                                            logs = response ?? "";
                                            status = "Success";
                                        }
                                        catch (Exception ex)
                                        {
                                            // Command failures are reported as Failed with the
                                            // exception message, not rethrown, so the outer catch
                                            // blocks are not reached.
                                            logs = $"SSH kubectl command failed: {ex.Message}";
                                            status = "Failed";

                                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                            {
                                                base.BookmarkTrackDataWithTitle(bookmarkId, "SSH Command Error", ex.Message);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Execute Kubernetes API call

                                    using (kubernetesClient)
                                    {
                                        try
                                        {
                                            // Pod and namespace names go into the path without
                                            // quoting. Example: namespace default, pod web-1, 100
                                            // lines, container app gives
                                            // /api/v1/namespaces/default/pods/web-1/log?tailLines=100&container=app.
                                            var endpoint = $"/api/v1/namespaces/{namespaceName}/pods/{podName}/log";
                                            // Unlike the SSH branch, tailLines is always included
                                            // here, even when it is zero or negative.
                                            var queryParams = $"?tailLines={tailLines}";
                                            if (!string.IsNullOrEmpty(containerName))
                                            {
                                                queryParams += $"&container={containerName}";
                                            }
                                            if (follow)
                                            {
                                                queryParams += "&follow=true";
                                            }

                                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                            {
                                                base.BookmarkTrackDataWithTitle(bookmarkId, "Kubernetes API Endpoint", $"GET {endpoint}{queryParams}");
                                            }

                                            // The returned body is used as the log text directly.
                                            var response = kubernetesClient.Get(endpoint + queryParams);

                                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                            {
                                                base.BookmarkTrackDataWithTitle(bookmarkId, "API Response", response ?? "(empty response)");
                                            }

                                            logs = response ?? "";
                                            status = "Success";
                                        }
                                        catch (Exception ex)
                                        {
                                            // API failures produce Failed, mirroring the SSH
                                            // branch but with a different message prefix.
                                            logs = $"Kubernetes API call failed: {ex.Message}";
                                            status = "Failed";

                                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                            {
                                                base.BookmarkTrackDataWithTitle(bookmarkId, "API Error", ex.Message);
                                            }
                                        }
                                    }
                                    
                                    
                                }

                                // Outputs are written once, after whichever branch ran, so both
                                // paths share this single set of assignments.
                                Logs.Set(context, logs);
                                Status.Set(context, status);
                            }
                            catch (Exception ex)
                            {
                                // Catches anything thrown outside the branch handlers, such as
                                // while setting outputs, and reports it as Error.
                                Logs.Set(context, $"Error: {ex.Message}");
                                Status.Set(context, "Error");
                            }

                            return;
                        });


                    }
                    catch (Exception ex)
                    {
                        // Covers exceptions from bookmark creation, connection lookup, client
                        // construction or the BookmarkThread call itself, all reported as Error.
                        Logs.Set(context, $"Error: {ex.Message}");
                        Status.Set(context, "Error");
                    }
                }
                else
                {
                    // A missing pod name is treated as Failed, not Error.
                    Logs.Set(context, "Pod name is required");
                    Status.Set(context, "Failed");
                }
            }
        }
    }
}
