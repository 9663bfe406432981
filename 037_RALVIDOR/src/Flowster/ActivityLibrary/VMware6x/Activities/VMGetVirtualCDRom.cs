/*
 * Looks up one CD-ROM device on a virtual machine by its device name and returns that device's
 * integer key. Execute first validates the incoming connection object. It then builds a
 * VirtualMachine managed object reference from the VM input and asks VMwareSVC for the key of the
 * "VirtualCdrom" device with the given name. It writes that key to Output, logs it and a timing
 * line, and then closes the connection. Any exception is caught and logged, and it is rethrown
 * only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using VMware.Vim;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    /// <summary>
    /// These attributes place the activity in the designer toolbox under the given tree path and
    /// pair it with VMGetCDRomDeviceDesigner; Execute does not read them.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("VM Get Virtual CDRom")]
    [CustomDescription("Returns the desired Virtual CDRom ID found on the specified Virtual Machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Devices")]
    [ShowInToolbox(true)]
    [Designer(typeof(VMGetCDRomDeviceDesigner))]
    public sealed class VMGetVirtualCDRom : RALVIDORActivityBase
    {
        public VMGetVirtualCDRom()
        {
        }

        #region Parameters

        /// <summary>
        /// This is typed as Object so any upstream connection value can be bound. Execute passes it
        /// to Utils.PersistanceConnectionCheck to obtain a VMwareSVC.Connect, and later passes it
        /// to Utils.CloseConnection together with that result.
        /// </summary>
        [DefaultValue(""), RequiredArgument, Category("Parameters"), DisplayName("Connection"), Description("VMware Host connection. The Output from Connect to host activity should be used as Input here"), Browsable(true), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }

        /// <summary>
        /// Execute reads this value three times: once when converting it to a VM id, and twice in
        /// the null-or-empty check.
        /// </summary>
        [DefaultValue(""), RequiredArgument, Category("Parameters"), DisplayName("VirtualMachine ID"), Description("Specify the virtual machine on which the Virtual CDRom Device can be found(Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)"), Browsable(true), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }

        /// <summary>
        /// It is handed unchanged to getVirtualDeviceKey as the device name to look for.
        /// </summary>
        [DefaultValue(""), RequiredArgument, Category("Parameters"), DisplayName("Virtual Device Name"), Description("Specify the virtual device Name. To obtain the virtual device Name use the VM List Virtual CDRoms activity"), Browsable(true), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DeviceName { get; set; }

        #endregion

        #region Results

        /// <summary>
        /// Output stays unset when the activity is disabled, or when an error is caught and
        /// StopOnError is not Yes.
        /// </summary>
        [Category("Read-Only Output"), DisplayName("Output"), Description("Outputs the ID of the Virtual CDRom Device"), ShowDropDown(true), Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> Output { get; set; }
        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is a string compared with the name of YesNo.Yes. Any other value, null
            // included, skips the whole body.
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {

                    //start timer for benchmarking
                    DateTime opStart = System.DateTime.Now;

                    //check the connection persistance
                    RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.VMwareSVC.Connect vmwareConnection = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    // The VMware API identifies objects by this pair: Type names the kind of
                    // managed object and Value carries its id.
                    ManagedObjectReference VMReference = new ManagedObjectReference();
                    VMReference.Type = "VirtualMachine";
                    VMReference.Value = RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.VMwareSVC.getVMidFromCustomString(VM.Get(context));

                    // A null or empty VM input throws here. The catch below then reports it like
                    // any other failure.
                    if (VM.Get(context) == null || VM.Get(context) == string.Empty)
                    {
                        throw new System.Exception("The specified Virtual Machine is invalid.");
                    }

                    // The string "VirtualCdrom" is the only argument that differs from the disk
                    // and Ethernet lookups, which call the same method.
                    int deviceKey = VMwareSVC.getVirtualDeviceKey(vmwareConnection, VMReference, "VirtualCdrom", DeviceName.Get(context));

                    Output.Set(context, deviceKey);
                    // The key is written to the tracking log only when TrackOutputs is Yes. The
                    // benchmark line below is logged either way.
                    if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        base.TrackData("Device Key: ", deviceKey.ToString(), context);
                    }

                    //stop timer for benchmarking
                    System.DateTime opEnd = System.DateTime.Now;
                    double opDuration = ((opEnd - opStart).Milliseconds) / 1000.0 + ((opEnd - opStart).Seconds);
                    base.TrackData("", "benchmark: " + opDuration.ToString() + " seconds", context);

                    // The connection is closed only on this path, after the output has been set.
                    Classes.Utils.CloseConnection(connection.Get(context), vmwareConnection);

                }
                catch (System.Exception ex)
                {
                    // Builds one message from the exception text. If there is an inner exception,
                    // its full ToString text, which includes its type and stack trace, is
                    // appended.
                    string err = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        err += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    base.TrackData("", err, context);
                    // When StopOnError is not Yes, the error is only logged and the workflow
                    // carries on. Otherwise a new plain Exception holding the combined message is
                    // thrown, so the caller sees that text rather than the original exception
                    // type.
                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new System.Exception(err);
                    }
                }
            }

        }
    }
}
