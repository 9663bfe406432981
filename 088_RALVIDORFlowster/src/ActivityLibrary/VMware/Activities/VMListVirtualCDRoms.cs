/*
 * Workflow activity that, when enabled, reads the CD-ROM devices of one VMware virtual machine and
 * returns them in two outputs: per-device string lists in Info and device keys in DevicesKeys.
 * Execute first refreshes the connection object from the connection input through
 * Utils.PersistanceConnectionCheck, then builds a VirtualMachine managed object reference from the
 * VM input. It then calls VMwareSVC twice with the same "VirtualCdrom" type name, once for device
 * details and once for keys. Optional tracking writes every returned value, a timing entry
 * follows, and the connection is handed to Utils.CloseConnection. An exception becomes one tracked
 * message and is rethrown only when StopOnError is Yes.
 */
using System;
using System.Collections.ObjectModel;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;


namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("VM List Virtual CDRoms")]
    [CustomDescription("Lists all the Virtual CDRoms from the specified Virtual Machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Devices")]
    [ShowInToolbox(false)]
    [Designer(typeof(VMListVirtualCDRomsDesigner))]
    public sealed class VMListVirtualCDRoms : RALVIDORActivityBase
    {
        #region --- Parameters ---

        /// <summary>
        /// Expects the object produced by the Connect to host activity. It is passed to
        /// RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck and later to RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection.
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
        /// The raw text is turned into the managed object ID by VMwareSVC.getVMidFromCustomString,
        /// and a null or empty value makes Execute throw into its catch block.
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

        #endregion

        #region --- Outputs ---

        /// <summary>
        /// Filled by VMwareSVC.getDevicesKeys using the "VirtualCdrom" type name, in a call
        /// separate from the one that fills Info.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Devices Keys")]
        [Description("Outputs a collection of Keys from the found Devices")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<int>> DevicesKeys { get; set; }

        
        /// <summary>
        /// Each inner collection holds the strings reported for one device, and tracking prints
        /// them as Output[device][field].
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of subcollections containing information about Virtual CDRom Devices")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> Info { get; set; }

        #endregion

        #region --- Execute ---

        /// <summary>
        /// Runs nothing and sets no outputs unless Enabled equals the text of YesNo.Yes.
        /// TrackOutputs and StopOnError are compared against that same text.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())//always check this first
            {
                try
                {
                    //start benchmark  
                    DateTime benchmarkStart = DateTime.Now;

                    #region --- Step 1: Verify the connection with VMware and find the fresh connection parameters ---

                    // The returned Connect object is passed to every later VMwareSVC call, and
                    // again, with the original input, when the connection is closed.
                    VMwareSVC.Connect ConnectionParameters = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    #endregion

                    #region --- Step 2: Create a ManagedObjectReference object for the virtual machine ---

                    // A vSphere managed object reference needs both a type name and a value, and
                    // "VirtualMachine" tells the server what kind of object the ID names.
                    VimApi25.ManagedObjectReference vmRef = new VimApi25.ManagedObjectReference();
                    vmRef.type = "VirtualMachine";
                    vmRef.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));

                    // The raw input is tested here, so a null or empty string raises this message
                    // and the catch block decides whether the workflow stops.
                    if (VM.Get(context) == null || VM.Get(context) == String.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }

                    #endregion
                       
                    #region --- Step 3: Find the devices ---

                    // The type name string selects which kind of device is listed, and Info
                    // receives the collection exactly as returned.
                    Collection<Collection<string>> devices = VMwareSVC.getVMDevices(ConnectionParameters, vmRef, "VirtualCdrom");
                    Info.Set(context, devices);

                    #endregion

                    #region --- Step 4: Find the device keys ---

                    // Uses the same type name as Step 3, so both outputs describe CD-ROM devices.
                    Collection<int> keys  = VMwareSVC.getDevicesKeys(ConnectionParameters, vmRef, "VirtualCdrom");
                    DevicesKeys.Set(context, keys);

                    #endregion

                    //Track output data if required
                    if(TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Example: two devices with three strings each give a count of 2, a
                        // separator before each device, entries Output[0][0] to Output[1][2], a
                        // separator, one "-" entry per key and a closing separator.
                        TrackData("Number of output devices", devices.Count.ToString(), context);
                        for (int i = 0; i < devices.Count; i++)
                        {
                          TrackData("", "***************************************", context);

                          for (int t = 0; t < devices[i].Count; t++)
                            {
                                TrackData("Output[" + i + "][" + t + "]", devices[i][t].ToString(), context);
                            }
                        }
                        TrackData("", "***************************************", context);

                        for (int i = 0; i < keys.Count; i++)
                        {
                            TrackData("-", keys[i].ToString(), context);
                        }
                        TrackData("", "***************************************", context);
                    }

                    //stop benchmark
                    DateTime benchmarkStop = DateTime.Now;
                    // Adds the Seconds and Milliseconds parts of the elapsed span, so a run of
                    // 2.345 s gives 0.345 + 2 = 2.345.
                    Double benchmark = (benchmarkStop - benchmarkStart).Milliseconds / 1000.0 + (benchmarkStop - benchmarkStart).Seconds;            
                    TrackData("", "benchmark: " + benchmark + " seconds", context);//final check for the benchmark tracking

                    #region --- Step 5: Close the connection ---

                    // Reached only after the outputs are set and tracked, and it gets both the
                    // workflow's connection input and the parameters refreshed in Step 1.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), ConnectionParameters);

                    #endregion

                }
                catch (Exception exception)
                {
                    //if the Activity fails entirely because we are unable to establish connection create a general error message
                    string errorMessage = "An error has occurred. The error is \"" + exception.Message.ToString() + "\"";

                    //if there is any inner exception available (details) add them to the error message
                    if (exception.InnerException != null && exception.InnerException.ToString().Length > 0)
                    {
                        // InnerException.ToString() includes the inner type, message and stack
                        // trace, so the tracked text can be long.
                        errorMessage = errorMessage + "\nAdditional error info: \"" + exception.InnerException.ToString() + "\"";
                    }

                    //check if track erros is enabled and write in it if yes
                    TrackData("", errorMessage, context);

                    //check if StopOnError option is enabled then throw a new error
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // When StopOnError is not Yes the exception is swallowed, so the activity
                        // completes and any output set before the failure keeps its value.
                        throw new Exception(errorMessage);
                    }
                }
            }
        }

        #endregion
    }
}
