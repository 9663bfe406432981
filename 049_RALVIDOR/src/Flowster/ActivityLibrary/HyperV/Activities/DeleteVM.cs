/*
 * Destroys a named Hyper-V virtual machine through WMI as one workflow step. Execute resolves the
 * scope from the connection and locates the VM with Utility.GetTargetComputer. It then passes the
 * VM's path to DestroyVirtualSystem on Msvm_VirtualSystemManagementService. The return value is
 * reduced to one bool, which is tracked as Status only when TrackOutputs is Yes. Exceptions become
 * a tracked message and are rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Management;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.delete_16x16.png")]
    [Designer(typeof(DeleteVMDesigner))]
    [DisplayName("Delete VM")]
    [CustomDescription("Removes the specified virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV")]
    [ShowInToolbox(true)]
    public sealed class DeleteVM : RALVIDORActivityBase
    {
        public DeleteVM() { }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("Connection")]
        [Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here")]
        public InArgument<object> connection { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("VM Name")]
        [Description("Enter the name of virtual machine")]
        public InArgument<string> vmName { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // Any Enabled value other than the string form of YesNo.Yes skips the deletion without
            // tracking anything.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Stays false unless DestroyVirtualSystem returns 0, or returns 4096 and
                    // Utility.JobCompleted reports true. The numeric failure code itself is not
                    // kept anywhere.
                    bool status = false;

                    ManagementScope location =
                        Helper.PersistanceConnectionCheck(connection.Get((ActivityContext)context));

                    ManagementObject VirtualSystemManager =
                        Utility.GetServiceObject(location, "Msvm_VirtualSystemManagementService");

                    ManagementBaseObject methodParams = VirtualSystemManager.GetMethodParameters("DestroyVirtualSystem");

                    ManagementObject objVM = Utility.GetTargetComputer(vmName.Get((ActivityContext)context), location);

                    // DestroyVirtualSystem receives the VM as its full WMI path string.
                    methodParams["ComputerSystem"] = objVM.Path.Path;

                    ManagementBaseObject outParams = VirtualSystemManager.InvokeMethod("DestroyVirtualSystem", methodParams, null);

                    // Unboxing needs ReturnValue to be a boxed uint. Any other type makes the cast
                    // throw, and the catch handles it.
                    if ((uint)outParams["ReturnValue"] == 4096)
                    {
                        if (Utility.JobCompleted(outParams, location))
                        {
                            status = true;
                        }
                        else
                        {
                            status = false;
                        }
                    }
                    else if ((uint)outParams["ReturnValue"] == 0)
                    {
                        status = true;
                    }
                    else
                    {
                        status = false;
                    }

                    // There is no output argument, so when TrackOutputs is not Yes, neither a
                    // successful nor a failed deletion leaves a trace in tracking.
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        TrackData("Status", status.ToString(),context);

                    // Reached only when no exception occurred. The connection is released with the
                    // same scope that PersistanceConnectionCheck returned.
                    methodParams.Dispose();
                    outParams.Dispose();
                    objVM.Dispose();
                    VirtualSystemManager.Dispose();
                    Helper.CloseConnection(connection.Get((ActivityContext)context), location);
                }
                catch (System.Exception ex)
                {
                    // The tracked text holds the message plus the inner exception's full ToString.
                    // When StopOnError is Yes, the rethrow carries this text, not the original
                    // exception.
                    string errMess = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errMess = errMess + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", errMess,context);
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errMess);
                    }
                }
            }
        }
    }
}
