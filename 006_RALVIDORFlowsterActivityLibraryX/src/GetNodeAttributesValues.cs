using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.Collections.Generic;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.Activities;
using RALVIDOR.Flowster.ActivityLibrary.XML.Designers;
using System.ComponentModel;

using System;
using System.Xml;

namespace RALVIDOR.Flowster.ActivityLibrary.XML.Activities
{
	/// <summary>
	/// GetNodeAttributesValues
	/// </summary>
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
	[DisplayName("Get Node Attributes")]
	[CustomDescription("Outputs an object of type Dictionary<string key, string value> where key is the name of the input node's attribute and value is that attribute's value.")]
	[ActivityTreePath("Flowster Solutions/XML")]
	[ShowInToolbox(true)]
	[Designer(typeof(GetNodeAttributesValuesDesigner))]
	public sealed class GetNodeAttributesValues : RALVIDORActivityBase {
		#region Constructor

		public GetNodeAttributesValues()
		{
		}
		#endregion

		#region Parameters

		[Browsable(true)]
		[Category("Parameters")]
		[DefaultValue("")]
		[DisplayName("XmlNodeString")]
		[Description("The input XML Node String. ")]
		[Editor(typeof (ComboArgsFromValueEditor), typeof (DialogPropertyValueEditor))]
		[RequiredArgument]
		[ShowDropDown(true)]
		public InArgument<string> XmlNode { get; set; }


		#endregion

		#region Output Parameters
		[Category("Read-Only Output")]
		[DefaultValue("")]
		[DisplayName("OutputAttributeValuePairs")]
		[Description("An object of type Dictionary<string, string> in which each entry represents an AttributeName-AttributeValue pair")]
		[Editor(typeof (ComboArgsForOutArgumentEditor), typeof (DialogPropertyValueEditor))]
		[RequiredArgument]
		[ShowDropDown(true)]
		public OutArgument<Dictionary<string, string>> OutputAttributeValuePairs { get; set; }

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

					XmlDocument nodeDoc = new XmlDocument();

					// LoadXml needs one well-formed root element. Null, empty or multi-root input
					// throws into the catch.
					nodeDoc.LoadXml(XmlNode.Get(context));
					Dictionary<string, string> nodePropertyValuePairs = new Dictionary<string, string>();
					// If the input begins with an XML declaration or a comment, FirstChild is that
					// node. Its Attributes is null, so the foreach throws.
					foreach (XmlAttribute attrib in nodeDoc.FirstChild.Attributes)
					{
						// Attribute names are unique within a well-formed element, so Add never
						// meets a duplicate key. Keys are qualified names, for example "x:id", and
						// xmlns declarations are included as well.
						nodePropertyValuePairs.Add(attrib.Name, attrib.Value);
					}

					// An element without attributes yields an empty dictionary, not null.
					OutputAttributeValuePairs.Set(context, nodePropertyValuePairs);
					// Track the Output
					if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
					{
						// Each pair is tracked under "OutputAttributeValuePairs " plus the
						// attribute name.
						foreach(KeyValuePair<string, string> pair in nodePropertyValuePairs)
							this.TrackData("OutputAttributeValuePairs " + pair.Key, pair.Value, context);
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
