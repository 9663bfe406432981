/*
 * Reverts one virtual machine to its current snapshot, optionally naming the host it should run on
 * afterwards. Execute builds the VirtualMachine reference and then fixes a host reference, either
 * directly from LocationID or by looking up the Location text through the search index's FindByIp.
 * The revert is then started as a polled task or sent asynchronously, depending on Wait. Two
 * Yes/No strings become the suppress-power-on flags sent with the request. Errors follow the
 * shared pattern: they are tracked, and rethrown only when StopOnError matches YesNo value 0.
 */
using System;
using System.Linq;

using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.Windows;
using System.Windows.Controls;

using VimApi25;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using System.Web.Services;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    /// <summary>
    /// The attributes name the designer class used for editing, and ShowInToolbox(false) hides the
    /// activity from the toolbox.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.refresh_16x16.png")]
    [DisplayName("VM Revert to Current Snapshot")]
    [CustomDescription("Reverts to Current Snapshot the specified virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Machine")]
    [ShowInToolbox(false)]
    [global::System.ComponentModel.Designer(typeof(VMRevertToCurrentSnapshotSVCDesigner))]
    public sealed class VMRevertToCurrentSnapshotSVC : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        /// <summary>
        /// Used for setting the defaults of the parameters
        /// </summary>
        public VMRevertToCurrentSnapshotSVC()
        {
            // Blocking is the default through the implicit string-to-InArgument conversion.
            Wait = "true";                //Set this as default
            // Both power-on flags default to the string form of YesNo value 1. Since only YesNo
            // value 0 turns a flag on in Execute, a new activity sends both flags as false.
            supresPoweronSpecified = ((RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo)1).ToString();
            supresPoweron = ((RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo)1).ToString();
        }

        /// <summary>
        /// VMware Host connection. The Output from "Connect to host" activity should be used as Input here
        /// </summary>
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [DefaultValue("")]
        [RequiredArgument]
        [CategoryAttribute("Parameters")]
        [DisplayName("Connection")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Specify the virtual machine you want to revert to current snapshot(Enter the ID of the virtual machine or bind this parameter with the output parameter from "Get VM" activity)
        /// </summary>
        [Description("Specify the virtual machine you want to revert to current snapshot(Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [DefaultValue("")]
        [RequiredArgument]
        [CategoryAttribute("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }

        /// <summary>
        /// If set to "true", the activity waits for the task execution to complete before moving to the next activity
        /// </summary>
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [DefaultValue("true")]
        [CategoryAttribute("Parameters")]
        [DisplayName("Wait")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Wait { get; set; }

        
        /// <summary>
        /// Plain string properties rather than InArguments, so their values are fixed at design
        /// time and cannot be bound to workflow data.
        /// </summary>
        [Description("If set to Yes, the virtual machine will not be powered on regardless of the power state when the current snapshot was created. Default to No")]
        [DefaultValue("")]
        [CategoryAttribute("Parameters")]
        [DisplayName("Suppress PowerOn")]
        [Browsable(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string supresPoweron { get; set; }

        /// <summary>
        /// Compared in Execute just like supresPoweron and sent as the matching Specified flag of
        /// the request. In .NET web service proxies, a Specified flag controls whether the optional
        /// value is serialized at all.
        /// </summary>
        [Description("Suppress PowerOn Specified")]
        [DefaultValue("")]
        [CategoryAttribute("Parameters")]
        [DisplayName("Suppress PowerOn Specified")]
        [Browsable(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string supresPoweronSpecified { get; set; }

        /// <summary>
        /// Used only when LocationID is null or empty. Its text is passed to FindByIp as the IP
        /// argument.
        /// </summary>
        [Description("Enter the host name")]
        [DefaultValue("")]
        [CategoryAttribute("Parameters")]
        [DisplayName("HostName")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Location { get; set; }

        /// <summary>
        /// Any non-empty value here is used directly as a HostSystem ID, with no lookup or
        /// existence check against the server.
        /// </summary>
        [Description("Specify the ID of the host. If you enter a value for this parameter, the 'HostName' parameter is ignored")]
        [DefaultValue("")]
        [CategoryAttribute("Parameters")]
        [DisplayName("HostID")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> LocationID { get; set; }

        /// <summary>
        /// Adds nothing of its own, so argument registration is exactly what the base class
        /// provides.
        /// </summary>
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
        }

        /// <summary>
        /// The steps run in a fixed order inside one try: connection, VM reference, VM check, host
        /// resolution, revert, close. A failure at any step skips the rest.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Only an Enabled value equal to the string form of YesNo value 0 lets the activity
            // run. Otherwise Execute returns without sending anything.
            if (this.Enabled == ((RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo)0).ToString())
            {
                
                try
                {
                    // The live connection obtained here serves the host lookup and the revert
                    // call, and is handed back to CloseConnection at the end.
                    VMwareSVC.Connect myConnection = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    ManagedObjectReference morhost = new ManagedObjectReference();

                    // The search index reference is the target object for the FindByIp lookup
                    // below.
                    morhost = myConnection.sic.searchIndex;

                    ManagedObjectReference virtMachine = new ManagedObjectReference();
                    virtMachine.type = "VirtualMachine";
                    // The ID is derived from the VM text before that text is checked for null or
                    // empty.
                    virtMachine.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));

                    ///
                    ///Some checks
                    ///
                    if (VM.Get(context) == null || VM.Get(context) == string.Empty)
                    {
                        // An empty VM value stops the activity before any host lookup or revert
                        // request.
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }

                    // Starts as an empty reference. Which branch below fills it decides whether
                    // the server is queried for the host.
                    ManagedObjectReference host = new ManagedObjectReference();
                    //We have Location ID
                    if (LocationID.Get(context) != null && LocationID.Get(context) != string.Empty)
                    {
                        // A given LocationID wins outright. For example, LocationID "host-12" with
                        // any HostName yields a HostSystem reference with Value "host-12".
                        host.type = "HostSystem";
                        host.Value = LocationID.Get(context);
                    }
                    else //We have Location info
                    {
                        if (Location.Get(context) == null || Location.Get(context) == string.Empty)
                        {
                            // With neither LocationID nor Location given, the activity fails
                            // instead of sending the revert without a host.
                            throw new Exception("The specified location is invalid or it was not found.");
                        }

                        // A null datacenter leaves the search unscoped, and false asks for a host
                        // rather than a virtual machine. An unmatched address returns null.
                        host = myConnection.service.FindByIp(morhost, null, Location.Get(context), false);
                    }
                    // Only the FindByIp branch can produce null here, because the LocationID
                    // branch always assigns a fresh reference.
                    if (host == null)
                    {
                        // This message is tracked here, and the catch tracks the thrown exception
                        // again, so a missing host produces two entries.
                        TrackData("", "The specified location was not found", context);
                        throw new Exception("The specified location is invalid or it was not found.");
                    }

                    // The comparison ignores case and surrounding spaces. Any value other than
                    // "true" sends the revert asynchronously.
                    if (Wait.Get(context).Trim().ToLower() == "true")
                    {
                        // Each flag is true only when its string equals YesNo value 0. With the
                        // constructor defaults, both are false.
                        ManagedObjectReference moref = myConnection.service.RevertToCurrentSnapshot_Task(virtMachine, host,
                            supresPoweron.Equals(((RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo)0).ToString()),
                            supresPoweronSpecified.Equals(((RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo)0).ToString()));
                        TaskInfo info = new TaskInfo();

                        // Seeding the state as running forces at least one status query.
                        info.state = TaskInfoState.running;
                        // Polls with no delay until the task reports success or error. The final
                        // TaskInfo is not examined afterwards, so a task that ends in error raises
                        // no exception here.
                        while ((info.state != TaskInfoState.success) && (info.state != TaskInfoState.error))
                        {
                            info = VMwareSVC.getTaskInfo(myConnection, moref);
                        }
                    }
                    else
                    {
                        // Sends the same request without waiting. No task reference is kept, so
                        // the outcome is unknown when the activity completes.
                        myConnection.service.RevertToCurrentSnapshot_TaskAsync(virtMachine, host,
                            supresPoweron.Equals(((RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo)0).ToString()),
                            supresPoweronSpecified.Equals(((RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo)0).ToString()));
                    }

                    // Runs only when nothing above threw, since any exception jumps to the catch
                    // first.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), myConnection);
                }
                catch (Exception ex)
                {
                    //Add Debug Message
                    string je = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The inner exception's complete text is added only when one exists and is not
                    // empty.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        je = je + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // Every failure is tracked before the decision whether to stop.
                    TrackData("", je, context);

                    //Check to Stop
                    if (this.StopOnError == ((RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo)0).ToString())
                    {
                        // Rethrown only when StopOnError matches YesNo value 0. Otherwise the
                        // workflow continues as though the revert succeeded.
                        throw new Exception(je);
                    }
                }
            }
        }
    }
}
