/*
 * Workflow activity that turns a Windows file time count into a local DateTime. Values it treats
 * as out of range are mapped to DateTime.MaxValue rather than raising an error, and the result is
 * optionally tracked as text.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Convert From FileTime To DateTime")]
    [CustomDescriptionAttribute("Converts the FileTime value to DateTime")]
    [ActivityTreePathAttribute("Flowster Solutions/Workflow")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(Designers.ConvertFileTimeToDateTimeDesigner))]
    public sealed class ConvertFileTimeToDateTime : RALVIDORActivityBase
    {
        public ConvertFileTimeToDateTime()
        {
        }

        #region Properties

        /// <summary>
        /// Raw file time count of 100-nanosecond ticks.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("FileTime Value")]
        [Description("Enter the FileTime value that needs to be converted")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<long> FileTimeValue { get; set; }

        /// <summary>
        /// Receives the local time, or DateTime.MaxValue for rejected input.
        /// </summary>
        [DefaultValue(false)]
        [Category("Read-only Output")]
        [DisplayName("Output")]
        [Description("Outputs the converted value")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<DateTime> Output { get; set; }

        #endregion

        #region Methods

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
                return;
            try
            {
                long sFileValue = FileTimeValue.Get(context);
                DateTime valueOut;
                // Zero, any negative value, long.MaxValue and anything at or above the file time
                // of DateTime.MaxValue all become DateTime.MaxValue, so 0 and -5 both output
                // DateTime.MaxValue instead of reaching FromFileTime.
                if (sFileValue == long.MaxValue || (sFileValue <= 0) || sFileValue >= DateTime.MaxValue.ToFileTime())
                    valueOut = DateTime.MaxValue;
                else
                    valueOut = DateTime.FromFileTime(sFileValue);

                Output.Set(context, valueOut);
                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    TrackData("Output", valueOut.ToString(), context);
            }
            catch (Exception exc)
            {
                string errorMsg = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";
                if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
                    errorMsg += "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
                // The tracked text gets an 'Error : ' prefix; the message thrown when StopOnError
                // is Yes does not.
                TrackData("", "Error : " + errorMsg, context);
                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    throw new Exception(errorMsg);
            }
        }
        #endregion
    }
}
