/*
 * Switches an ESX host into or out of maintenance mode as a workflow activity. Execute gets the
 * live connection from the object that an earlier connect activity passed in. It turns the HostID
 * or Host IP input into a host reference and issues the enter or exit task chosen by
 * MaintenanceModeOption. When Wait is true it polls that task until it succeeds or fails and keeps
 * any fault text; otherwise it returns as soon as the call is issued. Results, a timing line and
 * errors are reported through TrackData, and StopOnError decides whether an error also fails the
 * workflow.
 */
using System;
using System.Activities;
using System.Activities.Expressions;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using VimApi25;
using System.ComponentModel;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    /// <summary>
    /// Placed under the Host branch of the activity tree but kept out of the toolbox; the
    /// parameters below are edited through the editor types named on each one.
    /// </summary>
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/VMware/VMware5x/Host")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("Maintenance Mode")]
    [ShowInToolboxAttribute(false)]
    [Designer(typeof(MaintananceModeDesigner))]
    [CustomDescription("Enters and exits maintenance mode for an ESX host")]        
    public sealed class MaintenanceMode : RALVIDORActivityBase
    {
        /// <summary>
        /// The values set here are what a newly placed activity shows; MaintenanceModeOption must
        /// match a case label in Execute exactly to have any effect.
        /// </summary>
        public MaintenanceMode()
            : base()
        {           
            // Defaults are to wait for the task, enter the mode and evacuate powered-off CynoTec.
            // EvacuatePoweredOffCynoTec holds text that bool.Parse must accept later.
            Wait = "true";
            MaintenanceModeOption = "Enter";
            // The enum member name here is "True", which bool.Parse reads without regard to letter
            // case.
            EvacuatePoweredOffCynoTec = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
        }

        /// <summary>
        /// Execute hands this object to PersistanceConnectionCheck to get the live connection, and
        /// later passes both to CloseConnection.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection
        {
            get;
            set;
        }

        /// <summary>
        /// Read only when LocationID is null or empty; it is then resolved through FindByIp, and if
        /// both inputs are empty Execute fails with the invalid-location message.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HostIP")]
        [Description("Enter the Host IP")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Location { get; set; }

        /// <summary>
        /// Taken verbatim as the value of a HostSystem reference, so no lookup confirms that the
        /// host exists before the task call is made.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HostID")]
        [Description("Specify the ID of the host. If you enter a value for this parameter, the 'Host IP' parameter is ignored")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> LocationID { get; set; }

        /// <summary>
        /// A plain string rather than an argument, so it is fixed at design time; only the exact,
        /// case-sensitive values "Enter" and "Exit" lead to a task call.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Maintenance Mode")]
        [Description("The action that is to be performed. 'Enter' causes the host to enter maintenance mode, 'Exit' causes the host to exit maintenance mode")]
        [Editor(typeof(MaintenanceModeEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [Browsable(true)]
        public String MaintenanceModeOption { get; set; }

        /// <summary>
        /// Passed unchanged as the timeout argument to both the enter and the exit calls.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Timeout (seconds)")]
        [Description("Enter the time in seconds for the operation to complete")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> Timeout { get; set; }

        /// <summary>
        /// Read only for "Enter" and parsed with bool.Parse, so any text other than true or false,
        /// in any letter case, throws a FormatException that the catch block in Execute reports.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Evacuate Powered Off CynoTec")]
        [Description("If true, the activity will not succeed on a non-DRS cluster unless all powered-off virtual machines have been manually reregistered. On a DRS-enabled cluster, vCenter will automatically reregister powered-off virtual machines")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [Browsable(true)]
        public string EvacuatePoweredOffCynoTec { get; set; }
        
        /// <summary>
        /// Compared after Trim and ToLower, so " TRUE " counts as true; any other text starts the
        /// task without polling it, and then no fault text is collected.
        /// </summary>
        [DefaultValue("true")]
        [Category("Parameters")]
        [DisplayName("Wait")]
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> Wait { get; set; }

        /// <summary>
        /// All the work sits in one try block; the catch turns any exception into tracked text and
        /// rethrows only when StopOnError is Yes.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Unless Enabled holds the text of YesNo.Yes, the activity does nothing and sets or
            // tracks nothing.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {                    
                    // Stays empty unless a waited task ends with a fault, and that choice selects
                    // which message is tracked further down.
                    String result = "";
                    // Wall-clock start time for the benchmark line that is tracked before the
                    // connection is closed.
                    DateTime start = DateTime.Now;
                                        
                    VMwareSVC.Connect ic = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    ManagedObjectReference searchIndex = new ManagedObjectReference();                    

                    // Replaces the reference created just above; only the FindByIp lookup uses it.
                    searchIndex = ic.sic.searchIndex;					
                    ManagedObjectReference loc = new ManagedObjectReference();
                    // A non-empty HostID takes precedence over Host IP and needs no lookup.
                    if (LocationID.Get(context) != null && LocationID.Get(context) != String.Empty)
                    {
                        loc.type = "HostSystem";
                        loc.Value = LocationID.Get(context);
                    }
                    else
                    {
                        if (Location.Get(context) == null || Location.Get(context) == String.Empty)
                            throw new Exception("The specified location is invalid or it was not found.");

                        // With no datacenter and vmSearch set to false, FindByIp searches for a
                        // host with this IP and returns null on a miss, which the check below
                        // reports.
                        loc = ic.service.FindByIp(searchIndex, null, Location.Get(context), false);
                    }

                    // In practice only the IP path can reach this, since the HostID path always
                    // builds a non-null reference.
                    if (loc == null)
                    {
                        TrackData("", "The specified location was not found", context);
                        throw new Exception("The specified location is invalid or it was not found.");                      
                    }

                    if (Wait.Get(context).Trim().ToLower() == "true")
                    {
                        // Replaced by the task reference returned from whichever call the switch
                        // makes.
                        ManagedObjectReference tr = new ManagedObjectReference();

                        switch (MaintenanceModeOption)
                        {
                            case "Enter":
                                bool evacuatePow;
                                evacuatePow = bool.Parse(EvacuatePoweredOffCynoTec);
                                tr = ic.service.EnterMaintenanceMode_Task(loc, Timeout.Get(context), evacuatePow, true);
                                break;
                            case "Exit":
                                tr = ic.service.ExitMaintenanceMode_Task(loc, Timeout.Get(context));
                                break;
                        }

                        TaskInfo info = new TaskInfo();
                        // Seeding the state as running makes the loop body read the real task
                        // state at least once.
                        info.state = TaskInfoState.running;

                        // Polls getTaskInfo until the task reaches success or error; any other
                        // state keeps the loop going.
                        while (info.state != TaskInfoState.success && info.state != TaskInfoState.error)
                        {
                            info = VMwareSVC.getTaskInfo(ic, tr);
                        }

                        // Only an errored task carries error and fault details. The message puts
                        // the localized text and the fault message on two lines, and a null
                        // faultMessage leaves the second line empty.
                        if (info.error != null && info.error.fault != null)
                        {
                            result = info.error.localizedMessage + Environment.NewLine + info.error.fault.faultMessage?.ToString();
                        }
                    }
                    else
                    {
                        // Without waiting, the returned task reference is discarded, so this
                        // activity never checks the outcome of the task.
                        switch (MaintenanceModeOption)
                        {
                            case "Enter":
                                bool evacuatePow;
                                evacuatePow = bool.Parse(EvacuatePoweredOffCynoTec);
                                ic.service.EnterMaintenanceMode_Task(loc, Timeout.Get(context), evacuatePow, true);
                                break;
                            case "Exit":
                                ic.service.ExitMaintenanceMode_Task(loc, Timeout.Get(context));
                                break;
                        }
                    }

                    // In the no-wait path result is always empty, so the success text is tracked
                    // as soon as the call has been issued.
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {

                        if (String.IsNullOrWhiteSpace(result))
                        {
                            TrackData("", "Maintenance operation succeeded", context);
                        }
                        else
                        {
                            TrackData("", result, context);
                        }
                    }

                    DateTime end = DateTime.Now;
                    // Elapsed time is rebuilt from the Seconds and Milliseconds components of the
                    // span: 2 s and 345 ms give 2 + 0.345 = 2.345.
                    double elapsedTimeMilliseconds = ((end - start).Milliseconds / 1000.0);
                    double elapsedTimeSeconds = (end - start).Seconds;
                    double totalElapsedTimeSeconds = elapsedTimeMilliseconds + elapsedTimeSeconds;
                    // Tracked whatever TrackOutputs says.
                    TrackData("", "benchmark: " + totalElapsedTimeSeconds.ToString() + " seconds", context);

                    // Reached only when nothing above threw; an exception jumps straight to the
                    // catch block and this call does not run.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), ic);                                                            
                }
                catch (Exception e)
                {
                    // The message is quoted, and when there is an inner exception its full
                    // ToString, stack trace included, is appended.
                    string error = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        error = error + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    TrackData("", error, context);
                    // When StopOnError is anything but Yes, the error is only tracked and the
                    // activity completes normally.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                }
            }
        }
    }
}
