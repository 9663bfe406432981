/*
 * Implements a workflow activity that loads an XML document, selects nodes with an XPath
 * expression, keeps the nodes whose attributes match every name-value filter, and outputs the
 * outer XML of each kept node along with their count. Execute does all the work, and only when the
 * Enabled setting is Yes. The source is the file at FilePath when that is non-empty, otherwise the
 * XmlString text. Any exception becomes a tracked message and is rethrown only when StopOnError is
 * Yes; outputs not yet set by then stay unset.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.Collections.ObjectModel;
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
	/// FindXMLNodes
	/// </summary>
	[CustomDescription("Returns a collection of nodes according to some given filters")]
	[ActivityTreePath("Flowster Solutions/XML")]
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
	[ShowInToolbox(true)]
	[DisplayName("FindXmlNodes")]
	[Designer(typeof(FindXmlNodesDesigner))]

	public sealed class FindXmlNodes : RALVIDORActivityBase
	{
		#region Constructor

		public FindXmlNodes()
		{
			// Creates the output argument up front so the property is not null before any binding
			// is made.
			this.XmlNodes = new OutArgument<Collection<string>>();
		}
		#endregion

		#region Parameters

		[Browsable(true)]
		[Category("Parameters")]
		[DefaultValue("")]
		[DisplayName("XmlString")]
		[Description("The input XML String. This parameter should be bound with a Resulting Xml String parameter from a XML activity")]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		[ShowDropDown(true)]
		public InArgument<string> XmlString { get; set; }

		/// <summary>
		/// When both sources are given, the file wins; XmlString is read only for a null or empty
		/// path.
		/// </summary>
		[Browsable(true)]
		[Category("Parameters")]
		[DefaultValue("")]
		[DisplayName("FilePath")]
		[Description("The disk path of the xml file you wish to use as source for this activity. This takes precedence over the XmlString parameter")]
		[Editor(typeof(FileBrowserEditor), typeof(DialogPropertyValueEditor))]
		[ShowDropDown(true)]
		public InArgument<string> FilePath { get; set; }


		[Browsable(true)]
		[Category("Parameters")]
		[DefaultValue("")]
		[DisplayName("XPath")]
		[Description("The XPath of the nodes you wish to retrieve." +
			"For example: /root/node_name/finding_node")]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		[RequiredArgument]
		[ShowDropDown(true)]
		public InArgument<string> XPath { get; set; }

		/// <summary>
		/// Parsed by splitting on commas and then on '=', trimming each name and value, so spacing
		/// around either separator is ignored.
		/// </summary>
		[Browsable(true)]
		[Category("Parameters")]
		[DefaultValue("")]
		[DisplayName("FilterByAttributes")]
		[Description("Enter the attributes and their values you wish to filter by. A node must have these attributes and their values equal to the input to be considered as valid output. The attributes should be entered as [AttributeName = Value] without the square bracket, separated by commas. Leave blank if you do not wish to filter by attributes. For Example: Needing to filter by 2 attributes, you should type: attribName1 = value1 , attribName2 = value2 ")]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		[ShowDropDown(true)]
		public InArgument<string> FilterByAttributes { get; set; }

		#endregion

		#region Output Parameters
		[Category("Read-Only Output")]
		[DisplayName("XmlNodes")]
		[Description("A collection of XML strings of the nodes that correspond to the search filters." +
			"To use the elements of the collection, use Get Element From Collection activity where the Input Collection parameter should be bind with this parameter")]
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
		[ShowDropDown(true)]
		public OutArgument<Collection<string>> XmlNodes { get; set; }

		[Category("Read-Only Output")]
		[DisplayName("OutputElementCount")]
		[Description("Outputs an integer equal to the number or nodes returned")]
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
		[ShowDropDown(true)]
		public OutArgument<int> OutputElementCount { get; set; }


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
					XmlDocument doc = new XmlDocument();
					// this means "no file path was set" and we continue to use the xml string
					if (FilePath.Get(context) == null)
					{
						doc.LoadXml(XmlString.Get(context));
					}
					// this means "empty file path was provided" and we continue to use the xml string
					else if (FilePath.Get(context).CompareTo("") == 0)
					{
						doc.LoadXml(XmlString.Get(context));
					}
					// this means a file path was set
					else
					{
						// A non-empty path loads from disk, and XmlString is never read in this
						// case.
						doc.Load(FilePath.Get(context));
					}

					// A malformed XPath throws here and ends in the catch block below; an XPath
					// that matches nothing gives an empty list and leads to an empty collection
					// and a count of 0.
					XmlNodeList XmlNodeList = doc.SelectNodes(XPath.Get(context));
					// An empty array means the inner loop never runs, so every selected node is
					// kept.
					string[] filtersArr = new string[0];
					if (FilterByAttributes.Get(context) != null && FilterByAttributes.Get(context).ToString() != "")
					{
						// For example, "type = a , id = 7" becomes "type = a " and " id = 7",
						// which are trimmed again per filter below.
						filtersArr = FilterByAttributes.Get(context).Trim().Split(',');
					}

					Collection<string> ResultingNodes = new Collection<string>();

					foreach (XmlNode node in XmlNodeList)
					{
						// A node is kept unless some filter rejects it, so all filters are
						// combined with AND.
						bool addCurrentNode = true;
						foreach(string filter in filtersArr)
						{
							// Index 0 holds the attribute name and index 1 the expected value, for
							// example "type" and "a".
							string[] attribName_valuePair = filter.Trim().Split('=');
							// A missing attribute rejects the node just as a wrong value does.
							if (node.Attributes[attribName_valuePair[0].Trim()] != null)
							{
								if (node.Attributes[attribName_valuePair[0].Trim()].Value.CompareTo(attribName_valuePair[1].Trim()) == 0)
								{
									// A matching attribute moves on to the next filter, leaving
									// the node accepted so far.
									continue;
								}
								else
								{
									addCurrentNode = false;
									// The first failed filter rejects the node; the remaining
									// filters are not checked. With filters type = a and id = 7, a
									// node type="a" id="8" passes the first and fails the second.
									break;
								}
							}
							else
							{
								addCurrentNode = false;
								break;
							}
						}
						if (addCurrentNode)
						{
							// Stores the node's full markup, including its own tag and attributes,
							// not just its text.
							ResultingNodes.Add(node.OuterXml);
						}
					}

					XmlNodes.Set(context, ResultingNodes);

					// Print Resulting Nodes
					if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
					{
						for (int i = 0; i < ResultingNodes.Count; i++)
						{
							// Each node is tracked under an indexed name such as XmlNodes[0].
							this.TrackData("XmlNodes[" + i + "]", ResultingNodes[i], context);
						}
					}

					// The count is read back from the output just set, so it always equals the
					// number of kept nodes.
					OutputElementCount.Set(context, XmlNodes.Get(context).Count);
					if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
					{
						this.TrackData("OutputElementCount", (XmlNodes.Get(context).Count).ToString(), context);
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
						// The inner exception's full text, including its stack trace, is appended
						// to the tracked message.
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
