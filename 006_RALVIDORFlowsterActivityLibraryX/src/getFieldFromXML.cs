using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.Activities;
using RALVIDOR.Flowster.ActivityLibrary.XML.Designers;
using System.ComponentModel;

using System;
using System.IO;
using System.Xml;

namespace RALVIDOR.Flowster.ActivityLibrary.XML.Activities
{
	/// <summary>
	/// getFieldFromXML
	/// </summary>
	[CustomDescription("Get Field From XML")]
	[ActivityTreePath("Flowster Solutions/XML")]
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.previous_16x16.png")]
	[ShowInToolbox(true)]
	[DisplayName("getFieldFromXML")]
	[Designer(typeof(getFieldFromXMLDesigner))]
	public sealed class getFieldFromXML : RALVIDORActivityBase
	{

		#region Constructor

		/// <summary>
		/// The default iterator "0" skips the record search, so the field is looked up from the
		/// start of the XML.
		/// </summary>
		public getFieldFromXML()
		{
			iterator = "0";
			node = "xml";
		}


		#endregion

		#region Parameters

		[Browsable(true)]
		[Category("Parameters")]
		[DefaultValue("")]
		[DisplayName("Field")]
		[Description("Enter field or tag name of the specified variable")]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		[ShowDropDown(true)]
		public InArgument<String> variableName { get; set; }

		[Browsable(true)]
		[Category("Parameters")]
		[RequiredArgument]
		[DisplayName("XML input")]
		[Description("Enter the XML File from where you want the Field to be retrieved from")]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		[ShowDropDown(true)]
		public InArgument<String> xmlData { get; set; }

		[Browsable(true)]
		[Category("Parameters")]
		[DefaultValue("xml")]
		[DisplayName("XML Node")]
		[Description("Enter the node name from the XML file - used for iterating through the xml structure")]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		[ShowDropDown(true)]
		public InArgument<String> node { get; set; }

		[Browsable(true)]
		[Category("Parameters")]
		[DefaultValue("0")]
		[DisplayName("Iterator")]
		[Description("Position indicator for the desired node from the xml structure")]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		[ShowDropDown(true)]
		public InArgument<String> iterator { get; set; }


		#endregion

		#region Output Parameters
		[Category("Read-Only Output")]
		[DisplayName("Output")]
		[Description("Outputs the specified field from the XML file")]
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
		[ShowDropDown(true)]
		public OutArgument<String> Output { get; set; }


		[Category("Read-Only Output")]
		[DisplayName("Has Next")]
		[Description("Returns 'true' if node exists(specified in the XML Node parameter), returns 'false' otherwise")]
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
		[ShowDropDown(true)]
		public OutArgument<bool> hasNext { get; set; }

		#endregion

		/// <summary>
		/// This method gets called when the Main sequence gets executed
		/// </summary>
		/// <param name="context"></param>
		protected override void Execute(NativeActivityContext context)
		{
			// Determine if this activity execution order is enabled (Debug phase only)
			if ((this.Enabled == YesNoEditor.YesNo.Yes.ToString()))
			{
				// Step #1
				try
				{

					// Actual Activity code to be placed here
					#region Activity Code
					string value = "";
					// XmlReader used to parse the XML File
					XmlTextReader xmlData2 = new XmlTextReader(new StringReader(this.xmlData.Get(context)));
					// No XmlResolver means external DTDs and entities are not fetched while
					// reading.
					xmlData2.XmlResolver = null;
					// A null iterator converts to 0, and non-numeric text throws FormatException
					// into the catch. A null node or Field name also throws at the ToLower calls
					// below.
					int iteratorValue = Convert.ToInt32(iterator.Get(context));
					// h counts record start tags found, with -2 meaning not found. i holds the
					// line of the last counted match.
					int h = 0, i = -1;

					// hasNext starts true and is cleared only on the not-found paths below.
					hasNext.Set(context, true);

					/* Two nested loops get us to the desired node past the XmlDeclaration:
					 * the outer one counts the nodes found, the inner one skips everything up to the next start of the given node */
					while (h < iteratorValue && h != -2)
					{
						// XmlReader does not stop at end of line and iterates through all the nodes and its content(spaces, line breaks etc.)
						while (!value.Equals(node.Get(context).ToLower()) && !xmlData2.EOF ||
								(value.Equals(node.Get(context).ToLower()) && xmlData2.NodeType == XmlNodeType.EndElement))
						{
							// Name comparisons are case-insensitive because both sides are
							// lowercased. End tags of the record node are read past, so only start
							// tags count.
							xmlData2.Read();
							value = xmlData2.Name.ToLower();
						}


						/* Reading next line(improved ds) :
						 * xmlData2.LineNumber helps with reading rows and incrementing the iterator
						 * i variable helps compare the new row as we go along. */
						if (i != xmlData2.LineNumber)
						{
							h++;
							i = xmlData2.LineNumber;
							// In this case, STEP is included so that reading of header/declaration line also takes place.
							xmlData2.Read();
							// Reading one step past the matched start tag keeps the next pass from
							// stopping on the same element.
							value = xmlData2.Name.ToLower();
						}
						else
						{
							// The -2 sentinel ends the outer loop and skips the field search,
							// leaving the error text in Output.
							h = -2;
							Output.Set(context, "Error: Node not found.");
							hasNext.Set(context, false);
						}
					}

					// If node not found
					if (h != -2)
					{

						// Reading variables or fields as xmlData2 moves forward.
						while (!value.Equals(variableName.Get(context).ToLower()) && !xmlData2.EOF || xmlData2.NodeType == XmlNodeType.EndElement)
						{
							// Meeting the record name again marks the field missing, but reading
							// continues. A later matching field still overwrites Output and leaves
							// hasNext false.
							xmlData2.Read();
							value = xmlData2.Name.ToLower();
							if (value.Equals(node.Get(context).ToLower()))
							{
								Output.Set(context, "Error: Field not found.");
								hasNext.Set(context, false);
							}
						}

						// Stop at the end of file to prevent crash! (This was needed for when several nodes in the input xml had the same name and name of target field )
						if (value.Equals(xmlData2.Name.ToLower()) && !xmlData2.EOF) xmlData2.Read();
						else
						{
							// This branch is reached when the reader hit EOF without finding the
							// field.
							Output.Set(context, "Error: Field not found.");
							hasNext.Set(context, false);

						}
						// Saving variable or field value in Output variable, (specified when creating the designer.)
						if (xmlData2.NodeType == XmlNodeType.Text) Output.Set(context, xmlData2.Value.ToString());
						// Output is tracked as it stands, which may be an error text. It may also
						// be unset when the node after the field is not Text, such as an empty
						// element, CDATA or child elements.
						if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
						{
							this.TrackData("Output", Output.Get(context), context);
						}

						if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
						{
							// hasNext is tracked separately, after Output.
							this.TrackData("Has Next", hasNext.Get(context).ToString(), context);
						}

					}
					#endregion
				}
				catch (Exception ex)
				{
					// Compose Error Message
					string exceptionMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

					// Add the Inner Exception Info (if applicable)
					if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
					{
						exceptionMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
					}

					// Save the Error Message
					this.TrackData("", exceptionMessage, context);

					// Determine if the Error Message should stop this Activity or not
					if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
					{
						// Stop this Activity from Further Executing
						throw new Exception(exceptionMessage);
					}
				}
			}
		}
	}
}
