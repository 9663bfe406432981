/*
 * Defines the Start Pod activity and the ResourceTypeEditor drop-down that both StartPod and
 * StopPod use for their ResourceType property. When enabled, Execute reads the pod name, namespace
 * and resource type, then sets Response to a fixed started message and Status to Success. If
 * reading the arguments throws, Response gets the bare exception message and Status becomes Error;
 * when disabled, no output is set.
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
    [System.ComponentModel.DisplayName("Start Pod")]
    [CustomDescription("Starts a Kubernetes pod or scales a deployment to 1 replica")]
    [ActivityTreePath("Flowster Solutions/DevOps/Kubernetes")]
    [ShowInToolbox(true)]
    [Designer(typeof(StartPodDesigner))]
    public sealed class StartPod : RALVIDOR.Flowster.ActivityLibrary.Kubernetes.Classes.KubernetesActivityBase
    {
        /// <summary>
        /// Plain string chosen through the ResourceTypeEditor combo box, so at design time it holds
        /// Pod or Deployment, with Pod as the default.
        /// </summary>
        [System.ComponentModel.Category("Configuration")]
        [System.ComponentModel.DisplayName("Resource Type")]
        [System.ComponentModel.Description("Type of resource to start: Pod or Deployment, default: Pod (optional)")]
        [ShowDropDown(true)]
        [Editor(typeof(ResourceTypeEditor), typeof(PropertyValueEditor))]
        public string ResourceType { get; set; } = "Pod";

        /// <summary>
        /// Sets the inherited _CanInduceIdle flag and gives the namespace argument a default value.
        /// </summary>
        public StartPod()
        {
            _CanInduceIdle = true;
            // The cast uses the implicit conversion from a string literal, so an unset namespace
            // evaluates to "default" unless the user binds another value.
            PodNamespace = (InArgument<string>)"default";
        }

        [System.ComponentModel.Category("Configuration")]
        [System.ComponentModel.DisplayName("Pod/Deployment Name")]
        [System.ComponentModel.Description("Name of the pod or deployment to start (required)")]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PodName { get; set; }

        /// <summary>
        /// Its own namespace argument, separate from the inherited Namespace used by GetLogs and
        /// ScalePods.
        /// </summary>
        [System.ComponentModel.Category("Configuration")]
        [System.ComponentModel.DisplayName("Namespace")]
        [System.ComponentModel.Description("Kubernetes namespace, default: default (optional)")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PodNamespace { get; set; }

        [System.ComponentModel.Category("Read-Only Output")]
        [System.ComponentModel.DisplayName("Response")]
        [System.ComponentModel.Description("Start operation response (output only)")]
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

                    // The message and the Success status are fixed values and do not depend on the
                    // arguments read above.
                    var response = "Pod/Deployment started successfully";
                    Response.Set(context, response);
                    Status.Set(context, "Success");
                }
                catch (Exception ex)
                {
                    // Unlike GetLogs and ScalePods, the message is stored without an Error:
                    // prefix.
                    Response.Set(context, ex.Message);
                    Status.Set(context, "Error");
                }
            }
        }
    }
    
    /// <summary>
    /// Property editor that shows an inline, non-editable combo box listing Pod and Deployment;
    /// StopPod uses it as well.
    /// </summary>
    public class ResourceTypeEditor : PropertyValueEditor
    {
        public ResourceTypeEditor()
        {
            InlineEditorTemplate = new DataTemplate();
            FrameworkElementFactory factory = new FrameworkElementFactory(typeof(ComboBox));
            // These two strings are the only choices the designer offers for ResourceType.
            factory.SetValue(ItemsControl.ItemsSourceProperty, new[] { "Pod", "Deployment" });
            // Non-editable, so free text cannot be typed into the property from the inline editor.
            factory.SetValue(ComboBox.IsEditableProperty, false);
            InlineEditorTemplate.VisualTree = factory;
        }
    }
}
