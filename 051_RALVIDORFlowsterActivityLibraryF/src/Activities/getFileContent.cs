/*
 * Opens a text reader on a file and passes the open StreamReader to the workflow through Output,
 * typed as object, so later activities can read from it. Execute does not close the reader, so
 * whoever consumes Output owns it and must dispose it to release the file. A missing file or a bad
 * path makes the constructor throw; the message is tracked and rethrown only when StopOnError is
 * "Yes".
 */
using System;

using System.Windows.Forms;
using System.Activities;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization.Formatters;
using System.Activities.Expressions;
using System.IO;

using RALVIDOR.Flowster.ActivityLibrary.FileOperations.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.FileOperations.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.previous_16x16.png")]
    [DisplayName("Import File Stream object")]
    [CustomDescriptionAttribute("Imports Stream Object from a given file")]
    [ActivityTreePathAttribute("Flowster Solutions/File Operations")]
    [Designer(typeof(getFileContentDesigner))]
    [ShowInToolboxAttribute(true)]
    public sealed class getFileContent : RALVIDORActivityBase
    {
        //properties here

        public getFileContent()
            : base()
        {
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("File")]
        [Description("Specify the full path (including the filename) of the file to be imported")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Editor(typeof(FileBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public InArgument<string> FilePath { get; set; }

        /// <summary>
        /// Holds a StreamReader at run time; consumers must cast it back before reading.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the Stream object")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<object> Output { get; set; }


        protected override void Execute(NativeActivityContext context)
        {
            
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    
                    // There is no existence check here: a missing file raises
                    // FileNotFoundException and a null or empty path raises an argument exception,
                    // all handled by the catch below.
                    StreamReader sr = new StreamReader(FilePath.Get(context));
                    // The reader stays open after Execute returns, holding the file until its
                    // receiver disposes it.
                    Output.Set(context, sr);

                }
                catch (Exception err)
                {
                    // The full inner exception text is appended when there is one, before the
                    // message is tracked.
                    string errmsg = "An error has occurred. The error is \"" + err.Message.ToString() + "\"";
                    if (err.InnerException != null && err.InnerException.ToString().Length > 0)
                    {
                        errmsg += "\nAdditional error info: \"" + err.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + errmsg, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errmsg);
                    }
                }
            }

        }



    }



}
