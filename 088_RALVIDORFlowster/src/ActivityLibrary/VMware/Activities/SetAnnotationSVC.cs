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
    /// Workflow activity that writes one named custom attribute on a managed object chosen by type
    /// and ID, using the connection passed in from a Connect to host activity.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("Set Annotation")]
    [CustomDescription("Sets value for the specified Annotation of selected object (Virtual machine, ..)")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Machine")]
    [ShowInToolbox(false)]
    [System.ComponentModel.Designer(typeof(ActivityLibrary.VMware.Designers.SetAnnotationSVCDesigner))]
    public sealed class SetAnnotationSVC : RALVIDORActivityBase
    {
        public SetAnnotationSVC()
        {
            // Defaulting the object type to VirtualMachine means ObjectID goes through
            // VMwareSVC.getVMidFromCustomString unless the designer picks another type.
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

        #region annotation

        /// <summary>
        /// Gets or sets a value for the ANNOTATION parameter, which is the name of the Annotation to be set
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Annotation name")]
        [Description("Enter the name of the Custom Attribute that you want to set")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> annotation { get; set; }

        #endregion

        #region annotationValue

        /// <summary>
        /// Gets or sets a value for the ANNOTATIONVALUE parameter, which is the Value of the Annotation to be set
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Annotation new value")]
        [Description("Enter the new value for the annotation")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> annotationValue { get; set; }

        #endregion

        #region ObjectID

        /// <summary>
        /// Gets or sets a value for the ObjectID parameter, which is the ID of the Object
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Object ID")]
        [Description("Specify the ID of the Object for which the Annotation is to be edited")]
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
            // When Enabled is anything other than the Yes string, the activity does nothing and
            // completes without tracking anything.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Benchmark
                    DateTime dtStarted = DateTime.Now;

                    // Aquire variables: INPUTS
                    VMwareSVC.Connect s = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));

                    ManagedObjectReference mor = new ManagedObjectReference();
                    mor.type = this.VMObjectType.Get(context);
                    // This is an exact, case-sensitive string comparison. Only the VirtualMachine
                    // name from the editor enum has its ID converted; every other type uses
                    // ObjectID as given.
                    if (this.VMObjectType.Get(context) == ParameterEditors.VMObjectTypeEditor.VMObjectType.VirtualMachine.ToString())
                    {
                        mor.Value = VMwareSVC.getVMidFromCustomString(this.ObjectID.Get(context));
                    }
                    else
                    {
                        mor.Value = this.ObjectID.Get(context);
                    }

                    // The check runs after the conversion, so an ID that converts to null or empty
                    // is rejected too. This happens before any call reaches the server.
                    if (mor.Value == null || mor.Value == string.Empty || mor.type == null || mor.type == string.Empty)
                    {
                        throw new System.Exception("The specified Object is invalid.");
                    }

                    // Only the name is required. annotationValue may be null or empty and is
                    // passed to setCustomValue unchanged.
                    if (this.annotation.Get(context) == null || this.annotation.Get(context) == string.Empty)
                    {
                        throw new System.Exception("The specified Annotation name is invalid.");
                    }

                    s.service.setCustomValue(mor, this.annotation.Get(context), this.annotationValue.Get(context));

                    // Last thing to do - check benchmark
                    DateTime dtEnded = DateTime.Now;
                    TimeSpan ts = dtEnded - dtStarted;
                    // The result is seconds plus the milliseconds part. For example, 2 s 345 ms
                    // gives 2 + 0.345 = 2.345.
                    Double dBenchmark = ts.Milliseconds / 1000.0 + ts.Seconds;
                    this.TrackData(string.Empty, "benchmark: " + dBenchmark.ToString() + " seconds", context);

		            // This line is reached only when every call above succeeded; an exception
		            // jumps straight to the catch.
		            RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(this.connection.Get(context), s);
               }
                catch (Exception ex)
                {
                    // return an exception and the error in tracking:
                    string sError = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The inner exception text comes from ToString, so its type and stack trace
                    // end up in the tracked message as well.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        sError += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // The error is always tracked, whether or not the workflow is stopped.
                    this.TrackData(string.Empty, sError, context);

                    // Exception?
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The new exception carries only the message text. When StopOnError is not
                        // Yes, the error is only tracked and the workflow goes on.
                        throw new Exception(sError);
                    }
                }
            }
        }
    }
}
