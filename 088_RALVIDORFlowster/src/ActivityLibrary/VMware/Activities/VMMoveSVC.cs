/*
 * Moves one virtual machine into a vSphere folder as a workflow step, using the VimApi25 service
 * proxy held by a VMwareSVC.Connect. When Enabled is Yes, Execute does the following in order. It
 * resolves the connection argument into that connection object and builds a VirtualMachine
 * reference from the VM argument. It then gets the target folder either straight from
 * DestinationID or by looking up the Destination inventory path through the search index. Wait
 * decides whether the move task is polled until it reaches success or error, or only started
 * through the proxy's async method. Elapsed time is tracked before the connection goes to
 * Utils.CloseConnection, and any exception becomes a tracked message that fails the workflow only
 * when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;


namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    /// <summary>
    /// Workflow activity with its own designer, placed under the VMware Virtual Machine tree path;
    /// all server work happens in Execute and is skipped entirely unless Enabled is Yes.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.folder_16x16.png")]
    [DisplayName("VM Move")]
    [CustomDescription("Moves the specified virtual machine to the selected destination")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Machine")]
    [ShowInToolbox(false)]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.VMware.Designers.VMMoveSVCDesigner))]
    public sealed class VMMoveSVC : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        public VMMoveSVC()
            : base()
        {
            // Uses InArgument's implicit conversion from string, so a new instance waits for the
            // move unless the workflow sets Wait to something else.
            this.Wait = "true";
        }



        /// <summary>
        /// Required; Utils.PersistanceConnectionCheck resolves this value at the start of Execute,
        /// and the same value is handed back to Utils.CloseConnection at the end.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }



        /// <summary>
        /// Passed through VMwareSVC.getVMidFromCustomString to get the id stored in the
        /// VirtualMachine reference; a null or empty value makes Execute throw.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine you want to move(Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }



        /// <summary>
        /// Compared to "true" after Trim and ToLower, so " True " waits and any other text, such as
        /// "yes", takes the non-waiting branch.
        /// </summary>
        [DefaultValue("true")]
        [Category("Parameters")]
        [DisplayName("Wait")]
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Wait { get; set; }



        /// <summary>
        /// Inventory path handed to FindByInventoryPath, for example "root/folder/subfolder"; read
        /// only when DestinationID is null or empty.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Destination")]
        [Description("Enter destination folder where you want to move the VM. For example: root/folder/subfolder")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Destination { get; set; }



        /// <summary>
        /// When non-empty, used as-is as the id of a Folder reference with no server lookup, so a
        /// wrong id only shows up when the move call itself fails.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Destination ID")]
        [Description("Specify the ID of the folder where you want to move the VM. If you enter a value for this parameter, the 'Destination' parameter is ignored")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> DestinationID { get; set; }



        protected override void Execute(System.Activities.NativeActivityContext context)
        {
            // Compares Enabled with the string form of YesNo.Yes; for any other value Execute
            // returns without contacting the server or tracking anything.
            if (this.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString() == true)
            {
                try
                {
                    // Start time for the benchmark that is tracked after the move request.
                    DateTime t0 = DateTime.Now;


                    //*get settings
                    VMwareSVC.Connect vConnect = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                   

                    // Ends up holding the connection's search index reference, which
                    // FindByInventoryPath needs as the object the lookup runs on; the fresh
                    // reference created here is replaced at once.
                    VimApi25.ManagedObjectReference rootFolder = new VimApi25.ManagedObjectReference();
                    rootFolder = vConnect.sic.searchIndex;



                    // Assembled locally with type VirtualMachine; the server is not asked whether
                    // this id exists before the move.
                    VimApi25.ManagedObjectReference VMref = new VimApi25.ManagedObjectReference();
                    VMref.type = "VirtualMachine";
                    VMref.Value = VMwareSVC.getVMidFromCustomString(this.VM.Get(context));

                            // A null or empty VM argument throws here, and the catch block below
                            // turns that into a tracked error message.
                            if (  this.VM.Get(context) == null ||  this.VM.Get(context) == String.Empty )
                            {
                                throw new Exception("The specified Virtual Machine is invalid.");
                            }



                    VimApi25.ManagedObjectReference folder = new VimApi25.ManagedObjectReference();
                    
                    // DestinationID takes precedence: when it holds any text, that text becomes
                    // the Folder reference's Value and Destination is never read.
                    if (this.DestinationID.Get(context) != null && this.DestinationID.Get(context) != string.Empty)
                    {
                        folder.type = "Folder";
                        folder.Value = this.DestinationID.Get(context);
                    }
                    else
                    {
                        // FindByInventoryPath returns null when nothing sits at the given path,
                        // which the check below handles.
                        folder = vConnect.service.FindByInventoryPath(rootFolder, this.Destination.Get(context));
                    }

                    // Only the path lookup can leave folder null, because the DestinationID branch
                    // always fills a reference; the failure is tracked once here and again by the
                    // catch block with the wrapped text.
                    if (folder == null)
                    {
                        TrackData("", "The specified location was not found", context);
                        throw new Exception("The specified location is invalid or it was not found.");
                    }

                 
                 

                    // Selects blocking versus fire-and-forget; for example "TRUE" and " true "
                    // both select the polling branch.
                    if (this.Wait.Get(context).Trim().ToLower() == "true")
                    {
                        VimApi25.ManagedObjectReference moveTask = vConnect.service.MoveIntoFolder_Task(folder, new VimApi25.ManagedObjectReference[] { VMref });

                        // Seeded as running so the loop condition holds before the first reply
                        // from the server.
                        VimApi25.TaskInfo taskInfo = new VimApi25.TaskInfo();
                        taskInfo.state = VimApi25.TaskInfoState.running;

                        // Each pass reads the task's current state through VMwareSVC.getTaskInfo;
                        // only success or error ends the loop.
                        while (taskInfo.state != VimApi25.TaskInfoState.success && taskInfo.state != VimApi25.TaskInfoState.error)
                        {
                            taskInfo = VMwareSVC.getTaskInfo(vConnect, moveTask);
                        }
                    }
                    else
                    {
                        // Starts the move through the proxy's async method and continues without
                        // reading the task, so this activity does not report the move's outcome.
                        vConnect.service.MoveIntoFolder_TaskAsync(folder, new VimApi25.ManagedObjectReference[] { VMref });

                    }


                    // Elapsed seconds are built from the span's Seconds and Milliseconds parts: 3
                    // s and 250 ms give 3 + 250 / 1000.0 = 3.25, tracked as "benchmark: 3.25
                    // seconds".
                    DateTime t1 = DateTime.Now;
                    double tmp = (t1 - t0).Milliseconds / 1000.0 + (t1 - t0).Seconds;
                    TrackData("", "benchmark: " + tmp.ToString() + " seconds", context);


                    // Hands the connection back after the request; reached only when no earlier
                    // step threw.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), vConnect);
                }
                catch (Exception ex)
                {
                    // Wraps the exception message in quotes and adds the inner exception's full
                    // ToString on a new line when one exists; a message "boom" with no inner
                    // exception gives: An error has occurred. The error is "boom".
                    string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        msg = msg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", msg, context);
                    // With StopOnError set to Yes the workflow fails with a new exception carrying
                    // the same text; otherwise the error is only tracked and the workflow
                    // continues.
                    if (this.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(msg);
                    }
                }
            }
        }
    }
}
