/*
 * Workflow activity that deletes a VMware customization specification, identified by name, through
 * a host connection passed in as an argument. When the activity is enabled, the connection object
 * is converted, the customization spec manager view is fetched and asked to delete the spec, and
 * success is optionally tracked before the connection is closed. Any exception becomes a tracked
 * error message and is rethrown only when StopOnError is Yes.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities.Cluster
{
    using System;
    using System.Activities;
    using System.Activities.Presentation.PropertyEditing;
    using System.ComponentModel;
    using System.Linq;
    using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
    using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

    /// <summary>
    /// These attributes set the toolbox icon, tree path and designer used to show the activity.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("CustomSpecificationRemove")]
    [CustomDescription("Remove a Custom Specification")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/VMware/VMware6x/CustomSpecification")]
    [ShowInToolbox(true)]
    [Designer(typeof(CustomSpecificationRemoveDesigner))]

    public sealed class CustomSpecificationRemove : RALVIDORActivityBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomSpecificationRemove" /> class.
        /// </summary>
        public CustomSpecificationRemove()
        {
        }

        /// <summary>
        /// Typed as object so that the output of any connect activity can be bound here; it is
        /// converted in Execute.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Not marked required, so the name is passed to the delete call exactly as read, with no
        /// check for null or empty.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Customization  Name")]
        [Description("Enter the Name of the Customization ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CustomizationName { get; set; }
        #region "#Method Execute"

        /// <summary>
        /// Performs the main execution logic of the activity.
        /// </summary>
        /// <param name="context">Execution context.</param>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as a string, so any value other than "Yes", including null,
            // skips the activity silently.
            if (this.Enabled != YesNoEditor.YesNo.Yes.ToString())
            {
                return;
            }

            try
            {
                // The converted Connect supplies the client used for both the view lookup and the
                // delete.
                VMwareSVC.Connect connection = Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));
                // A null property list asks for the view without restricting properties; the next
                // line casts it to CustomizationSpecManager.
                var CustomSpec = connection.client.GetView(connection.client.ServiceContent.CustomizationSpecManager, null);
               (( VMware.Vim.CustomizationSpecManager)CustomSpec).DeleteCustomizationSpec(this.CustomizationName.Get(context));            
                if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                {
                    this.TrackData("Result:", "The Customization Spec removed",context);
                }

                // Both the raw argument and the converted connection are passed so the helper can
                // decide how to close it.
                Classes.Utils.CloseConnection(this.connection.Get(context), connection);
            }

            catch (Exception ex)
            {
                string errMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                // For example, Message "x" with no inner exception yields: An error has occurred.
                // The error is "x".
                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                {
                    errMessage = errMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                }

                this.TrackData(string.Empty, errMessage, context);
                // Otherwise the error is only tracked and the workflow continues.
                if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    throw new Exception(errMessage);
                }
            }
        }

        #endregion
    }
}
