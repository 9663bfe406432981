/*
 * Lists the virtual disk devices of one virtual machine over an existing VMware connection and
 * returns them as two outputs: per-device string fields in Info and device keys in DevicesKeys.
 * Execute converts the bound connection object and builds a VirtualMachine managed object
 * reference from the VM text. It then asks VMwareSVC for devices and keys, both filtered by the
 * device type name "VirtualDisk". With tracking on, every field and key goes to the tracking log,
 * followed by an elapsed-time line, and the connection is passed to Classes.Utils.CloseConnection.
 * Errors are logged, and they are rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using VMware.Vim;
using System.Collections.ObjectModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    /// <summary>
    /// The attributes give the toolbox icon, name, tree path and designer. Enabled, TrackOutputs
    /// and StopOnError, which Execute reads as text, are inherited from RALVIDORActivityBase.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("VM List Virtual Disks")]
    [CustomDescriptionAttribute("Lists all the Virtual Disks from the specified Virtual Machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Devices")]
    [ShowInToolbox(true)]
    [Designer(typeof(VMListVirtualDisksDesigner))]
    public sealed class VMListVirtualDisks : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        /// <summary>
        /// Typed as Object so the output of the connect activity can be bound here directly.
        /// Execute turns it into a VMwareSVC.Connect through Classes.Utils.PersistanceConnectionCheck.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }

        /// <summary>
        /// Holds the raw VM identifier text. Execute runs it through
        /// VMwareSVC.getVMidFromCustomString to get the managed object value, and fails on a null
        /// or empty value.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> VM { get; set; }

        /// <summary>
        /// Filled by its own getDevicesKeys call using the same "VirtualDisk" filter, not derived
        /// from Info.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Devices Keys")]
        [Description("Outputs a collection of Keys from the found Devices")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<int>> DevicesKeys { get; set; }

        /// <summary>
        /// Each inner collection holds the string fields of one device as built by
        /// VMwareSVC.getVMDevices, which decides their order and count.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of subcollections containing information about Virtual Disk Devices")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<String>>> Info { get; set; }

        /// <summary>
        /// Runs the whole query in one pass: connect, build the VM reference, fetch devices and
        /// keys, set both outputs, optionally track them, then close.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared with the enum name "Yes" as a string. Any other value skips the
            // body, so no output is set and the connection is never opened.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Start time for the benchmark line written after the outputs.
                    DateTime d0 = DateTime.Now;

                    // The original bound object, not the converted Connect, is also handed to
                    // CloseConnection at the end, so both helpers receive the same input.
                    VMwareSVC.Connect connect = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    
                    ManagedObjectReference currentVM = new ManagedObjectReference();
                    currentVM.Type = "VirtualMachine";
                    currentVM.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));

                    // A null or empty identifier becomes an exception, which the catch block below
                    // turns into the logged error text.
                    if (VM.Get(context) == null || VM.Get(context) == String.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }

                    // The type name string picks which device kind is returned. The same string
                    // must go to getDevicesKeys so the keys match the listed devices.
                    Collection<Collection<String>> devices = VMwareSVC.getVMDevices(connect, currentVM, "VirtualDisk");
                    Info.Set(context, devices);
                    Collection<Int32> devicesKeys = VMwareSVC.getDevicesKeys(connect, currentVM, "VirtualDisk");
                    DevicesKeys.Set(context, devicesKeys);

                    // Tracking writes one log entry per field, so a VM with many disks produces
                    // many entries.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        base.TrackData("Number of output devices", devices.Count.ToString(), context);
                        // For two disks of three fields each, this logs Output[0][0] through
                        // Output[1][2], with a star separator before each disk.
                        for (int j = 0; j < devices.Count; j++)
                        {
                            base.TrackData("", "***************************************", context);
                            for (int i = 0; i < devices[j].Count; i++)
                            {
                                base.TrackData("Output[" + j + "][" + i + "]", devices[j][i].ToString(), context);
                            }
                        }
                        base.TrackData("", "***************************************", context);
                        // Keys follow the device table, each logged under the label "-".
                        for (int i = 0; i < devicesKeys.Count; i++)
                        {
                            base.TrackData("-", devicesKeys[i].ToString(), context);
                        }
                        base.TrackData("", "***************************************", context);
                    }

                    DateTime d1 = DateTime.Now;
                    TimeSpan r = (d1 - d0);
                    // Elapsed time as whole seconds plus the millisecond part; 2 s and 345 ms
                    // gives 0.345 + 2 = 2.345.
                    double s = ((r.Milliseconds / 1000.0) + r.Seconds);
                    base.TrackData("", "benchmark: " + s.ToString() + " seconds", context);
                    Classes.Utils.CloseConnection(connection.Get(context), connect);

                }
                catch (Exception e)
                {
                    // Builds the error text from the exception message, adding the full inner
                    // exception text when there is one.
                    String errString = "An error has occurred. The error is \"" + (e.Message).ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        errString = errString + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    base.TrackData("", errString, context);
                    // With StopOnError not Yes, the error stays only in the tracking log and the
                    // workflow continues.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw (new Exception(errString));
                    }
                }
            }
        }
    }
}
