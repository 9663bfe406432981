/*
 * Gathers a fixed set of status fields for one virtual machine into a list of label:value strings.
 * Execute resolves the connection and builds a VirtualMachine reference by hand. It reads the
 * machine's summary property in a single getObjectProperty call, then formats ten entries from the
 * summary's quickStats, guest, config and runtime parts. The list goes to Output, and each entry
 * is tracked separately when TrackOutputs is Yes. The connection then goes back to
 * Utils.CloseConnection. Exceptions are tracked as one message and rethrown only when StopOnError
 * is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.ObjectModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using VimApi25;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("VM Get Status")]
	[CustomDescription("Retrieves the state and other related information about a virtual machine")] 
	[ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Machine")]
    [ShowInToolbox(false)]
    [Designer(typeof(VMGetStatusDesigner))]
    public sealed class VMGetStatus : RALVIDORActivityBase
    {

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
		[DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the ID of the virtual machine to retrieve the status for (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }

        /// <summary>
        /// Each entry is "Label:value" with no space after the colon, always in the same order of
        /// ten labels.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the a collection containing information about the state of the virtual machine")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<String>> Output { get; set; }
        

        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Turns the bound object into a VMwareSVC.Connect. The original bound value is
                    // what Utils.CloseConnection receives later.
                    VMwareSVC.Connect conn = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    //building mo type reference manually for performance
                    ManagedObjectReference target = new ManagedObjectReference();
                    target.type = "VirtualMachine";
                    target.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));

                    // Null or empty input is rejected here, and the message is reported by the
                    // outer catch.
                    if (VM.Get(context) == null || VM.Get(context) == String.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }

                    // The as cast gives null if the returned value is not a VirtualMachineSummary.
                    // Reading its members below would then throw, and the outer catch would report
                    // the error.
                    VirtualMachineSummary summary = VMwareSVC.getObjectProperty(conn, target, "summary") as VirtualMachineSummary;
                    Collection<String> result = new Collection<String>();

                    result.Add("CPU Usage:" + summary.quickStats.overallCpuUsage.ToString());
                    // Concatenating a null string adds nothing, so a missing host name or address
                    // would give just "Computer Name:" or "IP Address:".
                    result.Add("Computer Name:" + summary.guest.hostName);
                    result.Add("IP Address:" + summary.guest.ipAddress);
                    result.Add("Memory Size (MB):" + summary.config.memorySizeMB.ToString());
                    result.Add("Name:" + summary.config.name);
                    result.Add("Number of CPU:" + summary.config.numCpu.ToString());
                    string path = summary.config.vmPathName;
                    // Keeps the text up to and including the last slash, which drops the file
                    // name. For example, "[ds1] vm1/vm1.vmx" becomes "[ds1] vm1/". With no slash,
                    // the index is -1 and the full path is kept.
                    int index = summary.config.vmPathName.LastIndexOf("/");
                    if (index != -1)
                    {
                        path = summary.config.vmPathName.Substring(0, index + 1);
                    }
                    
                    result.Add("Physical Path:" + path);
                    // The enum's ToString gives the member name, such as poweredOn.
                    result.Add("Power State:" + summary.runtime.powerState.ToString());
                    result.Add("VM OS Full Name:" + summary.config.guestFullName);
                    result.Add("VM UUID:" + summary.config.uuid);
                    Output.Set(context, result);
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Each entry is tracked as its own record with an empty key, rather than
                        // as one "Output" record.
                        foreach (string item in result)
                        {
                            this.TrackData("", item, context);
                        }
                    }

                    // Skipped whenever an exception jumps to the outer catch.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), conn);
                }
                catch (Exception e)
                {
                    // The message always starts with the outer exception's text. An inner
                    // exception adds a second line containing its full ToString output.
                    string result = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        result += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    this.TrackData("", result, context);
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(result);
                    }
                }
            }
        }
    }
}
