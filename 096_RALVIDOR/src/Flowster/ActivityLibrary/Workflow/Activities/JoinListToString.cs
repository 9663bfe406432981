/*
 * Joins the elements of an array or collection, held in an object-typed argument, into one string
 * with a separator given by the caller. Execute checks both inputs, then tests the runtime value
 * against a fixed set of array and ICollection element types. It runs string.Join for each test
 * that matches, so the last matching test decides the result. Values of any other type produce an
 * empty string rather than an error.
 */
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Documents;

using RALVIDOR.Flowster.Common.ActivityLibrary;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

using RALVIDOR.Flowster.ActivityLibrary.Workflow.Designers;

using System;

namespace RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities
{
	[DisplayName("Join List/Collection To String")]
	[CustomDescription("Transforms an Array or a Collection into a String with a Separator")]
	[ActivityTreePath("Flowster Solutions/Workflow")]
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
	[ShowInToolbox(true)]
	[Designer(typeof(JoinListToStringDesigner))]
	public sealed class JoinListToString : RALVIDORActivityBase
	{
		#region Constructor

		public JoinListToString() : base()
		{
		}

		#endregion

		#region Properties

		#region Parameter Properties

		#region .Edit

		#region .Category Parameters

		/// <summary>
		/// Typed as object so that lists and arrays of several element types can be bound; Execute
		/// recognises only string, int, object and bool elements.
		/// </summary>
		[DefaultValue("")]
		[RequiredArgument]
		[Category(Categories.Parameters)]
		[DisplayName("List / Collection")]
		[Description("Enter the Name of a List from Type Collection<String> or List<String>, which should be transform into a String.")]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<object> ListCollection { get; set; }


		/// <summary>
		/// Must contain at least one non-whitespace character, because Execute rejects a separator
		/// that is only spaces or tabs.
		/// </summary>
		[DefaultValue("")]
		[RequiredArgument]
		[Category(Categories.Parameters)]
		[DisplayName("Seperator")]
		[Description("Enter the Seperate Character, which should be added between the Elements. Example: You get as Output 'Element1;Element2;Element3' if you add as Seperator ';'")]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<string> Seperator { get; set; }

		#endregion

		#endregion

		#region .OutPut Arguments

		#region Category Read-Only Output

		[Category(Categories.ReadOnlyOutput)]
		[DisplayName("Output")]
		[Description("Returns the List as String, seperated by the given Seperator String")]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
		public OutArgument<string> Output { get; set; }

		#endregion

		#endregion

		#endregion

		#endregion

		#region Methods

		protected override void Execute(NativeActivityContext context)
		{
			if (Enabled == YesNoEditor.YesNo.Yes.ToString())
			{

				try
				{
					if(ListCollection.Get(context) == null)
					{
						throw (new Exception("Please specify a valid ListCollection"));
					}

					// IsNullOrWhiteSpace makes a separator such as " " fail validation, even
					// though string.Join would accept it.
					if (string.IsNullOrWhiteSpace(Seperator.Get(context)))
					{
						throw (new Exception("Please specify a valid Seperator"));
					}

					Type type = ListCollection.Get(context).GetType();

					string listAsString = "";

					// The tests are independent ifs, not else-ifs: a string[] also passes the
					// object[] test through array covariance and is joined a second time with the
					// same result.
					if(type.IsArray)
					{
						if(ListCollection.Get(context) is string[])
						{
							listAsString = string.Join(Seperator.Get(context), (string[]) ListCollection.Get(context));
						}
						if (ListCollection.Get(context) is int[])
						{
							listAsString = string.Join(Seperator.Get(context), (int[])ListCollection.Get(context));
						}
						if(ListCollection.Get(context) is object[])
						{
							listAsString = string.Join(Seperator.Get(context), (object[])ListCollection.Get(context));
						}
						if (ListCollection.Get(context) is bool[])
						{
							listAsString = string.Join(Seperator.Get(context), (bool[])ListCollection.Get(context));
						}
					}

					// Only types that implement the non-generic ICollection enter here. List<T>
					// does, so a List<int> of 1, 2, 3 with ";" gives "1;2;3". A generic-only
					// collection, or a List<T> of another element type, leaves listAsString empty.
					if (ListCollection.Get(context) is ICollection)
					{
						if (ListCollection.Get(context) is ICollection<string>)
						{
							listAsString = string.Join(Seperator.Get(context), (ICollection <string>) ListCollection.Get(context));
						}
						if (ListCollection.Get(context) is ICollection<int>)
						{
							listAsString = string.Join(Seperator.Get(context), (ICollection<int>)ListCollection.Get(context));
						}
						// ICollection<T> is invariant, so this matches only collections whose
						// element type is exactly object; a List<string> does not pass here.
						if (ListCollection.Get(context) is ICollection<object>)
						{
							listAsString = string.Join(Seperator.Get(context), (ICollection<object>)ListCollection.Get(context));
						}
						if (ListCollection.Get(context) is ICollection<bool>)
						{
							listAsString = string.Join(Seperator.Get(context), (ICollection<bool>)ListCollection.Get(context));
						}
					}

					Output.Set(context, listAsString);

					if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
						TrackData("", "Result: " +listAsString, context);
					
				}
				catch (Exception ex)
				{
					// Output is cleared to an empty string before tracking, so a swallowed error
					// still leaves a defined value in the bound variable.
					Output.Set(context, "");

					string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

					if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
						errorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

					TrackData("", errorMessage, context);

					if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
						throw (new Exception(errorMessage));
				}
			}
		}

		#endregion
	}
}
