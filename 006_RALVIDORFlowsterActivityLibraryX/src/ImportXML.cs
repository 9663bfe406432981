/*
 * Loads a whole file as one string and hands it to the workflow in XMLOutput. The text is passed
 * on as read, so its content is neither parsed nor checked as XML. Failures are tracked and,
 * depending on StopOnError, rethrown.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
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
    [DisplayName("ImportXML")]
    [Designer(typeof(ImportXMLDesigner))]
    public sealed class ImportXML:RALVIDORActivityBase
    {
        public ImportXML()
        {

        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("XML File")]
        [Description("Specifies the full path (including the filename) of the xml file")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> xmlFile
        {
            get;
            set;
        }

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a XML string")]
        [Bindable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> XMLOutput
        {
            get;
            set;
        }

        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == ((YesNo)0).ToString())
            {
                try
                {
                    // StreamReader detects the encoding from a byte order mark and otherwise reads
                    // UTF-8. The using block closes the file even when reading throws. A missing
                    // file or a bad path throws into the catch.
                    using (StreamReader readStream = new StreamReader(xmlFile.Get(context)))
                    {
                        string xmlString = readStream.ReadToEnd();
                        // The complete text is also sent to tracking when TrackOutputs is on, so a
                        // large file gives an equally large tracking entry.
                        XMLOutput.Set(context, xmlString);
                        if (this.TrackOutputs == ((YesNo)0).ToString())
                        {
                            TrackData("Output", xmlString, context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Builds the exception message plus the inner exception's text and tracks it
                    // under an empty key. It is rethrown as a new Exception only when StopOnError
                    // is YesNo value 0. Otherwise execution continues without XMLOutput having
                    // been set by this run.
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
