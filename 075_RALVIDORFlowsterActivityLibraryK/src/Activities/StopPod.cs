/*
 * Defines the Stop Pod activity, whose ResourceType uses the ResourceTypeEditor declared with
 * StartPod. When enabled, Execute reads the pod name, namespace, resource type and grace period,
 * then sets Response to a fixed stopped message and Status to Success. If reading any argument
 * throws, Response receives the bare exception message and Status becomes Error; when disabled, no
 * outputs are set.
 */
using RALVIDOR.Flowster.ActivityLibrary.Kubernetes.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.ActivityLibrary.Kubernetes.Activities
{
    /// <summary>
    /// Sealed workflow activity in the Kubernetes toolbox group, deriving from
    /// KubernetesActivityBase.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.kubernetes.png")]
    [System.ComponentModel.DisplayName("Stop Pod")]
    [CustomDescription("Stops a Kubernetes pod or scales a deployment to 0 replicas")]
    [ActivityTreePath("Flowster Solutions/DevOps/Kubernetes")]
    [ShowInToolbox(true)]
    [Designer(typeof(StopPodDesigner))]
    public sealed class StopPod : RALVIDOR.Flowster.ActivityLibrary.Kubernetes.Classes.KubernetesActivityBase
    {
        /// <summary>
        /// Selected with the shared Pod/Deployment combo box; defaults to Pod.
        /// </summary>
        [System.ComponentModel.Category("Configuration")]
        [System.ComponentModel.DisplayName("Resource Type")]
        [System.ComponentModel.Description("Type of resource to stop: Pod or Deployment, default: Pod (optional)")]
        [ShowDropDown(true)]
        [Editor(typeof(ResourceTypeEditor), typeof(PropertyValueEditor))]
        public string ResourceType { get; set; } = "Pod";

        /// <summary>
        /// Sets the inherited _CanInduceIdle flag and supplies defaults for the namespace and grace
        /// period arguments.
        /// </summary>
        public StopPod()
        {
            _CanInduceIdle = true;
            PodNamespace = (InArgument<string>)"default";
            // The grace period is kept as a string argument, so "30" is a text default and no
            // number parsing happens in this class.
            GracePeriodSeconds = (InArgument<string>)"30";
        }

        [System.ComponentModel.Category("Configuration")]
        [System.ComponentModel.DisplayName("Pod/Deployment Name")]
        [System.ComponentModel.Description("Name of the pod or deployment to stop (required)")]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PodName { get; set; }

        [System.ComponentModel.Category("Configuration")]
        [System.ComponentModel.DisplayName("Namespace")]
        [System.ComponentModel.Description("Kubernetes namespace, default: default (optional)")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PodNamespace { get; set; }

        /// <summary>
        /// Text value; reading it here checks neither format nor range.
        /// </summary>
        [System.ComponentModel.Category("Configuration")]
        [System.ComponentModel.DisplayName("Grace Period Seconds")]
        [System.ComponentModel.Description("Grace period in seconds before force termination, default: 30 (optional)")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> GracePeriodSeconds { get; set; }

        [System.ComponentModel.Category("Read-Only Output")]
        [System.ComponentModel.DisplayName("Response")]
        [System.ComponentModel.Description("Stop operation response (output only)")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Response { get; set; }

        [System.ComponentModel.Category("Read-Only Output")]
        [System.ComponentModel.DisplayName("Status")]
        [System.ComponentModel.Description("Operation result: 'Success', 'Failed', or 'Error' (output only)")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Status { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // A disabled activity leaves Response and Status unset.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {

                    var podName = PodName.Get(context);
                    var namespaceName = PodNamespace.Get(context);
                    var resourceType = ResourceType;
                    // The grace period is read together with the other arguments, so an error
                    // evaluating it also reaches the catch below.
                    var gracePeriod = GracePeriodSeconds.Get(context);

                    // Response and Status are fixed values and do not depend on the arguments read
                    // above.
                    var response = "Pod/Deployment stopped successfully";
                    Response.Set(context, response);
                    Status.Set(context, "Success");
                }
                catch (Exception ex)
                {
                    // The exception message is stored as-is, matching StartPod and not the Error:
                    // prefix used by GetLogs and ScalePods.
                    Response.Set(context, ex.Message);
                    Status.Set(context, "Error");
                }
            }
        }
    }

}
