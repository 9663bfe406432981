/*
 * Base workflow activity that adds three Yes/No designer properties and builds a sorted list of
 * argument and variable names for a dropdown in the designer. CacheMetadata chooses one of two
 * loaders based on ValuesAreNeeded. Each loader reads the root's "Properties" by reflection and
 * keeps the argument-typed entries. It then walks up the Parent chain collecting each scope's
 * RuntimeVariables. Afterwards CacheMetadata raises a "dropdownValues" change notification, and
 * calls the base metadata step only when Enabled is "Yes".
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Tracking;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Classes
{
	[ShowInToolbox(false)]
	public class CustomActivityBase : NativeActivity, INotifyPropertyChanged
	{
		/// <summary>
		/// Filled by the loaders during CacheMetadata; each load assigns a freshly sorted list
		/// rather than reusing the cleared one.
		/// </summary>
		public List<QuickBindingValues> dropdownValues;
		/// <summary>
		/// When true, CacheMetadata uses the detailed loader, which also stores each argument or
		/// variable object in Value.
		/// </summary>
		public bool ValuesAreNeeded;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// These start empty, but the constructor sets both to "Yes" through the setters, so change
		/// notifications fire during construction.
		/// </summary>
		private string _enabled = "";
		private string _StopOnError = "";

		public CustomActivityBase()
		{
			// Yes/No values are kept as enum names via ToString, so the check in CacheMetadata
			// compares against the string "Yes".
			this.Enabled = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString();
			this.StopOnError = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString();
			this.TrackOutputs = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.No.ToString();
			this.dropdownValues = new List<QuickBindingValues>();
			this.ValuesAreNeeded = false;
		}

		protected void OnPropertyChanged(string name)
		{
			// Copying the handler to a local first means a subscriber removed between the null
			// check and the call cannot cause a null invocation.
			PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if (propertyChanged != null)
			{
				propertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}

		[RequiredArgument]
		[Browsable(true)]
		[CustomDescription("If set to 'No', activity will not execute. 'Yes' by default")]
		[Category("(Activity)")]
		[DisplayName("")]
		[Editor(typeof(YesNoEditor), typeof(PropertyValueEditor))]
		public string Enabled
		{
			get
			{
				return this._enabled;
			}
			set
			{
				this._enabled = value;
				this.OnPropertyChanged("Enabled");
			}
		}

		[RequiredArgument]
		[Browsable(true)]
		[CustomDescription("If set to 'Yes', activity will throw its exceptions and cause the task to terminate" +
			"(if there is no activity to catch that exception) . 'Yes' by default")]
		[Category("(Activity)")]
		[DisplayName("Stop on error")]
		[Editor(typeof(YesNoEditor), typeof(PropertyValueEditor))]
		public string StopOnError
		{
			get
			{
				return this._StopOnError;
			}
			set
			{
				this._StopOnError = value;
				this.OnPropertyChanged("StopOnError");
			}
		}

		[RequiredArgument]
		[Browsable(true)]
		[CustomDescription("If set to 'Yes', activity will track its outputs. 'No' by default")]
		[Category("(Activity)")]
		[DisplayName("Track Outputs")]
		[Editor(typeof(YesNoEditor), typeof(PropertyValueEditor))]
		public string TrackOutputs { get; set; }

		/// <summary>
		/// Recursive upward walk: adds this scope's variables, then repeats on Parent until Parent
		/// is null. A variable with a Default gets only a Name, leaving ValueType at its default. A
		/// variable without a Default but with a Name is marked as Variable. Variables with neither
		/// are skipped.
		/// </summary>
		private void GetVariables(List<QuickBindingValues> variables, object parent)
		{
			if (parent == null) return;

			if (parent != null)
			{
				// Every object reached through Parent must expose RuntimeVariables; otherwise the
				// reflection call throws, and the calling loader's catch reports it.
				dynamic runtimeVariables = parent.GetType()
					.GetProperty("RuntimeVariables",
						BindingFlags.NonPublic |
						BindingFlags.Public |
						BindingFlags.Instance)
					.GetValue(parent, null);

				foreach (dynamic var in (System.Collections.IEnumerable)runtimeVariables)
				{
					if (var.Default != null)
					{
						QuickBindingValues myvar = new QuickBindingValues()
						{
							Name = var.Name
						};
						variables.Add(myvar);
					}
					else if (var.Name != null)
					{
						QuickBindingValues myvar = new QuickBindingValues()
						{
							Name = var.Name,
							ValueType = QuickBindingValues.ValueTypeEnum.Variable
						};

						variables.Add(myvar);
					}
				}
			}

			parent = parent.GetType()
				.GetProperty("Parent",
					BindingFlags.NonPublic |
					BindingFlags.Public |
					BindingFlags.Instance)
				.GetValue(parent, null);

			GetVariables(variables, parent);
		}

		/// <summary>
		/// Same upward walk as GetVariables, but every named variable becomes a Variable entry
		/// carrying the variable object itself in Value, whether or not it has a Default.
		/// </summary>
		private void GetDetailedVariables(List<QuickBindingValues> variables, object parent)
		{
			if (parent == null) return;

			if (parent != null)
			{
				dynamic runtimeVariables = parent.GetType()
					.GetProperty("RuntimeVariables",
					BindingFlags.NonPublic |
					BindingFlags.Public |
					BindingFlags.Instance)
					.GetValue(parent, null);

				foreach (dynamic var in (System.Collections.IEnumerable)runtimeVariables)
				{
					if (var.Name != null)
					{
						QuickBindingValues myvar = new QuickBindingValues()
						{
							Name = var.Name,
							Value = var,
							ValueType = QuickBindingValues.ValueTypeEnum.Variable
						};

						variables.Add(myvar);
					}
				}
				

			}

			parent = parent.GetType()
				.GetProperty("Parent",
				BindingFlags.NonPublic |
				BindingFlags.Public |
				BindingFlags.Instance)
				.GetValue(parent, null);

			GetDetailedVariables(variables, parent);
		}

		protected override void CacheMetadata(NativeActivityMetadata metadata)
		{
			if (ValuesAreNeeded)
			{
				this.LoadDetailedQuickBindingList(metadata);
			} else
			{
				this.LoadQuickBindingList(metadata);
			}

			this.OnPropertyChanged("dropdownValues");

			// With Enabled set to anything other than "Yes", the base metadata step is skipped, so
			// the base class registers none of this activity's members.
			if (this.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
			{
				base.CacheMetadata(metadata);
			}
		}

		protected void LoadQuickBindingList(NativeActivityMetadata metadata)
		{
			try
			{
				var flowsterProp = metadata.Environment.Root.GetType()
					.GetProperty("Properties",
						BindingFlags.NonPublic |
						BindingFlags.Public |
						BindingFlags.Instance);

				// Loading happens only when the concrete class has at least one property marked
				// ShowDropDown and the root type has a "Properties" member. Otherwise
				// dropdownValues keeps whatever the previous load left.
				if (this.GetType().GetProperties().Any( prop => Attribute.IsDefined(prop, typeof(ShowDropDownAttribute)) ) && (flowsterProp != null))
				{
					this.dropdownValues.Clear();

					// The activity being cached is read from the metadata's non-public "activity"
					// field. Its non-public Parent is where the variable walk starts.
					FieldInfo cactivity = metadata.GetType()
						.GetField("activity",
						BindingFlags.Public |
						BindingFlags.NonPublic |
						BindingFlags.Instance);

					var currAct = (Activity)cactivity.GetValue(metadata);

					var ParentActivity = currAct.GetType()
						.GetProperty("Parent",
							BindingFlags.NonPublic |
							BindingFlags.Instance)
						.GetValue(currAct, null);

					dynamic props = flowsterProp.GetValue(metadata.Environment.Root, null);

					foreach (dynamic prop in (System.Collections.IEnumerable)props)
					{
						// Keeps only properties whose type derives directly from one of the three
						// argument bases; for example, InArgument<string> has BaseType InArgument.
						if ((prop.Type.BaseType == typeof(InArgument)) || (prop.Type.BaseType == typeof(InOutArgument)) || (prop.Type.BaseType == typeof(OutArgument)))
						{
							// Both branches add the same Argument entry, so a property is listed
							// if it has a bound expression or a non-null name.
							if ((prop.Value != null) && (prop.Value.Expression != null))
							{
								QuickBindingValues myvar = new QuickBindingValues();
								myvar.Name = prop.Name;
								myvar.ValueType = QuickBindingValues.ValueTypeEnum.Argument;
								this.dropdownValues.Add(myvar);
							}
							else if (prop.Name != null)
							{
								QuickBindingValues myvar = new QuickBindingValues();
								myvar.Name = prop.Name;
								myvar.ValueType = QuickBindingValues.ValueTypeEnum.Argument;
								this.dropdownValues.Add(myvar);
							}
						}

					}

					GetVariables(this.dropdownValues, ParentActivity);

					// Arguments and variables end up interleaved by name under the default string
					// comparer. Duplicates are not removed, so a name declared at two scopes
					// appears twice.
					this.dropdownValues = this.dropdownValues.OrderBy(x => x.Name).ToList(); ;
				}
			}
			catch (Exception e)
			{
                // Failures are shown to the designer user rather than rethrown, so CacheMetadata
                // still goes on to notify and cache base metadata.
                MessageBox.Show("Cache Metadata Error. " + e.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
			}


		}

		/// <summary>
		/// Unlike LoadQuickBindingList, this adds an argument only when its name is non-null, and
		/// it stores the property object in Value.
		/// </summary>
		protected void LoadDetailedQuickBindingList(NativeActivityMetadata metadata)
		{
			try
			{
				var flowsterProp = metadata.Environment.Root.GetType()
					.GetProperty("Properties",
						BindingFlags.NonPublic |
						BindingFlags.Public |
						BindingFlags.Instance);

				if (this.GetType().GetProperties().Any(prop => Attribute.IsDefined(prop, typeof(ShowDropDownAttribute))) && (flowsterProp != null))
				{
					this.dropdownValues.Clear();

					FieldInfo cactivity = metadata.GetType()
						.GetField("activity",
						BindingFlags.Public |
						BindingFlags.NonPublic |
						BindingFlags.Instance);

					var currAct = (Activity)cactivity.GetValue(metadata);

					var ParentActivity = currAct.GetType()
						.GetProperty("Parent",
							BindingFlags.NonPublic |
							BindingFlags.Instance)
						.GetValue(currAct, null);

					dynamic props = flowsterProp.GetValue(metadata.Environment.Root, null);

					foreach (dynamic prop in (System.Collections.IEnumerable)props)
					{
						if ((prop.Type.BaseType == typeof(InArgument)) || (prop.Type.BaseType == typeof(InOutArgument)) || (prop.Type.BaseType == typeof(OutArgument)))
						{
							if (prop.Name != null)
							{

								QuickBindingValues myvar = new QuickBindingValues();
								myvar.Name = prop.Name;
								myvar.Value = prop;
								myvar.ValueType = QuickBindingValues.ValueTypeEnum.Argument;

								this.dropdownValues.Add(myvar);
							}


						}

					}

					GetDetailedVariables(this.dropdownValues, ParentActivity);

					this.dropdownValues = this.dropdownValues.OrderBy(x => x.Name).ToList(); ;
				}
			}
			catch(Exception e)
			{
				MessageBox.Show("Cache Metadata Error. " + e.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
			}


		}

		protected void TrackData(string title, string data, NativeActivityContext context)
		{
			// The record is named "*" and carries a single title/data pair; Track hands it to
			// whatever tracking participants the runtime has.
			CustomTrackingRecord customTrackingRecord = new CustomTrackingRecord("*");

			customTrackingRecord.Data.Add(title, data);
			context.Track(customTrackingRecord);
		}

		/// <summary>
		/// Executes nothing; derived activities override this to do their work.
		/// </summary>
		protected override void Execute(NativeActivityContext context)
		{
		}

	}
}
