/*
 * Workflow activity that parses a date string in a fixed day/month/year hour:minute:second pattern
 * and outputs it as a Windows file time count of 100-nanosecond ticks. A string that does not
 * parse yields 0 instead of an error; only other failures go through the tracking and StopOnError
 * path.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Globalization;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Convert From DateTime To FileTime")]
    [CustomDescriptionAttribute("Converts the DateTime value to FileTime")]
    [ActivityTreePathAttribute("Flowster Solutions/Workflow")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(Designers.ConvertDateTimeToFileTimeDesigner))]
    public sealed class ConvertDateTimeToFileTime : RALVIDORActivityBase
    {
        public ConvertDateTimeToFileTime()
        {
        }

        #region Properties

        /// <summary>
        /// The string must match the exact pattern used in Execute; for example, a value without
        /// the seconds part does not parse.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Date - Full Format")]
        [Description("Date in the following format: 'dd/MM/yyyy HH:mm:ss'")]
        [Editor(typeof(CalendarEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> inputDate { get; set; }

        [DefaultValue(false)]
        [Category("Read-only Output")]
        [DisplayName("Output")]
        [Description("Outputs the converted value")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<long> Output { get; set; }

      #endregion
        #region Methods

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
                return;
            try
            {
                DateTime dt = new DateTime();
                // A null provider means the current culture supplies the separators matched for
                // '/' and ':' in the pattern.
                bool bValidLog = DateTime.TryParseExact(inputDate.Get(context), "dd/MM/yyyy HH:mm:ss", null,
               DateTimeStyles.None, out dt);
                // Starts at 0, which is what Output receives whenever parsing fails.
                long fileTime = 0;
                if (bValidLog)
                    fileTime = dt.ToFileTime();
                Output.Set(context, fileTime);
                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    TrackData("Output", fileTime.ToString(), context);
            }
            catch (Exception exc)
            {
                string errorMsg = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";
                if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
                    errorMsg += "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
                // The tracked text gets an 'Error : ' prefix that the rethrown message lacks.
                TrackData("", "Error : " + errorMsg, context);
                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    throw new Exception(errorMsg);
            }
        }
        #endregion
    }
}
