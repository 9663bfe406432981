/*
 * Lists the controller devices of a VMware virtual machine as a workflow activity, filtered by the
 * ControllerType string. Execute resolves the connection and builds a VirtualMachine reference
 * from the VM argument. It then queries VMwareSVC twice with the same filter: once for per-device
 * information, which goes to Info, and once for device keys, which go to ControllerKeys. When
 * TrackOutputs is Yes, it tracks the count, every information entry and every key. On success it
 * also tracks the elapsed time and closes the connection, and failures are tracked and rethrown
 * only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.ObjectModel;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using VMwareSVCClass = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.VMwareSVC;
using VimApi25;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    /// <summary>
    /// Represents the activity's presentation
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("VM List Controllers")]
    [CustomDescription("Lists the specified Controllers")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Devices")]
    [ShowInToolbox(false)]
    [Designer(typeof(VMListControllersDesigner))]
    public sealed class VMlListControllers : RALVIDORActivityBase
    {
        ///<summary>
	    /// Default Constructor for the class
        ///</summary>
        public VMlListControllers()
        {
            // Defaults the filter to the All member of VMControllerTypeEditor.ControllerType,
            // stored as its name. ControllerType is a plain string property set at design time,
            // not a workflow argument.
            ControllerType = VMControllerTypeEditor.ControllerType.All.ToString();
        }

        /// <summary>
        /// VMware Host connection. The output from Connect to host activity should be used as input here
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Select the type of the controllers that you wish to be listed
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Controller Type")]
        [Description("Select the type of the controllers that you wish to be listed")]
        [Browsable(true)]
        [Editor(typeof(VMControllerTypeEditor), typeof(PropertyValueEditor))]
        public string ControllerType { get; set; }

        /// <summary>
        /// Specify the virtual machine (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }

        /// <summary>
        /// Outputs a collection of Controller Keys
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Controller Keys")]
        [Description("Outputs a collection of Controller Keys")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<int>> ControllerKeys { get; set; }

        /// <summary>
        /// Outputs a collection of subcollections containing information about Controller Devices
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of subcollections containing information about Controller Devices")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> Info { get; set; }

        /// <summary>
        /// Execute
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Nothing runs and no output is set unless the inherited Enabled setting equals the
            // string form of YesNo.Yes.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString()) // Start of: Error managing and KeyResult preparing section
            {
                try
                {
                    // startTime is taken before the connection is resolved, so the benchmark
                    // covers connection handling and both device queries.
                    DateTime startTime = DateTime.Now;
                    // The object-typed connection input is turned into a Connect here. Both the
                    // raw input and this result are passed to CloseConnection at the end of the
                    // try block.
                    VMwareSVC.Connect connection00 = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    // The reference's value is the identifier that getVMidFromCustomString
                    // extracts from the VM string, and its type is fixed to "VirtualMachine".
                    VimApi25.ManagedObjectReference VirtualMachine = new VimApi25.ManagedObjectReference();
                    VirtualMachine.type = "VirtualMachine";
                    VirtualMachine.Value = VMwareSVCClass.getVMidFromCustomString(VM.Get(context));

                    // A null or empty VM string is rejected here, and the exception is handled by
                    // the catch block below.
                    if (VM.Get(context) == null || VM.Get(context) == string.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }

                    // Info and ControllerKeys come from two separate calls with the same VM and
                    // ControllerType. Each output is set as soon as its call returns, so if the
                    // key query throws, Info has already been set.
                    Collection<Collection<string>> infoResult = VMwareSVCClass.getVMDevices(connection00, VirtualMachine, ControllerType);
                    Info.Set(context, infoResult);

                    Collection<int> Keys = VMwareSVCClass.getDevicesKeys(connection00, VirtualMachine, ControllerType);
                    ControllerKeys.Set(context, Keys);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Tracks the device count first. Each subcollection is then preceded by a
                        // line of asterisks, and its strings are tracked under labels such as
                        // Output[0][1] for the second entry of the first device.
                        TrackData("Number of output controllers", infoResult.Count.ToString(), context);

                        for (int i = 0; i < infoResult.Count; i++)
                        {
                            TrackData("", "***************************************", context);
                            for (int j = 0; j < infoResult[i].Count; j++)
                            {
                                TrackData("Output[" + i.ToString() + "][" + j.ToString() + "]", infoResult[i][j].ToString(), context);
                            }
                        }

                        TrackData("", "***************************************", context);

                        // Each key is tracked with the label "-", between asterisk separator
                        // lines.
                        for (int i = 0; i < Keys.Count; i++)
                        {
                            TrackData("-", Keys[i].ToString(), context);
                        }

                        TrackData("", "***************************************", context);
                    }

                    DateTime endTime = DateTime.Now;
                    // Elapsed seconds are built from the Seconds and Milliseconds parts of the
                    // TimeSpan. For example, 2 s 350 ms gives 350 / 1000.0 + 2 = 2.35.
                    double result = ((endTime - startTime).Milliseconds / 1000.0) + ((endTime - startTime).Seconds);
                    TrackData("", "benchmark: " + result.ToString() + " seconds", context);

                    // Close connection to VSphere
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), connection00);
                }
                catch (Exception ex)
                {
                    // Builds one message from the exception text, plus the full inner exception
                    // text when there is one, and always tracks it under an empty key. It is
                    // thrown again as a new Exception only when StopOnError is Yes.
                    String result = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        result = result + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", result, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(result);
                    }
                }
            } // End of: Error managing and KeyResult preparing section
        }
    }
}
