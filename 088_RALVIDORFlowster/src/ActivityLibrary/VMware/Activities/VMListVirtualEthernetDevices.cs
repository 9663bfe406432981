/*
 * Lists the ethernet devices of one virtual machine as a workflow activity. Execute resolves the
 * connection, builds a VirtualMachine reference from the VM argument, then makes two separate
 * VMwareSVC calls with the type name "VirtualE1000": getVMDevices fills Info with one string
 * collection per device and getDevicesKeys fills DevicesKeys with integer keys. When TrackOutputs
 * is "Yes", both collections are written to the tracking log; the benchmark is then recorded and
 * the connection closed. Failures are tracked and rethrown only when StopOnError is "Yes".
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Collections.ObjectModel;
using VimApi25;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    /// <summary>
    /// Lists the virtual ethernet devices of a virtual machine
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName(@"VM List Virtual Ethernet Devices")]
    [CustomDescription("Lists all the Virtual Ethernet Devices from the specified Virtual Machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Devices")]
    [ShowInToolbox(false)]
    [Designer(typeof(VMListVirtualCDRomsDesigner))]
    public sealed class VMListVirtualEthernetDevices: RALVIDORActivityBase
    {
        /// <summary>
        /// The virtual machine whose devices are listed
        /// </summary>
        [DefaultValue(@"")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName(@"VirtualMachine ID")]
        [Description("Specify the virtual machine (Enter the ID of the virtual machine or bind this par" +
 "ameter with the output parameter from Get VM activity)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }

        /// <summary>
        /// The connection to the VMware host
        /// </summary>
        [DefaultValue(@"")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName(@"Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used " +
 "as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Output the list of keys, this can be used to output all devices if the activity is allowed to run multiple iterations
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Devices Keys")]
        [Description("Outputs a collection of Keys from the found Devices")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<int>> DevicesKeys { get; set; }


        /// <summary>
        /// Outputs a collection of collections containing information about the found devices
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName(@"Output")]
        [Description("Outputs a collection of subcollections containing information about Virtual Ethernet " +
     "Devices")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> Info { get; set; }

        /// <summary>
        /// The main execute method
        /// </summary>
        /// <param name="context">Activity context</param>
        protected override void Execute(NativeActivityContext context)
        {
            // Unless Enabled is the string "Yes", nothing runs and neither output is set.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    #region benchmark start
                    // Captured before the connection check, so the benchmark spans both VMwareSVC
                    // calls and all tracking.
                    System.DateTime start = DateTime.Now;
                    #endregion

                    // The raw connection input is converted to a Connect object here and passed,
                    // with that input, to CloseConnection after tracking.
                    VMwareSVC.Connect connect = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    ManagedObjectReference VMref = new ManagedObjectReference();
                    VMref.type = "VirtualMachine";
                    // The reference carries the ID that getVMidFromCustomString derives from the
                    // VM text.
                    VMref.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));
                    // A null or empty VM argument throws into the catch block, where it is
                    // reported like any other failure.
                    if(VM.Get(context) == null || VM.Get(context) == string.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }
                    // Info is set before the keys are fetched, so if getDevicesKeys throws and
                    // StopOnError is not "Yes", Info is set while DevicesKeys is not.
                    Collection<Collection<string>> info = VMwareSVC.getVMDevices(connect, VMref, "VirtualE1000");
                    Info.Set(context, info);
                    // The keys come from a second call with the same reference and type name
                    // rather than from info, so nothing here ties their count or order to the Info
                    // rows.
                    Collection<int> deviceskeys = VMwareSVC.getDevicesKeys(connect, VMref, "VirtualE1000");
                    DevicesKeys.Set(context, deviceskeys);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        //Results Tracking
                        TrackData("Number of output devices",info.Count.ToString(),context);
                        // Each device's strings are tracked after a separator line; for example,
                        // two devices with three strings each give entries labelled Output[0][0]
                        // through Output[1][2].
                        for (int i = 0; i < info.Count;i++)
                        {
                            TrackData("", "***************************************", context);
                            for (int j = 0; j < info[i].Count; j++)
                            {
                                TrackData("Output[" + i.ToString() + "][" + j.ToString() + "]", info[i][j].ToString(), context);
                            }
                        }
                        TrackData("", "***************************************", context);
                        // Every key is tracked under the label "-", in collection order, between
                        // two separator lines.
                        for (int i = 0; i < deviceskeys.Count; i++)
                        {
                            TrackData("-", deviceskeys[i].ToString(), context);
                        }
                        TrackData("", "***************************************", context);
                    }

                    #region benchmark end
                    System.DateTime stop = System.DateTime.Now;
                    // Seconds plus Milliseconds / 1000.0 of the elapsed span: 0 s 80 ms gives
                    // 0.08.
                    var secs = ((((TimeSpan)(stop - start)).Milliseconds) / 1000.0) + ((TimeSpan)(stop - start)).Seconds;
                    TrackData("", "benchmark: " + secs.ToString() + " seconds", context);
                    #endregion
                    // Runs only when both device calls and the tracking loops completed without an
                    // exception.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), connect);
                }
                catch (System.Exception ex)
                {
                    //Error Tracking
                    string errorInfo = @"An error has occurred. The error is " + "\"" + ex.Message.ToString() + "\"";

                    // The inner exception's full ToString, stack trace included, is added on a new
                    // line when one exists.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorInfo = errorInfo + "\nAdditional error info: " + "\"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", errorInfo, context);
                    // With StopOnError "Yes" a new Exception holding the combined text faults the
                    // workflow; otherwise the error is only tracked and the activity ends
                    // normally.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorInfo);
                    }
                }
            }
        }
    }
}
