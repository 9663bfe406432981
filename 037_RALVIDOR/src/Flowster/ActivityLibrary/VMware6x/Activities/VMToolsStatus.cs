/*
 * Reads the VMware Tools state of one vSphere virtual machine and returns it as two workflow
 * outputs. When Enabled is Yes, Execute resolves the bound connection through
 * Utils.PersistanceConnectionCheck, builds a VirtualMachine managed object reference from the VM
 * input, fetches the view and reads its Guest info. The tools status and running status are turned
 * into their enum names, written to Output and OutputRunningStatus, and, when TrackOutputs is Yes,
 * also recorded through TrackData. Errors from the read are wrapped twice, first by the inner
 * catch and then by the outer one, before being tracked and rethrown when StopOnError is Yes.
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
    [Designer(typeof(Designers.VMToolsStatusDesigner))]

    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("VM Tools Status")]
    [CustomDescription("Verifies the specified virtual machines' tools status")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [ShowInToolbox(true)]
    public sealed class VMToolsStatus : RALVIDORActivityBase
    {
        public VMToolsStatus()
        {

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
        [Description("Specify the virtual machine which you want to check the tools status for (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the current status of VMware Tools running in the guest operating system. One of these strings will be returned, each having a different meaning:\r\n'toolsNotInstalled' " +
            "VMware Tools has never been installed or has not run in the virtual machine\r\n'toolsNotRunning' VMware Tools is not running\r\n'toolsOk' VMware Tools is running and the version is current\r\n'toolsOld' VMware Tools is running, but the version is not current\r\n")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Running Status")]
        [Description("Outputs the running status of VMware Tools running in the guest operating system. One of these strings will be returned, each having a different meaning:\r\n'guestToolsExecutingScripts' VMware Tools is starting" +
            "\r\n'guestToolsNotRunning' VMware Tools is not running\r\n'guestToolsRunning' VMware Tools is running\r\n")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputRunningStatus { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Both start empty and are filled only inside the inner try, so neither output
                    // is set if the read fails.
                    String ToolsStatus = "";
                    String ToolsRunningStatus = "";


                    // Supplies the client used by GetView below.
                    Classes.VMwareSVC.Connect persistantConn = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    ManagedObjectReference managedobjref = new ManagedObjectReference();
                    managedobjref.Type = "VirtualMachine";
                    managedobjref.Value = Classes.VMwareSVC.getVMidFromCustomString(VM.Get(context));

                    try
                    {
                        // The view is fetched without a property filter and cast to
                        // VirtualMachine, matching the type set on the reference.
                        VirtualMachine virtualMachine = (VirtualMachine)persistantConn.client.GetView(managedobjref, null);
                        GuestInfo info = virtualMachine.Guest;
                        // ToString turns each enum value into its member name, which is the text
                        // the output descriptions list.
                        ToolsStatus = info.ToolsStatus.ToString();
                        ToolsRunningStatus = info.ToolsRunningStatus.ToString();

                    }
                    catch (Exception ex)
                    {
                        // The new exception carries only the prefixed message and no inner
                        // exception, so the outer catch adds no additional error line; the tracked
                        // text reads An error has occurred. The error is "Could not get the tools
                        // status. " followed by the original message.
                        throw new Exception("Could not get the tools status. " + ex.Message);
                    }

                    // Outputs are written before tracking, so TrackData reads back the values just
                    // set.
                    Output.Set(context, ToolsStatus);
                    OutputRunningStatus.Set(context, ToolsRunningStatus);

                    // Each value is tracked under its display name, only when TrackOutputs is Yes.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        this.TrackData("Output", Output.Get(context).ToString(), context);
                        this.TrackData("Output Running Status", OutputRunningStatus.Get(context).ToString(), context);
                    }

                    // Skipped when any step above throws.
                    Classes.Utils.CloseConnection(connection.Get(context), persistantConn);
                }
                catch (Exception ex)
                {
                    // Builds one message from the exception text, plus the inner exception's
                    // ToString on a new line when one exists.
                    String err = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        err = err + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    this.TrackData("", err, context);

                    // Without StopOnError set to Yes, the workflow continues and both outputs keep
                    // whatever they held before.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(err);
                }
            }
        }
    }
}
