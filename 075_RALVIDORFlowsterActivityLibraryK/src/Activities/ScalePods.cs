/*
 * Sets the replica count of one Kubernetes deployment, either by running kubectl scale over SSH or
 * by sending a PUT to the deployment's scale endpoint, and reports the raw reply in Response with
 * a Status of Success, Failed or Error. Execute follows the same sequence as GetLogs: check
 * Enabled and the name, create a bookmark, resolve the connection, build one client, then hand the
 * request to base.BookmarkThread as a lambda that captures those locals. Tracking data, when
 * enabled, records the request and reply under the bookmark id, and each client is disposed after
 * its single use.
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
    /// Workflow activity in the Kubernetes toolbox group, built on the inherited connection,
    /// namespace and tracking members.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.kubernetes.png")]
    [System.ComponentModel.DisplayName("Scale Pods")]
    [CustomDescription("Scales a Kubernetes deployment to the specified number of replicas.")]
    [ActivityTreePath("Flowster Solutions/DevOps/Kubernetes")]
    [ShowInToolbox(true)]
    [Designer(typeof(ScalePodsDesigner))]
    public class ScalePods : KubernetesActivityBase
    {
        public ScalePods()
        {
        }

        [RequiredArgument]
        [System.ComponentModel.Category("Configuration")]
        [System.ComponentModel.DisplayName("Deployment Name")]
        [System.ComponentModel.Description("Name of the deployment to scale.")]
        [System.ComponentModel.Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DeploymentName { get; set; }

        /// <summary>
        /// An int, so it is inserted into both the kubectl command and the request body without
        /// quoting.
        /// </summary>
        [RequiredArgument]
        [System.ComponentModel.Category("Configuration")]
        [System.ComponentModel.DisplayName("Replicas")]
        [System.ComponentModel.Description("Number of replicas to scale to.")]
        [System.ComponentModel.Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> Replicas { get; set; }

        /// <summary>
        /// Contains the reply on success, or an error message on failure; Status tells the two
        /// apart.
        /// </summary>
        [System.ComponentModel.Category("Read-Only Output")]
        [System.ComponentModel.DisplayName("Response")]
        [System.ComponentModel.Description("Outputs the scale operation response.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Response { get; set; }

        [System.ComponentModel.Category("Read-Only Output")]
        [System.ComponentModel.DisplayName("Status")]
        [System.ComponentModel.Description("Outputs the operation status.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Status { get; set; }

        /// <summary>
        /// Same single-quote wrapping as in GetLogs: each ' becomes '\'' so a name is passed to the
        /// shell as one literal word.
        /// </summary>
        private static string QuoteShellArgument(string value)
        {
            return "'" + (value ?? string.Empty).Replace("'", "'\\''") + "'";
        }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                var deploymentName = DeploymentName.Get(context);
                // Replicas is read before the name check, so it is evaluated even when the name
                // turns out to be empty.
                var replicas = Replicas.Get(context);

                if (!string.IsNullOrEmpty(deploymentName))
                {
                    try
                    {
                        // Created before any work so the lambda's tracking calls have an id to
                        // attach data to.
                        var bookmarkId = CreateBookmark(context);

                        var isUsingSSH = IsUsingSSH(context);
                        GetConnectionInfo(context);

                        // Only a null namespace becomes "default"; an empty string is kept.
                        var namespaceName = Namespace.Get(context) ?? "default";
                        
                        KubernetesClient kubernetesClient = null;
                        KubernetesSshClient sshClient = null;

                        // Exactly one client is built, according to the inherited SSH setting.
                        if (isUsingSSH == true)
                        {
                            sshClient = CreateKubernetesSshClient(context);
                        }
                        else
                        {
                            kubernetesClient = CreateKubernetesClient(context);
                        }

                        // The lambda captures deploymentName, replicas, namespaceName and the
                        // client that were read above.
                        base.BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {
                            try
                            {
                                string response;
                                string status;

                                if (isUsingSSH == true)
                                {
                                    // Execute kubectl via SSH
                                    using (sshClient)
                                    {
                                        try
                                        {
                                            // Example: deployment web, 3 replicas, namespace
                                            // default gives scale deployment 'web' --replicas=3 -n
                                            // 'default'.
                                            var kubectlCommand = $"scale deployment {QuoteShellArgument(deploymentName)} --replicas={replicas} -n {QuoteShellArgument(namespaceName)}";

                                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                            {
                                                base.BookmarkTrackDataWithTitle(bookmarkId, "kubectl Command", $"kubectl {kubectlCommand}");
                                            }

                                            // The reply text is passed through as Response without
                                            // being parsed.
                                            var apiResponse = sshClient.ExecuteKubectlCommand(kubectlCommand);

                                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                            {
                                                base.BookmarkTrackDataWithTitle(bookmarkId, "kubectl Response", apiResponse ?? "(empty response)");
                                            }

                                            // A null reply becomes an empty Response; tracking
                                            // shows the placeholder text instead.
                                            response = apiResponse ?? "";
                                            status = "Success";
                                        }
                                        catch (Exception ex)
                                        {
                                            // The failure is captured as Failed and not rethrown,
                                            // so the client is still disposed by the using block.
                                            response = $"SSH kubectl command failed: {ex.Message}";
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
                                            // Names are placed in the path unquoted. Example:
                                            // namespace default, deployment web gives
                                            // /apis/apps/v1/namespaces/default/deployments/web/scale.
                                            var endpoint = $"/apis/apps/v1/namespaces/{namespaceName}/deployments/{deploymentName}/scale";

                                            // The body carries only spec.replicas, e.g.
                                            // {spec:{replicas:3}}, and is handed to
                                            // kubernetesClient.Put as an object.
                                            var scaleData = new
                                            {
                                                spec = new
                                                {
                                                    replicas = replicas
                                                }
                                            };

                                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                            {
                                                base.BookmarkTrackDataWithTitle(bookmarkId, "Kubernetes API Endpoint", $"PUT {endpoint}");
                                                // Tracking records the replica count in readable
                                                // form rather than the request body.
                                                base.BookmarkTrackDataWithTitle(bookmarkId, "Scale Data", $"Replicas: {replicas}");
                                            }

                                            var apiResponse = kubernetesClient.Put(endpoint, scaleData);

                                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                            {
                                                base.BookmarkTrackDataWithTitle(bookmarkId, "API Response", apiResponse ?? "(empty response)");
                                            }

                                            // As on the SSH path, a null reply is stored as an
                                            // empty string.
                                            response = apiResponse ?? "";
                                            status = "Success";
                                        }
                                        catch (Exception ex)
                                        {
                                            response = $"Kubernetes API call failed: {ex.Message}";
                                            status = "Failed";

                                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                            {
                                                base.BookmarkTrackDataWithTitle(bookmarkId, "API Error", ex.Message);
                                            }
                                        }
                                    }

                                   
                                }

                                // Outputs are set once after either branch, from the response and
                                // status locals both branches assign.
                                Response.Set(context, response);
                                Status.Set(context, status);
                            }
                            catch (Exception ex)
                            {
                                // Errors thrown outside the branch handlers are reported as Error
                                // with an Error: prefix.
                                Response.Set(context, $"Error: {ex.Message}");
                                Status.Set(context, "Error");
                            }

                            return;
                        });

                    }
                    catch (Exception ex)
                    {
                        // Exceptions from bookmark, connection or client setup or from the
                        // BookmarkThread call are reported as Error.
                        Response.Set(context, $"Error: {ex.Message}");
                        Status.Set(context, "Error");
                    }
                }
                else
                {
                    // An empty or null deployment name is reported as Failed without any
                    // connection being made.
                    Response.Set(context, "Deployment name is required");
                    Status.Set(context, "Failed");
                }
            }
        }
    }

}
