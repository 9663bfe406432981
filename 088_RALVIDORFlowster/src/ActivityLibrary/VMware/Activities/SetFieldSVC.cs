using ParameterEditors = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.ComponentModel;
using System.Linq;
using VimApi25;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    /// <summary>
    /// Workflow activity that sets a custom field, chosen by its integer key, on an object through
    /// the custom fields manager.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("Set Field")]
    [CustomDescription("Sets value of specified field  of selected object(Virtual machine, ..)")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Machine")]
    [ShowInToolboxAttribute(false)]
    [System.ComponentModel.Designer(typeof(ActivityLibrary.VMware.Designers.SetFieldSVCDesigner))]
    public sealed class SetFieldSVC : RALVIDORActivityBase
    {
        public SetFieldSVC()
        {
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
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        #endregion

        #region field

        /// <summary>
        /// Gets or sets a value for the FIELD parameter, which is the Index/key of the field to be set
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Field key")]
        [Description("Key (int value) of field you want to set")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> field { get; set; }

        #endregion

        #region fieldValue

        /// <summary>
        /// Gets or sets a value for the FIELDVALUE parameter, which is the Value of the field to be set
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Field value")]
        [Description("Enter the new value for the field")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> fieldValue { get; set; }

        #endregion

        #region ObjectID

        /// <summary>
        /// Gets or sets a value for the ObjectID parameter, which is the ID of the Object
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Object ID")]
        [Description("Specify the ID of the Object for which the Field value is to be edited")]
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
            // When Enabled is not the Yes string, the activity does nothing.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Benchmark
                    DateTime dtStarted = DateTime.Now;

                    // Aquire variables: INPUTS
                    VMwareSVC.Connect s = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));

                    ManagedObjectReference mor = new ManagedObjectReference();
                    // The manager reference is read from the service content held by the
                    // connection. SetField is invoked on this manager, with the target object
                    // passed as an argument.
                    ManagedObjectReference manager = s.sic.customFieldsManager;

                    mor.type = this.VMObjectType.Get(context);
                    // This is a case-sensitive match. Only VirtualMachine IDs are converted; other
                    // types use ObjectID as given.
                    if (this.VMObjectType.Get(context) == ParameterEditors.VMObjectTypeEditor.VMObjectType.VirtualMachine.ToString())
                    {
                        mor.Value = VMwareSVC.getVMidFromCustomString(this.ObjectID.Get(context));
                    }
                    else
                    {
                        mor.Value = this.ObjectID.Get(context);
                    }

                    // The check runs after the conversion, so a converted ID that is null or empty
                    // is rejected before the server call.
                    if (mor.Value == null || mor.Value == string.Empty || mor.type == null || mor.type == string.Empty)
                    {
                        throw new System.Exception("The specified Object is invalid.");
                    }

                    // An empty key is caught here with a clear message instead of failing inside
                    // Convert.ToInt32.
                    if (this.field.Get(context) == null || this.field.Get(context) == string.Empty)
                    {
                        throw new System.Exception("The specified Field name is invalid.");
                    }

                    // The key text is trimmed and then parsed as Int32, so " 101 " becomes 101.
                    // Non-numeric text throws FormatException and a value beyond Int32 range
                    // throws OverflowException; both end in the catch. fieldValue is passed
                    // unchanged.
                    s.service.SetField(manager, mor, System.Convert.ToInt32(this.field.Get(context).Trim()), this.fieldValue.Get(context));
                        

                    // Last thing to do - check benchmark
                    DateTime dtEnded = DateTime.Now;
                    TimeSpan ts = dtEnded - dtStarted;
                    // For example, 3 s 40 ms gives 3 + 0.04 = 3.04.
                    Double dBenchmark = ts.Milliseconds / 1000.0 + ts.Seconds;

                    // This line is reached only when the SetField call returned without throwing.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(this.connection.Get(context), s);
                }
                catch (Exception ex)
                {
                    // return an exception and the error in tracking:
                    string sError = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The inner exception text comes from ToString, so its type and stack trace
                    // are included.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        sError += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // The error is always tracked, whether or not the workflow stops.
                    this.TrackData(string.Empty, sError, context);

                    // Exception?
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The exception carries only the message text. Without StopOnError set to
                        // Yes, the workflow continues.
                        throw new Exception(sError);
                    }
                }
            }
        }
    }
}
