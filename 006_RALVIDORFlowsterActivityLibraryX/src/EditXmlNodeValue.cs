/*
 * Sets the text of every node an XPath selects, in XML loaded from a file or from a string
 * produced by another XML activity. Execute loads the document and walks the selected nodes. It
 * replaces the first text child of each node, or inserts one when there is none. It then sets the
 * whole document on XmlOutput, tracks it on request and saves it when FolderPath is given. Errors
 * become a tracked message and are rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.XML.Designers;


namespace RALVIDOR.Flowster.ActivityLibrary.XML.Activities {
	using System;
	using System.Activities;
	using System.ComponentModel;
	using Common.ActivityLibrary.Classes;
	using Common.ActivityLibrary.Attributes;
	using Common.ActivityLibrary.ParameterEditors;
    using System.IO;
    using System.Xml;
    using System.Xml.XPath;
    using System.Xml.Xsl;     

	// Activity Description
	[ShowInToolboxAttribute(true)]
	[DisplayName("EditXmlNodeValue")]
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
	[CustomDescription("Edits the value of the node given by a certain XPath")]
	[ActivityTreePath("Flowster Solutions/XML")]
	[Designer(typeof(EditXmlNodeValueDesigner))]

	public sealed class EditXmlNodeValue : RALVIDORActivityBase{

		// Constructor
		public EditXmlNodeValue(){
		
		}

		// Parameters
        [CategoryAttribute("Parameters")]
        [DisplayName("XmlString")]
        [ShowDropDownAttribute(true)]
        [DescriptionAttribute("The input XML String.This parameter should be bound to a Resulting Xml String parameter from a XML activity")]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[BrowsableAttribute(true)]
		[DefaultValue("")]
        public InArgument<string> XmlString
        { get; set; }

        /// <summary>
        /// A non-empty value makes Execute read this file and ignore XmlString.
        /// </summary>
        [CategoryAttribute("Parameters")]
        [DisplayName("FilePath")]
		[DescriptionAttribute("The disk path of the xml file you wish to use as source for this activity. This takes precedence over the XmlString parameter")]
        [Editor(typeof(FileBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[ShowDropDownAttribute(true)]
		[BrowsableAttribute(true)]
		[DefaultValue("")]
        public InArgument<string> FilePath
        { get; set; }

        /// <summary>
        /// Every node it selects is edited. No match leaves the document unchanged, but it is still
        /// output and saved.
        /// </summary>
        [CategoryAttribute("Parameters")]
        [DisplayName("XPath")]
        [ShowDropDownAttribute(true)]
		[DescriptionAttribute("The XPath of the node you wish to modify.  For example: /root/node_name/editing_node")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[BrowsableAttribute(true)]
		[DefaultValue("")]
		[RequiredArgument]
		public InArgument<string> XPath
		{ get; set; }

        /// <summary>
        /// The same value is written into every selected node.
        /// </summary>
        [CategoryAttribute("Parameters")]
        [DisplayName("Value")]
        [ShowDropDownAttribute(true)]
		[DescriptionAttribute("The text value of the node.")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[BrowsableAttribute(true)]
		[DefaultValue("")]
        public InArgument<string> Value
        { get; set; }

        /// <summary>
        /// Joined to FolderPath by Path.Combine, which throws on a null name, so it must be set
        /// whenever FolderPath is.
        /// </summary>
        [CategoryAttribute("Parameters")]
        [DisplayName("Filename")]
        [ShowDropDownAttribute(true)]
		[DescriptionAttribute("(Optional) Enter the file name")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[BrowsableAttribute(true)]
		[DefaultValue("")]
        public InArgument<string> Filename
        { get; set; }

        /// <summary>
        /// Null or empty skips saving. Otherwise any existing file at the combined path is replaced
        /// without a check.
        /// </summary>
        [CategoryAttribute("Parameters")]
        [DisplayName("FolderPath")]
		[DescriptionAttribute("(Optional) Specifies a path on disk where the xml file should be saved. Leave empty if you do not wish to save on disk")]
		[Editor(typeof(FolderBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[ShowDropDownAttribute(true)]
		[BrowsableAttribute(true)]
		[DefaultValue("")]
        public InArgument<string> FolderPath
        { get; set; }

		// Parameters that allow reading back of activity outputs
        [CategoryAttribute("Read-Only Output")]
        [ShowDropDownAttribute(true)]
		[DescriptionAttribute("Outputs the resulting XML String.(This parameter can be used as Input for XmlString parameter for activities under XML category)")]
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DisplayName("Resulting XML string")]
		
		public OutArgument<string> XmlOutput { get; set; }
		
		// Executing the activity
		protected override void Execute(NativeActivityContext context)
		{
		// A disabled activity does nothing and leaves XmlOutput unset.
		if (Enabled == YesNoEditor.YesNo.Yes.ToString())

			 {
				try {
                    // Get XML file into XmlDoc
                    XmlDocument xmlDoc = new XmlDocument();
                    // A null or an empty FilePath both fall back to XmlString. An empty string
                    // there fails to parse and goes to the catch block.
                    if (FilePath.Get(context)==null) {
                        xmlDoc.LoadXml(XmlString.Get(context));
                    } else if (FilePath.Get(context).CompareTo("") == 0) {
                        xmlDoc.LoadXml(XmlString.Get(context));
                    }else{
                        xmlDoc.Load(FilePath.Get(context));
                    }
                   

                    // Update the value of all the nodes
                    
                    XmlNodeList nodeList = xmlDoc.SelectNodes(XPath.Get(context));
                    // valueFound is reset for each node, so every selected node either gets its
                    // text updated or receives a new text node.
                    foreach (XmlNode node in nodeList) {
                        bool valueFound=false;
                        // Only the first Text child is changed, and later text children and child
                        // elements keep their content. For <a>old<b/>tail</a> with Value new, the
                        // result is <a>new<b/>tail</a>.
                        foreach (XmlNode childNode in node.ChildNodes) {
                            // CDATA and whitespace children have other node types, so they are
                            // never treated as the node's value.
                            if (childNode.NodeType == XmlNodeType.Text) {
                                childNode.Value = Value.Get(context);
                                valueFound = true;
                                // Stopping at the first match keeps later text children untouched.
                                break;
                            }
                        }
                        if (!valueFound) {
                            XmlText xElt = xmlDoc.CreateTextNode(Value.Get(context));
                            // PrependChild puts the new text before any existing children, so
                            // <a><b/></a> with Value x becomes <a>x<b/></a>.
                            node.PrependChild(xElt);
                        }
                    }

                    // Update the output parameter with the resulted XML
                    XmlOutput.Set(context, xmlDoc.OuterXml);

                    // Track the relevant values
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The OuterXml of the whole document is tracked, not just the edited
                        // nodes.
                        TrackData("Resulting XML string", xmlDoc.OuterXml, context);
                    }

                    if (FolderPath.Get(context) != null && FolderPath.Get(context).CompareTo("") != 0) {
                        // Saved only after the output is set, so a failed save still leaves
                        // XmlOutput holding the edited document.
                        xmlDoc.Save(Path.Combine(FolderPath.Get(context), Filename.Get(context)));
                    }

				}catch (Exception ex)
				{


					string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
					
					// The inner exception's full ToString, stack trace included, is appended when
					// present.
					if ((ex.InnerException!=null) && (ex.InnerException.ToString().Length>0))
					{
						errorMessage = errorMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
					}
						
					// Tracked under an empty label, whether or not execution stops.
					TrackData("", errorMessage, context);
					 
					// Unless StopOnError is Yes, the error is only tracked and the workflow
					// continues.
					if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
					{
						
						throw new Exception(errorMessage);
					}
			  }

			}

		}


	}
}
