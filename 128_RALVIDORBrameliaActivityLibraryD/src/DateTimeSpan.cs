/*
 * Workflow activity that subtracts a start DateTime from an end DateTime and publishes the
 * resulting TimeSpan, both whole and split into day, hour, minute, second and millisecond parts as
 * strings. Execute does anything only when the inherited Enabled setting equals the text of
 * YesNo.Yes. It then sets every output and reports the values through the inherited TrackData. Any
 * exception becomes a text message that is tracked and, when StopOnError is Yes, rethrown as a
 * plain Exception; otherwise the workflow goes on.
 */
using System;
using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DateTime.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.DateTime.Activities
{
	/// <summary>
	/// The class-level attributes describe how the activity appears in the designer: its name,
	/// description, toolbox tree path, icon and designer type.
	/// </summary>
	[RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png")]
	[DisplayName("DateTime Span")]
	[CustomDescription("Returns the interval between 2 DateTime objects")]
	[ActivityTreePath("Flowster Solutions/Date Time")]
	[Designer(typeof(dateTimeSpanDesigner))]
	[ShowInToolbox(true)]
	public sealed class dateTimeSpan : RALVIDORActivityBase
	{
		#region Input
		[DefaultValue("0"),
			RequiredArgument,
			Category("Parameters"),
			DisplayName("Input Start Date"),
			Description("Enter the Input Start Date (DateTime object) or bind this parameter with the Output parameter of Create DateTime activity"),
			System.ComponentModel.Browsable(true),
			RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true),
			Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))
		]
		public InArgument<System.DateTime> startDate { get; set; }

		/// <summary>
		/// End of the interval; an end earlier than startDate gives a negative span, so every
		/// component output can come out negative.
		/// </summary>
		[DefaultValue("0"),
			RequiredArgument,
			Category("Parameters"),
			DisplayName("Input End Date"),
			Description("Enter the Input End Date (DateTime object) or bind this parameter with the Output parameter of Create DateTime activity"),
			System.ComponentModel.Browsable(true),
			RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true),
			Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))
		]
		public InArgument<System.DateTime> endDate { get; set; }


		#endregion
		#region Output

		/// <summary>
		/// Holds only the whole-day component of the span as a string, not a total; a span of 2.5
		/// days yields "2" here and "12" in hours.
		/// </summary>
		[DefaultValue("0"),
		   Category("Read-Only Output"),
		   DisplayName("Days"),
		   Description("Outputs the interval of days between two DateTime Objects"),
		   RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true),
		   Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))

		]
		public OutArgument<string> days { get; set; }

		/// <summary>
		/// Hours component in the range -23 to 23, not total hours: a span of 26 hours 30 minutes
		/// gives "1" in days and "2" here.
		/// </summary>
		[DefaultValue("0"),
		   Category("Read-Only Output"),
		   DisplayName("Hours"),
		   Description("Outputs the interval of hours between two DateTime Objects"),
		   RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true),
		   Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))

		]
		public OutArgument<string> hours { get; set; }

		[DefaultValue("0"),
		   Category("Read-Only Output"),
		   DisplayName("Minutes"),
		   Description("Outputs the interval of minutes between two DateTime Objects"),
		   RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true),
		   Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))

		]
		public OutArgument<string> minutes { get; set; }

		[DefaultValue("0"),
		   Category("Read-Only Output"),
		   DisplayName("Seconds"),
		   Description("Outputs the interval of seconds between two DateTime Objects"),
		   RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true),
		   Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))

		]
		public OutArgument<string> seconds { get; set; }

		[DefaultValue("0"),
		   Category("Read-Only Output"),
		   DisplayName("Milliseconds"),
		   Description("Outputs the interval of milliseconds between two DateTime Objects"),
		   RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true),
		   Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))

		]
		public OutArgument<string> miliseconds { get; set; }

		/// <summary>
		/// The full TimeSpan, for bindings that need arithmetic or totals such as TotalHours rather
		/// than the split string parts.
		/// </summary>
		[Category("Read-Only Output"),
		   DisplayName("TimeSpan Object"),
		   Description("Outputs the TimeSpan Object"),
		   RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true),
		   Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))

		]
		public OutArgument<System.TimeSpan> Output { get; set; }
		#endregion

		public string[] befAfter;
		public dateTimeSpan()
		{
		}

		protected override void Execute(NativeActivityContext context)
		{
			// Enabled is compared as text with YesNo.Yes converted to a string; any other value
			// skips the whole body and leaves every output unset.
			if (Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
			{
				try
				{
					// DateTime subtraction works on ticks and ignores each value's Kind. Example:
					// an end of 10:30:15.250 minus a start of 09:00:00 on the same day gives
					// 01:30:15.250.
					var ts = endDate.Get(context) - startDate.Get(context);
					// For the example above the outputs become days "0", hours "1", minutes "30",
					// seconds "15" and milliseconds "250".
					days.Set(context, ts.Days.ToString());
					hours.Set(context, ts.Hours.ToString());
					minutes.Set(context, ts.Minutes.ToString());
					seconds.Set(context, ts.Seconds.ToString());
					miliseconds.Set(context, ts.Milliseconds.ToString());
					Output.Set(context, ts);
					// Only the whole TimeSpan depends on TrackOutputs; its text form looks like
					// "01:30:15.2500000".
					if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
						TrackData("TimeSpan Object", ts.ToString(), context);
					// This summary is tracked whenever the activity is enabled, regardless of
					// TrackOutputs. It reads the values back from the output arguments, so it must
					// stay after the Set calls.
					TrackData("", "days:" + days.Get(context) + "  hours:" + hours.Get(context) + "  minutes:" + minutes.Get(context) + "  seconds:" + seconds.Get(context) + "  miliseconds:" + miliseconds.Get(context), context);
				}
				catch (Exception ex)
				{
					// The message holds the exception's Message and, when present, the inner
					// exception's full ToString text, which includes its type and stack trace.
					string errorInfo = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
					if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
					{
						errorInfo += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
					}
					TrackData("", "Error : " + errorInfo, context);
					// With StopOnError at Yes the activity ends with a new Exception carrying only
					// this text. Otherwise the error stops here after tracking, and outputs set
					// before the failure keep their values.
					if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
						throw new Exception(errorInfo);
				}
			}
		}
	}
}
