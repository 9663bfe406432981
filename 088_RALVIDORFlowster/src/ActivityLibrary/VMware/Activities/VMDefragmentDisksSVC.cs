/*
 * Defragments every disk of one virtual machine over a VMware connection handed in by an earlier
 * activity. Execute builds a VirtualMachine reference from the VM argument and calls
 * DefragmentAllDisks directly, with no task object to poll. With Wait true the call blocks until
 * the server answers. Otherwise the asynchronous proxy method is started and its result is not
 * observed. The connection then goes to Utils.CloseConnection, and any exception becomes a status
 * message recorded by TrackData and rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Globalization;
using VimApi25;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Machine")]
    [DisplayName("VM Defragment all disks")]
    [CustomDescription("Defragments all disks of the specified virtual machine")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [ShowInToolbox(false)]
    [Designer(typeof(VMDefragmentDisksSVCDesigner))]
    public sealed class VMDefragmentDisksSVC : RALVIDORActivityBase
    {
        public VMDefragmentDisksSVC()
        {
            // The string converts implicitly to an InArgument<string>, so by default the activity
            // blocks until the defragmentation call returns.
            this.Wait = "true";
        }

        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Connection")]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<object> connection { get; set; }


        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [Description("Specify the virtual machine you want to have all disks defragmented(Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [DisplayName("VirtualMachine ID")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<string> VM { get; set; }

        [DefaultValue("true")]
        [Category("Parameters")]
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [DisplayName("Wait")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<string> Wait { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not the Yes text, the activity is skipped silently.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    VMwareSVC.Connect VMwareStack = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));

                    ManagedObjectReference searchVM = new ManagedObjectReference();
                    searchVM.type = "VirtualMachine";
                    // getVMidFromCustomString reduces the user text to the managed-object ID. It
                    // is called before the empty check below, so it sees empty input first.
                    searchVM.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));
                    if (VM.Get(context) == null || VM.Get(context) == string.Empty) throw new Exception("The specified Virtual Machine is invalid.");

                    // " TRUE " also counts as waiting, while any other text takes the asynchronous
                    // path. A null Wait throws and is reported by the catch block.
                    if (this.Wait.Get(context).Trim().ToLower() == "true")
                    {
                        // A synchronous call: a server fault comes back as an exception that the
                        // catch block handles.
                        VMwareStack.service.DefragmentAllDisks(searchVM);
                    }
                    else
                    {
                        // Only starts the call. Completion and errors are not awaited here, so the
                        // activity finishes straight away.
                        VMwareStack.service.DefragmentAllDisksAsync(searchVM);
                    }
                    // Reached only when nothing above has thrown.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(this.connection.Get(context), VMwareStack);
                }
                catch (Exception ex)
                {
                    // For example, the message boom becomes: An error has occurred. The error is
                    // "boom". A non-empty inner exception is appended on its own line.
                    var strStatus = "An error has occurred. The error is \"" + ex.Message.ToString(CultureInfo.InvariantCulture) + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0) strStatus += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    this.TrackData("", strStatus, context);
                    // Unless StopOnError is Yes, the error is only tracked and the workflow
                    // continues.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString()) throw new Exception(strStatus);
                }
            }
        }
    }
}
