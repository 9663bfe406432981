/*
 * Clones a VMware vApp given its ID, placing the copy under the same parent and VM folder as the
 * source, and outputs the new vApp's ID. Execute checks the inputs, resolves a host connection
 * through Utils.PersistanceConnectionCheck, fetches the source vApp view, builds a VAppCloneSpec
 * and starts CloneVApp_Task. If waiting is requested, it polls the task until it reaches success
 * or error. It then looks through the parent's resource pools for a vApp whose name matches and
 * sets Output from it. Exceptions are caught, tracked as a message, and rethrown only when
 * StopOnError is Yes.
 */
using System;
using System.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using VMware.Vim;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using System.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Clone VApp")]
    [CustomDescriptionAttribute("Creates a clone of a vApp")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(VMware6x.Designers.CloneVAppDesigner))]
    public sealed class CloneVApp : RALVIDORActivityBase
    {
        //Input Parameters
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters"), DisplayName("Connection"), Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// The value is trimmed and compared case-insensitively with "true"; any other text, such
        /// as "false" or "no", starts the clone without waiting for it.
        /// </summary>
        [DefaultValue("true")]
        [Category("Parameters"), DisplayName("Wait"), Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Wait { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters"), DisplayName("New vApp Name"), Description("Specify a Name for the new vApp")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> vAppName { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters"), DisplayName("vApp ID"), Description("Specify the ID of the vApp to be cloned or bind this parameter with the output parameter from Get vApp")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> vAppID { get; set; }

        [Category("Read-Only Output"), DisplayName("Output vApp id"), Description("Outputs the new vApp ID")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }


        public CloneVApp()
        {
            // Sets the runtime default to match the DefaultValue attribute, so an activity dropped
            // without editing Wait blocks until the clone finishes.
            Wait = "true"; // default setting
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled and the other flags are compared with the string form of YesNo.Yes; when
            // disabled, nothing runs and Output is never set.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var newVAppName = vAppName.Get(context);
                    if (string.IsNullOrWhiteSpace(newVAppName))
                    {
                        throw new Exception("The specified VirtualApp Name is invalid.");
                    }

                    // Unlike the name check, this uses IsNullOrEmpty, so an ID made only of spaces
                    // gets past this check and is passed on to GetView.
                    if (string.IsNullOrEmpty(vAppID.Get(context)))
                    {
                        throw new Exception("Please specify an existing VirtualApp to be cloned.");
                    }

                    VMwareSVC.Connect vmwareHostConn = null;

                    // check if there is a parameter passed
                    vmwareHostConn = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    var rootFolder = vmwareHostConn.sic.SearchIndex;

                    // The raw ID is wrapped in a reference typed "VirtualApp" so that GetView
                    // returns a view that can be cast to VirtualApp.
                    var vAppMor = new ManagedObjectReference();
                    vAppMor.Type = "VirtualApp";
                    vAppMor.Value = vAppID.Get(context);
                    var vApp = (VirtualApp)vmwareHostConn.client.GetView(vAppMor, null);  // get vApp

                    var vAppParentManagedObject = vApp.Parent;
                    var vAppParentFolder = vApp.ParentFolder;

                    // Reusing the source's Parent and ParentFolder places the clone beside the
                    // original in both the resource hierarchy and the VM folder tree.
                    VAppCloneSpec cloneSpec = new VAppCloneSpec();
                    cloneSpec.Location = vAppParentManagedObject;
                    cloneSpec.VmFolder = vAppParentFolder;

                    TrackData("", "Cloning process is starting...", context);

                    if (Wait.Get(context).Trim().ToLower() == "true")
                    {
                        var vAppCloneTask = vApp.CloneVApp_Task(newVAppName, vAppParentManagedObject, cloneSpec);

                        // wait to run the task
                        var taskInfoState = new TaskInfo();
                        // Seeding the state with running makes the loop poll at least once.
                        // Polling has no delay, and an error state ends the loop without throwing,
                        // so the "completed" message below is also tracked for a failed task.
                        taskInfoState.State = TaskInfoState.running;

                        while (taskInfoState.State != TaskInfoState.success && taskInfoState.State != TaskInfoState.error)
                        {
                            taskInfoState = VMwareSVC.getTaskInfo(vmwareHostConn, vAppCloneTask);
                        }
                    }
                    else
                    {
                        var vAppCloneTask = vApp.CloneVApp_Task(newVAppName, vAppParentManagedObject, cloneSpec);
                    }

                    TrackData("", "Cloning process completed.", context);

                    // get output vApp id
                    dynamic parent = vmwareHostConn.client.GetView(vAppParentManagedObject, null);

                    ManagedObjectReference[] resourcePools = parent.ResourcePool;

                    // For example, with children [ResourcePool, VirtualApp "Web", VirtualApp
                    // "web-clone"] and the name "Web-Clone", the third child matches
                    // case-insensitively. Its MoRef value becomes Output, and the first match ends
                    // the search. Without waiting, the clone may not exist yet, so no match is
                    // found.
                    for (int i = 0; i < resourcePools.Length; i++)
                    {
                        if (resourcePools[i].Type == "VirtualApp")
                        {
                            VirtualApp tempVAPP = (VirtualApp)vmwareHostConn.client.GetView(resourcePools[i], null);
                            if (tempVAPP.Name.ToLower() == newVAppName.ToLower())
                            {
                                Output.Set(context, tempVAPP.MoRef.Value);
                                break;
                            }
                        }
                    }

                    // Track the outputs if this feature is enabled
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // If no vApp matched, Output holds null and ToString throws, so control
                        // goes to the catch block instead of closing the connection.
                        TrackData("Output vApp id", Output.Get(context).ToString(), context);
                    }

                    Classes.Utils.CloseConnection(connection.Get(context), vmwareHostConn);
                }
                catch (Exception ex)  // error handling
                {
                    // The inner exception is added with its full ToString text, which includes its
                    // type and stack trace, not only its message.
                    var errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", errorMessage, context);
                    // When StopOnError is not Yes, the error is only tracked and the workflow
                    // continues with Output possibly unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }

            }
        }

    }
}
