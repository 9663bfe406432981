/*
 * Reads one sensor through the IPMI WMI client and copies its description, event text, current
 * value and six threshold values into workflow output arguments. Execute takes the ManagementScope
 * from the bound connection and narrows the two numeric inputs to bytes. It then asks
 * IpmiWmiClient for a SensorReading and sets each output from that one object. Nothing runs unless
 * Enabled is Yes. Any exception becomes a single tracked message, which is rethrown only when
 * StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.IPMI.Designers;
using System.Management;
using RALVIDOR.Flowster.ActivityLibrary.IPMI.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.IPMI.Activities
{
    /// <summary>
    /// These attributes place the activity in the designer toolbox under the IPMI tree path and
    /// name the designer type the editor surface uses for it.
    /// </summary>
    [ShowInToolbox(true)]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.down_16x16.png")]
    [ActivityTreePath("Flowster Solutions/Communication/IPMI")]
    [DisplayName("Get Sensor Reading")]
    [CustomDescription("Gets device values from sensors")]
    [Designer(typeof(GetContactsDesigner))]
    public sealed class GetSensorReading : RALVIDORActivityBase
    {
        /// <summary>
        /// Typed as object so it can take the object-typed session output of the connect activity.
        /// Execute casts it to ManagementScope, so a value of any other type throws
        /// InvalidCastException, which the catch block reports.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("IPMI Host connection. The Output from Connect to IPMI activity should be used as Input here")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        public InArgument<object> IPMIConnection { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Product ID")]
        [Description("Outputs the device product ID")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<string> ProductId { get; set; }

        /// <summary>
        /// Declared as UInt16 but narrowed with a byte cast in Execute. In the default unchecked
        /// context only the low eight bits survive, so 256 becomes 0 and 300 becomes 44.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Sensor Number")]
        [Description("Enter the Sensor Number from which you want to get the value (0-255)")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        public InArgument<UInt16> SensorNumber { get; set; }

        /// <summary>
        /// Narrowed to a byte in the same way as SensorNumber and passed as the second argument of
        /// GetSensorReading.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Sensor Type")]
        [Description("Enter the Sensor Type from which you want to get the value (0-255)")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        public InArgument<UInt16> SensorType { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Description")]
        [Description("Outputs the sensor description")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<string> Description { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Event Description")]
        [Description("Outputs the sensor event description")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<string> EventDescription { get; set; }

        /// <summary>
        /// Receives SensorReading.Reading, not a property of the same name.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Sensor Reading")]
        [Description("Outputs the sensor value")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<double> ReadValue { get; set; }

        /// <summary>
        /// The six threshold outputs are each copied one-to-one from the SensorReading property
        /// with the same name.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Threshold Lower Critical")]
        [Description("Outputs the ThresholdLowerCritical parameter")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<double> ThresholdLowerCritical { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Threshold Lower Non Critical")]
        [Description("Outputs the ThresholdLowerNoncritical parameter")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<double> ThresholdLowerNoncritical { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Threshold Lower Non Recoverable")]
        [Description("Outputs the ThresholdLowerNonRecoverable parameter")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<double> ThresholdLowerNonRecoverable { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Threshold Upper Critical")]
        [Description("Outputs the ThresholdUpperCritical parameter")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<double> ThresholdUpperCritical { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Threshold Upper Non Critical")]
        [Description("Outputs the ThresholdUpperNoncritical parameter")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<double> ThresholdUpperNoncritical { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Threshold Upper Non Recoverable")]
        [Description("Outputs the ThresholdUpperNonRecoverable parameter")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<double> ThresholdUpperNonRecoverable { get; set; }

        /// <summary>
        /// Only chains to the base constructor. Settings such as Enabled, StopOnError and
        /// TrackOutputs come from RALVIDORActivityBase.
        /// </summary>
        public GetSensorReading() : base() { }

        /// <summary>
        /// Argument values are read and written only through the context, so the same activity
        /// instance can serve many workflow runs.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is a string, compared with the name of the YesNo member Yes. Any other text,
            // including null, skips the whole body and leaves every output unset.
            if (this.Enabled == (YesNoEditor.YesNo.Yes).ToString())
            {
                try
                {
                    // The cast, the client construction, both byte casts and the query all sit in
                    // one expression. A failure at any step jumps to the catch before any output
                    // is written.
                    SensorReading SensorReading = new IpmiWmiClient((ManagementScope)this.IPMIConnection.Get(context)).GetSensorReading((byte)SensorNumber.Get(context), (byte)SensorType.Get(context));
                    // Every property is read into a local before the first Set. An exception from
                    // any getter therefore leaves all outputs unset, rather than leaving only some
                    // of them written.
                    string Description = SensorReading.Description;
                    string EventDes = SensorReading.EventDescription;
                    double ReadValue = SensorReading.Reading;
                    double ThresholdLowerCritical = SensorReading.ThresholdLowerCritical;
                    double ThresholdLowerNoncritical = SensorReading.ThresholdLowerNoncritical;
                    double ThresholdLowerNonRecoverable = SensorReading.ThresholdLowerNonRecoverable;
                    double ThresholdUpperCritical = SensorReading.ThresholdUpperCritical;
                    double ThresholdUpperNoncritical = SensorReading.ThresholdUpperNoncritical;
                    double ThresholdUpperNonRecoverable = SensorReading.ThresholdUpperNonRecoverable;
                    // The this prefix is required because the locals Description and ReadValue
                    // shadow the properties. Without it, Set would be looked up on a string or a
                    // double and the code would not compile. EventDescription needs no prefix
                    // because its local is named EventDes.
                    this.Description.Set(context, Description);
                    EventDescription.Set(context, EventDes);
                    this.ReadValue.Set(context, ReadValue);

                    // The thresholds are written in the same lower-then-upper order in which they
                    // were read.
                    this.ThresholdLowerCritical.Set(context, ThresholdLowerCritical);
                    this.ThresholdLowerNoncritical.Set(context, ThresholdLowerNoncritical);
                    this.ThresholdLowerNonRecoverable.Set(context, ThresholdLowerNonRecoverable);
                    this.ThresholdUpperCritical.Set(context, ThresholdUpperCritical);
                    this.ThresholdUpperNoncritical.Set(context, ThresholdUpperNoncritical);
                    this.ThresholdUpperNonRecoverable.Set(context, ThresholdUpperNonRecoverable);
                }
                catch (Exception exp)
                {
                    // For a message of Access denied, err reads: An error has occurred. The error
                    // is "Access denied".
                    string err = "An error has occurred. The error is \"" + exp.Message.ToString() + "\"";
                    // An inner exception is appended after a newline using its full ToString(),
                    // which includes its type name, message and stack trace, not just its message.
                    if (exp.InnerException != null && exp.InnerException.ToString().Length > 0)
                        err += "\nAdditional error info: \"" + exp.InnerException.ToString() + "\"";
                    // The error text goes in as TrackData's second argument with an empty first
                    // argument, the same shape the other IPMI activities use for errors.
                    TrackData("", err, context);
                    // When StopOnError is Yes, a new Exception carrying only the text propagates
                    // out of Execute, and the original exception is not attached to it. Otherwise
                    // Execute returns normally with every output unset.
                    if (this.StopOnError == (YesNoEditor.YesNo.Yes).ToString())
                        throw new Exception(err);
                }
            }
        }
    }
}
