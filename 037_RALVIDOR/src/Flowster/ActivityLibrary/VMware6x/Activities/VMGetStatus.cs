/*
 * Fetches a virtual machine's summary over an existing VMware connection and returns it as a
 * collection of "Label:value" strings. The entries cover CPU usage, guest host name and IP,
 * memory, name, CPU count, the folder part of the config file path, power state, guest OS name and
 * UUID. Execute resolves the connection, converts the VM argument with getVMidFromCustomString
 * into a VirtualMachine reference, reads Summary once and fills the collection in a fixed order.
 * Each entry is traced when TrackOutputs is Yes; errors are always traced and are rethrown only
 * when StopOnError is Yes.
 */
using System;
using System.Activities;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    /// <summary>
    /// Workflow activity whose only work is in Execute; it keeps no state between runs.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("VM Get Status")]
    [CustomDescription("Retrieves the state and other related information about a virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [ShowInToolbox(true)]
    [Designer(typeof(VMGetStatusDesigner))]
    public sealed class VMGetStatus : RALVIDORActivityBase
    {
        public VMGetStatus()
        {

        }

        #region Parameters

        #region Required
        /// <summary>
        /// Handed to Utils.PersistanceConnectionCheck for the live connection and to
        /// Utils.CloseConnection after a successful run.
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
        /// Converted by VMwareSVC.getVMidFromCustomString before use; a null or empty value is
        /// rejected in Execute.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the ID of the virtual machine to retrieve the status for (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> VM { get; set; }
        #endregion

        #region Optional

        #endregion

        #endregion

        #region Output 

        /// <summary>
        /// Ten entries, each "Label:value" with no space after the colon, in the order Execute adds
        /// them; consumers reading by position depend on that order.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the a collection containing information about the state of the virtual machine")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<String>> Output { get; set; }

        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            // A disabled activity does nothing, and Output stays unset.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    VMwareSVC.Connect serviceConnection = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    VMware.Vim.ManagedObjectReference VMMoRef = new VMware.Vim.ManagedObjectReference();
                    VMMoRef.Type = "VirtualMachine";
                    VMMoRef.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));


                    // The exception raised for a null or empty ID is caught by the handler below,
                    // traced, and rethrown only when StopOnError is Yes.
                    if (VM.Get(context) == null || VM.Get(context) == String.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }

                    // A single GetView call; every value below is read from this one retrieved
                    // Summary.
                    VMware.Vim.VirtualMachineSummary vmSummary = ((VMware.Vim.VirtualMachine)serviceConnection.client.GetView(VMMoRef, null)).Summary;


                    Collection<string> outputValue = new Collection<string>();
                    outputValue.Add("CPU Usage:" + vmSummary.QuickStats.OverallCpuUsage.ToString());
                    // String concatenation turns a null HostName or IpAddress into an empty value,
                    // giving entries such as "IP Address:".
                    outputValue.Add("Computer Name:" + vmSummary.Guest.HostName);
                    outputValue.Add("IP Address:" + vmSummary.Guest.IpAddress);
                    outputValue.Add("Memory Size (MB):" + vmSummary.Config.MemorySizeMB.ToString());
                    outputValue.Add("Name:" + vmSummary.Config.Name);
                    outputValue.Add("Number of CPU:" + vmSummary.Config.NumCpu.ToString());
                    string physicalPath = vmSummary.Config.VmPathName;
                    // Keeps everything up to and including the last '/', dropping the file name:
                    // "[ds1] web01/web01.vmx" becomes "[ds1] web01/". With no '/' the full path is
                    // kept.
                    int lastIndexSlash = vmSummary.Config.VmPathName.LastIndexOf("/");
                    if (lastIndexSlash != -1)
                    {
                        physicalPath = vmSummary.Config.VmPathName.Substring(0, lastIndexSlash + 1);
                    }
                    outputValue.Add("Physical Path:" + physicalPath);
                    // The power state appears as the enum member's name.
                    outputValue.Add("Power State:" + vmSummary.Runtime.PowerState.ToString());
                    outputValue.Add("VM OS Full Name:" + vmSummary.Config.GuestFullName);
                    outputValue.Add("VM UUID:" + vmSummary.Config.Uuid);

                    Output.Set(context, outputValue);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Each entry is traced with an empty label because the label is already
                        // inside the string.
                        foreach (string item in outputValue)
                        {
                            TrackData("", item, context);
                        }
                    }

                    // Reached only when nothing above threw; the catch path does not close the
                    // connection.
                    Classes.Utils.CloseConnection(connection.Get(context), serviceConnection);
                }
                catch (Exception ex)
                {
                    // The message combines the exception text with the inner exception's full
                    // ToString, stack trace included, when one exists.
                    string errMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    //If an inner exception is found, we need to retrieve that information as well
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)// The error could come from a different exception within our code. If this is the case, we will track that too
                        errMsg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    TrackData("", errMsg, context);

                    //If we are in the situation of stoping the process whenever there is an error,then we throw new exception.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Without StopOnError set to Yes, the failure is only traced and the
                        // activity completes with Output unset.
                        throw new Exception(errMsg);
                    }


                }
            }
        }
    }
}
