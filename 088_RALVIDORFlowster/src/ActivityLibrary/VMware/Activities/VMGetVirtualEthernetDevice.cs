/*
 * Looks up the key of one ethernet device on a virtual machine as a workflow activity. Execute
 * resolves the connection input, builds a VirtualMachine reference from the VM argument, calls
 * VMwareSVC.getVirtualDeviceKey with the type name "VirtualE1000" and DeviceName, stores the key
 * in Output and closes the connection through Utils.CloseConnection. The inherited Enabled,
 * TrackOutputs and StopOnError strings govern execution, tracking of the key and rethrowing of
 * failures.
 */
using System;
using System.Activities;
using System.ComponentModel;
using VimApi25;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    /// <summary>
    /// Returns Virtual Ethernet Device
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName(@"VM Get Virtual Ethernet Device")]
    [CustomDescription("Returns the desired Virtual Ethernet Device ID found on the specified Virtual Machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Devices")]
    [ShowInToolbox(false)]
    [Designer(typeof(VMGetEthernetDeviceDesigner))]
    public sealed class VMGetVirtualEthernetDevice : RALVIDORActivityBase
    {
        /// <summary>
        /// The Virtual Machine on which the device can be found
        /// </summary>
        [DefaultValue(@"")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName(@"VirtualMachine ID")]
        [Description("Specify the virtual machine on which the Virtual Ethernet Device can be found" +
 "(Enter the ID of the virtual machine or bind this parameter with the output param" +
 "eter from Get VM activity)")]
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
        /// The virtual device name
        /// </summary>
        [DefaultValue(@"")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName(@"Virtual Device Name")]
        [Description("Specify the virtual device name. To obtain the virtual device name use the " +
     "VM List Virtual Ethernet Devices activity")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> DeviceName { get; set; }

        /// <summary>
        /// The virtual device Dev key
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName(@"Output")]
        [Description("Outputs the ID of the Virtual Disk Device")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<int> Output { get; set; }

        /// <summary>
        /// The main execute method
        /// </summary>
        /// <param name="context">Activity context</param>
        protected override void Execute(NativeActivityContext context)
        {
            // The body runs only when Enabled equals the string "Yes"; otherwise Output stays
            // unset and no connection is touched.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    #region benchmark start
                    // Recorded ahead of the connection check so that the benchmark includes it.
                    System.DateTime start = DateTime.Now;
                    #endregion

                    // Converts the untyped connection input into the Connect object used by the
                    // lookup; both are given to CloseConnection at the end.
                    VMwareSVC.Connect connect = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    ManagedObjectReference VMref = new ManagedObjectReference();
                    VMref.type = "VirtualMachine";
                    // The value placed in the reference is derived from the VM text by
                    // getVMidFromCustomString.
                    VMref.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));
                    // A null or empty VM argument raises an exception that the catch block reports
                    // like any other error.
                    if(VM.Get(context) == null || VM.Get(context) == string.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }
                    // "VirtualE1000" is the type name passed for ethernet devices; the disk and
                    // CD-ROM activities pass their own names to the same method.
                    int deviceKey = VMwareSVC.getVirtualDeviceKey(connect, VMref, "VirtualE1000", DeviceName.Get(context));
                    Output.Set(context, deviceKey);

                    // TrackOutputs controls only the key entry; the benchmark is tracked whatever
                    // its value.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        //Results Tracking
                        TrackData("Device Key: ", deviceKey.ToString(), context);
                    }

                    #region benchmark end
                    System.DateTime stop = System.DateTime.Now;
                    // Sums the Seconds and Milliseconds components of the elapsed span: 3 s 7 ms
                    // gives 3 + 0.007 = 3.007.
                    var secs = ((((TimeSpan)(stop - start)).Milliseconds) / 1000.0) + ((TimeSpan)(stop - start)).Seconds;
                    TrackData("", "benchmark: " + secs.ToString() + " seconds", context);
                    #endregion
                    // As the final statement in the try block, this is reached only when the
                    // lookup and tracking all succeeded.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), connect);
                }
                catch (System.Exception ex)
                {
                    //Error Tracking
                    string errorInfo = @"An error has occurred. The error is " + "\"" + ex.Message.ToString() + "\"";

                    // A present inner exception adds its full ToString, stack trace included, on a
                    // separate line.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorInfo = errorInfo + "\nAdditional error info: " + "\"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", errorInfo, context);
                    // StopOnError "Yes" rethrows the combined text as a new Exception; any other
                    // value leaves the error tracked and the activity completed with Output unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorInfo);
                    }
                }
            }
        }
    }
}
