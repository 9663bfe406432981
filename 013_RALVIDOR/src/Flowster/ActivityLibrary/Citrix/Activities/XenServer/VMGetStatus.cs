/*
 * Looks up one XenServer VM by UUID, or by name label when the UUID is empty, and returns its
 * power state as a string. At least one of the two identifiers is required, and a VM that is not
 * found is raised as an error. Both cases therefore pass through the shared catch block, where
 * StopOnError decides whether the workflow stops. The state goes to Output and, when TrackOutputs
 * is on, is tracked as "Power State".
 */
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Linq;
using XenAPI;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.XenServer
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("VM Get Status")]
    [CustomDescription("Retrieves the VM status. E.g. powered on/off")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Citrix Xen Server")]
    [ShowInToolbox(true)]
    [Designer(typeof(XenServerVMGetStatusDesigner))]
    public sealed class VMGetStatus : RALVIDORActivityBase
    {
        //Parameters//
        #region Parameters
                
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix Host Session. The Output from Connect to Citrix activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<Object> xenSession
        {
            get;
            set;
        }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("VM Name")]
        [Description("Name of the vm to be retrieved")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VMName { get; set; }

        /// <summary>
        /// Takes precedence over VMName whenever it is not null or empty.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("VM UUID")]
        [Description("If this parameter is set, the VM shall be retrieved by this instead")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VMUUID { get; set; }

        /// <summary>
        /// Holds the name of the record's power_state enum value as text.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Outputs the state of the VM")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<String> Output { get; set; }

        #endregion

        #region Execute

        /// <summary>
        /// When implemented in a derived class, performs the execution of the activity.
        /// </summary>
        /// <param name="context">The execution context under which the activity executes.</param>
        protected override void Execute(NativeActivityContext context)
        {
            // When the activity is disabled Output is not assigned.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    
                    // The session is obtained before the inputs are checked, so a connection
                    // failure is reported even when no VM identifier is given.
                    Session vSession = HelperPersistance.CheckPersistanceConnection(xenSession.Get(context));

                    // Both identifiers null or empty is an error, routed to the catch block below
                    // like any other failure.
                    if (string.IsNullOrEmpty(VMUUID.Get(context)) && string.IsNullOrEmpty(VMName.Get(context)))
                    {
                        throw new Exception("Please specify a VM name or a VM UUID");
                    }

                    var strPowerState = string.Empty;
                    // A name lookup takes the first of possibly several VMs sharing the label.
                    // FirstOrDefault yields null when none match, which the next test turns into
                    // an error.
                    XenRef<VM> vm = string.IsNullOrEmpty(VMUUID.Get(context)) ? VM.get_by_name_label(vSession, VMName.Get(context)).FirstOrDefault() : VM.get_by_uuid(vSession, VMUUID.Get(context));
                    if (vm != null)
                    {
                        // The full record is fetched only to read power_state.
                        strPowerState = VM.get_record(vSession, vm).power_state.ToString();
                    }
                    else
                        throw new Exception("The specified VM was not found.");

                    // Output is set only on success; on any error it stays unassigned.
                    Output.Set(context, strPowerState);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Power State", strPowerState, context);
                    }

                    // This line is reached only when nothing above has thrown.
                    HelperPersistance.CloseConnection(xenSession.Get(context), vSession);

                }
                catch (Exception ex)
                {
                    // The message joins the exception's Message with the inner exception's full
                    // ToString, which includes its stack trace.
                    var strError = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        strError += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // The error is tracked under an empty name, whether or not TrackOutputs is on.
                    TrackData("", strError, context);

                    // With StopOnError off, a missing VM or missing identifier is only tracked and
                    // the workflow continues.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(strError);
                    }
                }

            }


        }

        #endregion
    }
}
