/*
 * Takes a virtual machine object from the vCloud SDK, asks it to create a snapshot using the name
 * and description read from the activity's arguments, and sets Output to "true" once that call
 * returns. Nothing runs unless the inherited Enabled setting equals "Yes". Five listed exception
 * types are caught, recorded through TrackData and not rethrown, so the workflow carries on with
 * Output unset; any other exception leaves Execute.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using ComponentModel = System.ComponentModel;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities.Cloud
{
    /// <summary>
    /// These attributes only shape how the activity appears in the workflow designer; nothing in
    /// Execute reads them.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ComponentModel.DisplayName("CreateSnapshot")]
    [CustomDescription("Creates a VM Snapshot")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Cloud")]
    [ShowInToolbox(false)]
    [ComponentModel.Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.VMware.Designers.CreateVAppDesigner))]
    public sealed class CreateSnapshot : RALVIDORActivityBase
    {
        public CreateSnapshot()
        {
        }

        #region Arguments

        /// <summary>
        /// Typed as Object, but Execute casts the value straight to the vCloud SDK VM type. A value
        /// of any other type raises InvalidCastException, which no catch block below handles, so it
        /// leaves Execute.
        /// </summary>
        [ComponentModel.DefaultValue("")]
        [ComponentModel.Category("Parameters"), RequiredArgument]
        [ComponentModel.DisplayName("VMCloud")]
        [ComponentModel.Description("Enter the VM Cloud")]
        [ShowDropDown(true)]
        [ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> CloudVM { get; set; }

        /// <summary>
        /// Passed unchanged as the first argument of VM.CreateSnapshot. RequiredArgument makes the
        /// designer demand a binding, but an empty string value still reaches the call.
        /// </summary>
        [ComponentModel.DefaultValue("")]
        [ComponentModel.Category("Parameters"), RequiredArgument]
        [ComponentModel.DisplayName("Screenshot Name")]
        [ComponentModel.Description("Enter the VM screenshot name")]
        [ShowDropDown(true)]
        [ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> ScreenshotName { get; set; }

        /// <summary>
        /// Passed unchanged as the second argument of VM.CreateSnapshot, evaluated at call time
        /// like the name.
        /// </summary>
        [ComponentModel.DefaultValue("")]
        [ComponentModel.Category("Parameters"), RequiredArgument]
        [ComponentModel.DisplayName("Screenshot Description")]
        [ComponentModel.Description("Enter the VM screenshot description")]
        [ShowDropDown(true)]
        [ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> ScreenshotDescription { get; set; }

        /// <summary>
        /// Written only after CreateSnapshot returns without throwing, and never set to "false", so
        /// a caught failure leaves it unset.
        /// </summary>
        [ComponentModel.Category("Read-Only Output")]
        [ComponentModel.DisplayName("Output")]
        [ComponentModel.Description("Outputs the resulting operation")]
        [ShowDropDown(true)]
        [ComponentModel.Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> Output { get; set; }
        #endregion

        #region Execution
        protected override void Execute(NativeActivityContext context)
        {
            // Check to see if this Activity is disabled
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // Each caught exception is recorded with an empty key and only its Message text.
                // StopOnError is never consulted here, so none of these failures stops the
                // workflow.
                try
                {
                    // Get a handle to an existing VM
                    com.vmware.vcloud.sdk.VM vm = (com.vmware.vcloud.sdk.VM)CloudVM.Get(context);

                    // The two trailing flags are fixed at true. Name and description are both read
                    // from the context when the call is made.
                    vm.CreateSnapshot(ScreenshotName.Get(context), 
                                        ScreenshotDescription.Get(context), 
                                        true, 
                                        true);

                    Output.Set(context, "true");
                }
                catch (UnauthorizedAccessException e)
                {
                    base.TrackData("", e.Message, context);
                }
                catch (com.vmware.vcloud.sdk.utility.VCloudException e)
                {
                    base.TrackData("", e.Message, context);
                }
                catch (ArithmeticException e)
                {
                    base.TrackData("", e.Message, context);
                }
                catch (System.IO.IOException e)
                {
                    base.TrackData("", e.Message, context);
                }
                catch (ApplicationException e)
                {
                    base.TrackData("", e.Message, context);
                }
            }
        }

        #endregion
    }
}
