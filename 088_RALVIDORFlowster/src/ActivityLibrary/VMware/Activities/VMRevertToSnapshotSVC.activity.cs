/*
 * Reverts a virtual machine through the VMware vSphere web service as a workflow activity. Execute
 * reuses the client that the Connection argument carries and builds a VirtualMachine reference
 * from the VM argument. It then resolves a HostSystem reference from either HostID or HostName and
 * issues the revert in one of two ways: a blocking call that polls until the task ends, or an
 * async call that does not wait. The two Suppress PowerOn strings chosen in the designer are
 * turned into booleans only at call time. Every failure lands in one catch block, which logs it
 * through TrackData and rethrows only when StopOnError is Yes.
 */
using System;

using System.ComponentModel;

using System.Activities;

using System.Activities.Presentation.PropertyEditing;

using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using VimApi25;
namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    /// <summary>
    /// Sealed workflow activity; Enabled, StopOnError and TrackData come from RALVIDORActivityBase
    /// and decide whether it runs and how a failure surfaces.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.refresh_16x16.png")]
    [DisplayName("VM Revert to Snapshot")]
    [CustomDescriptionAttribute("Reverts to Snapshot the specified virtual machine")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Machine")]
    [ShowInToolbox(false)]
    [Designer(typeof(VMRevertToSnapshotSVCDesigner))]
    public sealed class VMRevertToSnapshotSVC : RALVIDORActivityBase
    {
        /// <summary>
        /// Seeds defaults: Wait becomes a literal "true" argument through InArgument's implicit
        /// conversion from string, and both suppress flags start as "No", which Execute turns into
        /// false.
        /// </summary>
        public VMRevertToSnapshotSVC()
        {
            this.Wait = "true";

            //additional parameters
            supresPoweron = YesNoEditor.YesNo.No.ToString();
            supresPoweronSpecified = YesNoEditor.YesNo.No.ToString();
        }
        #region Activity Parameters
        #region Required Parameters

        /// <summary>
        /// Holds the session object produced by an earlier connect activity;
        /// Utils.PersistanceConnectionCheck turns it into the VMwareSVC.Connect used for every
        /// service call, and Utils.CloseConnection receives it again at the end.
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
        /// May be typed in or bound to another activity's output; getVMidFromCustomString extracts
        /// the id placed in the VirtualMachine reference, and a null or empty value raises the
        /// invalid-VM error.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine you want to revert to snapshot (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]

        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }

        #endregion
        #region Optional Properties

        /// <summary>
        /// Compared after trimming and lower-casing, so " True " blocks; any other text, "yes"
        /// included, takes the async branch.
        /// </summary>
        [DefaultValue("true")]
        [Category("Parameters")]
        [DisplayName("Wait")]
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
  
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Wait { get; set; }

        /// <summary>
        /// Stored as the YesNo name rather than a bool; only the exact text "Yes" becomes true in
        /// the revert call, so an empty or lower-case value behaves as No.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Suppress PowerOn")]
        [Description("If set to Yes, the virtual machine will not be powered on regardless of the power state when the current snapshot was created. Default to No")]
        [Browsable(true)]
        [Editor(typeof(YesNoEditor), typeof(PropertyValueEditor))]
        public string supresPoweron { get; set; }

        /// <summary>
        /// Converted the same exact-"Yes" way and passed as the last boolean of the revert call,
        /// next to the suppress value itself.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Suppress PowerOn Specified")]
        [Description("Suppress PowerOn Specified")]
        [Browsable(true)]
        [Editor(typeof(YesNoEditor), typeof(PropertyValueEditor))]
        public string supresPoweronSpecified { get; set; }

        //host or the parent object of the snapshot tree to revert to
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HostName")]
        [Description("Enter the host name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Location { get; set; }

        /// <summary>
        /// Takes precedence over HostName whenever it is non-empty: its text is used directly as a
        /// HostSystem id, with no lookup.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HostID")]
        [Description("Specify the ID of the host. If you enter a value for this parameter, the 'HostName' parameter is ignored")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LocationID { get; set; }

        #endregion
        #endregion
        #region Activity Output Parameters
        #endregion
        #region Activity Validation
        #endregion
        #region Activity Execution Code
        /// <summary>
        /// Runs only when Enabled is "Yes"; otherwise it returns without touching the connection.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    
                    // Resolves the connection argument into the live client; sc.sic.searchIndex
                    // and sc.service are both read from it below.
                    VMwareSVC.Connect sc = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    ManagedObjectReference hostnameRef = new ManagedObjectReference();

                    // The SearchIndex reference is used only by the FindByIp lookup in the
                    // HostName branch.
                    hostnameRef = sc.sic.searchIndex;

                    ManagedObjectReference VMRef = new ManagedObjectReference();
                    VMRef.type = "VirtualMachine";
                    VMRef.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));

                    // A null or empty VM aborts with the invalid-VM message before any host lookup
                    // or service call.
                    if ((VM.Get(context) == null) || (VM.Get(context) == String.Empty))
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }

                    
                    ManagedObjectReference hostRef = new ManagedObjectReference();
                    // HostID wins over HostName: a non-empty id is wrapped straight into a
                    // HostSystem reference.
                    if ((LocationID.Get(context) != null) && (LocationID.Get(context) != String.Empty))
                    { //if the hostID is specified
                        hostRef.type = "HostSystem";
                        hostRef.Value = LocationID.Get(context);
                    }
                    else
                    {
                        //else get it by name
                        if ((Location.Get(context) == null) || (Location.Get(context) == String.Empty))
                        {
                            // With neither HostID nor HostName there is nothing to look up, so the
                            // activity fails here.
                            throw new Exception("The specified location is invalid or it was not found.");
                        }
                        // Treats the HostName text as an IP address for the vSphere FindByIp
                        // search, with no datacenter restriction and vmSearch false so hosts
                        // rather than VMs are matched; an unmatched address returns null.
                        hostRef = sc.service.FindByIp(hostnameRef, null, Location.Get(context), false);
                    }

                    // Only the FindByIp branch can produce null, because the HostID branch always
                    // builds a reference.
                    if (hostRef == null)
                    {
                        TrackData("", "The specified location was not found", context);
                        throw new Exception("The specified location is invalid or it was not found.");
                    }
                    // For example, Wait = "TRUE " normalises to "true" and blocks, while Wait =
                    // "no" sends the async call instead.
                    if (Wait.Get(context).Trim().ToLower() == "true")
                    {
                        // Starts the revert task and keeps the returned task reference for
                        // polling; with both suppress strings at their default "No", the last two
                        // arguments are false, false.
                        ManagedObjectReference result = sc.service.RevertToSnapshot_Task(VMRef, hostRef, supresPoweron.Equals(YesNoEditor.YesNo.Yes.ToString()), supresPoweronSpecified.Equals(YesNoEditor.YesNo.Yes.ToString()));
                        TaskInfo info = new TaskInfo();
                        // Seeding the state as running makes the loop query the server at least
                        // once.
                        info.state = TaskInfoState.running;
                        // Re-reads the task info on each pass and exits only once the state is
                        // success or error; the final state is not examined afterwards.
                        while (info.state != TaskInfoState.success && info.state != TaskInfoState.error)
                        {
                            info = VMwareSVC.getTaskInfo(sc, result);
                        }
                    }
                    else
                    {
                        // Sends the same revert without waiting for a result; execution moves
                        // straight on to the close step.
                        sc.service.RevertToSnapshot_TaskAsync(VMRef, hostRef, supresPoweron.Equals(YesNoEditor.YesNo.Yes.ToString()), supresPoweronSpecified.Equals(YesNoEditor.YesNo.Yes.ToString()));

                    }

                    // Reached only when nothing above threw; an exception jumps to the catch block
                    // instead.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), sc);
                }
                catch (Exception exc)
                {
                    // Builds one message from the exception text and appends the inner exception's
                    // full ToString when there is one.
                    string error = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";
                    if ((exc.InnerException != null) && exc.InnerException.ToString().Length > 0)
                    {
                        error += "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
                    }

                    TrackData("", error, context);
                    // When StopOnError is anything but "Yes", the error is only tracked and the
                    // workflow carries on as if the activity had succeeded.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                }
            }

        }
        #endregion
    }
}
