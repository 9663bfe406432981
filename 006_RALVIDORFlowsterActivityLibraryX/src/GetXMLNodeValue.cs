using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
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
	/// GetXMLNodeValue
	/// </summary>
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
	[DisplayName("GetXMLNodeValue")]
	[CustomDescription("Gets the text value of a given xml node")]
	[ActivityTreePath("Flowster Solutions/XML")]
	[ShowInToolbox(true)]
	[Designer(typeof(GetXMLNodeValueDesigner))]
	public sealed class GetXMLNodeValue : RALVIDORActivityBase {
		#region Constructor

		public GetXMLNodeValue()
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
		[DisplayName("NodeValue")]
		[Description("The text value of a given node")]
		[Editor(typeof (ComboArgsForOutArgumentEditor), typeof (DialogPropertyValueEditor))]
		[ShowDropDown(true)]
		public OutArgument<string> NodeValue { get; set; }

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
					// This has the same input rule as GetNodeAttributesValues: one well-formed
					// root. A leading declaration or comment becomes FirstChild.
					nodeDoc.LoadXml(XmlNode.Get(context));
					// The reset makes NodeValue null when the node has no direct text child.
					NodeValue.Set(context, null);
					// Only direct children are examined, so text inside nested elements is
					// ignored.
					foreach (XmlNode node in nodeDoc.FirstChild.ChildNodes)
					{
						// CDATA and whitespace nodes are not Text and are skipped. With several
						// text children the last one wins, for example <a>x<b/>y</a> gives "y".
						if (node.NodeType == XmlNodeType.Text)
						{
							NodeValue.Set(context, node.Value);
						}
					}

					// Track the Output
					if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
					{
						// Null is tracked when no text was found.
						this.TrackData("NodeValue", NodeValue.Get(context), context);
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
