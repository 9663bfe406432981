/*
 * Lists every CD-ROM device on a virtual machine, returning both per-device information and the
 * devices' integer keys. Execute validates the connection and builds a VirtualMachine managed
 * object reference from the VM input. It makes two calls to VMwareSVC with the type
 * "VirtualCdrom": getVMDevices fills Info, and getDevicesKeys fills DevicesKeys. When TrackOutputs
 * is Yes, every field of every device and then every key is written to the tracking log between
 * separator lines. A benchmark entry and the connection close follow. Errors are logged and
 * rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.ObjectModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using VMware.Vim;


namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    /// <summary>
    /// The attributes register the activity in the toolbox tree and pair it with
    /// VMListVirtualCDRomsDesigner.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("VM List Virtual CDRoms")]
    [CustomDescription("Lists all the Virtual CDRoms from the specified Virtual Machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Devices")]
    [ShowInToolbox(true)]
    [Designer(typeof(VMListVirtualCDRomsDesigner))]
    public sealed class VMListVirtualCDRoms : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        public VMListVirtualCDRoms()
        {
        }

        #region Parameters

        /// <summary>
        /// This accepts any object. It is turned into a VMwareSVC.Connect by
        /// PersistanceConnectionCheck and later passed back to CloseConnection.
        /// </summary>
        [DefaultValue(""), RequiredArgument, Category("Parameters"), DisplayName("Connection"), Description("VMware Host connection. The Output from Connect to host activity should be used as Input here"), Browsable(true), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }

        /// <summary>
        /// Execute reads this to build the managed object reference. A null or empty value makes it
        /// throw.
        /// </summary>
        [DefaultValue(""), RequiredArgument, Category("Parameters"), DisplayName("VirtualMachine ID"), Description("Specify the virtual machine (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)"), Browsable(true), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }

        #endregion

        #region Results

        /// <summary>
        /// This is filled by getDevicesKeys, which is a separate call from the one that fills Info.
        /// </summary>
        [Category("Read-Only Output"), DisplayName("Output Devices Keys"), Description("Outputs a collection of Keys from the found Devices"), ShowDropDown(true), Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<int>> DevicesKeys { get; set; }

        /// <summary>
        /// The outer collection holds one entry per device returned by getVMDevices; each inner
        /// collection holds that device's fields as strings.
        /// </summary>
        [Category("Read-Only Output"), DisplayName("Output"), Description("Outputs a collection of subcollections containing information about Virtual CDRom Devices"), ShowDropDown(true), Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> Info { get; set; }
        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            // Nothing runs, and neither output is set, unless Enabled equals the text of
            // YesNo.Yes.
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {

                    //start timer for benchmarking
                    DateTime opStart = System.DateTime.Now;

                    //check the connection persistance
                    RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.VMwareSVC.Connect vmwareConnection = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    // This reference, with Type "VirtualMachine" and the converted id as Value, is
                    // shared by both VMwareSVC calls below.
                    ManagedObjectReference VMReference = new ManagedObjectReference();
                    VMReference.Type = "VirtualMachine";
                    VMReference.Value = RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.VMwareSVC.getVMidFromCustomString(VM.Get(context));

                    // A null or empty VM input throws into the catch below, which logs it in the
                    // standard format.
                    if (VM.Get(context) == null || VM.Get(context) == string.Empty)
                    {
                        throw new System.Exception("The specified Virtual Machine is invalid.");
                    }

                    // Info is set before the keys are requested. If getDevicesKeys then throws,
                    // Info keeps its value while DevicesKeys stays unset.
                    Collection <Collection<string>> devices = VMwareSVC.getVMDevices(vmwareConnection, VMReference, "VirtualCdrom");
                    Info.Set(context, devices);
                    // The same connection, reference and "VirtualCdrom" type string are passed
                    // again, so both outputs are built from the same inputs.
                    Collection<int> deviceKeys = VMwareSVC.getDevicesKeys(vmwareConnection, VMReference, "VirtualCdrom");
                    DevicesKeys.Set(context, deviceKeys);
                    if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Tracking starts with the device count, then logs one separator per
                        // device before that device's fields.
                        base.TrackData("Number of output devices", devices.Count.ToString(), context);
                        for (int i = 0; i < devices.Count; i++)
                        {
                            base.TrackData("", "***************************************", context);
                            // Each field is labelled with its two indexes. For example, two
                            // devices with three fields each produce the labels Output[0][0] to
                            // Output[0][2] and Output[1][0] to Output[1][2].
                            for (int j = 0; j < devices[i].Count; j++)
                            {
                                base.TrackData("Output[" + i.ToString() + "][" + j.ToString() + "]", devices[i][j].ToString(), context);
                            }
                        }
                        base.TrackData("", "***************************************", context);
                        // The keys are logged after the device details, each under the label "-",
                        // and then a closing separator is written.
                        for (int i = 0; i < deviceKeys.Count; i++)
                        {
                            base.TrackData("-", deviceKeys[i].ToString(), context);
                        }
                        base.TrackData("", "***************************************", context);
                    }

                    //stop timer for benchmarking
                    System.DateTime opEnd = System.DateTime.Now;
                    double opDuration = ((opEnd - opStart).Milliseconds) / 1000.0 + ((opEnd - opStart).Seconds);
                    // The benchmark entry is logged on every successful run, whether or not
                    // TrackOutputs is Yes.
                    base.TrackData("", "benchmark: " + opDuration.ToString() + " seconds", context);

                    // The connection is closed only after both outputs have been set and logged.
                    Classes.Utils.CloseConnection(connection.Get(context), vmwareConnection);

                }
                catch (System.Exception ex)
                {
                    // This builds the error text from the exception message. When a non-empty
                    // inner exception exists, its full ToString output is appended.
                    string err = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        err += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    base.TrackData("", err, context);
                    // When StopOnError is Yes, a new Exception carrying the combined text is
                    // thrown. Otherwise the error stays in the log and the workflow continues.
                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new System.Exception(err);
                    }
                }
            }

        }
    }
}
