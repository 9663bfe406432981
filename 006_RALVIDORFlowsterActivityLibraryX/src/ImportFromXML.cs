/*
 * Pulls one text value out of an XML file for a workflow step. Execute streams the file with
 * XmlTextReader, skips past a given number of elements named by node, then finds the next element
 * named by xmlField and returns its first text content in XMLOutput. hasNext starts true and is
 * cleared whenever the node or field search fails, so a caller can raise iterator step by step
 * until it turns false. Element names are compared in lowercase, and errors are tracked and
 * rethrown only when StopOnError selects it.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Xml;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.XML.Designers;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;

namespace RALVIDOR.Flowster.ActivityLibrary.XML.Activities
{
    [CustomDescriptionAttribute("Imports data from a given xml file")]
    [ActivityTreePath(@"Flowster Solutions/XML")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.previous_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("ImportFromXML")]
    [Designer(typeof(ImportFromXMLDesigner))]
    public sealed class ImportFromXML:RALVIDORActivityBase
    {
        /// <summary>
        /// A new activity counts elements named "xml". Because iterator "0" skips no node, the
        /// field search then starts at the beginning of the document.
        /// </summary>
        public ImportFromXML()
        {
            iterator = "0";
            node = "xml";
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("XML File")]
        [Description("Enter the full path (including the filename) of the xml file")]
        [Browsable(true)]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> FilePath
        {
            get;
            set;
        }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("XML Field")]
        [Description("Enter desired field from the specified XML file")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> xmlField
        {
            get;
            set;
        }

        [DefaultValue("xml")]
        [Category("Parameters")]
        [DisplayName("XML Node")]
        [Description("Enter the node name from the XML file - used for iterating through the xml structure")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> node
        {
            get;
            set;
        }

        [DefaultValue("0")]
        [Category("Parameters")]
        [DisplayName("Iterator")]
        [Description("Position indicator for the desired node from the xml structure")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> iterator
        {
            get;
            set;
        }

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the specified value from the XML file")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> XMLOutput
        {
            get;
            set;
        }

        [Category("Read-Only Output")]
        [DisplayName("Has Next")]
        [Description("Returns 'True' is the specified node exists in the XML file and 'False' otherwise")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> hasNext
        {
            get;
            set;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Nothing runs and no output is set unless Enabled equals the name of YesNo value 0.
            if (this.Enabled == ((YesNo)0).ToString())
            {
                try{
                    XMLOutput.Set(context, "");
                    string xmlNode = "";
                    XmlTextReader reader = new XmlTextReader(FilePath.Get(context));
                    // Clearing the resolver stops the reader from fetching external DTDs or
                    // entities that the file refers to.
                    reader.XmlResolver = null;
                    // iterator is a string argument. Text that is not a whole number throws a
                    // FormatException into the catch. Zero or a negative count skips the node
                    // search entirely.
                    int cnt = Convert.ToInt32(iterator.Get(context));
                    int nodeCntr = 0;
                    // checker holds the line number of the last counted node. A value of -2 in
                    // nodeCntr is a sentinel meaning the node search failed.
                    int checker = -1;
                    hasNext.Set(context, true);
                    // Each pass counts one more matching node. Example: with iterator "2" and node
                    // "item", the reader stops on the first <item>, counts 1 and reads past it. It
                    // then stops on the second <item>, counts 2 and is left just inside it, where
                    // the field search begins.
                    while (nodeCntr < cnt && nodeCntr != -2)
                    {
                        // Reads forward until the current name matches the lowercased node name on
                        // a start tag. A matching end tag keeps the loop going, and end of file
                        // stops it.
                        while (!xmlNode.Equals(node.Get(context).ToLower()) && !reader.EOF || (xmlNode.Equals(node.Get(context).ToLower()) && reader.NodeType == XmlNodeType.EndElement))
                        {
                            reader.Read();
                            xmlNode = reader.Name.ToLower();
                        }
                        // An unchanged line number means no new match was reached since the last
                        // count, which is what happens once the reader sits at end of file. A
                        // second match on the same line as the previous one takes this path too.
                        if (checker != reader.LineNumber)
                        {
                            nodeCntr++;
                            checker = reader.LineNumber;
                            // Reading one node past the match keeps the next inner loop from
                            // stopping on the same start tag again.
                            reader.Read();
                            xmlNode = reader.Name.ToLower();
                        }
                        else
                        {
                            nodeCntr = -2;
                            XMLOutput.Set(context, "Error: Node not found.");
                            hasNext.Set(context, false);
                        }
                    }
                    if (nodeCntr != -2)
                    {
                        // Scans forward to the next start tag whose lowercased name equals the
                        // lowercased field. End tags never satisfy the search, and end of file
                        // stops it.
                        while ((!xmlNode.Equals(xmlField.Get(context).ToLower()) && !reader.EOF) || reader.NodeType == XmlNodeType.EndElement)
                        {
                            reader.Read();
                            xmlNode = reader.Name.ToLower();

                            // Crossing an element whose name equals the node argument as given
                            // marks the field as not found, but the scan continues. A later text
                            // value can still replace the message, while hasNext stays false.
                            if (xmlNode.Equals(node.Get(context)))
                            {
                                XMLOutput.Set(context, "Error: Field not found.");
                                hasNext.Set(context, false);
                            }
                        }
                        // Reaching end of file means the field was never found. Otherwise one more
                        // read moves from the field's start tag onto its content.
                        if (!xmlNode.Equals(reader.Name.ToLower()) || reader.EOF)
                        {
                            XMLOutput.Set(context, "Error: Field not found.");
                            hasNext.Set(context, false);
                        }
                        else
                        {
                            reader.Read();
                        }

                        // Only a text node directly inside the field is returned. An empty
                        // element, or one that starts with a child element or comment, leaves
                        // XMLOutput as the empty string or the error message.
                        if (reader.NodeType == XmlNodeType.Text)
                        {
                            XMLOutput.Set(context, reader.Value.ToString());
                        }
                        // Outputs are tracked only when TrackOutputs equals the name of YesNo
                        // value 0, the same test used for Enabled and StopOnError.
                        if (this.TrackOutputs == ((YesNo)0).ToString())
                        {
                            TrackData("Output", XMLOutput.Get(context), context);
                        }
                        if (this.TrackOutputs == ((YesNo)0).ToString())
                        {
                            TrackData("Has Next", hasNext.Get(context).ToString(), context);
                        }
                    }                    
                }catch (Exception ex)
                {
                    // The message carries the exception text, plus the inner exception's full
                    // string when there is one, and is tracked under an empty key. The activity
                    // fails with a new Exception holding this text only when StopOnError matches
                    // YesNo value 0. Otherwise the workflow continues with whatever outputs were
                    // already set.
                    string exstring = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        exstring += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", exstring, context);
                    if (this.StopOnError == ((YesNo)0).ToString())
                    {
                        throw new Exception(exstring);
                    }
                }
            }
        }        
    }
}
