/*
 * Builds a new XML document made only of a declaration and an empty root element, hands it out as
 * a string through XmlOutput and, when a folder is given, writes it to disk. Execute formats the
 * text from the version, encoding and root arguments, sets and optionally tracks it, then reparses
 * it into an XmlDocument for saving. Overwrite decides whether an existing file is replaced.
 * Failures become a tracked message and are rethrown only when StopOnError is Yes.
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



	// Activity Description
	[ShowInToolboxAttribute(true)]
	[DisplayName("CreateXml")]
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.add_Dir_16x16.png")]
	[CustomDescription("Creates a blank XML string with a specified root element and heading. Optionally can be saved on disk")]
	[ActivityTreePath("Flowster Solutions/XML")]
	[Designer(typeof(CreateXmlDesigner))]

	public sealed class CreateXml : RALVIDORActivityBase{

        /// <summary>
        /// Composite format: {0} is the version, {1} the encoding and {2} the root name, used for
        /// both the opening and the closing tag. With "1.0", "UTF-8" and "config" it yields
        /// &lt;?xml version="1.0" encoding="UTF-8"?&gt;&lt;config&gt;&lt;/config&gt;. Values are
        /// inserted as they are, so a root that is not a valid XML name fails only when the text is
        /// parsed.
        /// </summary>
        private string xmlFormat = "<?xml version=\"{0}\" encoding=\"{1}\"?><{2}></{2}>";

		// Constructor
		public CreateXml(){

            // Literal strings convert implicitly to InArgument<string>, which gives the designer
            // defaults for version and encoding.
            XmlVersion = "1.0";
            Encoding = "UTF-8";
            // Stored as the enum's name, "Yes", because Execute compares Overwrite as a string.
            Overwrite = YesNoEditor.YesNo.Yes.ToString();

		}

		// Parameters
		[DisplayName("Version")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [CategoryAttribute("Parameters")]
        [DescriptionAttribute("Version of xml standard")]
        [BrowsableAttribute(true)]
		public InArgument<string> XmlVersion { get; set; }

        [DisplayName("Encoding")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [CategoryAttribute("Parameters")]
        [DescriptionAttribute("Enter the type of used encoding in creating the XML file")]
        [BrowsableAttribute(true)]
        public InArgument<string> Encoding { get; set; }
        
        /// <summary>
        /// Placed raw into both tags of xmlFormat, so it must already be a valid element name.
        /// </summary>
        [DisplayName("Root")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [CategoryAttribute("Parameters")]
        [DescriptionAttribute("Enter the root name")]
		[DefaultValue("")]
		[RequiredArgument]
        [BrowsableAttribute(true)]
        public InArgument<string> Root { get; set; }

        /// <summary>
        /// Joined to FolderPath with Path.Combine, and used only when FolderPath is non-empty.
        /// </summary>
        [DisplayName("Filename")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [CategoryAttribute("Parameters")]
        [DescriptionAttribute("Enter the file name")]
        [DefaultValue("")]
		[RequiredArgument]
        [BrowsableAttribute(true)]
        public InArgument<string> Filename { get; set; }

        /// <summary>
        /// Null or empty turns saving off. The output string is produced either way.
        /// </summary>
        [DisplayName("FolderPath")]
		[Editor(typeof(FolderBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [CategoryAttribute("Parameters")]
        [DescriptionAttribute("(Optional) Specifies a path on disk where the xml file should be saved. Leave empty if you do not wish to save on disk")]
        [DefaultValue("")]
        [BrowsableAttribute(true)]
        public InArgument<string> FolderPath { get; set; }

        /// <summary>
        /// A plain string rather than an argument, so it is fixed at design time. Only the exact
        /// text "Yes" allows an existing file to be replaced.
        /// </summary>
        [DisplayName("Overwrite")]
        [Editor(typeof(YesNoEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
		[CategoryAttribute("Parameters"), DefaultValue(YesNoEditor.YesNo.Yes)]
        [DescriptionAttribute("Overwrites the file if it already exists")]
        [BrowsableAttribute(true)]
        public string Overwrite { get; set; }
		
		// Parameters that allow reading back of activity outputs
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
		[DisplayName("Resulting XML string")]
		[CategoryAttribute("Read-Only Output")]
		[DescriptionAttribute("Outputs the resulting XML string. (This parameter can be used as Input for XmlString parameter for activities under XML category)")]
		public OutArgument<string> XmlOutput { get; set; }
		
		// Executing the activity
        protected override void Execute(NativeActivityContext context) {

            // When the activity is disabled nothing runs and XmlOutput stays unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString()) {

                try {
                    XmlDocument xmlDoc = new XmlDocument();

                    string xmlContent = string.Format(xmlFormat, XmlVersion.Get(context), Encoding.Get(context), Root.Get(context));
                    // The output is set, and tracked, before any parsing. A malformed root
                    // therefore still leaves the unparsed text in XmlOutput when the catch block
                    // takes over.
                    XmlOutput.Set(context, xmlContent);

                    // Track the relevant values
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) {
                        TrackData("Resulting XML string", xmlContent, context);
                    }

                    // Reparses the string just written to XmlOutput. LoadXml throws on text that
                    // is not well-formed, and that sends control to the catch block.
                    xmlDoc.LoadXml(XmlOutput.Get(context));
                    if (FolderPath.Get(context) != null && FolderPath.Get(context).CompareTo("") != 0) {
                        // An existing file is replaced only when Overwrite is Yes. Otherwise the
                        // save is skipped and no message is tracked.
                        if (File.Exists(Path.Combine(FolderPath.Get(context), Filename.Get(context)))) {
                            if (Overwrite.CompareTo(YesNoEditor.YesNo.Yes.ToString()) == 0) {
                                xmlDoc.Save(Path.Combine(FolderPath.Get(context), Filename.Get(context)));
                            }

                        }
                        else {
                            xmlDoc.Save(Path.Combine(FolderPath.Get(context), Filename.Get(context)));
                        }
                    }
                }
                catch (Exception ex) {


                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    // The inner exception is appended with its full ToString, which includes its
                    // type and stack trace.
                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0)) {
                        errorMessage = errorMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    // Logged under an empty label, whether or not execution stops.
                    TrackData("", errorMessage, context);

                    // When StopOnError is anything other than Yes, the error is swallowed and the
                    // workflow continues.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
	}
}
