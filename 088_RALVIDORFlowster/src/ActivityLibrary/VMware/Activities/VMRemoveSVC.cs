/*
 * Deletes one virtual machine as a workflow activity. Execute resolves the connection into a
 * VMwareSVC.Connect, builds a VirtualMachine reference from the VM argument and calls Destroy_Task
 * once, without a Wait option or task polling. It then logs the elapsed time through TrackData and
 * passes the connection to Utils.CloseConnection. Nothing runs unless Enabled is "Yes". Errors are
 * logged and rethrown only when StopOnError is "Yes".
 */
using System;
using System.Activities.Presentation;
using System.Activities.Presentation.PropertyEditing;
using System.Activities;
using System.ComponentModel;

using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

using VimApi25;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    /// <summary>
    /// Activity used for deleting a VM
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [DisplayName("VM Remove")]
    [CustomDescriptionAttribute("Removes the specified virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Machine")]
    [ShowInToolbox(false)]
    [Designer(typeof(VMRemoveSVCDesigner))]
    public sealed class VMRemoveSVC : RALVIDORActivityBase
    {
        /// <summary>
        /// Sets no defaults, since this activity has no Wait parameter.
        /// </summary>
        public VMRemoveSVC()
        {
        }

        /// <summary>
        /// Output of Connect to host; the same value is passed to PersistanceConnectionCheck and
        /// CloseConnection.
        /// </summary>
        [Category("Parameters")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [DefaultValueAttribute("")]
        [RequiredArgumentAttribute]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection
        {
            get;
            set;
        }

        /// <summary>
        /// Turned into the reference Value by VMwareSVC.getVMidFromCustomString.
        /// </summary>
        [Category("Parameters")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [DefaultValueAttribute("")]
        [RequiredArgumentAttribute]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine you want to remove (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VM
        {
            get;
            set;
        }        

        /// <summary>
        /// Returns without side effects unless Enabled equals "Yes".
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            //check if the activity is enabled
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    DateTime startTime = System.DateTime.Now;

                    // Supplies the service proxy used for Destroy_Task.
                    VMwareSVC.Connect vmConnect = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));

             
                    ManagedObjectReference mor_Host = new ManagedObjectReference();

                    mor_Host.type = "VirtualMachine";

                    // The type "VirtualMachine" and this Value together identify the VM on the
                    // server.
                    mor_Host.Value = VMwareSVC.getVMidFromCustomString(this.VM.Get(context));

                    // Empty or null input is raised as an exception and reported through the catch
                    // block.
                    if (this.VM.Get(context) == null || this.VM.Get(context) == string.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }

                    // Destroy_Task starts removal and returns a task reference that is not kept,
                    // so the activity neither waits for nor checks the deletion.
                    vmConnect.service.Destroy_Task(mor_Host);

                    DateTime finalTime = System.DateTime.Now;
                    // Sums the Seconds and Milliseconds parts of the elapsed span; 0.8 s gives 0 +
                    // 0.8 = 0.8.
                    double time = ((finalTime - startTime).Milliseconds / 1000.0) + (finalTime - startTime).Seconds;

                    // Logs text such as "benchmark: 0.8 seconds"; the decimal separator follows
                    // the current culture.
                    this.TrackData("", "benchmark: " + time.ToString() + " seconds", context);

                    // Reached only when no exception occurred earlier.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(this.connection.Get(context), vmConnect);
                }
                catch (Exception ex)
                {
                    // The logged message quotes the outer exception's Message and, when present,
                    // the inner exception's full text.
                    string userError = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null)
                    {
                        if (ex.InnerException.ToString().Length > 0)
                        {
                            userError = userError + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                        }
                    }

                    // Every caught error is logged, even when the workflow then continues.
                    this.TrackData("", userError, context);

                    // Only "Yes" stops the workflow, by throwing a new Exception holding just the
                    // message text.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(userError);
                    }
                }
            }
        }
    }
}
