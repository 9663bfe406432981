/*
 * Reverts one virtual machine to its current snapshot through the VMware.Vim API, as a workflow
 * activity. Execute turns the connection argument from an earlier activity into a
 * VMwareSVC.Connect and builds a VirtualMachine reference from the VM argument. It takes the
 * target host from HostID, or looks it up by HostName when HostID is empty. When Wait is "true" it
 * starts the revert as a server task and polls that task until it ends; otherwise it calls the
 * non-task revert. Nothing runs unless Enabled is Yes, and every error becomes a tracked message
 * that is rethrown only when StopOnError is Yes.
 */
using System;
using System.Linq;
using System.Activities.Presentation;
using System.ComponentModel;
using System.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using VMware.Vim;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using System.Management.Automation;
using System.Linq.Expressions;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities {
    [System.ComponentModel.Designer(typeof(VMRevertToSnapshotSVCDesigner))]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.refresh_16x16.png")]
    [DisplayName("VM Revert to Snapshot"), CustomDescription("Reverts to Snapshot the specified virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [ShowInToolboxAttribute(false)]
    public sealed class VMRevertToSnapshotSVC : RALVIDORActivityBase
    {
         /// <summary>
         /// Connection object produced by an earlier connect activity; Execute resolves it with
         /// Utils.PersistanceConnectionCheck and later passes it, with the resolved connection, to
         /// Utils.CloseConnection.
         /// </summary>
         [DefaultValue("")]
        [RequiredArgument()]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
         [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]  public InArgument<object> connection { get; set; }

        /// <summary>
        /// VM identifier as text; VMwareSVC.getVMidFromCustomString turns it into the managed
        /// object value, and a null or empty value stops the run with an error.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument()]
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine you want to revert to snapshot (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }

        /// <summary>
        /// Compared after Trim and ToLower against "true", so " TRUE " also selects the
        /// task-and-poll path and any other text uses the direct call; a null value throws at Trim
        /// and is reported by the catch block.
        /// </summary>
        [DefaultValue("true")]
        [Category("Parameters")]
        [DisplayName("Wait")]
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Wait { get; set; }


        /// <summary>
        /// Plain string rather than a workflow argument, so it is fixed at design time; only an
        /// exact match with YesNo.Yes.ToString() makes the revert suppress power-on.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Suppress PowerOn")]
        [Description("If set to Yes, the virtual machine will not be powered on regardless of the power state when the current snapshot was created. Default to No")]
        [Browsable(true)]
        [Editor(typeof(YesNoEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string supresPoweron { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Suppress PowerOn Specified")]
        [Description("Suppress PowerOn Specified")]
        [Browsable(true)]
        [Editor(typeof(YesNoEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string supresPoweronSpecified { get; set; }

        /// <summary>
        /// Host name, read only when HostID is null or empty and resolved through
        /// VMwareSVC.findByIp.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HostName")]
        [Description("Enter the host Name")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Location { get; set; }

        /// <summary>
        /// Any non-empty value is wrapped directly into a HostSystem reference with no lookup, and
        /// it takes precedence over HostName.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HostID")]
        [Description("Specify the ID of the host. If you enter a value for this parameter, the 'HostName' parameter is ignored")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> LocationID { get; set; }

        /// <summary>
        /// Wait gets "true" through the implicit string-to-InArgument conversion, and both power-on
        /// flags start as No.
        /// </summary>
        public VMRevertToSnapshotSVC()
        {
            Wait = "true"; //Default value
            supresPoweron = YesNoEditor.YesNo.No.ToString();
            supresPoweronSpecified = YesNoEditor.YesNo.No.ToString();

        }

        /// <summary>
        /// The whole body runs only when Enabled equals YesNo.Yes as text; otherwise the method
        /// returns without tracking anything.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {           
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
                try
                {

                DateTime start = DateTime.Now;

                VMwareSVC.Connect connection = null;
                // The raw argument must be resolved into a VMwareSVC.Connect before any VMware
                // call below can use connection.client.
                connection = Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));

                ManagedObjectReference virtualMachineMor = new ManagedObjectReference { Type = "VirtualMachine", Value = VMwareSVC.getVMidFromCustomString(this.VM.Get(context)) };
                // Null or empty VM text stops the run here, before GetView, and the message goes
                // through the catch block.
                if(this.VM.Get(context) == null || this.VM.Get(context) == string.Empty)
                {
                    throw new Exception("The specified Virtual Machine is invalid.");
                }
                // Fetches the server-side view for the reference; the cast needs the result to be
                // a VirtualMachine.
                VirtualMachine vm = (VirtualMachine)connection.client.GetView(virtualMachineMor, null);

      
                // Starts as an empty reference and is replaced by whichever branch below runs.
                ManagedObjectReference hostMor = new ManagedObjectReference();

                // HostID wins when set; HostName is only the fallback, and both empty is an error.
                if (this.LocationID.Get(context) == null || this.LocationID.Get(context) == string.Empty)
                {
                    if (this.Location.Get(context) == null || this.Location.Get(context) == string.Empty)
                    {
                        throw new Exception("The specified location is invalid or it was not found.");
                    }

                    // The null check below covers a lookup that finds no host.
                    hostMor = VMwareSVC.findByIp(connection.client, null, this.Location.Get(context), false);
                }
                else
                {
                    hostMor = new ManagedObjectReference { Type = "HostSystem", Value = this.LocationID.Get(context) };
                }



                // Only the HostName lookup can leave null here, because the HostID branch always
                // creates a reference; the message is tracked once here and again, wrapped, by the
                // catch block.
                if (hostMor == null)
                {
                    this.TrackData("", "The specified location was not found", context);
                    throw new Exception("The specified location is invalid or it was not found.");
               }


                    if(Wait.Get(context).Trim().ToLower() == "true")
                    {
                        // Starts the revert as a server task on the chosen host; the boolean is
                        // true only when supresPoweron is Yes.
                        ManagedObjectReference taskmor = vm.RevertToCurrentSnapshot_Task(hostMor, supresPoweron.Equals(YesNoEditor.YesNo.Yes.ToString()));
                        // Seeded as running so the loop body runs at least once before the real
                        // task state is known.
                        var si = new TaskInfo() { State = TaskInfoState.running };
                        // Calls getTaskInfo back to back with no delay; either success or error
                        // leaves the loop, and execution continues the same way after both.
                        while (si.State != TaskInfoState.success && si.State != TaskInfoState.error)
                        {
                            si = VMwareSVC.getTaskInfo(connection, taskmor);
                        }
                    }
                    else
                    {
                        // Non-task variant, given the same host and power-on arguments.
                        vm.RevertToCurrentSnapshot(hostMor, supresPoweron.Equals(YesNoEditor.YesNo.Yes.ToString()));
                    }

                  
                    DateTime stop = DateTime.Now;

                    // Elapsed seconds rounded to two places, e.g. 1234 ms gives 1.23; seconds
                    // holds only the 0–59 component, so a 75-second span gives 15.
                    double result = Math.Round(stop.Subtract(start).TotalMilliseconds / 1000, 2);
                    int seconds = Convert.ToInt32(stop.Subtract(start).Seconds);


                    // Reached only when every step above succeeded; any exception skips this call.
                    Classes.Utils.CloseConnection(this.connection.Get(context), connection);

                }
                catch (Exception err)
                {
                    // Combines the exception message with the inner exception's full ToString,
                    // which includes its type and stack trace, when an inner exception exists.
                    string error = "An error has occurred. The error is \"" + err.Message.ToString() + "\"";
                    if (err.InnerException != null && err.InnerException.ToString().Length > 0)
                    {
                        error += "\n" + "Additional error info: " + "\"" + err.InnerException.ToString() + "\"";
                    }

                    // The error is tracked every time, whether or not the workflow is then
                    // stopped.
                    this.TrackData("", error, context);

                    // Only StopOnError set to Yes rethrows, as a new Exception carrying the
                    // composed text; otherwise the activity completes normally after logging.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(@error);

                }
        }
    }
}
