/*
 * Changes or adds attributes on every node an XPath selects, in XML taken either from a file on
 * disk or from a string, usually the output of another XML activity. Execute loads the document,
 * splits the Attributes expression into name/value pairs and applies each pair to each selected
 * node. It then sets the whole document on XmlOutput, tracks it if asked and saves it when
 * FolderPath is set. Attributes not named in the expression keep their values. Any exception
 * becomes a tracked message and is rethrown only when StopOnError is Yes.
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
	[DisplayName("EditXmlNodeAttributes")]
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
	[CustomDescription("Description text for the given activity goes here")]
	[ActivityTreePath("Flowster Solutions/XML")]
	[Designer(typeof(EditXmlNodeAttributesDesigner))]

	public sealed class EditXmlNodeAttributes : RALVIDORActivityBase{

		// Constructor
		public EditXmlNodeAttributes(){
		
		}

		// Parameters
		[CategoryAttribute("Parameters")]
        [DisplayName("Attributes")]
        [ShowDropDownAttribute(true)]
		[DescriptionAttribute("The attributes and values pairs. Should be entered as [AttributeName = \"Value\"] without the square bracket, separated by commas. If no attributes are required, leave this field blank. For Example: Needing to put 2 attributes, the expression should be : Attrib1 = \"value1\", Attrib2 = \"value2\". Attributes that are present in the node and not present in this expression will be left unchanged. New attributes will be added and existing ones changed. ")]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[BrowsableAttribute(true)]
		[DefaultValue("")]
		public InArgument<string> Attributes
		{ get; set; }

        /// <summary>
        /// Parsed only when FilePath is null or empty.
        /// </summary>
        [CategoryAttribute("Parameters")]
        [DisplayName("XmlString")]
        [ShowDropDownAttribute(true)]
		[DescriptionAttribute("The input XML String. This parameter should be bound to a Resulting Xml String parameter from a XML activity")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[BrowsableAttribute(true)]
		[DefaultValue("")]
        public InArgument<string> XmlString
        { get; set; }

        /// <summary>
        /// A non-empty value makes Execute load this file and ignore XmlString.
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
        /// Evaluated with SelectNodes on the loaded document. Every match is edited, and no match
        /// leaves the document unchanged but still output and saved.
        /// </summary>
        [CategoryAttribute("Parameters")]
        [DisplayName("XPath")]
        [ShowDropDownAttribute(true)]
		[DescriptionAttribute("The XPath of the node you wish to modify. For example: /root/node_name/editing_node")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[BrowsableAttribute(true)]
		[DefaultValue("")]
		[RequiredArgument]
		public InArgument<string> XPath
		{ get; set; }

        /// <summary>
        /// Combined with FolderPath when saving. Path.Combine throws on a null name, so this is
        /// needed whenever FolderPath is set.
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
        /// Null or empty skips saving. Otherwise the file is written without checking whether it
        /// already exists.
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
                    // Get XML file into XMLDoc
                    XmlDocument xmlDoc = new XmlDocument();
                    // A null or an empty FilePath both fall back to XmlString. An empty XmlString
                    // then fails to parse and reaches the catch block.
                    if (FilePath.Get(context)==null) {
                        xmlDoc.LoadXml(XmlString.Get(context));
                    } else if (FilePath.Get(context).CompareTo("") == 0) {
                        xmlDoc.LoadXml(XmlString.Get(context));
                    }else{
                        xmlDoc.Load(FilePath.Get(context));
                    }
                   
                    // Apply the attributes from the expression
                    string[] args = (Attributes.Get(context) ?? "").Trim().Split(',');
                    // The pairs are split once, before the node loop, so every node receives the
                    // same list. For Attrib1 = "value1", Attrib2 = "value2" the comma split gives
                    // two entries, the second with a leading space. A blank Attributes gives one
                    // empty entry.
                    XmlNodeList nodeList = xmlDoc.SelectNodes(XPath.Get(context));
                    foreach (XmlNode node in nodeList) {
                        foreach (string arg in args) {
                            // Skips empty entries, such as the single entry from a blank
                            // Attributes or the text after a trailing comma.
                            if (arg.Trim().Length == 0) {
                                continue;
                            }
                            // Splitting on '=' has two effects. An entry without '=' has no
                            // expression[1] and throws into the catch block. A value containing
                            // '=' keeps only the text up to that second '='.
                            string[] expression = arg.Split('=');
                            string attName = expression[0].Trim();
                            // After whitespace is trimmed, Trim('"') strips every leading and
                            // trailing double quote. So ' Attrib2 = "value2"' gives the name
                            // Attrib2 and the value value2.
                            string attValue = expression[1].Trim().Trim('\"');
                            // The name indexer returns null for an absent attribute, which chooses
                            // the add branch. An attribute that is present has its value
                            // overwritten in place.
                            if (node.Attributes[attName] == null) {
                                // A missing attribute is added
                                XmlAttribute xElt = xmlDoc.CreateAttribute(attName);
                                xElt.Value = attValue;
                                // The new attribute is appended after the node's existing
                                // attributes.
                                node.Attributes.Append(xElt);
                            }
                            else {
                                node.Attributes[attName].Value = attValue;
                            }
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
                        // There is no Overwrite option here, so an existing file at this path is
                        // replaced.
                        xmlDoc.Save(Path.Combine(FolderPath.Get(context), Filename.Get(context)));
                    }

				}catch (Exception ex)
				{


					string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
					
					// The inner exception's full ToString, stack trace included, is added when
					// present.
					if ((ex.InnerException!=null) && (ex.InnerException.ToString().Length>0))
					{
						errorMessage = errorMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
					}
						
					// Tracked under an empty label, whether or not execution stops.
					TrackData("", errorMessage, context);
					 
					// Unless StopOnError is Yes, the error is only tracked and the workflow goes
					// on with XmlOutput possibly unset.
					if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
					{
						
						throw new Exception(errorMessage);
					}
			  }

			}

		}


	}
}
