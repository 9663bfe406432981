/*
 * Creates a named snapshot of one vSphere virtual machine as a workflow step. When Enabled is Yes,
 * Execute resolves the bound connection through Utils.PersistanceConnectionCheck, builds a
 * VirtualMachine managed object reference from the VM input, fetches its view and calls
 * CreateSnapshot with the name, the description and two flags parsed from the memory and quiesce
 * text inputs. The connection is handed to CloseConnection after the snapshot call returns.
 * Failures are combined into one message that is recorded through TrackData and rethrown only when
 * StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using VMware.Vim;

using Designers = RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    [Designer(typeof(Designers.VMTakeSnapshotSVCDesigner))]
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.snapshot_16x16.png")]
    [DisplayName("VM Take Snapshot")]
    [CustomDescription("Takes a snapshot of the specified virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [ShowInToolbox(true)]
    public sealed class VMTakeSnapshotSVC : RALVIDORActivityBase
    {
        /// <summary>
        /// Gives both flags the text "false" and Wait the text "true", so a freshly placed activity
        /// snapshots without memory state or quiescing.
        /// </summary>
        public VMTakeSnapshotSVC()
        {
            memory = "false";
            quiesce = "false";
            Wait = "true";
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine you want to take snapshot of (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }

        [DefaultValue("true")]
        [Category("Parameters")]
        [DisplayName("Wait")]
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Wait { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Snapshot Name")]
        [Description("Enter Snapshot Name")]
        [Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> snapName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Memory")]
        [Description("If set to True and if the virtual machine is currently powered on, the virtual machine's memory state is preserved with the snapshot")]
        [Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> memory { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Quiesce")]
        [Description("If Quiesce is set to True and the virtual machine is powered on when the snapshot is taken, VMware Tools is used to quiesce the file system in the virtual machine. This assures that a disk snapshot represents a consistent state of the guest file systems. If the virutal machine is powered off or VMware Tools are not available, the quiesce flag is ignored")]
        [Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> quiesce { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Snapshot Description")]
        [Description("Enter Snapshot description")]
        [Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> snapDesc { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    {
                        // Produces the Connect whose client fetches the view below.
                        Classes.VMwareSVC.Connect persistantConn = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                        ManagedObjectReference managedobjref = new ManagedObjectReference();
                        managedobjref.Type = "VirtualMachine";
                        // The type string must stay VirtualMachine because the view returned by
                        // GetView is cast to that class.
                        managedobjref.Value = Classes.VMwareSVC.getVMidFromCustomString(VM.Get(context));

                        // A null or empty VM input ends here with a fixed message, before the view
                        // is fetched or a snapshot is requested.
                        if ((VM.Get(context) == null) || VM.Get(context) == String.Empty)
                            throw new Exception("The specified Virtual Machine is invalid.");
                        else
                        {
                            VirtualMachine virtualMachine = (VirtualMachine)persistantConn.client.GetView(managedobjref, null);

                            // Arguments go in the order name, description, memory flag, quiesce
                            // flag; the activity has no task handle, so it continues once this
                            // call returns.
                            virtualMachine.CreateSnapshot(snapName.Get(context), snapDesc.Get(context), (memory.Get(context).ToLower().Trim().Equals("true")), (quiesce.Get(context).ToLower().Trim().Equals("true")));
                        }

                        // Only reached when the snapshot call returned without throwing.
                        Classes.Utils.CloseConnection(connection.Get(context), persistantConn);
                    }
                }
                catch (Exception ex)
                {
                    // Example: a message "denied" gives An error has occurred. The error is
                    // "denied"; a non-empty inner exception adds its full ToString on a second
                    // line.
                    String err = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        err = err + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    // The message is recorded under an empty key whether or not it is rethrown.
                    this.TrackData("", err, context);

                    // Unless StopOnError is Yes, the failure is only tracked and the workflow
                    // moves on.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(err);
                }
            }
        }
    }
}
