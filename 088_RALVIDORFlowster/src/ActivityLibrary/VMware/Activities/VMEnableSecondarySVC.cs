/*
 * Asks a vSphere server to enable a fault-tolerance secondary virtual machine for a primary
 * virtual machine on a chosen host. Execute does nothing unless Enabled is Yes. It resolves the
 * connection object, then builds the host reference, either directly from HostID or by an IP
 * lookup through the search index. It then builds VirtualMachine references for the primary and
 * the secondary and calls EnableSecondaryVM_Task. Wait chooses between polling the task until it
 * finishes and calling the async variant. Any exception is turned into a tracked message, which is
 * rethrown only when StopOnError is Yes.
 */
#region Imports

using System;
using System.Activities;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;

using VimApi25;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;


#endregion

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    /// <summary>
    /// The activity is hidden from the toolbox and appears under the VMware5x Virtual Machine tree
    /// path.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [Designer(typeof(VMEnableSecondarySVCDesigner))]
    [DisplayName("VM Enable secondary")]
    [CustomDescriptionAttribute("Enables secondary virtual machine of the specified virtual machine")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Machine")]
    [ShowInToolboxAttribute(false)]
    public sealed class VMEnableSecondarySVC : RALVIDORActivityBase
    {
        /// <summary>
        /// The default for Wait is applied here, so a newly placed activity blocks until the server
        /// task ends unless the user changes it.
        /// </summary>
        public VMEnableSecondarySVC()
            : base()
        {
            this.Wait = "true";
        }


        #region Properties


        #region IVMware.SVC Properties

        /// <summary>
        /// Must hold the object produced by the connect activity; PersistanceConnectionCheck turns
        /// it into a VMwareSVC.Connect.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }

        /// <summary>
        /// This is the primary machine, and it becomes the first argument of
        /// EnableSecondaryVM_Task.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine you want to make the call to enable the secondary virtual machine (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }        

        /// <summary>
        /// This is the secondary machine, and it becomes the second argument of
        /// EnableSecondaryVM_Task; inside Execute a local variable of the same name shadows it, so
        /// the property is reached through this.
        /// </summary>
        [DefaultValue("")]                
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("SVirtualMachine ID")]
        [Description(" Specify the secondary virtual machine you want to enable(Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity). This field must specify a secondary virtual machine that is part of the fault tolerant group that this virtual machine is currently associated with. It can only be invoked from the primary virtual machine in the group")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VMtarget { get; set; }


        /// <summary>
        /// Read only when HostID is empty.
        /// </summary>
        [DefaultValue("")]                
        [Category("Parameters")]
        [DisplayName("HostName")]
        [Description("Enter the name of the host")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Location { get; set; }

            
        /// <summary>
        /// When this is non-empty it is used verbatim as a HostSystem reference, and HostName is
        /// not consulted.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HostID")]
        [Description("Specify the ID of the host. If you enter a value for this parameter, the 'Host IP' parameter is ignored.")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LocationID { get; set; }

        /// <summary>
        /// Compared after Trim and lower-casing, so " TRUE " waits; any other text, including
        /// "false", takes the async path.
        /// </summary>
        [DefaultValue("true")]
        [Category("Parameters")]
        [DisplayName("Wait")]
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Wait { get; set; }
        #endregion


        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is stored as text, so the comparison is against the enum name "Yes".
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {

                try
                {
                    DateTime start = DateTime.Now;


                    #region Connect logic
                    ///CONNECT LOGIC (DONT EDIT)
                    VMwareSVC.Connect connObj = VMware.Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));
                    ManagedObjectReference SearchRoot = new ManagedObjectReference();
                    // The service content's search index is the root object that FindByIp queries.
                    SearchRoot = connObj.sic.searchIndex;
                    #endregion

                    //Connection Logic
                    ManagedObjectReference hostversion = new ManagedObjectReference();


                    //find means
                    if (this.LocationID.Get(context) != null && this.LocationID.Get(context) != string.Empty)
                    {
                        // The host reference is built without asking the server whether that ID
                        // exists.
                        hostversion.type = "HostSystem";
                        hostversion.Value = this.LocationID.Get(context);
                    }
                    else
                    {
                        // HostName is resolved with FindByIp, so it must be the host's IP address;
                        // false searches hosts rather than CynoTec. An empty HostName together with an
                        // empty HostID is rejected.
                        if (this.Location.Get(context) != null && this.Location.Get(context) != string.Empty)
                            hostversion = connObj.service.FindByIp(SearchRoot, null, this.Location.Get(context), false);
                        else
                            throw new Exception("The specified location is invalid or it was not found.");

                    }

                    // On the HostID path hostversion is never null, so this check only catches a
                    // failed IP lookup.
                    if (hostversion == null)
                    {
                        this.TrackData("", "The specified location was not found", context);
                        throw new Exception("The specified location is invalid or it was not found.");
                    }

                    //Moref
                    ManagedObjectReference VMname = new ManagedObjectReference();
                    VMname.type = "VirtualMachine";
                    // The bound text goes through getVMidFromCustomString before becoming the
                    // reference value; the emptiness check runs on the raw text.
                    VMname.Value = VMwareSVC.getVMidFromCustomString(this.VM.Get(context));
                    if (this.VM.Get(context) == null || this.VM.Get(context) == string.Empty)
                        throw new Exception("The specified Virtual Machine is invalid.");


                    // This is a local reference that shadows the VMtarget property.
                    ManagedObjectReference VMtarget = new ManagedObjectReference();
                    VMtarget.type = "VirtualMachine";
                    VMtarget.Value = VMwareSVC.getVMidFromCustomString(this.VMtarget.Get(context));
                    if (this.VMtarget.Get(context) == null || this.VMtarget.Get(context) == string.Empty)
                        throw new Exception("The specified Virtual Machine is invalid.");

                    //Action.

                    if (this.Wait.Get(context).Trim().ToLower() == "true")
                    {
                        // The returned task reference is what getTaskInfo polls below.
                        ManagedObjectReference task = connObj.service.EnableSecondaryVM_Task(VMname, VMtarget, hostversion);


                        TaskInfo taskInfo = new TaskInfo();
                        // The state is seeded as running so the loop always queries the server at
                        // least once.
                        taskInfo.state = TaskInfoState.running;
                        // The loop re-queries with no delay between calls and exits on success or
                        // error; the final state is not inspected afterwards.
                        while (taskInfo.state != TaskInfoState.success && taskInfo.state != TaskInfoState.error)
                            taskInfo = VMwareSVC.getTaskInfo(connObj, task);
                    }
                    else
                    {
                        // The call returns without keeping any task reference, so completion is
                        // not observed by this activity.
                        connObj.service.EnableSecondaryVM_TaskAsync(VMname, VMtarget, hostversion);
                    }

                    ///CLOSE CONNECTION LOGIC (DONT EDIT)
                    DateTime end = DateTime.Now;
                    // Milliseconds and Seconds are TimeSpan components, not totals; for 2.5 s
                    // Seconds is 2 and Milliseconds is 500, so milliSeconds becomes 0.5.
                    double milliSeconds = (end - start).Milliseconds / 1000.0;
                    double seconds = (end - start).Seconds;

                    // Utils receives both the bound connection argument and the resolved connObj.
                    // This line is reached only if nothing above threw.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(this.connection.Get(context), connObj);

                }
                catch (System.Exception e)
                {
                    #region Error Handling
                    string result;
                    // For example, an exception with message "x" and no inner exception yields: An
                    // error has occurred. The error is "x".
                    result = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                        result += "\n" + "Additional error info: \"" + e.InnerException.ToString() + "\"";

                    // The message is tracked under an empty key before the decision to rethrow.
                    this.TrackData("", result, context);

                    // When StopOnError is not Yes, the exception is swallowed here and the
                    // workflow continues.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(result);
                    }
                    #endregion
                }
            }
        }
    }
}
