/*
 * Reverts a virtual machine to its current snapshot, and when the host is given by name it looks
 * that host up inside a named datacenter. Execute first requires a datacenter name, then gets the
 * live connection, builds the VirtualMachine reference and settles the target host. HostID is used
 * directly; otherwise the datacenter path is resolved to a reference that scopes the host lookup.
 * After that it starts RevertToCurrentSnapshot_Task and, when Wait is "true", polls until the task
 * reports success or error. Errors are tracked and rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.ComponentModel;
using VMware.Vim;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.refresh_16x16.png")]
    [DisplayName("VM Revert to Current Snapshot from specified datacenter")]
    [CustomDescriptionAttribute("Reverts to Current Snapshot the specified virtual machine from the specified datacenter")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [ShowInToolbox(true)]
    [Designer(typeof(ActivityLibrary.VMware6x.Designers.VMRevertToCurrentSnapshotSVC_SpecificDatacenterDesigner))]
    public sealed class VMRevertToCurrentSnapshotSVC_SpecificDatacenter : RALVIDORActivityBase
    {
        #region ConsctructorsAndDestructors

        //Constructors 
        public VMRevertToCurrentSnapshotSVC_SpecificDatacenter()
        : base()
        {
            // The string converts to a constant InArgument. With this default, Execute waits for
            // the revert task unless the workflow supplies another value.
            Wait = "true";
            // Stored as the enum member's name, so the default "No" leaves power-on to the server.
            supresPoweron = YesNoEditor.YesNo.No.ToString();
        }
        #endregion //ConsctructorsAndDestructors

        #region Properties
        //Workflow html design editable properties are added here
        #region Connection
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<Object> connection
        {
            // Execute resolves this object through Utils.PersistanceConnectionCheck, and later
            // hands it back with the resolved connection to Utils.CloseConnection.
            get;
            set;
        }

        #endregion
        #region vm
        /// <summary>
        /// Required. Execute rejects null or empty text, then maps the value through
        /// VMwareSVC.getVMidFromCustomString to get the managed object ID.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine you want to revert to current snapshot(Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VM
        {
            get;
            set;
        }
        #endregion
     
        #region Datacentername
        /// <summary>
        /// Checked before anything else in Execute, even when HostID is given. It is used as a path
        /// for VMwareSVC.findManagedObjectReferenceByPath only when the host is looked up by name.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("DatacenterName")]
        [Description("Specify the Datacenter where the host is present")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> DatacenterName
        {
            get;
            set;
        }
        #endregion
        #region wait
        /// <summary>
        /// Waiting happens only when the trimmed, lower-cased value equals "true". Any other text
        /// starts the task and returns at once.
        /// </summary>
        [DefaultValue("true")]
        [Category("Parameters")]
        [DisplayName("Wait")]
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Wait
        {
            get;
            set;
        }
        #endregion
        #region supresPoweron
        /// <summary>
        /// The match against "Yes" is exact and case-sensitive. The value is fixed at design time
        /// because this is not an InArgument.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Suppress PowerOn")]
        [Description("If set to Yes, the virtual machine will not be powered on regardless of the power state when the current snapshot was created. Default to No")]
        [Browsable(true)]
        [Editor(typeof(YesNoEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string supresPoweron { get; set; }
        #endregion
        #region HostName
        /// <summary>
        /// Used only when HostID is null or empty, and looked up only within the datacenter named
        /// by DatacenterName.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HostName")]
        [Description("Enter the host Name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Location
        {
            get;
            set;
        }
        #endregion
        #region HostID
        /// <summary>
        /// A non-empty value is used as the HostSystem ID as is. DatacenterName is then validated
        /// but not used for the lookup.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HostID")]
        [Description("Specify the ID of the host. If you enter a value for this parameter, the 'HostName' parameter is ignored")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> LocationID
        {
            get;
            set;
        }
        #endregion

        #endregion //Properties

        #region Methods
        /// <summary>
        /// Cache activity metadata 
        /// </summary>
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            // Adds no metadata of its own beyond the base class.
            base.CacheMetadata(metadata);         
        }


        /// <summary>
        /// Executes the activity 
        /// </summary>	
        protected override void Execute(NativeActivityContext context)
        {
            // Anything other than the "Yes" name makes the activity skip all work silently.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Validating the datacenter first means a missing name fails before the
                    // connection is even resolved.
                    string Datacenter = DatacenterName.Get(context);
                    if (string.IsNullOrEmpty(Datacenter))
                    {
                        throw new Exception("The specified Datacenter is invalid.");
                    }
                    // The VM check comes after the connection is resolved, so a bad connection is
                    // reported ahead of a missing VM.
                    VMwareSVC.Connect c = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    if (string.IsNullOrEmpty(VM.Get(context)))
                    {
                        throw new Exception("The specified Virtual Machine is invalid."); ;
                    }
                    // Builds a VirtualMachine reference from the mapped ID and fetches its view,
                    // so the revert task can be invoked on it.
                    ManagedObjectReference mor = new ManagedObjectReference();
                    mor.Type = "VirtualMachine";
                    mor.Value=VMwareSVC.getVMidFromCustomString(VM.Get(context));
                    VirtualMachine vm = (VirtualMachine)c.client.GetView(mor, null);
                    ManagedObjectReference hs = new ManagedObjectReference();
                    // HostID has priority. If it is set, the datacenter path lookup below is
                    // skipped entirely.
                    if (LocationID.Get(context) != null && LocationID.Get(context) != string.Empty)
                    {
                        hs.Type = "HostSystem";
                        hs.Value = LocationID.Get(context);
                    }
                    else
                    {
                        if (Location.Get(context) != null && Location.Get(context) != string.Empty)
                        {
                            // The datacenter path is turned into a managed object reference, and
                            // that reference bounds the host-name search on the next line. Only
                            // the MoRef of the host found is kept.
                            ManagedObjectReference dcmr = VMwareSVC.findManagedObjectReferenceByPath(c.client, Datacenter);
                            hs = VMWareRepo.getHostSystemFromName(c, Location.Get(context),dcmr).MoRef;
                        }
                        else
                        {
                            // With no host by ID or name the activity fails and no revert is
                            // started.
                            throw new Exception("The specified location is invalid or it was not found.");
                        }
                    }
                    // Tracks a short "not found" entry first. The catch then tracks the full
                    // message as well.
                    if (hs == null)
                    {
                        TrackData("", "The specified location was not found", context);
                        throw new Exception("The specified location is invalid or it was not found.");
                    }
                    // Example: Wait " True" passes the test; "false", "no" or "" do not, and the
                    // task is fired without waiting.
                    if (Wait.Get(context).Trim().ToLower() == "true")
                    {
                        // The second argument is true only when supresPoweron is exactly "Yes".
                        ManagedObjectReference task = vm.RevertToCurrentSnapshot_Task(hs,supresPoweron.Equals(YesNoEditor.YesNo.Yes.ToString()));
                        // Seeding the state as running forces at least one call to getTaskInfo.
                        // The loop keeps polling while the task is queued or running.
                        TaskInfo ti = new TaskInfo();
                        ti.State = TaskInfoState.running;
                        while (ti.State != TaskInfoState.error && ti.State != TaskInfoState.success) //Checks whether job is over
                        {
                            ti = VMwareSVC.getTaskInfo(c, task);
                        }
                    }
                    else
                    {
                        // The task reference is not kept, so nothing follows up on this revert
                        // after Execute returns.
                        vm.RevertToCurrentSnapshot_Task(hs, supresPoweron.Equals(YesNoEditor.YesNo.Yes.ToString()));
                    }

                    // Runs only on the success path, after the task was started or has finished.
                    Classes.Utils.CloseConnection(connection.Get(context), c);
                }
                catch (Exception ex)
                {
                    // Wraps the message in quotes after a fixed prefix. For example, "Task failed"
                    // becomes: An error has occurred. The error is "Task failed".
                    string executionDescription = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // Adds the inner exception's ToString text, with its type and stack trace, on
                    // a separate line.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        executionDescription += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    // The error is always recorded in tracking, even when the workflow is allowed
                    // to continue.
                    TrackData("", executionDescription, context);

                    // Only the "Yes" name stops the workflow. The new exception holds the combined
                    // text and not the original exception object.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(executionDescription);
                }
            }
        }
        #endregion

    }
}
