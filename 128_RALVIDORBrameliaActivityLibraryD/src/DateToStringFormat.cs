/*
 * Workflow activity that turns an input DateTime into text, using a caller-supplied custom or
 * standard format string and the invariant culture. Execute follows the same pattern as the other
 * date activities. It acts only when Enabled is Yes, sets Output and tracks it when TrackOutputs
 * is Yes. Any exception goes to tracking and, when StopOnError is set, to a rethrown Exception.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Globalization;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DateTime.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.DateTime.Activities
{
	[RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreeIcon("TalveNix.Common.Resources.Images.previous_16x16.png")]
	[DisplayName("Date to String Format")]
	[CustomDescription("Takes the input DateTime Object and converts it to a String Format")]
	[ActivityTreePath("Flowster Solutions/Date Time")]
	[Designer(typeof(dateToStringFormatDesigner))]
	[ShowInToolbox(true)]
	public sealed class dateToStringFormat : RALVIDORActivityBase
	{

		#region Input

		/// <summary>
		/// Passed straight to DateTime.ToString. An empty or null format falls back to the general
		/// "G" pattern, and an invalid one throws FormatException, which the catch block handles.
		/// </summary>
		[DefaultValue(""),
		   Category("Parameters"),
		   DisplayName("Date String Format"),
		   Description("Specify the format string that defines the text representation of the DateTime required as 'Date Object' parameter. \r\nExample 1: 'yyyy.MM.dd' where:\r\n'yyyy' is the year as a four-digit number \r\n'MM' is the month, from 01 through 12 \r\n'dd' is the day of the month, from 01 through 31\r\nExample 2: 'd/MMMM/yy HH:mm' where: \r\n'd' is the day of the month, from 1 through 31 \r\n'MMMM' is the full name of the month (E.g. December) \r\n'yy' is the year, from 00 to 99 \r\n'HH' is the hour, using a 24-hour clock from 00 to 23 \r\n'mm' is the minute, from 00 through 59 "),
		   System.ComponentModel.Browsable(true),
		   RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true),
		   Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))
		]
		public InArgument<string> inputFormat { get; set; }

		/// <summary>
		/// Unlike the date inputs of the other activities, this one is not marked RequiredArgument,
		/// so designer validation does not force a binding.
		/// </summary>
		[DefaultValue(""),
		   Category("Parameters"),
		   DisplayName("Date Object"),
		   Description("Enter a DateTime Object or bind this parameter to the Output of a Create Date activity"),
		   System.ComponentModel.Browsable(true),
		   RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true),
		   Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))

		]
		public InArgument<System.DateTime> inputDate { get; set; }
		#endregion
		#region Output
		[Category("Read-Only Output"),
		   DisplayName("Output String"),
		   Description("Outputs the DateTime Object as String, according to the Date String Format parameter"),
		   RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true),
		   Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))

		]
		public OutArgument<string> Output { get; set; }
		#endregion

		public string[] befAfter;
		public dateToStringFormat()
		{
		}

		protected override void Execute(NativeActivityContext context)
		{
			if (Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
			{
				try
				{
					// InvariantCulture fixes English month and day names and the '/' and ':'
					// separators, whatever the machine's culture. For a time of 14:05, the format
					// "HH:mm" gives "14:05" and "hh:mm tt" gives "02:05 PM".
					Output.Set(context, inputDate.Get(context).ToString(inputFormat.Get(context), CultureInfo.InvariantCulture));
					if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
						TrackData("Output String", inputDate.Get(context).ToString(inputFormat.Get(context), CultureInfo.InvariantCulture), context);
				}
				catch (Exception ex)
				{
					string errorInfo = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
					if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
					{
						errorInfo += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
					}
					// Errors are always tracked. Only StopOnError at Yes turns them into a thrown
					// Exception; otherwise Output stays unset and the workflow goes on.
					TrackData("", "Error : " + errorInfo, context);
					if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
						throw new Exception(errorInfo);
				}
			}
		}
	}
}
