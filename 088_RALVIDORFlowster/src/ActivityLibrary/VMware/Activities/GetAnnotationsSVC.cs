/*
 * Reads the annotations of one VMware managed object as a workflow activity and exposes them in
 * three outputs: name/value rows, the row count, and the value of one chosen annotation. Execute
 * resolves a connection from the Connection input and builds a ManagedObjectReference from the
 * object type and ID. It hands that reference to VMwareSVC.getObjectAnnotations, then scans the
 * returned rows for the selected name. Tracking of outputs and a timing record follow, and the
 * connection is passed back to Utils.CloseConnection. Any exception is turned into a tracked
 * message and is rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System;
using System.Activities;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Collections.ObjectModel;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using VimApi25;
using static RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.VMwareSVC;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{

    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [DisplayName("Get Annotations")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.VMware.Designers.GetAnnotationsSVCDesigner))]
    [CustomDescription("Retrieves a list of all the Annotations of the specified object (Virtual machine, ..)")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Machine")]
    [ShowInToolbox(false)]
    public sealed class GetAnnotationsSVC : RALVIDORActivityBase
    {
        #region Properties
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }

        /// <summary>
        /// Compared exactly against the first column of each output row; when nothing matches, the
        /// selected-annotation output stays an empty string.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Selected Annotation")]
        [Description("Enter an annotation  ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> selectedAnnotation { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Object ID")]
        [Description("Specify the ID of the Object for which you want to retrieve the annotations (MoRef)")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ObjectID { get; set; }

        /// <summary>
        /// Execute translates the display names VMHost and Cluster to the vSphere types HostSystem
        /// and ClusterComputeResource; any other value is used unchanged as the reference type.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Object type")]
        [Description("Specify the type of the Object (Folder, VirtualMachine, ..)")]
        [Editor(typeof(VMObjectTypeEditor), typeof(ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> VMObjectType { get; set; }
        #endregion


        #region Properties

        #region Output Properties
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of Annotations (name and value).To use the elements of the collection, use Get Element From Collection activity where the Input Collection parameter should be bind with this parameter")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> Output { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Rows Count")]
        [Description("Outputs Rows Count")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputRows { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Annotation")]
        [Description("Outputs the selected annotation value")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> outputSingleAnnotation { get; set; }
        #endregion

        #endregion



        public GetAnnotationsSVC()
            : base()
        {
            // Defaults to the VirtualMachine enum name, which is also the value Execute checks
            // before passing the ID through getVMidFromCustomString.
            this.VMObjectType = VMObjectTypeEditor.VMObjectType.VirtualMachine.ToString();

        }


        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything but Yes the activity does nothing, and its outputs are left
            // unset.
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    DateTime timeStart = DateTime.Now;

                    // Turns the Connection input into a Connect instance; the same raw input is
                    // passed to CloseConnection at the end, so both calls receive the same object.
                    Connect conn = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    // Cleared first so that a run with no matching annotation yields an empty
                    // string rather than no value.
                    this.outputSingleAnnotation.Set(context, String.Empty);

                    ManagedObjectReference vm = new ManagedObjectReference();

                    switch (this.VMObjectType.Get(context))
                    {
                        case "VMHost":
                            vm.type = "HostSystem";
                            break;
                        case "Cluster":
                            vm.type = "ClusterComputeResource";
                            break;
                        default:
                            vm.type = this.VMObjectType.Get(context);
                            break;

                    }

                    // Tested on the raw input rather than on vm.type, so only the VirtualMachine
                    // case has its ID passed through getVMidFromCustomString; an ID entered for
                    // VMHost, for example, is used as given.
                    if (this.VMObjectType.Get(context) == VMObjectTypeEditor.VMObjectType.VirtualMachine.ToString())
                    {
                        vm.Value = VMwareSVC.getVMidFromCustomString(this.ObjectID.Get(context));
                    }
                    else
                    {
                        vm.Value = this.ObjectID.Get(context);
                    }

                    // An empty ID or type stops the run here with an exception, which the catch
                    // block turns into a tracked error.
                    if (vm.Value == null || vm.Value == String.Empty || vm.type == null || vm.type == String.Empty)
                    {
                        throw new Exception("The specified Object is invalid.");
                    }


                    // Output is set before it is read back below; each row is read as the name at
                    // index 0 and the value at index 1.
                    this.Output.Set(context, VMwareSVC.getObjectAnnotations(conn, vm, vm.type));


                    this.OutputRows.Set(context, this.Output.Get(context).Count);

                    foreach (Collection<string> coll in this.Output.Get(context))
                    {
                        // String equality is ordinal and case-sensitive, and the loop breaks at
                        // the first match, so if a name appears twice the earliest row's value is
                        // returned.
                        if (coll[0] == selectedAnnotation.Get(context))
                        {
                            this.outputSingleAnnotation.Set(context, coll[1]);
                            break;
                        }
                    }




                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        this.TrackData("Selected Annotation", this.outputSingleAnnotation.Get(context), context);
                    }
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        this.TrackData("Output Rows Count", this.OutputRows.Get(context).ToString(), context);
                    }

                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        for (int row = 0; row < this.Output.Get(context).Count; row++)
                        {
                            this.TrackData("", "***************************************", context);
                            for (int col = 0; col < this.Output.Get(context)[row].Count; col++)
                            {
                                this.TrackData("Output[" + row + "][" + col + "]", this.Output.Get(context)[row][col], context);
                            }
                        }
                    }

                    DateTime timeStop = DateTime.Now;
                    // Adds only the Seconds and Milliseconds components of the elapsed span; for 1
                    // s 250 ms this gives 1 + 0.25 = 1.25.
                    Double benchmarkspan = (timeStop - timeStart).Milliseconds / 1000d + (timeStop - timeStart).Seconds;
                    this.TrackData("", "benchmark: " + benchmarkspan + " seconds", context);



                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), conn);
                }
                catch (Exception ex)
                {
                    // The message quotes the exception text and, when present, the full string
                    // form of the inner exception.
                    String err = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        err += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    this.TrackData("", err, context);

                    // When StopOnError is not Yes, the error is only tracked and the workflow
                    // carries on as if the activity had completed.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(err);

                }
            }
        }
    }
}
