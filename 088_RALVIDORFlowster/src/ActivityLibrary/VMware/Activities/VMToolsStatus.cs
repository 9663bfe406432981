/*
 * Reads the VMware Tools state of one virtual machine and publishes it as two string outputs.
 * Execute builds a VirtualMachine reference from the VM input and fetches the machine's guest
 * property. It then copies the toolsStatus and toolsRunningStatus enum names into Output and
 * OutputRunningStatus. Outputs are tracked only when TrackOutputs is Yes. Errors are tracked, and
 * rethrown only when StopOnError is Yes.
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
using VimApi25;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("VM Tools Status")]
    [CustomDescriptionAttribute("Verifies the specified virtual machines' tools status")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Machine")]
    [ShowInToolbox(false)]
    [Designer(typeof(VMToolsStatusDesigner))]
    public sealed class VMToolsStatus : RALVIDORActivityBase
    {
        /// <summary>
        /// No defaults are set; both inputs are required arguments and Execute fills both outputs.
        /// </summary>
        public VMToolsStatus()
        {           
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }


        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine which you want to check the tools status for (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> VM { get; set; }


        /// <summary>
        /// Receives GuestInfo.toolsStatus converted with ToString, so the values are the enum
        /// identifiers listed in the description.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the current status of VMware Tools running in the guest operating system. One of these strings will be returned, each having a different meaning:\r\n'toolsNotInstalled' VMware Tools has never been installed or has not run in the virtual machine\r\n'toolsNotRunning' VMware Tools is not running\r\n'toolsOk' VMware Tools is running and the version is current\r\n'toolsOld' VMware Tools is running, but the version is not current\r\n")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> Output { get; set; }

        /// <summary>
        /// Receives GuestInfo.toolsRunningStatus converted with ToString in the same way.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Running Status")]
        [Description("Outputs the running status of VMware Tools running in the guest operating system. One of these strings will be returned, each having a different meaning:\r\n'guestToolsExecutingScripts' VMware Tools is starting\r\n'guestToolsNotRunning' VMware Tools is not running\r\n'guestToolsRunning' VMware Tools is running\r\n")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> OutputRunningStatus { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    String temp = "";
                    String temp2 = "";
                    VMwareSVC.Connect cn = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    ManagedObjectReference vmMor = new ManagedObjectReference();
                    vmMor.type = "VirtualMachine";
                    // The VM input goes through getVMidFromCustomString before it is used as the
                    // reference value, the same conversion VMMigrate applies.
                    vmMor.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));
                    
                    // Any failure while fetching or reading the guest info is rewrapped with a
                    // fixed prefix. Example: a fault message X becomes 'Could not get the tools
                    // status. X', and the outer catch then tracks: An error has occurred. The
                    // error is "Could not get the tools status. X".
                    try
                    {
                        GuestInfo info = (GuestInfo)VMwareSVC.getObjectProperty(cn, vmMor, "guest");
                        temp = info.toolsStatus.ToString();
                        temp2 = info.toolsRunningStatus.ToString();
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Could not get the tools status. " + ex.Message);
                    }
                    // The outputs are set before tracking because the tracking lines read them
                    // back from the context.
                    Output.Set(context, temp);
                    OutputRunningStatus.Set(context, temp2);
                    if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        base.TrackData("Output", Output.Get(context).ToString(), context);
                        base.TrackData("Output Running Status", OutputRunningStatus.Get(context).ToString(), context);
                    }
                    // Reached only when the status was read, set and tracked without an exception.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), cn);
                }
                catch (Exception ex)
                {
                    String errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    base.TrackData("", errorMessage, context);
                    // When StopOnError is not Yes, the workflow continues; after a fetch failure
                    // neither output has been set.
                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
    }
}
