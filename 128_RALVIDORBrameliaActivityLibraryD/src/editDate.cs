/*
 * Workflow activity that shifts an input DateTime by signed whole-number offsets, given as text,
 * for years, months, days, hours, minutes, seconds and milliseconds, and then outputs the result.
 * Execute applies the offsets one after another in that fixed order, each on the result of the one
 * before. It skips any offset whose argument is unbound or whose value is an empty string. Parsing
 * or range failures raise exceptions that are tracked and, when StopOnError is Yes, rethrown; the
 * Enabled check and output tracking follow the same pattern as the other date activities.
 */
using System;
using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DateTime.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.DateTime.Activities
{
	[RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
	[DisplayName("Edit Date Time object")]
	[CustomDescription("Edits a DateTime Object (year, month, day, hours, minutes, seconds, miliseconds)")]
	[ActivityTreePath("Flowster Solutions/Date Time")]
	[Designer(typeof(editDateDesigner))]
    [ShowInToolbox(true)]
    public sealed class editDate : RALVIDORActivityBase
	{
        #region Input

		/// <summary>
		/// RequiredArgument makes designer validation demand a binding; this value is the starting
		/// point that every offset below is added to.
		/// </summary>
		[DefaultValue("0"),
			 RequiredArgument,
			 Category("Parameters"),
			 DisplayName("Input Date"),
			 Description("Enter a DateTime Object or bind this parameter with the Output parameter of a Date activity"),
			 System.ComponentModel.Browsable(true),
			 RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true),
			 Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))
		 ]
		public InArgument<System.DateTime> inputDate { get; set; }

		/// <summary>
		/// Offsets are strings so they can be bound or typed. Each must parse as a 32-bit integer,
		/// a negative value moves backwards, and an empty string means no change.
		/// </summary>
		[DefaultValue("0"),
			Category("Parameters"),
			DisplayName("Year"),
			Description("Enter the number you want the year to be modified with. For example, if your current year is 2011 and you want 2012, just enter 1 "),
			System.ComponentModel.Browsable(true),
			RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true),
			Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))
		]
		public InArgument<string> year { get; set; }

		[DefaultValue("0"),
			 Category("Parameters"),
			 DisplayName("Months"),
			 Description("Enter the number you want the month to be modified with. For example, if your current month is 7 and you want 8, just enter 1"),
			 System.ComponentModel.Browsable(true),
			 RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true),
			 Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))
		 ]
		public InArgument<string> month { get; set; }

		[DefaultValue("0"),
			 Category("Parameters"),
			 DisplayName("Days"),
			 Description("Enter the number you want the days to be modified with. For example, if your current day is 7 and you want 8, just enter 1"),
			 System.ComponentModel.Browsable(true),
			 RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true),
			 Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))
		 ]
		public InArgument<string> day { get; set; }

		[DefaultValue("0"),
			 Category("Parameters"),
			 DisplayName("Hours"),
			 Description("Enter the number you want the hours to be modified with"),
			 System.ComponentModel.Browsable(true),
			 RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true),
			 Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))
		 ]
		public InArgument<string> hour { get; set; }

		[DefaultValue("0"),
		   Category("Parameters"),
		   DisplayName("Minutes"),
		   Description("Enter the number you want the minutes to be modified with"),
		   System.ComponentModel.Browsable(true),
		   RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true),
		   Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))
		]
		public InArgument<string> minutes { get; set; }

		[DefaultValue("0"),
			  Category("Parameters"),
			  DisplayName("Seconds"),
			  Description("Enter the number you want the seconds to be modified with"),
			  System.ComponentModel.Browsable(true),
			  RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true),
			  Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))
		  ]
		public InArgument<string> seconds { get; set; }

		/// <summary>
		/// Whole milliseconds only: "1.5" fails to parse and throws rather than being rounded.
		/// </summary>
		[DefaultValue("0"),
			 Category("Parameters"),
			 DisplayName("Milliseconds"),
			 Description("Enter the number you want the milliseconds to be modified with"),
			 System.ComponentModel.Browsable(true),
			 RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true),
			 Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))
		 ]
		public InArgument<string> miliseconds { get; set; }
		#endregion
		#region Output

		[Category("Read-Only Output"),
			 DisplayName("DateTime Object"),
			 Description("Outputs a DateTime Object"),
			 RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true),
			 Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))

		 ]
		public OutArgument<System.DateTime> Output { get; set; }
		#endregion

		public string[] befAfter;
		public editDate()
		{
		}

		protected override void Execute(NativeActivityContext context)
		{
			if (Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
			{
				try
				{
					// DateTime is immutable, so each Add call returns a new value that must be
					// assigned back to dt.
					System.DateTime dt = inputDate.Get(context);

					// The null check covers an argument that was never set in the designer. A
					// bound value of null is not skipped; Convert.ToInt32 turns it into 0.
					if (year != null && year.Get(context) != String.Empty)
					{
						// Convert.ToInt32 parses with the current culture and accepts surrounding
						// spaces and a sign. Text such as "abc" throws FormatException, and a
						// result outside DateTime's range throws ArgumentOutOfRangeException; both
						// end in the catch block.
						dt = dt.AddYears(Convert.ToInt32(year.Get(context)));
					}

					if (month != null && month.Get(context) != String.Empty)
					{
						// Months go before days because AddMonths clamps the day to the target
						// month's length. Day 31 plus one month lands on the 30th of a 30-day
						// month, or on the last day of February, and any day offset is then
						// counted from there.
						dt = dt.AddMonths(Convert.ToInt32(month.Get(context)));
					}

					if (day != null && day.Get(context) != String.Empty)
					{
						// From here on each step adds a fixed number of ticks, so 25 in hours
						// moves dt as far as 1 in days plus 1 in hours.
						dt = dt.AddDays(Convert.ToInt32(day.Get(context)));
					}

					if (hour != null && hour.Get(context) != String.Empty)
					{
						dt = dt.AddHours(Convert.ToInt32(hour.Get(context)));
					}

					if (minutes != null && minutes.Get(context) != String.Empty)
					{
						dt = dt.AddMinutes(Convert.ToInt32(minutes.Get(context)));
					}

					if (seconds != null && seconds.Get(context) != String.Empty)
					{
						dt = dt.AddSeconds(Convert.ToInt32(seconds.Get(context)));
					}

					if (miliseconds != null && miliseconds.Get(context) != String.Empty)
					{
						dt = dt.AddMilliseconds(Convert.ToInt32(miliseconds.Get(context)));
					}

					// Output is set only after all offsets succeed, so a failure at any step
					// leaves it unset.
					Output.Set(context, dt);
					// The tracked text uses dt.ToString(), which formats with the current culture,
					// unlike the invariant output of the string-format activity.
					if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
						TrackData("DateTime Object", dt.ToString(), context);
				}
				catch (Exception ex)
				{
					string errorInfo = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
					if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
					{
						errorInfo += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
					}
					// The error is tracked in every case. Only StopOnError at Yes rethrows it;
					// otherwise the workflow carries on with no Output value.
					TrackData("", "Error : " + errorInfo, context);
					if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
						throw new Exception(errorInfo);
				}
			}
		}
	}
}
