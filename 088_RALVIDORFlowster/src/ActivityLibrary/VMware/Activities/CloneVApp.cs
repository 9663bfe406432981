/*
 * Clones an existing vApp under a new name, places the copy beside the source, and outputs the
 * copy's managed object ID. Execute first checks the name and the source ID and resolves the
 * connection. It then reads the source's parent and parentFolder to build the clone spec, starts
 * the clone task and, when Wait is true, polls the task's TaskInfo until it ends. Afterwards it
 * lists the parent's resource pools and picks the VirtualApp whose name matches. That search only
 * works because the clone was placed under the same parent. Failures are tracked and rethrown only
 * when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.ComponentModel;
using VimApi25;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    #region Attributies

    [DisplayName("Clone VApp")]
    [CustomDescription("Creates a clone of a vApp")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Machine")]
    [ShowInToolbox(false)]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [Designer(typeof(CloneVAppDesigner))]

    #endregion Attributies

    public sealed class CloneVApp : RALVIDORActivityBase
    {
        public CloneVApp()
        {
            // Assigns the literal "true" so a newly created activity waits for the clone task by
            // default, matching the DefaultValue below; Execute trims and lowercases the value, so
            // " TRUE " also counts as true.
            this.Wait = "true";
        }

        #region Parameters

        /// <summary>
        /// Takes the output of the Connect to host activity; Execute resolves it with
        /// PersistanceConnectionCheck and passes both the raw value and the resolved connection to
        /// CloseConnection at the end.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DefaultValue("")]
        [RequiredArgument]
        public InArgument<object> connection { get; set; }

        [Category("Parameters")]
        [DisplayName("Wait")]
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DefaultValue("true")]
        public InArgument<string> Wait { get; set; }

        [Category("Parameters")]
        [DisplayName("New vApp Name")]
        [Description("Specify a name for the new vApp")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DefaultValue("")]
        [RequiredArgument]
        public InArgument<string> vAppName { get; set; }

        /// <summary>
        /// Managed object ID of the source vApp; Execute rejects only null or empty values before
        /// using it.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("vApp ID")]
        [Description("Specify the ID of the vApp to be cloned or bind this parameter with the output parameter from Get vApp")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DefaultValue("")]
        [RequiredArgument]
        public InArgument<string> vAppID { get; set; }

        #endregion Parameters

        #region Output

        /// <summary>
        /// Set to the ID of the VirtualApp under the source's parent whose name matches vAppName;
        /// if no child matches, it is left unset.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output VM id")]
        [Description("Outputs the new virtual machine ID")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        #endregion Output

        protected override void Execute(NativeActivityContext context)
        {
            // With Enabled set to anything other than Yes, the whole body is skipped, so nothing
            // is cloned and Output is not set.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    DateTime start_time = DateTime.Now;

                    string name = vAppName.Get(context);

                    // Whitespace-only names are rejected here, while the ID check below rejects
                    // only null or empty strings.
                    if (string.IsNullOrWhiteSpace(name))
                    {
                        throw new Exception("The specified VirtualApp name is invalid.");
                    }

                    if (string.IsNullOrEmpty(vAppID.Get(context)))
                    {
                        throw new Exception("Please specify an existing VirtualApp to be cloned.");
                    }

                    VMwareSVC.Connect connection = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));

                    ManagedObjectReference rootFolder = new ManagedObjectReference();
                    ManagedObjectReference _searcher = connection.sic.searchIndex;

                    // The type string and the ID together identify the source vApp on the server;
                    // no search is done.
                    ManagedObjectReference _vAppDef = new ManagedObjectReference();
                    _vAppDef.type = "VirtualApp";
                    _vAppDef.Value = vAppID.Get(context);

                    // The clone is created under the source's own parent and VM folder, which
                    // makes it a sibling of the source; the name lookup after the task searches
                    // this same parent.
                    ManagedObjectReference parentObject = VMwareSVC.getObjectProperty(connection, _vAppDef, "parent") as ManagedObjectReference;
                    ManagedObjectReference vmFolder = VMwareSVC.getObjectProperty(connection, _vAppDef, "parentFolder") as ManagedObjectReference;

                    VAppCloneSpec cloneVAppSpec = new VAppCloneSpec();
                    cloneVAppSpec.location = parentObject;
                    cloneVAppSpec.vmFolder = vmFolder;

                    ManagedObjectReference _task;

                    TrackData("", "Cloning process is starting...", context);

                    // Both branches start the same task, but only the "true" branch polls it; any
                    // other value, such as "false" or "no", starts the task and moves on without
                    // waiting.
                    if (Wait.Get(context).Trim().ToLower() == "true")
                    {
                        _task = connection.service.CloneVApp_Task(_vAppDef, name, parentObject, cloneVAppSpec);
                        // Seeding the state as running makes the loop query the server at least
                        // once; the loop stops as soon as the task reports success or error.
                        TaskInfo taskInfo = new TaskInfo { state = TaskInfoState.running };
                        while (taskInfo.state != TaskInfoState.success && taskInfo.state != TaskInfoState.error)
                        {
                            taskInfo = VMwareSVC.getTaskInfo(connection, _task);
                        }
                    }
                    else
                    {
                        _task = connection.service.CloneVApp_Task(_vAppDef, name, parentObject, cloneVAppSpec);
                    }

                    TrackData("", "Cloning process completed.", context);

                    // Reads the parent's resourcePool children and takes the first VirtualApp
                    // whose name equals the new name ignoring case, e.g. "Web-Clone" matches
                    // "web-clone"; each VirtualApp candidate costs one extra property read.
                    ManagedObjectReference[] resourcePools = (ManagedObjectReference[])VMwareSVC.getObjectProperty(connection, parentObject, "resourcePool");

                    for (int i = 0; i < resourcePools.Length; i++)
                    {
                        if (resourcePools[i].type == "VirtualApp" && VMwareSVC.getProperties(connection, resourcePools[i], new string[] { "name" })[0].ToString().ToLower() == name.ToLower())
                        {
                            Output.Set(context, resourcePools[i].Value);
                            break;
                        }
                    }

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output VM id", Output.Get(context).ToString(), context);
                    }

                    DateTime end_time = DateTime.Now;

                    double benchmark = (end_time - start_time).Milliseconds / 1000.0 + (double)(end_time - start_time).Seconds;

                    // Reached only after every step above succeeded; the catch block does not call
                    // CloseConnection.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(this.connection.Get(context), connection);
                }
                catch (Exception ex)
                {
                    // The message includes the inner exception when there is one and is always
                    // tracked; it is rethrown as a new plain Exception only when StopOnError is
                    // Yes, otherwise the activity completes normally.
                    string exceptionMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        exceptionMessage = exceptionMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", exceptionMessage, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(exceptionMessage);
                    }
                }
            }
        }
    }
}
