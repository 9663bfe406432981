/*
 * Sets the Description (annotation) of a VMware object through a workflow activity. Execute
 * resolves the connection argument with Utils.PersistanceConnectionCheck, builds a
 * ManagedObjectReference from the object type and ID, validates both it and the new text, and then
 * calls ReconfigVM_Task with a config spec that carries only the annotation. On success the
 * connection is handed back to Utils.CloseConnection. Any failure is turned into one message that
 * is always tracked and is rethrown only when StopOnError is "Yes".
 */
using ParameterEditors = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.ComponentModel;
using System.Xml.Serialization;

using VimApi25;

using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    /// <summary>
    /// ShowInToolbox(false) keeps the activity out of the toolbox, and the Designer attribute binds
    /// it to SetDescriptionSVCDesigner.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("Set Description")]
    [CustomDescription("Sets value of Description field of selected object(Virtual machine, ..)")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Machine")]
    [ShowInToolboxAttribute(false)]
    [System.ComponentModel.Designer(typeof(ActivityLibrary.VMware.Designers.SetDescriptionSVCDesigner))]
    public sealed class SetDescriptionSVC : RALVIDORActivityBase
    {
        /// <summary>
        /// Defaults the object type so that a newly dropped activity treats ObjectID as a virtual
        /// machine ID.
        /// </summary>
        public SetDescriptionSVC()
        {
            // The string converts implicitly to a literal InArgument<string>, which the designer
            // can still override.
            this.VMObjectType = ParameterEditors.VMObjectTypeEditor.VMObjectType.VirtualMachine.ToString();
        }

        #region connection

        /// <summary>
        /// Gets or sets a value for the CONNECTION parameter, which is the VMware Host connection. The Output from Connect to host activity should be used as Input here
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        #endregion

        #region description

        /// <summary>
        /// Gets or sets a value for the DESCRIPTION parameter, which is the new Description of selected object
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Description new value")]
        [Description("Enter the new value for the 'Description' property of the object")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> description { get; set; }

        #endregion

        #region ObjectID

        /// <summary>
        /// Gets or sets a value for the ObjectID parameter, which is the ID of the Object
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Object ID")]
        [Description("Specify the ID of the Object for which the Description is to be edited")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ObjectID { get; set; }

        #endregion

        #region VMObjectType

        /// <summary>
        /// Gets or sets the value for the VMObjectType parameter, which represents the type of the object (Folder, VirtualMachine ...)
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Object type")]
        [Description("Specify the type of the Object (Folder, VirtualMachine, ..)")]
        [Browsable(true)]
        [Editor(typeof(VMObjectTypeEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> VMObjectType { get; set; }

        #endregion

        /// <summary>
        /// Performs all the business logic
        /// </summary>
        /// <param name="context">The NativeActivityContext for the currently running Activity</param>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as text, so any value other than "Yes" skips the activity
            // without any tracking.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // Validation errors thrown below land in the same catch as service errors, so they
                // follow the same StopOnError rule.
                try
                {
                    // Benchmark
                    DateTime dtStarted = DateTime.Now;

                    // Aquire variables: INPUTS
                    VMwareSVC.Connect s = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));

                    ManagedObjectReference mor = new ManagedObjectReference();
                    // The type string goes to the reference unchanged, for example
                    // "VirtualMachine" or "Folder".
                    mor.type = this.VMObjectType.Get(context);
                    // This is an exact, case-sensitive string match against the enum name, so
                    // "virtualmachine" takes the else branch.
                    if (this.VMObjectType.Get(context) == ParameterEditors.VMObjectTypeEditor.VMObjectType.VirtualMachine.ToString())
                    {
                        // Virtual machine IDs go through VMwareSVC.getVMidFromCustomString before
                        // use.
                        mor.Value = VMwareSVC.getVMidFromCustomString(this.ObjectID.Get(context));
                    }
                    else
                    {
                        // Other object types use ObjectID as given.
                        mor.Value = this.ObjectID.Get(context);
                    }

                    // The check runs after conversion, so an empty result from
                    // getVMidFromCustomString is also rejected.
                    if (mor.Value == null || mor.Value == string.Empty || mor.type == null || mor.type == string.Empty)
                    {
                        throw new System.Exception("The specified Object is invalid.");
                    }

                    // An empty or null description is refused, so this activity cannot be used to
                    // clear the field.
                    if (this.description.Get(context) == null || this.description.Get(context) == string.Empty)
                    {
                        throw new System.Exception("The specified Description name is invalid.");
                    }

                    // Only annotation is set on the spec, and its other members stay unset.
                    VirtualMachineConfigSpec vmcs = new VirtualMachineConfigSpec();
                    vmcs.annotation = this.description.Get(context); 
                    // The task reference returned by the call is not kept, so only errors raised
                    // by the call itself reach the catch block.
                    s.service.ReconfigVM_Task(mor, vmcs);
        

                    // Last thing to do - check benchmark
                    DateTime dtEnded = DateTime.Now;
                    TimeSpan ts = dtEnded - dtStarted;
                    Double dBenchmark = ts.Milliseconds / 1000.0 + ts.Seconds;

                    // The original connection argument is passed along with the resolved
                    // connection. This line is reached only when every step above succeeded.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(this.connection.Get(context), s);
                }
                catch (Exception ex)
                {
                    // return an exception and the error in tracking:
                    string sError = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The inner exception's full ToString, including its stack trace, is appended,
                    // not just its message.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        sError += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // The error is tracked before the StopOnError decision, so it is recorded even
                    // when the workflow continues.
                    this.TrackData(string.Empty, sError, context);

                    // Exception?
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The new exception carries only the composed text, and the caught
                        // exception is not attached as its inner exception.
                        throw new Exception(sError);
                    }
                }
            }
        }
    }
}
