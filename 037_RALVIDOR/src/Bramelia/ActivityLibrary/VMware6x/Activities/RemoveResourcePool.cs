/*
 * Deletes one resource pool by ID and reports whether the server-side task ended in success.
 * Execute resolves the connection, rejects a missing ID, and starts Destroy_Task on the pool view.
 * It polls VMwareSVC.getTaskInfo until the task reaches success or error, then sets OutputStatus,
 * optionally tracks it, and closes the connection. Exceptions are tracked and are rethrown only
 * when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using VMware.Vim;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    [DisplayName("Remove Resource Pool")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [CustomDescription("Removes the specified Resource Pool")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Resource Pool")]
    [ShowInToolbox(true)]
    [Designer(typeof(VMRemoveResourcePoolDesigner))]
    public sealed class RemoveResourcePool : RALVIDORActivityBase
    {
        public RemoveResourcePool()
            : base()
        {
        }

        #region connection
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        public InArgument<Object> connection
        { get; set; }
        #endregion

        #region ResourcePoolID

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Resource Pool ID")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Description("Specify the ID of the Resource Pool or bind this parameter with the output parameter from Get Resource Pool activity ")]
        [Browsable(true)]
        public InArgument<String> ResourcePoolID
        { get; set; }

        #endregion

        /// <summary>
        /// False means the task finished in the error state. If an exception occurs before this is
        /// set, the value is not assigned at all.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [Description("Outputs True if the operation succeeded otherwise False")]
        public OutArgument<Boolean> OutputStatus
        { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == (YesNoEditor.YesNo.Yes).ToString())
            {
                try
                {
                    Boolean returnvalue = false;
                    VMwareSVC.Connect con = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    // Null and empty IDs are rejected before any view is requested, but after the
                    // connection has been resolved.
                    if ((ResourcePoolID.Get(context)) == null || (ResourcePoolID.Get(context)) == String.Empty)
                    {
                        throw (new Exception("The specified Resource Pool ID is invalid."));

                    }

                    ManagedObjectReference rp = new ManagedObjectReference();
                    rp.Type = "ResourcePool";
                    rp.Value = ResourcePoolID.Get(context);

                    // Destroy_Task returns a task reference at once, and the deletion itself
                    // proceeds on the server. It is reached through the ManagedEntity cast, so it
                    // removes the pool as an inventory entity.
                    ManagedObjectReference task = ((ManagedEntity)((ResourcePool)con.client.GetView(rp, null))).Destroy_Task();

                    // The TaskInfo is seeded as running so that the loop runs at least once.
                    TaskInfo info = new TaskInfo();
                    info.State = TaskInfoState.running;
                    // Calls getTaskInfo back to back, with no pause, until the state is success or
                    // error. Queued and running states keep the loop going.
                    while ((info.State != TaskInfoState.success) && (info.State != TaskInfoState.error))
                    {
                        info = VMwareSVC.getTaskInfo(con, task);
                    }
                    // An error state does not throw. It only leaves returnvalue false.
                    if (info.State == TaskInfoState.success)
                    {
                        returnvalue = true;
                    };
                    OutputStatus.Set(context, returnvalue);
                    if (TrackOutputs == (YesNoEditor.YesNo.Yes).ToString())
                    {
                        // Reads back the value just set, so the tracked text is "True" or "False".
                        TrackData("OutputStatus", OutputStatus.Get(context).ToString(), context);
                    }

                    // Runs only when every earlier step in the try block has succeeded.
                    Classes.Utils.CloseConnection(connection.Get(context), con);
                }

                #region Error handling

                catch (Exception e)
                {
                    String errorMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                        errorMessage = errorMessage + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    TrackData("", errorMessage, context);
                    if (StopOnError == (YesNoEditor.YesNo.Yes).ToString())
                        throw (new Exception(errorMessage));
                }

                #endregion


            }
        }
    }
}
