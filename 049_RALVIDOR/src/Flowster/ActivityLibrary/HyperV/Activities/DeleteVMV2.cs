/*
 * Deletes a Hyper-V virtual machine by name over WMI as a workflow activity. Execute resolves the
 * host scope from the connection argument, finds the VM through Utility.GetTargetComputer and
 * passes its object path to DestroySystem on Msvm_VirtualSystemManagementService. The return code,
 * followed through a job when needed, becomes a success flag that is tracked only when
 * TrackOutputs is "Yes". Errors are tracked and rethrown only when StopOnError is "Yes".
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Management;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers;
using ActivityDesigner = RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers.DeleteVMDesigner;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.delete_16x16.png")]
    [DisplayName("Delete VM")]
    [CustomDescription("Removes the specified virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV/V2 V3")]
    [ShowInToolbox(true)]
    [Designer(typeof(ActivityDesigner))]
    public sealed class DeleteVMV2 : RALVIDORActivityBase
    {
        #region Constructor

        /// <summary>
        /// Basic constructor
        /// </summary>
        public DeleteVMV2()
            : base()
        {
        }

        #endregion

        /// <summary>
        /// Turned into a ManagementScope at the start of Execute and handed back to
        /// Helper.CloseConnection after the deletion.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<System.Object> connection { get; set; }

        /// <summary>
        /// Looked up with Utility.GetTargetComputer in the connection's scope to find the VM to
        /// destroy.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VM Name")]
        [Description("Enter the name of virtual machine")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<System.String> vmName { get; set; }

        #region Execute Method

        /// <summary>
        /// No output argument is set; the result exists only as the tracked "Status" value.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // A value other than "Yes" skips the deletion entirely.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    bool status = false;
                    var scope = Helper.PersistanceConnectionCheck(connection.Get(context));
                    ManagementObject msvms = Utility.GetServiceObject(scope, "Msvm_VirtualSystemManagementService");
                    // Gets the in-parameters object for DestroySystem, so only AffectedSystem has
                    // to be filled in.
                    ManagementBaseObject inParams = msvms.GetMethodParameters("DestroySystem");

                    // get target vm
                    ManagementObject target = Utility.GetTargetComputer(vmName.Get(context), scope);
                    // DestroySystem identifies the VM by its full WMI object path, not by its
                    // name.
                    inParams["AffectedSystem"] = target.Path.Path;

                    ManagementBaseObject outParams = msvms.InvokeMethod("DestroySystem", inParams, null);

                    // 4096 means Hyper-V started a deletion job, so status depends on
                    // Utility.JobCompleted. A return value of 0 means it finished at once, and any
                    // other code counts as failure.
                    if ((uint)outParams["ReturnValue"] == 4096u)
                    {
                        //Check if the job is completed
                        if (Utility.JobCompleted(outParams, scope))
                        {
                            status = true;
                        }
                        else
                        {
                            status = false;
                        }
                    }
                    else if ((uint)outParams["ReturnValue"] == 0u)
                    {
                        status = true;
                    }
                    else
                    {
                        status = false;
                    }

                    // The status is recorded only when TrackOutputs is "Yes", so with tracking off
                    // a failed deletion leaves no trace here.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Status", status.ToString(), context);
                    }

                    // cleanup
                    inParams.Dispose();
                    outParams.Dispose();
                    target.Dispose();
                    msvms.Dispose();

                    // cleanup the persisted WMI connection
                    Helper.CloseConnection(connection.Get(context), scope);
                }
                catch (Exception ex)
                {
                    // Appends the inner exception's full text, when present, to the outer message.
                    string strErrorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        strErrorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", strErrorMessage, context);

                    // Rethrowing only under StopOnError "Yes" lets a workflow continue past a
                    // failed deletion otherwise.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(strErrorMessage);
                    }
                }
            }
        }

        #endregion

    }
}
