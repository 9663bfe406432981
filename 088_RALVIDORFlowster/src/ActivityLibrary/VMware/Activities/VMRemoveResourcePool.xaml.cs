/*
 * Deletes a VMware resource pool from a workflow. Execute resolves the bound connection, rejects
 * an empty pool ID, builds a ResourcePool reference and calls Destroy_Task, then polls the task
 * until it reports success or error. OutputStatus is true only on success; it is tracked when
 * TrackOutputs is Yes, and the connection then goes back through Utils.CloseConnection. Errors,
 * including the empty-ID check, are caught and tracked, and are rethrown wrapped in a new
 * exception only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using VimApi25;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    [DisplayName("Remove Resource Pool")]
    [Designer(typeof(VMRemoveResourcePoolDesigner))]
    [CustomDescription("Removes the specified Resource Pool")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Resource Pool")]
    [ShowInToolbox(false)]
    public sealed class RemoveResourcePool : RALVIDORActivityBase
    {
        public RemoveResourcePool()
        {
        }

        /// <summary>
        /// Resolved through Utils.PersistanceConnectionCheck before use and handed to
        /// Utils.CloseConnection afterwards.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [DisplayName("Connection")]
        [Category("Parameters")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Used verbatim as the reference value, with no conversion step.
        /// </summary>
        [Browsable(true)]
        [ShowDropDown(true)]
        [RequiredArgument]
        [DefaultValue("")]
        [DisplayName("Resource Pool ID")]
        [Category("Parameters")]
        [Description("Specify the ID of the Resource Pool or bind this parameter with the output parameter from Get Resource Pool activity ")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ResourcePoolID { get; set; }

        #region "Output properties"
        /// <summary>
        /// The only output of this activity; a failed task gives false here, with no message
        /// output.
        /// </summary>
        [DisplayName("Output Status")]
        [Category("Read-Only Output")]
        [Description("Outputs True if the operation succeeded otherwise False")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<bool> OutputStatus { get; set; }
        #endregion
        protected override void Execute(NativeActivityContext context)
        {
            // Disabled activities skip everything, leaving OutputStatus unset.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    bool resultOut = false;

                    VMwareSVC.Connect connObj = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    // Checked before the reference is built, so a null or empty ID never reaches
                    // Destroy_Task.
                    if (ResourcePoolID.Get(context) == null || ResourcePoolID.Get(context) == string.Empty)
                    {
                        throw (new Exception("The specified Resource Pool ID is invalid."));
                    }

                    ManagedObjectReference resourcePool = new ManagedObjectReference();
                    // The type "ResourcePool" tells the server how to resolve the ID.
                    resourcePool.type = "ResourcePool";
                    resourcePool.Value = ResourcePoolID.Get(context);


                    // Starts the deletion and returns a task reference; the pool is gone only once
                    // the task succeeds.
                    ManagedObjectReference task = connObj.service.Destroy_Task(resourcePool);

                    // Primed as running so the loop fetches task info at least once, repeating
                    // until the state is error or success.
                    TaskInfo ti = new TaskInfo();
                    ti.state = TaskInfoState.running;
                    while (ti.state != TaskInfoState.error && ti.state != TaskInfoState.success)
                    {
                        ti = VMwareSVC.getTaskInfo(connObj, task);
                    }


                    // Any final state other than success keeps resultOut false.
                    if (ti.state == TaskInfoState.success)
                    {
                        resultOut = true;
                    }

                    // Outputs

                    OutputStatus.Set(context, resultOut);



                    // Reads back the value just set, so it must follow the Set call.
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("OutputStatus", OutputStatus.Get(context).ToString(), context);
                    }

                    // Receives both the original argument and the resolved connection.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), connObj);

                }
                catch (Exception ex)
                {
                    // Combines the exception message with the full ToString text of the inner
                    // exception, when one exists.
                    String errmsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                    {
                        errmsg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", errmsg, context);
                    // Without StopOnError set to Yes, the failure is only tracked and the activity
                    // completes normally.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw (new Exception(errmsg));
                    }
                }
            }
        }
    }
}
