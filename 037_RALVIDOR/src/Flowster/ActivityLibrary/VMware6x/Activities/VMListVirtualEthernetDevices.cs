/*
 * Lists the virtual Ethernet devices of one virtual machine, selected by the device type name
 * "VirtualE1000", and returns their string fields in Info and their keys in DevicesKeys. Execute
 * turns the bound connection into a VMwareSVC.Connect and builds a VirtualMachine reference from
 * the VM text. It queries devices and keys with the same filter and sets both outputs. With
 * tracking on, it logs each field, each key and an elapsed-time benchmark before handing the
 * connection to Classes.Utils.CloseConnection. Any exception is converted into a tracked message
 * and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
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
    /// The class attributes set the toolbox entry, tree path and the designer type shown in the
    /// workflow editor.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("VM List Virtual Ethernet Devices")]
    [CustomDescriptionAttribute("Lists all the Virtual Ethernet Devices from the specified Virtual Machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Devices")]
    [ShowInToolbox(true)]
    [Designer(typeof(VMListVirtualCDRomsDesigner))]
    public sealed class VMListVirtualEthernetDevices : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        /// <summary>
        /// Object so the connect activity's output binds without a cast.
        /// Classes.Utils.PersistanceConnectionCheck converts it at run time.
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
        /// Accepts a VM ID string; Execute extracts the managed object value with
        /// getVMidFromCustomString and throws on null or empty text.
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
        /// Populated by a separate getDevicesKeys call using the "VirtualE1000" filter.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Devices Keys")]
        [Description("Outputs a collection of Keys from the found Devices")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<int>> DevicesKeys { get; set; }

        /// <summary>
        /// One inner collection per matching device, with fields laid out by
        /// VMwareSVC.getVMDevices.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of subcollections containing information about Virtual Ethernet Devices")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<String>>> Info { get; set; }

        /// <summary>
        /// Follows the same sequence as the other list activities: convert the connection,
        /// reference the VM, query, set outputs, track, close.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Only the exact string "Yes" runs the body; otherwise both outputs keep their
            // previous values.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    DateTime d0 = DateTime.Now;

                    // Converts the plain Object input. The same unconverted object is passed again
                    // to CloseConnection after the work is done.
                    VMwareSVC.Connect connect = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    // The reference is created locally with Type "VirtualMachine" rather than
                    // fetched from the server.
                    ManagedObjectReference currentVM = new ManagedObjectReference();
                    currentVM.Type = "VirtualMachine";
                    currentVM.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));

                    // Missing VM text ends the run through the catch block with the message "The
                    // specified Virtual Machine is invalid."
                    if (VM.Get(context) == null || VM.Get(context) == String.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }

                    // Only devices matching the "VirtualE1000" type name are returned. Both calls
                    // use this literal so that Info and DevicesKeys describe the same devices.
                    Collection<Collection<String>> devices = VMwareSVC.getVMDevices(connect, currentVM, "VirtualE1000");
                    Info.Set(context, devices);
                    Collection<Int32> devicesKeys = VMwareSVC.getDevicesKeys(connect, currentVM, "VirtualE1000");
                    DevicesKeys.Set(context, devicesKeys);

                    // When tracking is on, the device count is logged first, then each field as
                    // Output[j][i], then the keys.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        base.TrackData("Number of output devices", devices.Count.ToString(), context);
                        for (int j = 0; j < devices.Count; j++)
                        {
                            base.TrackData("", "***************************************", context);
                            for (int i = 0; i < devices[j].Count; i++)
                            {
                                base.TrackData("Output[" + j + "][" + i + "]", devices[j][i].ToString(), context);
                            }
                        }
                        base.TrackData("", "***************************************", context);
                        // Each key is logged on its own line under the label "-", after a
                        // separator.
                        for (int i = 0; i < devicesKeys.Count; i++)
                        {
                            base.TrackData("-", devicesKeys[i].ToString(), context);
                        }
                        base.TrackData("", "***************************************", context);
                    }

                    DateTime d1 = DateTime.Now;
                    TimeSpan r = (d1 - d0);
                    // Elapsed seconds plus the fractional milliseconds; for example, 1 s and 50 ms
                    // yields 1.05.
                    double s = ((r.Milliseconds / 1000.0) + r.Seconds);
                    base.TrackData("", "benchmark: " + s.ToString() + " seconds", context);
                    Classes.Utils.CloseConnection(connection.Get(context), connect);

                }
                catch (Exception e)
                {
                    // The message wraps e.Message in quotes and appends the inner exception's full
                    // text when that text is non-empty.
                    String errString = "An error has occurred. The error is \"" + (e.Message).ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        errString = errString + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    base.TrackData("", errString, context);
                    // Without StopOnError set to Yes, the failure is only tracked and the activity
                    // completes normally.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw (new Exception(errString));
                    }
                }
            }
        }
    }
}
