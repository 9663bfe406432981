/*
 * Lists the controllers of one chosen type on a virtual machine, returning their string fields in
 * Info and their keys in ControllerKeys. The type is a plain string property, ControllerType,
 * which the constructor sets to the VirtualIDEController name and which the designer edits with
 * VMControllerTypeEditor. Execute converts the bound connection, builds a VirtualMachine reference
 * from the VM text, and passes ControllerType as the type filter to both VMwareSVC.getVMDevices
 * and VMwareSVC.getDevicesKeys. With tracking on, it logs every field, key and the elapsed time,
 * then closes the connection through Classes.Utils.CloseConnection. Errors are tracked and
 * rethrown only when StopOnError is Yes.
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
    /// The attributes register the activity in the toolbox tree and bind it to
    /// VMListControllersDesigner.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("VM List Controllers")]
    [CustomDescriptionAttribute("Lists the specified Controllers")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Devices")]
    [ShowInToolbox(true)]
    [Designer(typeof(VMListControllersDesigner))]
    public sealed class VMlListControllers : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        /// <summary>
        /// Sets the default filter to the enum name of VirtualIDEController, so a newly placed
        /// activity lists IDE controllers unless the user changes it.
        /// </summary>
        public VMlListControllers()
        {
            ControllerType = VMControllerTypeEditor.ControllerType.VirtualIDEController.ToString();
        }

        /// <summary>
        /// Accepts the connect activity's output as a plain Object.
        /// Classes.Utils.PersistanceConnectionCheck turns it into a VMwareSVC.Connect.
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
        /// A literal property, not an InArgument, so its value is fixed at design time and cannot
        /// be bound to another activity's output. The string is passed unchanged as the device type
        /// name filter.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Controller Type")]
        [Description("Select the type of the controllers that you wish to be listed")]
        [Browsable(true)]
        [Editor(typeof(VMControllerTypeEditor), typeof(PropertyValueEditor))]
        public String ControllerType { get; set; }

        /// <summary>
        /// VM ID text. Execute converts it with getVMidFromCustomString and fails if it is null or
        /// empty.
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
        /// Filled by getDevicesKeys with the same ControllerType filter used for Info.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Controller Keys")]
        [Description("Outputs a collection of Controller Keys")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<int>> ControllerKeys { get; set; }

        /// <summary>
        /// One inner collection of string fields per matching controller, in the layout produced by
        /// getVMDevices.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of subcollections containing information about Controller Devices")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<String>>> Info { get; set; }

        /// <summary>
        /// Follows the shared list sequence, with the filter taken from ControllerType instead of a
        /// fixed literal.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Unless Enabled equals "Yes", the body is skipped and neither output is written.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    DateTime d0 = DateTime.Now;

                    // The unconverted connection object is kept for the CloseConnection call at
                    // the end.
                    VMwareSVC.Connect connect = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    ManagedObjectReference currentVM = new ManagedObjectReference();
                    currentVM.Type = "VirtualMachine";
                    currentVM.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));

                    // Missing VM text throws here, and the catch block reports it.
                    if (VM.Get(context) == null || VM.Get(context) == String.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }

                    // Both queries use the same ControllerType value, which keeps Info and
                    // ControllerKeys about the same set of controllers.
                    Collection<Collection<String>> devices = VMwareSVC.getVMDevices(connect, currentVM, ControllerType);
                    Info.Set(context, devices);
                    Collection<Int32> devicesKeys = VMwareSVC.getDevicesKeys(connect, currentVM, ControllerType);
                    ControllerKeys.Set(context, devicesKeys);

                    // Logs the controller count, then each field as Output[j][i] with a separator
                    // before each controller, then each key under "-".
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        base.TrackData("Number of output controllers", devices.Count.ToString(), context);
                        for (int j = 0; j < devices.Count; j++)
                        {
                            base.TrackData("", "***************************************", context);
                            for (int i = 0; i < devices[j].Count; i++)
                            {
                                base.TrackData("Output[" + j + "][" + i + "]", devices[j][i].ToString(), context);
                            }
                        }
                        base.TrackData("", "***************************************", context);
                        for (int i = 0; i < devicesKeys.Count; i++)
                        {
                            base.TrackData("-", devicesKeys[i].ToString(), context);
                        }
                        base.TrackData("", "***************************************", context);
                    }

                    DateTime d1 = DateTime.Now;
                    TimeSpan r = (d1 - d0);
                    // Elapsed time as seconds plus the millisecond fraction; 3 s and 7 ms gives
                    // 3.007.
                    double s = ((r.Milliseconds / 1000.0) + r.Seconds);
                    base.TrackData("", "benchmark: " + s.ToString() + " seconds", context);
                    Classes.Utils.CloseConnection(connection.Get(context), connect);
                }
                catch (Exception e)
                {
                    // Combines e.Message with the inner exception's full text, when there is one,
                    // into a single tracked string.
                    String errString = "An error has occurred. The error is \"" + (e.Message).ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        errString = errString + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    base.TrackData("", errString, context);
                    // Rethrows a new exception carrying that text only when StopOnError is Yes;
                    // otherwise the activity ends after logging.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw (new Exception(errString));
                    }
                }
            }
        }
    }
}
