/*
 * Creates a secondary virtual machine for a given virtual machine on a chosen host, as a workflow
 * activity built on the VMware.Vim client. Execute acts only when the activity is enabled. It
 * resolves the connection argument, then builds a host reference either from a host ID or by
 * looking the host up by name. Next it builds the virtual machine reference and loads its view.
 * Finally it either starts a task and polls it to an end state or calls the blocking operation,
 * depending on Wait. Any failure is recorded through TrackData and rethrown only when StopOnError
 * is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using VMware.Vim;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [CustomDescriptionAttribute("Creates secondary virtual machine for the specified virtual machine")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("VM Create Secondary")]
    [System.ComponentModel.Designer(typeof(VMCreateSecondarySVCDesigner))]
    [ShowInToolboxAttribute(true)]
    public sealed class VMCreateSecondarySVC : RALVIDORActivityBase
    {
        #region Constructors

        public VMCreateSecondarySVC()
        {
            // Assigning a string literal makes Wait default to "true", so a new activity waits for
            // the task unless the designer changes it.
            Wait = "true";
        }

        #endregion

        #region Properties

        #region ConnectionInString

        /// <summary>
        /// The value is typed as object and handed to Utils.PersistanceConnectionCheck, which turns
        /// it into a VMwareSVC.Connect. The same raw value is passed to Utils.CloseConnection at
        /// the end.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        #endregion


        #region vm

        /// <summary>
        /// The value is run through getVMidFromCustomString before use, so it can be whatever that
        /// helper accepts, such as the output of a Get VM activity.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine you want to create secondary virtual machine (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }

        #endregion

        #region Location

        [Category("Parameters")]
        [DisplayName("Host")]
        [Description("Enter the Name of the host")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Location { get; set; }

        #endregion

        #region LocationID

        /// <summary>
        /// When this is non-empty it takes precedence, and Location is then not read at all.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Host ID")]
        [Description("Specify the ID of the host. If you enter a value for this parameter, the 'Host IP' parameter is ignored")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> LocationID { get; set; }

        #endregion

        #region Wait

        /// <summary>
        /// Execute trims and lower-cases this value before comparing it with "true", so " TRUE "
        /// also waits. Any other value takes the non-task path.
        /// </summary>
        [DefaultValue("true")]
        [Category("Parameters")]
        [DisplayName("Wait")]
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> Wait { get; set; }

        #endregion

        #endregion Properties

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything other than Yes, Execute returns without touching the server
            // or recording anything.
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // validation
                    // connection check
                    RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.VMwareSVC.Connect connection = Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));

                    ManagedObjectReference location = new ManagedObjectReference();

                    // A non-empty host ID becomes a HostSystem reference directly, with no lookup
                    // to confirm that the host exists.
                    if (this.LocationID.Get(context) != null && this.LocationID.Get(context) != string.Empty)
                    {
                        location.Type = "HostSystem";
                        location.Value = this.LocationID.Get(context);
                    }
                    else
                    {
                        // With both the host ID and the host name empty there is nothing to
                        // resolve. The exception is caught below like any other failure.
                        if (this.Location.Get(context) == null || this.Location.Get(context) == string.Empty)
                            throw new Exception("The specified location is invalid or it was not found.");
                        else
                            location = RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.VMwareSVC.findByIp(connection.client, null, this.Location.Get(context), false);
                    }

                    // Only the name lookup can yield null here, because the ID branch always
                    // builds an object.
                    if (location == null)
                    {
                        base.TrackData("", "The specified location was not found", context);
                        throw new Exception("The specified location is invalid or it was not found.");
                    }

                    ManagedObjectReference oVM = new ManagedObjectReference();

                    oVM.Type = "VirtualMachine";
                    oVM.Value = RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.VMwareSVC.getVMidFromCustomString(this.VM.Get(context));
                    // The string conversion above has already run by the time this emptiness check
                    // rejects an empty VM value.
                    if (this.VM.Get(context) == null || this.VM.Get(context) == string.Empty)
                        throw new Exception("The specified Virtual Machine is invalid.");

                    // GetView returns a general view, and the cast assumes the reference really
                    // names a virtual machine.
                    VirtualMachine serverVM = (VirtualMachine)connection.client.GetView(oVM, null);

                    if (this.Wait.Get(context).Trim().ToLower() == "true")
                    {
                        ManagedObjectReference oTask = serverVM.CreateSecondaryVM_Task(location);
                        TaskInfo oTaskInfo = new TaskInfo();
                        // The state is seeded as running so the polling loop is entered at least
                        // once before the real task state is known.
                        oTaskInfo.State = TaskInfoState.running;

                        // The loop asks for the task info repeatedly with no delay between calls.
                        // It stops on success or error.
                        while (oTaskInfo.State != TaskInfoState.success && oTaskInfo.State != TaskInfoState.error)
                        {
                            oTaskInfo = VMwareSVC.getTaskInfo(connection, oTask);
                        }
                        // When the task ends in error, its localized message becomes the exception
                        // text, which the handler below wraps.
                        if (oTaskInfo.Error != null)
                            throw new Exception(oTaskInfo.Error.LocalizedMessage);
                    }
                    else
                    {
                        // This is the blocking form of the same operation, so no task is polled
                        // here.
                        serverVM.CreateSecondaryVM(location);
                    }

                    // The connection is closed only after the create call has completed.
                    Classes.Utils.CloseConnection(this.connection.Get(context), connection);
                }
                catch (Exception ex)
                {
                    // The message wraps the error text in quotes. For example, an error of `not
                    // found` becomes An error has occurred. The error is "not found".
                    string result = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        result += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    base.TrackData("", result, context);
                    // When StopOnError is not Yes, the error is only recorded and the workflow
                    // carries on to the next activity.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(result);
                }
            }
        }
    }

}
