/*
 * Moves one virtual machine into a vSphere folder as a workflow step. Execute turns the connection
 * argument into a session handle and builds a VirtualMachine reference from the VM input. It picks
 * the target folder either straight from DestinationID or by resolving the Destination path, and
 * DestinationID wins when both are set. When Wait is "true" it starts MoveIntoFolder as a task and
 * polls it until success or error; otherwise it makes the direct call. It then tracks elapsed time
 * and closes the connection, and any exception becomes a tracked message that is rethrown only
 * when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Net.Http;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using VMware.Vim;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    /// <summary>
    /// The attributes place the activity in the designer's toolbox tree and bind it to its
    /// designer. The inherited Enabled and StopOnError values decide at run time whether it runs
    /// and whether its failures propagate.
    /// </summary>
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [System.ComponentModel.DisplayName("VM Move")]
    [CustomDescription("Moves the specified virtual machine to the selected destination")]
    [ShowInToolbox(true)]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.folder_16x16.png")]
    [Designer(typeof(VMMoveSVCDesigner))]
    public sealed class VMMoveSVC : RALVIDORActivityBase
    {

        /// <summary>
        /// Assigning a string uses the implicit string-to-InArgument conversion, so a new instance
        /// waits for the task unless the workflow sets Wait to something else.
        /// </summary>
        public VMMoveSVC()
        {
            this.Wait = "true";
        }

        //**************************************************************************************************************************************************************
        //**************************************************************************************************************************************************************
        //**************************************************************************************************************************************************************
        #region Properties

        #region Parameters
        #region Connect
        [Category("Parameters"), DisplayName("Connection"), Description("VMware Host connection. The Output from Connect to host activity should be used as Input here"), DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<object> connection { get; set; }
        #endregion
        #region VM
        /// <summary>
        /// Execute checks this again at run time and throws when the resolved value is null or
        /// empty.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters"), DisplayName("VirtualMachine ID"), Description("Specify the virtual machine you want to move" + "(Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> VM { get; set; }
        #endregion
        #region Wait
        /// <summary>
        /// Execute trims and lower-cases the value, so " TRUE " selects the polling path. "false",
        /// "yes" or any other text selects the direct MoveIntoFolder call.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Wait")]
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [DefaultValue("true")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> Wait { get; set; }
        #endregion
        #region Destination
        /// <summary>
        /// Read only when DestinationID is null or empty. findManagedObjectReferenceByPath resolves
        /// the path, and a path that resolves to null aborts the move.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Destination")]
        [Description("Enter destination folder where you want to move the VM. For example: root/folder/subfolder")]
        [DefaultValue("")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> Destination { get; set; }
        #endregion
        #region DestinationID
        /// <summary>
        /// Used as given for the value of a Folder reference, with no lookup before GetView.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Destination ID")]
        [Description("Specify the ID of the folder where you want to move the VM. If you enter a value for this parameter, the 'Destination' parameter is ignored")]
        [DefaultValue("")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> DestinationID { get; set; }
        #endregion
        #endregion
        #endregion
        //**************************************************************************************************************************************************************
        //**************************************************************************************************************************************************************
        //**************************************************************************************************************************************************************


        //**************************************************************************************************************************************************************
        //**************************************************************************************************************************************************************
        //**************************************************************************************************************************************************************
        #region Execute overrides
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled holds the enum name as text, so any value other than "Yes" skips the whole
            // activity and writes no tracking output.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Start time for the benchmark message written after the move.
                    DateTime t1 = DateTime.Now;

                    // Turns the workflow's connection object into the handle whose client makes
                    // every server call below.
                    Classes.VMwareSVC.Connect VMwareHandle = Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));

                    ManagedObjectReference vmMor = new ManagedObjectReference();
                    ManagedObjectReference folderMor = null;
                    var searchIndex = VMwareHandle.sic.SearchIndex;

                    vmMor = new ManagedObjectReference();
                
                    vmMor.Type = "VirtualMachine";
                    // The reference is built locally from a type and an ID, so an unknown VM only
                    // shows up when the server acts on it.
                    vmMor.Value = Classes.VMwareSVC.getVMidFromCustomString(this.VM.Get(context));



                    // A null or empty VM input throws here, and the catch block reports it like
                    // any other failure.
                    if (this.VM.Get(context) == null || this.VM.Get(context) == string.Empty)
                        throw new Exception("The specified Virtual Machine is invalid.");

                    // A non-empty DestinationID is used even when Destination is also filled in.
                    if (this.DestinationID.Get(context) != null && this.DestinationID.Get(context) != string.Empty)
                    {
                        folderMor = new ManagedObjectReference();
                        folderMor.Type = "Folder";
                        folderMor.Value = this.DestinationID.Get(context);
                    }
                    else
                    {
                        folderMor = Classes.VMwareSVC.findManagedObjectReferenceByPath(VMwareHandle.client, this.Destination.Get(context));
                    }
                    
                    // The message is tracked once here and again by the catch block, which adds
                    // the generic error prefix.
                    if (folderMor == null)
                    {
                        TrackData("", "The specified location was not found", context);
                        throw new Exception("The specified location is invalid or it was not found.");
                        
                    }
                     
                        

                    // Fetches a Folder view so the move can be called on the destination; the cast
                    // needs the reference to name a folder.
                    Folder folder = (Folder)VMwareHandle.client.GetView(folderMor, null);

                    if (this.Wait.Get(context).Trim().ToLower() == "true")
                    {
                        // The one-element array moves only this VM.
                        ManagedObjectReference task = folder.MoveIntoFolder_Task(new ManagedObjectReference[1] { vmMor});
                        TaskInfo taskInfo = new TaskInfo();
                        // Starting the state at queued makes the loop query the server at least
                        // once.
                        taskInfo.State = TaskInfoState.queued;
                        // Queued and running states keep the loop going; it ends when getTaskInfo
                        // reports error or success.
                        while (taskInfo.State != TaskInfoState.error && taskInfo.State != TaskInfoState.success)
                        {
                            taskInfo = Classes.VMwareSVC.getTaskInfo(VMwareHandle, task);
                        }

                    }
                    else
                        folder.MoveIntoFolder(new ManagedObjectReference[] { vmMor });
                    
                    DateTime t2 = DateTime.Now;
                    // Adds the Seconds and Milliseconds parts of the elapsed span. For 2 s 345 ms
                    // this gives 2 + 0.345 = 2.345.
                    double calculated = ((t2 - t1).Milliseconds / 1000d) + (t2 - t1).Seconds;
                    TrackData("","benchmark: " + calculated.ToString() + " seconds",context);

                    // Reached only when every step above finished without throwing.
                    Classes.Utils.CloseConnection(this.connection.Get(context), VMwareHandle);
                }

                catch (Exception ex)
                {
                    // Builds one text from the exception message and, when present, the full inner
                    // exception text.
                    string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        message += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", message, context);

                    // When StopOnError is not Yes, the exception is tracked and swallowed and the
                    // activity completes normally.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(message);

                }
            }
        }
        #endregion
        //**************************************************************************************************************************************************************
        //**************************************************************************************************************************************************************
        //**************************************************************************************************************************************************************
    }
}
