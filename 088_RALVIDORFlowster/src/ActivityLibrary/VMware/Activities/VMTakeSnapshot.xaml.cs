using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Web.Services.Protocols;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    /// <summary>
    /// Workflow activity that takes a named snapshot of one virtual machine, optionally with memory
    /// and quiesced disks. It is hidden from the toolbox and reached only through its activity tree
    /// path.
    /// </summary>
    [System.ComponentModel.Designer(typeof(VMTakeSnapshotSVCDesigner))]
    [System.ComponentModel.DisplayName("VM Take Snapshot")]
    [CustomDescriptionAttribute("Takes a snapshot of the specified virtual machine")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.snapshot_16x16.png")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Machine")]
    [ShowInToolboxAttribute(false)]
    public sealed class VMTakeSnapshotSVC : RALVIDORActivityBase
    {
        /// <summary>
        /// Memory and quiesce start as "false" and Wait as "true". With these defaults the flag
        /// parsing below always gets text, and a new activity waits for the host task.
        /// </summary>
        public VMTakeSnapshotSVC()
            : base()
        {
            memory = "false";
            quiesce = "false";
			Wait = "true";
        }
		
        /**<ApiDocField DataType="Object" Name="connection">
              <Description>
                <Tag>VMware Host connection. The Output from Connect to host activity should be used as Input here</Tag>
              </Description>
              <Values>
                <Value>Connection object or String variable</Value>
              </Values>
            </ApiDocField>
        */
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [System.ComponentModel.Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }
        /**<ApiDocField DataType="String" Name="VM">
               <Description>
                 <Tag>Specify the virtual machine you want to take snapshot of (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)</Tag>
               </Description>
             </ApiDocField>
        */
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine you want to take snapshot of (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [System.ComponentModel.Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> VM { get; set; }
        /**<ApiDocField DataType="String" Name="Wait" optional="true">
               <Description>
                 <Tag>If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity</Tag>
               </Description>
               <Values>
                 <Value>boolean</Value>
               </Values>
             </ApiDocField>
        */
        [DefaultValue("true")]
        [Category("Parameters")]
        [DisplayName("Wait")]
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [System.ComponentModel.Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Wait { get; set; }
        /**<ApiDocField DataType="String" Name="snapName">
              <Description>
                <Tag>Enter Snapshot name</Tag>
              </Description>
            </ApiDocField>
        */
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Snapshot Name")]
        [Description("Enter Snapshot name")]
        [System.ComponentModel.Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> snapName { get; set; }
        /**<ApiDocField DataType="String" Name="memory">
                      <Description>
                        <Tag>If set to True and if the virtual machine is currently powered on, the virtual machine's memory state is preserved with the snapshot</Tag>
                      </Description>
                    </ApiDocField>
        */
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Memory")]
        [Description("If set to True and if the virtual machine is currently powered on, the virtual machine's memory state is preserved with the snapshot")]
        [System.ComponentModel.Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> memory { get; set; }
        /**<ApiDocField DataType="String" Name="quiesce">
                      <Description>
                        <Tag>If Quiesce is set to True and the virtual machine is powered on when the snapshot is taken, VMware Tools is used to quiesce the file system in the virtual machine. This assures that a disk snapshot represents a consistent state of the guest file systems. If the virutal machine is powered off or VMware Tools are not available, the quiesce flag is ignored</Tag>
                      </Description>
                    </ApiDocField>
        */
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Quiesce")]
        [Description("If Quiesce is set to True and the virtual machine is powered on when the snapshot is taken, VMware Tools is used to quiesce the file system in the virtual machine. This assures that a disk snapshot represents a consistent state of the guest file systems. If the virutal machine is powered off or VMware Tools are not available, the quiesce flag is ignored")]
        [System.ComponentModel.Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> quiesce { get; set; }
        /**<ApiDocField DataType="String" Name="snapDesc">
              <Description>
                <Tag>Enter Snapshot description</Tag>
              </Description>
            </ApiDocField>
        */
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Snapshot Description")]
        [Description("Enter Snapshot description")]
        [System.ComponentModel.Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> snapDesc { get; set; }

		#region Execute
		protected override void Execute(NativeActivityContext context)
        {
            // A disabled activity returns at once: no connection is resolved, no snapshot is
            // requested and nothing is tracked.
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
            {
                return;
            }
            else
            {
                try
                {
                    DateTime crDateTimeStart = DateTime.Now;
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.VMwareSVC.Connect connection = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));
                    VimApi25.ManagedObjectReference PropCol = new VimApi25.ManagedObjectReference();
                    VimApi25.ManagedObjectReference svcRef = connection.sic.searchIndex;
                    VimApi25.ManagedObjectReference VM = new VimApi25.ManagedObjectReference();
                    VM.type = "VirtualMachine";
                    VM.Value = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.VMwareSVC.getVMidFromCustomString(this.VM.Get(context));
                    // Null or empty input is rejected with a fixed message before any snapshot
                    // request. A value made only of spaces passes this check.
                    if ((this.VM.Get(context) == null) || (this.VM.Get(context) == String.Empty))
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }
                    // Only "true" selects waiting, in any letter case and with surrounding spaces
                    // ignored. Any other value sends the request and moves on.
                    if (Wait.Get(context).Trim().ToLower() == "true")
                    {
                        // Memory and quiesce each become true only when their text is "true" after
                        // lowering case and trimming. "yes", "1" or an empty string all give
                        // false. A null value for either throws here, before the request is sent,
                        // and is reported through the catch block. The name and description are
                        // passed unchanged, and the description may be empty.
                        VimApi25.ManagedObjectReference taskMOR = connection.service.CreateSnapshot_Task(VM, snapName.Get(context), snapDesc.Get(context), memory.Get(context).ToLower().Trim().Equals("true"), quiesce.Get(context).ToLower().Trim().Equals("true"));
                        VimApi25.TaskInfo taskInfo = new VimApi25.TaskInfo();
                        // Seeding the state with running means the loop queries the host at least
                        // once before it tests the state.
                        taskInfo.state = VimApi25.TaskInfoState.running;
                        while ((taskInfo.state != VimApi25.TaskInfoState.success) && (taskInfo.state != VimApi25.TaskInfoState.error))
                        {
                            taskInfo = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.VMwareSVC.getTaskInfo(connection, taskMOR);
                        }
                        // The loop ends on either success or error. Only an error object on the
                        // finished task becomes an exception, and it carries the host's localized
                        // text.
                        if (taskInfo.error != null)
                        {
                            throw new Exception(taskInfo.error.localizedMessage);
                        }
                    }
                    else
                    {
                        // Uses the same argument parsing as the waiting path, so a flag means the
                        // same thing in both modes. The snapshot request is only sent, and its
                        // outcome is not observed here.
                        connection.service.CreateSnapshot_TaskAsync(VM, snapName.Get(context), snapDesc.Get(context), memory.Get(context).ToLower().Trim().Equals("true"), quiesce.Get(context).ToLower().Trim().Equals("true"));
                    }
                    DateTime crDateTimeEnd = DateTime.Now;
                    double crdtMiliiseconds = (crDateTimeEnd - crDateTimeStart).Milliseconds / 1000.0;
                    int crdtSeconds = (crDateTimeEnd - crDateTimeStart).Seconds;
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(this.connection.Get(context), connection);
                }
                catch (System.Exception ex)
                {
                    // The original message is wrapped in quotes. Inner exception details,
                    // including their stack trace, are added on a new line.
                    String exMessages = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        exMessages += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // Every caught error is recorded, whether or not the workflow stops.
                    base.TrackData("", exMessages, context);
                    // Unless StopOnError is Yes, the error is absorbed and the workflow continues.
                    // A rethrown exception keeps only the composed text, not the original
                    // exception type.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new System.Exception(exMessages);
                    }
                }
            }
        }
        #endregion
    }
}
