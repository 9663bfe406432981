/*
 * When the inherited Enabled setting is "Yes", Execute reads the whole file at FilePath as text
 * and writes it to Output. It also sends the text as a custom tracking record when TrackOutputs is
 * "Yes". A missing file and any read error go through the same catch, which tracks a message and
 * rethrows it only when StopOnError is "Yes"; otherwise the activity completes with Output left
 * unset.
 */
using System;

using System.Windows.Forms;
using System.Activities;
using System.ComponentModel;
using System.Runtime.Serialization.Formatters;
using System.Activities.Expressions;
using System.IO;

using RALVIDOR.Flowster.ActivityLibrary.FileOperations.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Tracking;

namespace RALVIDOR.Flowster.ActivityLibrary.FileOperations.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.previous_16x16.png")]
    [DisplayName("Import File content string")]
    [CustomDescriptionAttribute("Imports the content of a given file as a string")]
    [ActivityTreePathAttribute("Flowster Solutions/File Operations")]
    [Designer(typeof(GetFileContentStringDesigner))]
    [ShowInToolboxAttribute(true)]
    public sealed class GetFileContentString : RALVIDORActivityBase
    {
        //properties here

        public GetFileContentString()
            : base()
        {
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("File")]
        [Description("Specify the full path (including the filename and extension) of the file to be imported")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Editor(typeof(FileBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public InArgument<string> FilePath { get; set; }


        /// <summary>
        /// Set only after the entire file has been read, so a failed read never leaves partial text
        /// here.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the file content as a string")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }


        /// <summary>
        /// Wraps the text in a CustomTrackingRecord and hands it to the context, so tracking
        /// participants attached to the workflow runtime receive it; the value is stored under one
        /// fixed key, so each record carries a single entry.
        /// </summary>
        void TrackData(string title, string data, NativeActivityContext context)
        {
            CustomTrackingRecord tr = new CustomTrackingRecord("*");
            tr.Data.Add("", data);
            context.Track(tr);
        }


        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // File.Exists returns false rather than throwing for a null, empty or
                    // inaccessible path, so all of those cases reach the "File not found" branch
                    // below.
                    if (File.Exists(FilePath.Get(context)))
                    {

                        // StreamReader detects the encoding from a byte order mark and otherwise
                        // reads UTF-8; the using block closes the file even if tracking throws.
                        using (StreamReader sr = new StreamReader(FilePath.Get(context)))
                        {
                            // ReadToEnd loads the entire file into one string, so memory use grows
                            // with file size.
                            string allData = sr.ReadToEnd();
                            Output.Set(context, allData);

                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("Output", allData, context);
                            }

                        }
                    }
                    else
                    {
                        // Thrown inside the try, so it is handled by the catch below exactly like
                        // an I/O error.
                        throw (new Exception("File not found"));
                    }



                }
                catch (Exception err)
                {
                    string errmsg = "An error has occurred. The error is \"" + err.Message.ToString() + "\"";
                    // The inner exception's ToString includes its type and stack trace, so the
                    // tracked message can span many lines.
                    if (err.InnerException != null && err.InnerException.ToString().Length > 0)
                    {
                        errmsg += "\nAdditional error info: \"" + err.InnerException.ToString() + "\"";
                    }
                    TrackData("", errmsg, context);
                    // When StopOnError is not "Yes", the error is swallowed after tracking and the
                    // workflow carries on.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errmsg);
                    }
                }
            }

        }



    }



}
